/*
 * Tells this object's components, on start, that it is the prelude effect.
 */
using UnityEngine;

[System.Serializable]
public class Prelude : MonoBehaviour 
{
	public virtual void Start()
	{
		gameObject.SendMessage("setEffectName",EffectName.PRELUDE);
	}
	
	public virtual void Main()
	{
	}
}
