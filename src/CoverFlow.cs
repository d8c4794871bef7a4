/*
 * Runs the cover stage. Start tags its GameObject as the cover flow and shows the cover GUI.
 * goChooseFlow removes that GUI, creates the choose flow, switches the background controller to
 * the looping choose clip and destroys this object.
 */
using UnityEngine;

public class CoverFlow : MonoBehaviour {
    
    public virtual void goChooseFlow() {
        Destroy(EVVERIAGuiManager.getGui(GuiName.COVERGUI));
        
        EVVERIAFlowManager.createFlow(FlowName.CHOOSEFLOW);
        
        EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER).SendMessage("playChooseGuiClip");
        EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER).audio.loop = true;
        
        Destroy(this.gameObject);
    }
   
    public virtual void Start() {
        this.gameObject.SendMessage("setFlowName", FlowName.COVERFLOW);

        EVVERIAGuiManager.createGui(GuiName.COVERGUI, new Vector3(0,0, -400), Quaternion.identity);
    }
}
