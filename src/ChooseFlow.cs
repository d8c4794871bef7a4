/*
 * Runs the choosing stage. Start tags its own GameObject as the choose flow and builds the choose
 * GUI. Each go method removes that GUI, has the flow manager create the next flow and then
 * destroys this object. The cover route also restarts the background music on loop.
 */
using UnityEngine;
using System.Collections;

public class ChooseFlow : MonoBehaviour {
    
    public virtual void goCoverFlow() {
        Destroy(EVVERIAGuiManager.getGui(GuiName.CHOOSEGUI));
        
        EVVERIAFlowManager.createFlow(FlowName.COVERFLOW);
        
        EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER).SendMessage("playCoverGuiClip");
        EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER).audio.loop = true;
        
        Destroy(this.gameObject);
    }
    
    public virtual void goWeaponFlow() {
        Destroy(EVVERIAGuiManager.getGui(GuiName.CHOOSEGUI));
        
        EVVERIAFlowManager.createFlow(FlowName.WEAPONFLOW);
        
        Destroy(this.gameObject);
    }
    
    public virtual IEnumerator goStoreFlow(int type) {
        Destroy(EVVERIAGuiManager.getGui(GuiName.CHOOSEGUI));
        
        EVVERIAFlowManager.createFlow(FlowName.STOREFLOW);
        
        // goStoreFlow must be started as a coroutine. This object is destroyed only after the
        // wait, because destroying it earlier would stop the coroutine before showGoods is sent.
        yield return new WaitForSeconds(0.5f);
        EVVERIAGuiManager.getGui(GuiName.STOREGUI).SendMessage("showGoods", 1);
        
        Destroy(this.gameObject);
    }
    
    public virtual void goMapFlow() {
        Destroy(EVVERIAGuiManager.getGui(GuiName.CHOOSEGUI));
        
        EVVERIAFlowManager.createFlow(FlowName.MAPFLOW);
        
        Destroy(this.gameObject);
    }
    
    public virtual void Start() {
        this.gameObject.SendMessage("setFlowName", FlowName.CHOOSEFLOW);

        EVVERIAGuiManager.createGui(GuiName.CHOOSEGUI, new Vector3(0,0, -400), Quaternion.identity);
    }
}
