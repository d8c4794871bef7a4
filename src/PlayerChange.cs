/*
 * Tags the player change effect and destroys it one second after it starts.
 */
using UnityEngine;

[System.Serializable]
public class PlayerChange : MonoBehaviour {

	public virtual void Start()
	{
		gameObject.SendMessage ("setEffectName",EffectName.PLAYERCHANGE);
		Destroy(gameObject, 1.0f);
	}

	public virtual void Main()
	{
	}
}
