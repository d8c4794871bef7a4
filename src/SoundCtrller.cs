/*
 * Records which controller kind a sibling script registered through setSoundCtrllerName; it reads
 * NONE until that Start message arrives.
 */
using UnityEngine;

[System.Serializable]
public class SoundCtrller : MonoBehaviour
{
	private SoundCtrllerName soundCtrllerName;
	
	public virtual void setSoundCtrllerName (SoundCtrllerName sCtrllerName)
	{
		soundCtrllerName=sCtrllerName;
	}
	
	public virtual SoundCtrllerName getSoundCtrllerName ()
	{
		return soundCtrllerName;
	}
	
	public virtual void Awake ()
	{
		soundCtrllerName=SoundCtrllerName.NONE;
	}
}
