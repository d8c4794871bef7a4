/*
 * Store screen that on Start reports its GUI name by SendMessage, shifts itself -550 on z and
 * unloads unused assets; its other methods forward store actions as messages to the scene object
 * StoreGuiScript, and it can show and remove a loading overlay prefab.
 */
using UnityEngine;

[System.Serializable]
public class StoreGui : MonoBehaviour {
    
    private GameObject loadingGui;
    public virtual void createLoadingGui() {
        loadingGui = (GameObject)Instantiate(Resources.Load("prefab/gui/other/LoadingGui"));
        loadingGui.transform.position = new Vector3(0,0,-950);
    }
    public virtual void deleteLoadingGui() {
        // Without a created overlay this does nothing.
        if(loadingGui != null) Destroy(loadingGui);
    }

    public virtual void Start () {
    	this.gameObject.SendMessage("setGuiName",GuiName.STOREGUI);
    	
	    transform.Translate(0,0,-550);
	    Resources.UnloadUnusedAssets();
    }
    
    public virtual void showGoods(int type) {
	    
	    GameObject.Find("StoreGuiScript").SendMessage("setGoods",1);
    }
    
    public virtual void refreshMoneyData() {
	    // GameObject.Find returns null when no object has this name, and the SendMessage call then
	    // throws.
	    GameObject.Find("StoreGuiScript").SendMessage("getStore");
	    GameObject.Find("StoreGuiScript").SendMessage("setStore");
	    
    }
    public virtual void activeButton() {
	    GameObject.Find("StoreGuiScript").SendMessage("activeButtonImmediately");
	    
    }

}
