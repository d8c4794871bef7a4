/*
 * Tags the normal blood effect and destroys it 0.3 seconds after it starts.
 */
using UnityEngine;

[System.Serializable]
public class NormalBlood : MonoBehaviour 
{

	public virtual void Start()
	{
		gameObject.SendMessage("setEffectName",EffectName.NORMALBLOOD);
		Destroy(gameObject,0.3f);
	}

	public virtual void Main()
	{
	}
}
