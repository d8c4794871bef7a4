/*
 * Tells this object's components, on start, that it is the howl effect.
 */
using UnityEngine;

[System.Serializable]
public class Howl : MonoBehaviour {

		public virtual void Start ()
		{
			gameObject.SendMessage("setEffectName",EffectName.HOWL);
		}
	
		public virtual void Main ()
		{
		}
}
