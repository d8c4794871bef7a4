/*
 * Tells this object's components, on start, that it is the frost nova effect.
 */
using UnityEngine;

[System.Serializable]
public class Frostnova : MonoBehaviour {

	public virtual void Start()
	{
		gameObject.SendMessage("setEffectName",EffectName.FROSTNOVA);
	}
	
	public virtual void Main()
	{
	}
}
