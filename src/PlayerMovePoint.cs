/*
 * Tells this object's components, on start, that it is the player move point effect.
 */
using UnityEngine;

[System.Serializable]
public class PlayerMovePoint : MonoBehaviour {

	public virtual void Start()
	{
		gameObject.SendMessage("setEffectName",EffectName.PLAYERMOVEPOINT);
	}

	public virtual void Main()
	{
	}
}
