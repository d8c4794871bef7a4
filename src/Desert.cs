/*
 * Marks its object as the desert scene and, while TheoneUnlock is 0, spawns the caged-hero prefab
 * as its child at a fixed spot.
 */
using UnityEngine;

[System.Serializable]
public class Desert : MonoBehaviour
{
	private GameObject cagedPlayer;
	
	public virtual void Start ()
	{
		gameObject.SendMessage("setSceneName",SceneName.DESERT);
		
		if(ZPlayerPrefs.GetInt("TheoneUnlock")==0)
		{
			cagedPlayer=Instantiate(Resources.Load("prefab/scene/CagedTheOne"),new Vector3(-8,0,-2),Quaternion.identity) as GameObject;
			cagedPlayer.transform.parent=this.transform;
		}
	}
}
