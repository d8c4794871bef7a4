/*
 * Runs a caged hero through a per-frame state machine. INCAGE counts waves from the current
 * BtlClgFlow, DOOROPEN waits for the cage animation and COMEOUT walks the hero out. WAIT waits for
 * the player to come near, and RUNAWAY runs the hero off and destroys the object. One shared
 * EvveriaTimer times each step, and the dialog quad swaps textures and bobs according to the
 * player's distance.
 */
using UnityEngine;


[System.Serializable]
public class CagedPlayer : MonoBehaviour
{
	public PlayerName thePlayerName;
	public GameObject cage;
	public GameObject thePlayer;
	public GameObject dialog;
	public Texture2D exclamationTex,dialog1Tex,dialog2Tex;
	
	/// <summary>
	/// This is the wave count at which the cage opens, and the GUI shows progress as
	/// wave/comeoutBatchNum.
	/// </summary>
	public int comeoutBatchNum;
	
	private BtlClgFlow btlClgFlowScript;
	private CagedPlayerStep cagedPlayerStep;
	private Vector3 dialogLocalPos1,dialogLocalPos2;
	/// <summary>
	/// Holds the bobbing direction, +1 for up and -1 for down, and dialogAnim flips it at the edges
	/// of the ±0.2 band.
	/// </summary>
	private int dialogSign;
	private EvveriaTimer cagedPlayerTimer;
	
	/// <summary>
	/// Moves only y, at 0.4 units per second, and reverses once the dialog leaves origiPos.y±0.2.
	/// </summary>
	public virtual void dialogAnim (Vector3 origiPos)
	{
		if(!(dialog.transform.localPosition.y<=origiPos.y+0.2f))							dialogSign=-1;
		if(!(dialog.transform.localPosition.y>=origiPos.y-0.2f))							dialogSign=1;
		
		dialog.transform.localPosition=new Vector3(dialog.transform.localPosition.x,
													dialog.transform.localPosition.y+dialogSign*0.4f*Time.deltaTime,
													dialog.transform.localPosition.z);
	}
	
	/// <summary>
	/// Saves the unlock and show-new flags for the named hero and shows the rescue message. It
	/// shows that region's second story only while its flag is 0, then sets the flag. Any other
	/// name does nothing.
	/// </summary>
	public virtual void unlockPlayer ()
	{
		switch(thePlayerName)
		{
		  case PlayerName.ICE:
		  {
			  ZPlayerPrefs.SetInt("IceUnlock",1);
			  ZPlayerPrefs.SetInt("IceShowNew",1);
			  EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("showMessage","太好了，您成功救出了同伴，在下次战斗中可以使用新的英雄");
			  
			  if(ZPlayerPrefs.GetInt("GrasslandStory")==0)
			  {
				  EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("showGrassLandStory2");
				  ZPlayerPrefs.SetInt("GrasslandStory",1);
			  }
		  }break;
		  
		  case PlayerName.BLIZZARD:
		  {
			  ZPlayerPrefs.SetInt("BlizzardUnlock",1);
			  ZPlayerPrefs.SetInt("BlizzardShowNew",1);
			  EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("showMessage","太好了，您成功救出了同伴，在下次战斗中可以使用新的英雄");
			  
			  if(ZPlayerPrefs.GetInt("BeachStory")==0)
			  {
				  EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("showBeachStory2");
				  ZPlayerPrefs.SetInt("BeachStory",1);
			  }
		  }break;
		  
		  case PlayerName.THEONE:
		  {
			  ZPlayerPrefs.SetInt("TheoneUnlock",1);
			  ZPlayerPrefs.SetInt("TheoneShowNew",1);
			  EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("showMessage","太好了，您成功救出了同伴，在下次战斗中可以使用新的英雄");
			  
			  if(ZPlayerPrefs.GetInt("DesertStory")==0)
			  {
				  EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("showDesertStory2");
				  ZPlayerPrefs.SetInt("DesertStory",1);
			  }
		  }break;
		  
		  case PlayerName.THEROCK:
		  {
			  ZPlayerPrefs.SetInt("TherockUnlock",1);
			  ZPlayerPrefs.SetInt("TherockShowNew",1);
			  EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("showMessage","太好了，您成功救出了同伴，在下次战斗中可以使用新的英雄");
				
			  if(ZPlayerPrefs.GetInt("VolcanoStory")==0)
			  {
				  EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("showVolcanoStory2");
				  ZPlayerPrefs.SetInt("VolcanoStory",1);
			  }
		  }break;
		  
		  default:break;
		}
	}
	
