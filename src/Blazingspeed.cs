/*
 * On Start, sends setEffectName with BLAZINGSPEED to every component on this object.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Blazingspeed : MonoBehaviour
{

	public virtual void Start()
	{
		gameObject.SendMessage("setEffectName", EffectName.BLAZINGSPEED);

	}

}
