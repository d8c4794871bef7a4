/*
 * On Start, sends setEffectName with BULLETGNDLGT1 to every component on this object.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class BltGndLgt1 : MonoBehaviour
{
	
	public virtual void Start()
	{
		gameObject.SendMessage("setEffectName", EffectName.BULLETGNDLGT1);
	}
	
}
