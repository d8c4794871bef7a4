/*
 * Plays one ambient effect clip per outdoor scene through this object's AudioSource, stopping any
 * current clip before the swap. On Start it registers as the scene sound-effect controller through
 * setSoundCtrllerName.
 */
using UnityEngine;

[System.Serializable]
public class SceneSoundEffCtrller : MonoBehaviour
{
	public AudioClip beachClip,desertClip,grasslandClip,moonClip,snowbergClip,volcanoClip;
	
	public virtual void playBeachClip ()
	{
		// Calling the same method again restarts its clip from the beginning.
		if(audio.isPlaying)									audio.Stop();
		audio.clip=beachClip;
		audio.Play();
	}
	
	public virtual void playDesertClip ()
	{
		if(audio.isPlaying)									audio.Stop();
		audio.clip=desertClip;
		audio.Play();
	}
	
	public virtual void playGrasslandClip ()
	{
		if(audio.isPlaying)									audio.Stop();
		audio.clip=grasslandClip;
		audio.Play();
	}
	
	public virtual void playMoonClip ()
	{
		if(audio.isPlaying)									audio.Stop();
		audio.clip=moonClip;
		audio.Play();
	}
	
	public virtual void playSnowbergClip ()
	{
		if(audio.isPlaying)									audio.Stop();
		audio.clip=snowbergClip;
		audio.Play();
	}
	
	public virtual void playVolcanoClip ()
	{
		if(audio.isPlaying)									audio.Stop();
		audio.clip=volcanoClip;
		audio.Play();
	}
	
	public virtual void Start ()
	{
		gameObject.SendMessage("setSoundCtrllerName",SoundCtrllerName.SCENESOUNDEFFCTRLLER);
	}
}
