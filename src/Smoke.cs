/*
 * Tags the smoke effect and destroys it 0.8 seconds after it starts.
 */
using UnityEngine;

[System.Serializable]
public class Smoke : MonoBehaviour {

	public virtual void Start()
	{
		gameObject.SendMessage("setEffectName",EffectName.SMOKE);
		Destroy(gameObject, 0.8f);
	}

	public virtual void Main()
	{
	}
}
