/*
 * Registers this object's scene name as SNOWBERG through SendMessage.
 */
using UnityEngine;

[System.Serializable]
public class Snowberg : MonoBehaviour
{
	public virtual void Start ()
	{
		gameObject.SendMessage("setSceneName",SceneName.SNOWBERG);
	}
}
