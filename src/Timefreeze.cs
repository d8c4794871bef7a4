using UnityEngine;

public class Timefreeze : MonoBehaviour
{
	// Use this for initialization
	public virtual void Start () {
		this.gameObject.SendMessage ("setEffectName", EffectName.TIMEFREEZE);
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Resets the world rotation to zero every frame, whatever the parent does.
		this.transform.eulerAngles = new Vector3(0, 0, 0);
	}
}
