/*
 * On Start, sends setEffectName with BULLETGNDLGT3 to every component on this object.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class BltGndLgt3 : MonoBehaviour
{
	
	public virtual void Start()
	{
		gameObject.SendMessage("setEffectName", EffectName.BULLETGNDLGT3);
	}
	
}
