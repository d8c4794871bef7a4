/*
 * Tags a hit effect, turns it half a turn about Y, and destroys it once its "hit" animation clip
 * has played through.
 */
using UnityEngine;

[System.Serializable]
public class Hit : MonoBehaviour {

	public virtual void Start ()
	{
		gameObject.SendMessage("setEffectName",EffectName.HIT);
		transform.Rotate(0,180,0);
		Destroy (gameObject,animation["hit"].length);
	}
	
	public virtual void Main ()
	{
	}
}
