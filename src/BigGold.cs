/*
 * Gold coin that homes in on the player once collected. propEffect only sets isPicked. From then
 * on, Update moves the coin toward the current player each frame. On arrival it adds 5 to the
 * stored Gold, credits the current flow, plays a sound and destroys the coin. Uncollected coins
 * are destroyed 30 seconds after Start.
 */
using UnityEngine;

public class BigGold :MonoBehaviour 
{
	private bool isPicked ;
	private float goldSpeed ;
	private float goldAcc ;
	
	public virtual void afterDrop()
	{
		animation.Play("gold");
	}
	
	public virtual void propEffect()
	{
		isPicked = true ;
	}
	
	public virtual void Awake()
	{
		isPicked = false ;
		goldSpeed = 3 ;
		goldAcc = 5 ;
	}
	
	public virtual void Start ()
	{
		// can not change these code
		gameObject.SendMessage("setPropName",PropName.BIGGOLD);
		gameObject.SendMessage("setPropRadius",3.0f);
		
		Destroy(gameObject,30.0f);
	}
	
	public virtual void Update ()
	{
		GameObject playerObj = null ;
		Vector3 goldDir ;
		
		if (isPicked == true)
		{
			playerObj = EVVERIAPlayerManager.getCurPlayer();
			if (playerObj == null)
			{
				print("player not found!");
				return ;
			}
			
			goldDir = (playerObj.transform.position - transform.position).normalized ;
			transform.Translate(goldDir * goldSpeed * Time.deltaTime,Space.World);
			// Speed grows linearly from 3 by 5 per second, so after one second of pursuit the coin
			// moves at 8 units per second.
			goldSpeed += goldAcc * Time.deltaTime ;
				
			// Only x and z are compared, so height is ignored; arrival means a squared ground
			// distance under 0.25.
			if (Helper.vector2SqrMagnitude(new Vector2 (playerObj.transform.position.x - transform.position.x,
					playerObj.transform.position.z - transform.position.z)) < Helper.floatSqr(0.5f) )
			{
				ZPlayerPrefs.SetFloat("Gold",ZPlayerPrefs.GetFloat("Gold") + 5 );
				
				if ((EVVERIAFlowManager.getCurFlow().GetComponent(typeof(Flow)) as Flow).getFlowName() == FlowName.BTLCLGFLOW)
				{
					EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("showCoins",ZPlayerPrefs.GetFloat("Gold"));
					EVVERIAFlowManager.getCurFlow().SendMessage("addScore",5);
				}
				else if ((EVVERIAFlowManager.getCurFlow().GetComponent(typeof(Flow)) as Flow).getFlowName() == FlowName.KILLSHEEPFLOW)
				{
					EVVERIAFlowManager.getCurFlow().SendMessage("addScore",5);
					ZPlayerPrefs.SetFloat("SheepFoldGold",ZPlayerPrefs.GetFloat("SheepFoldGold") + 5 );
				}
				
				EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playGoldClip");
				Destroy( gameObject );
			}
		}
	}
	
	public virtual void Main ()
	{
	}
}
