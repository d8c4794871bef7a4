/*
 * Holds an effect's name: NONE after Awake, then whatever setEffectName receives, such as the
 * names the effect scripts send in their Start.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Effect : MonoBehaviour
{
	private EffectName effectName;
	
	public virtual void setEffectName(EffectName eftName)
	{
		effectName = eftName;
	}

	public virtual void Awake()
	{
		effectName = EffectName.NONE;
	}

}
