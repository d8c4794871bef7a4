/*
 * On Start, marks this object as the DOUBLEBLOODFRONT effect and destroys it after 0.3 seconds.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class DoubleBloodFront : MonoBehaviour
{

	public virtual void Start()
	{
		gameObject.SendMessage("setEffectName", EffectName.DOUBLEBLOODFRONT);
		GameObject.Destroy(gameObject, 0.3f);
	}

}