	public virtual void incageFunc ()
	{
		thePlayer.animation.CrossFade("caged");
		
		// Beyond 3 units the exclamation mark bobs. Within 3 units the first dialog appears at its
		// fixed position. Squared distances avoid a square root.
		if(!(Helper.vector3SqrMagnitude(EVVERIAPlayerManager.getCurPlayer().transform.position-transform.position)<=Helper.floatSqr(3)))
		{
			if(dialog.renderer!=null)		dialog.renderer.material.mainTexture=exclamationTex;
			dialogAnim(dialogLocalPos1);
		}
		else
		{
			if(dialog.renderer!=null)		dialog.renderer.material.mainTexture=dialog1Tex;
			dialog.transform.localPosition=dialogLocalPos1;
		}
		
		EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("setCagedPlayerText",string.Empty+btlClgFlowScript.getWave()+"/"+comeoutBatchNum);
		
		// This is checked every frame, so the cage opens on the frame the wave count reaches
		// comeoutBatchNum. The step change keeps this branch from running again.
		if(btlClgFlowScript.getWave()>=comeoutBatchNum)
		{
			cagedPlayerStep=CagedPlayerStep.DOOROPEN;
			
			unlockPlayer();
			
			if(dialog.renderer!=null)		dialog.renderer.enabled=false;
			cage.animation.CrossFade("open");
			
			// The door-open step lasts the open clip plus one second, so a 1.5 s clip gives 2.5 s.
			cagedPlayerTimer.setTime(Time.time+cage.animation["open"].length+1);
			EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("setCagedPlayerText",string.Empty);
			EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("dismissCagedPlayer");
		}
	}
	
	public virtual void dooropenFunc ()
	{
		thePlayer.animation.CrossFade("idle");
		
		if(cagedPlayerTimer.isTimeUp())
		{
			cagedPlayerStep=CagedPlayerStep.COMEOUT;
			// The hero then walks out for one second at 3 units/s, which is about 3 units.
			cagedPlayerTimer.setTime(Time.time+1);
		}
	}
	
	public virtual void comeoutFunc ()
	{
		thePlayer.animation.CrossFade("run");
		thePlayer.transform.Translate(Vector3.forward*3*Time.deltaTime);
		
		if(cagedPlayerTimer.isTimeUp())
		{
			cagedPlayerStep=CagedPlayerStep.WAIT;
			if(dialog.renderer!=null)		dialog.renderer.enabled=true;
		}
	}
	
	public virtual void waitFunc ()
	{
		thePlayer.animation.CrossFade("idle");
		
		if(!(Helper.vector3SqrMagnitude(EVVERIAPlayerManager.getCurPlayer().transform.position-thePlayer.transform.position)<=Helper.floatSqr(3)))
		{
			if(dialog.renderer!=null)		dialog.renderer.material.mainTexture=exclamationTex;
			dialogAnim(dialogLocalPos2);
		}
		else
		{
			if(dialog.renderer!=null)		dialog.renderer.material.mainTexture=dialog2Tex;
			dialog.transform.localPosition=dialogLocalPos2;
			cagedPlayerStep=CagedPlayerStep.RUNAWAY;
			
			// The second dialog stays up for 2 s before the hero runs.
			cagedPlayerTimer.setTime(Time.time+2);
		}
	}
	
	public virtual void runawayFunc ()
	{
		if(cagedPlayerTimer.isTimeUp())
		{
			thePlayer.animation.CrossFade("run");
			
			if(dialog.renderer!=null)		dialog.renderer.enabled=false;
			
			thePlayer.transform.Translate(Vector3.forward*5*Time.deltaTime);
			// The hero runs at 5 units/s and is destroyed once it is more than 5 units from the
			// current player.
			if(!(Helper.vector3SqrMagnitude(EVVERIAPlayerManager.getCurPlayer().transform.position-thePlayer.transform.position)<=Helper.floatSqr(5)))
			Destroy(gameObject);
		}
	}
	
	public virtual void Awake ()
	{
		cagedPlayerStep=CagedPlayerStep.NONE;
		dialogLocalPos1=new Vector3(0,2.8f,-0.5f);
		dialogLocalPos2=new Vector3(0,2,-0.5f);
		dialogSign=1;
		cagedPlayerTimer=new EvveriaTimer();
	}
	
	public virtual void Start ()
	{
		btlClgFlowScript=EVVERIAFlowManager.getCurFlow().GetComponent(typeof(BtlClgFlow)) as BtlClgFlow;
		
		if(btlClgFlowScript==null)
		print("BtlClgFlow's script not found!");
		
		// The state machine starts here; until then the step is NONE and Update does nothing.
		cagedPlayerStep=CagedPlayerStep.INCAGE;
		
		EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("showCagedPlayer",thePlayerName);
		
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		// Without a current player no distance can be checked, so every step pauses.
		if(EVVERIAPlayerManager.getCurPlayer()==null)					return;
		
		switch(cagedPlayerStep)
		{
		  case CagedPlayerStep.INCAGE:incageFunc();break;
		   
		  case CagedPlayerStep.DOOROPEN:dooropenFunc();break;
		  
		  case CagedPlayerStep.COMEOUT:comeoutFunc();break;
		  
		  case CagedPlayerStep.WAIT:waitFunc();break;
		  
		  case CagedPlayerStep.RUNAWAY:runawayFunc();break;
		  
		  default:break;
		}
	}
}
