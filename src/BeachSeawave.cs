/*
 * Loops the seawave animation and fades the child named Plane003. Each restart makes it opaque,
 * and from halfway through the clip its alpha falls linearly through setAlpha messages.
 */
using UnityEngine;

[System.Serializable]
public class BeachSeawave : MonoBehaviour
{
	Transform child;
	GameObject plane003;
	float plane003Time;
	
	public virtual void Awake ()
	{
		plane003Time=0;
	}
	
	public virtual void Start ()
	{
		Component[] transformComps=transform.GetComponentsInChildren(typeof(Transform));
		
		foreach(Transform sonTransform in transformComps)
		{
			if(sonTransform.gameObject.name=="Plane003")
			{
				plane003=sonTransform.gameObject;
			}
		}
		
		if(plane003==null) print("beach_seawave's Plane003 not found!");
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		if(!animation.isPlaying)
		{
			plane003.SendMessage("setAlpha",1f);
			animation.Play("seawave");
			// Fading starts half a clip after the restart: a 4 s clip played at t=10 starts fading
			// at t=12 and reaches alpha 0 at t=14.
			plane003Time=Time.time+0.5f*animation["seawave"].length;
		}
		
		if(!((Time.time-plane003Time)<=0))
		{
			plane003.SendMessage("setAlpha",1-(Time.time-plane003Time)/(0.5f*animation["seawave"].length));
		}
	}
}
