/*
 * Runs the opening logo stage. Start tags its GameObject, plays the full-screen movie, shows the
 * logo GUI and starts showLogo. After three seconds, showLogo calls goCoverFlow, which replaces
 * the logo GUI with the cover flow and its looping music and then destroys this object.
 */
using UnityEngine;
using System.Collections;

public class LogoFlow : MonoBehaviour {

    public virtual void goCoverFlow() {
        Destroy(EVVERIAGuiManager.getGui(GuiName.LOGOGUI));
        
        EVVERIAFlowManager.createFlow(FlowName.COVERFLOW);
        
        EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER).SendMessage("playCoverGuiClip");
        EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER).audio.loop = true;
        
        Destroy(this.gameObject);
        
    }
    
    public virtual void Start() {
        this.gameObject.SendMessage("setFlowName", FlowName.LOGOFLOW);

        Handheld.PlayFullScreenMovie ("cwalogo.mp4", Color.black, FullScreenMovieControlMode.Hidden);

        EVVERIAGuiManager.createGui(GuiName.LOGOGUI, new Vector3(0,0, -400), Quaternion.identity);
        StartCoroutine(showLogo());
    }

    //logo显示3秒后进入封面
    public virtual IEnumerator showLogo() {
        yield return new WaitForSeconds(3.0f);
        goCoverFlow();
    }
}
