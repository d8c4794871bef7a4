/*
 * Marks its object as the volcano scene and, while TherockUnlock is 0, spawns the caged-hero
 * prefab as its child at a fixed spot.
 */
using UnityEngine;

[System.Serializable]
public class Volcano : MonoBehaviour
{
	private GameObject cagedPlayer;
	
	public virtual void Start ()
	{
		gameObject.SendMessage("setSceneName",SceneName.VOLCANO);
		
		if(ZPlayerPrefs.GetInt("TherockUnlock")==0)
		{
			cagedPlayer=Instantiate(Resources.Load("prefab/scene/CagedTheRock"),new Vector3(1.9f,0,-2.5f),Quaternion.identity) as GameObject;
			cagedPlayer.transform.parent=this.transform;
		}
	}
}
