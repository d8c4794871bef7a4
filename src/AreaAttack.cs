/*
 * On Start, marks this object as the AREAATTACK effect through setEffectName and destroys it 1.8
 * seconds later.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class AreaAttack : MonoBehaviour
{

	public virtual void Start()
	{
		gameObject.SendMessage("setEffectName", EffectName.AREAATTACK);
		GameObject.Destroy(gameObject, 1.8f);
	}

}
