/*
 * Shows a reload indicator. Awake scales stored positions and rects to the screen, finds the
 * panel, title and toggle button by object name, then applies position and sizes; Start hides the
 * panel. beginReload, run as a coroutine, shows the panel, steps the toggle through states 0 to 7
 * over the given time, then hides it again.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ReloadScript : MonoBehaviour {
	private UIPanel reloadPanel;
	private Vector3 reloadPanelPosition = new Vector3(0, 0, 0);
	private UIButton title;
	private UIStateToggleBtn reload;
 	
	private Rect tileRt = new Rect(480, 320, 117, 25);
	private Rect reloadRt = new Rect(480, 320, 147, 144);
 	
 	/// <summary>
 	/// True only while beginReload runs; it blocks overlapping reloads and is exposed by
 	/// getIsReloadBullet.
 	/// </summary>
 	private bool isReload;
 	
 	public virtual void matchScreen() {
        reloadPanelPosition = EZGUIHelper.matchScreen_PanelVector(reloadPanelPosition);
 		tileRt = EZGUIHelper.matchScreen_ControlRect(tileRt);
		reloadRt = EZGUIHelper.matchScreen_ControlRect(reloadRt);
    }
    
 	public virtual void getPanel() {
		reloadPanel = (UIPanel)GameObject.Find("ReloadPanel").GetComponent(typeof(UIPanel));
    }
    
 	public virtual void getControls() {
		title = (UIButton)GameObject.Find("reloadTitel").GetComponent(typeof(UIButton));
		reload = (UIStateToggleBtn)GameObject.Find("reload").GetComponent(typeof(UIStateToggleBtn));
    }
    
 	public virtual void setPanelPosition() {
		reloadPanel.transform.localPosition = reloadPanelPosition;
    }
    
 	public virtual void setControlSize() {
		EZGUIHelper.resizeControl_Relative(tileRt, title, 0.1f);
		
		EZGUIHelper.resizeControl_Relative(reloadRt, reload, 0);
    }
    
    
    
 	public virtual void Awake() {
		// Scaling and lookups must come first, since the set methods read the scaled values and
		// found controls.
		matchScreen();
		getPanel();
		getControls();
		setPanelPosition();
		setControlSize();
    }
    
    // Use this for initialization 
    public virtual void Start() {
    	reload.SetToggleState(0);
		reloadPanel.gameObject.SetActiveRecursively(false);
    }
    
    public virtual IEnumerator beginReload(float t) {
    	if(isReload == false) {
    		isReload = true;
    		
    		reloadPanel.gameObject.SetActiveRecursively(true);
    		
    		// Eight states share seven slices, so t = 3.5 waits 0.5 per step, 4 seconds in total.
    		float tm = t/7;
    		for(int i = 0; i <= 7; i++) {
		    	reload.SetToggleState(i);
	    		yield return new WaitForSeconds(tm);
    		}
    		
    		reloadPanel.gameObject.SetActiveRecursively(false);
    		isReload = false;
    	}
    }
    
    public virtual bool getIsReloadBullet() {
    	return isReload;
    }
    
    public virtual void Main() {}
}
