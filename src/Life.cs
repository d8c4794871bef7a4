/*
 * Tags the life effect and turns it toward the battle camera on every frame.
 */
using UnityEngine;

[System.Serializable]
public class Life : MonoBehaviour {

	private GameObject battleCam;
	
	public virtual void Awake()
	{
		// Fetched in Awake, which runs before Start and Update, so that Update has a camera to aim
		// at.
		battleCam = EVVERIACameraManager.getCamera(CameraName.BATTLECAMERA);
		if(battleCam==null)
			print ("battleCamera not found!");
	}

	public virtual void Start ()
	{
		gameObject.SendMessage("setEffectName",EffectName.LIFE);
	}
	
	public virtual void Update()
	{
		transform.LookAt(battleCam.transform);
	}

	public virtual void Main ()
	{
	}
}
