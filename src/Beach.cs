/*
 * Marks its object as the beach scene and, while the BlizzardUnlock pref is 0, spawns the
 * caged-hero prefab as its child.
 */
using UnityEngine;

[System.Serializable]
public class Beach : MonoBehaviour
{
	private GameObject cagedPlayer;
	
	
	public virtual void Start ()
	{
		gameObject.SendMessage("setSceneName",SceneName.BEACH);
		
		if(ZPlayerPrefs.GetInt("BlizzardUnlock")==0)
		{
			cagedPlayer=Instantiate(Resources.Load("prefab/scene/CagedBlizzard"),new Vector3(-10,0,-9),Quaternion.identity) as GameObject;
			cagedPlayer.transform.parent=this.transform;
		}
	}
	
}
