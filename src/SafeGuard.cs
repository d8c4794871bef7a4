/*
 * Tags the safeguard effect and resets its world rotation every frame, so it never turns with its
 * parent.
 */
using UnityEngine;

[System.Serializable]
public class SafeGuard : MonoBehaviour {
	
	public virtual void Start()
	{
		gameObject.SendMessage("setEffectName",EffectName.SAFEGUARD);
	}
	
	public virtual void Update()
	{
		gameObject.transform.rotation = Quaternion.identity;
	}
	
	public virtual void Main()
	{
	}
}
