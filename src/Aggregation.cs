/*
 * On Start, sends setEffectName with AGGREGATION to every component on this object.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Aggregation : MonoBehaviour
{

	public virtual void Start()
	{
		gameObject.SendMessage("setEffectName", EffectName.AGGREGATION);
	}

}
