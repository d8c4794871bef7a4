/*
 * Gold bar pickup that works like a coin but is worth 50. Start registers the prop, turns the bar
 * 180 degrees about y and schedules destruction after 30 seconds. Once propEffect sets isPicked,
 * Update pulls the bar toward the current player with rising speed. When the bar is within 0.5 on
 * the ground plane, it pays 50 Gold, credits the current flow and destroys itself.
 */
using UnityEngine;

public class GoldBar :MonoBehaviour 
{
	private bool isPicked ;
	private float goldbarSpeed ;
	private float goldbarAcc ;
	
	public virtual void afterDrop()
	{
		animation.Play("goldbar");
	}
	
	public virtual void propEffect()
	{
		isPicked = true ;
	}
	
	public virtual void Awake()
	{
		isPicked = false ;
		goldbarSpeed = 3 ;
		goldbarAcc = 5 ;
	}
	
	public virtual void Start ()
	{
		// can not change these code
		gameObject.SendMessage("setPropName",PropName.GOLDBAR);
		gameObject.SendMessage("setPropRadius",3.0f);
		
		transform.Rotate(0,180,0);
			
		Destroy(gameObject,30.0f);
	}
	
	public virtual void Update ()
	{
		GameObject playerObj = null ;
		Vector3 goldbarDir ;
		
		if (isPicked == true)
		{
			playerObj = EVVERIAPlayerManager.getCurPlayer();
			if (playerObj == null)
			{
				print("player not found!");
				return ;
			}
			
			goldbarDir = (playerObj.transform.position - transform.position).normalized ;
			transform.Translate(goldbarDir * goldbarSpeed * Time.deltaTime,Space.World);
			goldbarSpeed += goldbarAcc * Time.deltaTime ;
				
			if ( Helper.vector2SqrMagnitude(new Vector2 (playerObj.transform.position.x - transform.position.x,
					playerObj.transform.position.z - transform.position.z)) < Helper.floatSqr(0.5f) )
			{
				ZPlayerPrefs.SetFloat("Gold",ZPlayerPrefs.GetFloat("Gold") + 50 );
				
				// Score goes only to the BTLCLGFLOW and KILLSHEEPFLOW flows; in any other flow
				// only the stored Gold grows, and no sound is played here.
				if ((EVVERIAFlowManager.getCurFlow().GetComponent(typeof(Flow)) as Flow).getFlowName() == FlowName.BTLCLGFLOW)
				{
					EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("showCoins",ZPlayerPrefs.GetFloat("Gold"));
					EVVERIAFlowManager.getCurFlow().SendMessage("addScore",50);
				}
				else if ((EVVERIAFlowManager.getCurFlow().GetComponent(typeof(Flow)) as Flow).getFlowName() == FlowName.KILLSHEEPFLOW)
				{
					EVVERIAFlowManager.getCurFlow().SendMessage("addScore",50);
					ZPlayerPrefs.SetFloat("SheepFoldGold",ZPlayerPrefs.GetFloat("SheepFoldGold") + 50 );
				}
				
				Destroy( gameObject );
			}
		}
	}
	
	public virtual void Main ()
	{
	}
}
