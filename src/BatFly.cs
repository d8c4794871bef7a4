/*
 * On Start, marks this object as the BATFLY effect and destroys it after 3 seconds.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class BatFly : MonoBehaviour
{

	public virtual void Start()
	{
		gameObject.SendMessage("setEffectName", EffectName.BATFLY);
		GameObject.Destroy(gameObject, 3);
	}

}
