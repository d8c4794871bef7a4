/*
 * Start runs as a coroutine: it marks the object as FLASH1, waits 0.5 seconds, and then stops its
 * particle emitter from emitting.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Flash1 : MonoBehaviour
{

	public virtual IEnumerator Start()
	{

		gameObject.SendMessage("setEffectName", EffectName.FLASH1);
		yield return new WaitForSeconds(500 * 0.001f);
		particleEmitter.emit = false;
		
	}

}
