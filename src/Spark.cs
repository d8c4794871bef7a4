/*
 * Tags a spark effect, turns it half a turn about Y, and destroys it once its "spark" animation
 * clip has played through.
 */
using UnityEngine;

[System.Serializable]
public class Spark : MonoBehaviour {

	public virtual void Start ()
	{
		gameObject.SendMessage("setEffectName",EffectName.SPARK);
		transform.Rotate(0,180,0);
		Destroy (gameObject,animation["spark"].length);
	}
	
	public virtual void Main ()
	{
	}
}
