/*
 * Brightens the scene's ambient light while this screen exists and restores the value saved in
 * Awake when it is destroyed; it also creates or removes a loading overlay built from a prefab.
 */
using UnityEngine;

public class ChooseGui : MonoBehaviour {

	private Color prevAmbLgh;
	private GameObject loadingGui;
	private GameObject token_tyl;

	public void createLoadingGui(){
		loadingGui = (GameObject) Instantiate(Resources.Load("prefab/gui/other/LoadingGui"));
		loadingGui.transform.position = new Vector3(0, 0, -950);
	}

	public void deleteLoadingGui(){
		// Does nothing if no overlay was created.
		if(loadingGui!=null) Destroy(loadingGui);
	}

	// Use this for initialization
	public new void Awake () {
		// Captured before Start overwrites it.
		prevAmbLgh = RenderSettings.ambientLight;
	}

	public new void Start () {
		gameObject.SendMessage ("setGuiName", GuiName.CHOOSEGUI);
		RenderSettings.ambientLight = new Color(0.8f, 0.8f, 0.8f, 1.0f);
		Resources.UnloadUnusedAssets();
	}

	public new void OnDestroy () {
		RenderSettings.ambientLight = prevAmbLgh;
	}

	public new void Main () {
	
	}
}
