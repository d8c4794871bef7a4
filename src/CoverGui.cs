/*
 * Reports its screen name to components on this object, then frees unused assets.
 */
using UnityEngine;

public class CoverGui : MonoBehaviour {
	
	public new void Start () {
		gameObject.SendMessage ("setGuiName", GuiName.COVERGUI);
		Resources.UnloadUnusedAssets ();
	}

	public  new void Main () {
		
		
	}
}
