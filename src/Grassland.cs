/*
 * Marks its object as the grassland scene and, while IceUnlock is 0, spawns the caged-hero prefab
 * as its child at a fixed spot.
 */
using UnityEngine;

[System.Serializable]
public class Grassland : MonoBehaviour
{
	private GameObject cagedPlayer;
	
	public virtual void Start ()
	{
		gameObject.SendMessage("setSceneName",SceneName.GRASSLAND);
		
		if(ZPlayerPrefs.GetInt("IceUnlock")==0)
		{
			cagedPlayer=Instantiate(Resources.Load("prefab/scene/CagedIce"),new Vector3(-1,0,-8),Quaternion.identity) as GameObject;
			cagedPlayer.transform.parent=this.transform;
		}
	}
}
