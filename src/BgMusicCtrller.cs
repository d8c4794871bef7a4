/*
 * Holds one background-music clip per scene or screen and switches this object's AudioSource
 * between them. Each play method stops any current playback, swaps in its clip and starts it from
 * the beginning. On Start it reports its kind through SendMessage to whichever component here
 * handles setSoundCtrllerName, such as SoundCtrller.
 */
using UnityEngine;

[System.Serializable]
public class BgMusicCtrller : MonoBehaviour
{	
	public AudioClip chooseguiClip,coverguiClip,beachClip,desertClip,gameoverClip,
					 grasslandClip,moonClip,sheepfoldClip,snowbergClip,volcanoClip,
					 marsClip,foreignlandClip,heroClip,happybtlClip,goaheadClip;
	
	public virtual void playChooseGuiClip ()
	{
		// Because the clip is swapped and played even when it is already the current one, calling
		// the same method again restarts the track.
		if(audio.isPlaying)							audio.Stop();
		audio.clip=chooseguiClip;
		audio.Play();
	}
	
	public virtual void playCoverGuiClip ()
	{
		if(audio.isPlaying)							audio.Stop();
		audio.clip=coverguiClip;
		audio.Play();
	}
	
	public virtual void playBeachClip ()
	{
		if(audio.isPlaying)							audio.Stop();
		audio.clip=beachClip;
		audio.Play();
	}
	
	public virtual void playDesertClip ()
	{
		if(audio.isPlaying)							audio.Stop();
		audio.clip=desertClip;
		audio.Play();
	}

	public virtual void playGameoverClip ()
	{
		if(audio.isPlaying)							audio.Stop();
		// The game-over clip plays once, because looping is cleared before it starts.
		if(audio.loop)					audio.loop=false;
		audio.clip=gameoverClip;
		audio.Play();
	}
	
	public virtual void playGrasslandClip ()
	{
		if(audio.isPlaying)							audio.Stop();
		audio.clip=grasslandClip;
		audio.Play();
	}
	
	public virtual void playMoonClip ()
	{
		if(audio.isPlaying)							audio.Stop();
		audio.clip=moonClip;
		audio.Play();
	}
	
	public virtual void playSheepFoldClip ()
	{
		if(audio.isPlaying)							audio.Stop();
		audio.clip=sheepfoldClip;
		audio.Play();
	}
	
	public virtual void playSnowbergClip ()
	{
		if(audio.isPlaying)							audio.Stop();
		audio.clip=snowbergClip;
		audio.Play();
	}
	
	public virtual void playVolcanoClip ()
	{
		if(audio.isPlaying)							audio.Stop();
		audio.clip=volcanoClip;
		audio.Play();
	}
	
	public virtual void playMarsClip ()
	{
		if(audio.isPlaying)							audio.Stop();						
		audio.clip=marsClip;
		audio.Play();
	}
	
	public virtual void playForeignLandClip ()
	{
		if(audio.isPlaying)							audio.Stop();
		audio.clip=foreignlandClip;
		audio.Play();
	}
	
	public virtual void playHeroClip ()
	{
		if(audio.isPlaying)							audio.Stop();
		audio.clip=heroClip;
		audio.Play();
	}
	
	public virtual void playHappyBtlClip ()
	{
		if(audio.isPlaying)							audio.Stop();
		audio.clip=happybtlClip;
		audio.Play();
	}
	
	public virtual void playGoAheadClip ()
	{
		if(audio.isPlaying)							audio.Stop();
		audio.clip=goaheadClip;
		audio.Play();
	}
	
	public virtual void Start ()
	{
		// SendMessage reaches each component on this object that has setSoundCtrllerName, so
		// SoundCtrller records this as the background-music controller.
		gameObject.SendMessage("setSoundCtrllerName",SoundCtrllerName.BGMUSICCTRLLER);
	}
}
