/*
 * Tags this object as the flutter blood effect and destroys it after two seconds.
 */
using UnityEngine;

[System.Serializable]
public class FlutterBlood : MonoBehaviour 
{

	public virtual void Start()
	{
		gameObject.SendMessage ("setEffectName",EffectName.FLUTTERBLOOD);
		Destroy(gameObject, 2.0f);
	}

	public virtual void Main()
	{
	}
}
