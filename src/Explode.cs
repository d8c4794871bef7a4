/*
 * On Start, marks this object as the EXPLODE effect and destroys it after 0.8 seconds.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Explode : MonoBehaviour
{

	public virtual void Start()
	{
		gameObject.SendMessage("setEffectName", EffectName.EXPLODE);
		GameObject.Destroy(gameObject, 0.8f);
	}

}
