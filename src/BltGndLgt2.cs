/*
 * On Start, sends setEffectName with BULLETGNDLGT2 to every component on this object.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class BltGndLgt2 : MonoBehaviour
{
	
	public virtual void Start()
	{
		gameObject.SendMessage("setEffectName", EffectName.BULLETGNDLGT2);
	}
	
}
