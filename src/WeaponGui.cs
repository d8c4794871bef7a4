using UnityEngine;

[System.Serializable]
public class WeaponGui : MonoBehaviour {
	private Color prevAmbLgh;

	public void  Awake (){
		// Captured in Awake, before Start overrides it, so OnDestroy can restore the earlier
		// lighting.
		prevAmbLgh = RenderSettings.ambientLight;
	}
	
	public void  Start (){
		// SendMessage needs a receiver with setGuiName on this object, or Unity logs an error.
		gameObject.SendMessage("setGuiName", GuiName.WEAPONGUI);
		
		// go back to weird transform away from real geom since it depends on Alpha also
		transform.Translate(0,0,-10);
		
		RenderSettings.ambientLight = new Color(0.8f,0.8f,0.8f,1.0f);
		
		// cleanup after other guis
        Resources.UnloadUnusedAssets();
	}
	
	public void  OnDestroy (){
		// Puts back the ambient light captured in Awake, undoing the override set in Start.
		RenderSettings.ambientLight = prevAmbLgh;
	}
	
	
	
	
	//=============== info
	
	
	public void  setData (){
		GameObject.Find("WeaponGuiScript").SendMessage("setStore");	
	}
	
	public void  Main (){}
}
