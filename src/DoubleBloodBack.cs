/*
 * On Start, marks this object as the DOUBLEBLOODBACK effect and destroys it after 0.3 seconds.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class DoubleBloodBack : MonoBehaviour
{

	public virtual void Start()
	{
		gameObject.SendMessage("setEffectName", EffectName.DOUBLEBLOODBACK);
		GameObject.Destroy(gameObject, 0.3f);
	}

}
