/*
 * Marks its object with the TRAILING effect name when it starts.
 */
using UnityEngine;

public class Trailing : MonoBehaviour 
{
	public virtual void Start () {
		this.gameObject.SendMessage ("setEffectName", EffectName.TRAILING);
	}
	
}
