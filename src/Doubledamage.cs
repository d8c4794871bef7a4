/*
 * Marks this object as the DOUBLEDAMAGE effect on Start, then turns it every frame to face the
 * battle camera that Awake looked up.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Doubledamage : MonoBehaviour
{
	private GameObject battleCam;
	
	public virtual void Awake()
	{
		battleCam = EVVERIACameraManager.getCamera(CameraName.BATTLECAMERA);
		
		if (battleCam == null)
		{
			print("battleCamera not found!");
		}
	}
	
	public virtual void Start()
	{
		gameObject.SendMessage("setEffectName", EffectName.DOUBLEDAMAGE);
	}
	
	public virtual void Update()
	{
		transform.LookAt(battleCam.transform);
	}
	
}
