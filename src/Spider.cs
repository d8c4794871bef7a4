/*
 * Configures a spider enemy through SendMessage and supplies its per-turn hooks. The spider always
 * faces the player and has no movement logic of its own. Its attack hits immediately, plays a
 * sound and then waits a 1-second cooldown guarded by isAttacking. On spawn it rolls its drop: one
 * small gold, one big gold or nothing.
 */
using UnityEngine;
using System.Collections;

public class Spider : MonoBehaviour {
	//attack
	private float atkInterval;
	private bool isAttacking;
		
	public virtual void Awake()
	{
		atkInterval = 1;
		isAttacking=false;
	}
	
	// Use this for initialization
	public virtual void Start () {
		animation["attack"].layer = 1;
		animation["beated"].layer = 1;
		animation["dead"].layer = 1;
		
		//set property
		gameObject.SendMessage("setEnemyName",EnemyName.SPIDER);
		gameObject.SendMessage("setBodyRadius",0.6f);
		gameObject.SendMessage("setBodyHeight",0.7f);
		gameObject.SendMessage("setAttackRange",1.5f);
		
		//drop gold?
		float rand;
		rand=Random.Range(0,1f);
		// With rand from 0 to 1: up to 0.4 gives one small gold (40%), (0.4, 0.5] gives one big
		// gold (10%), and the remaining 50% drops nothing.
		if(rand <= 0.4f)
			gameObject.SendMessage("setSmallGoldNum",1);
		else if(rand <= 0.5f)
			gameObject.SendMessage("setBigGoldNum",1);	
		
	}
	
	//override func
	public virtual void eachTurnAround()
	{
		GameObject curPlayer=null;
		curPlayer=EVVERIAPlayerManager.getCurPlayer();
		if(curPlayer == null)
		{
			print("player not found!");
			return;	
		}	
		transform.LookAt(curPlayer.transform.position);
		
	}
	
	public virtual void eachMove()
	{
		
	}
	
	public virtual IEnumerator eachAttack(int dmg)
	{
		GameObject curPlayer=null;
		
		// Calls made during the cooldown do nothing, so at most one hit is sent per atkInterval.
		if(isAttacking==false)
		{
			curPlayer=EVVERIAPlayerManager.getCurPlayer();
			if(curPlayer == null)
			{
				print("player not found!");
				yield break;
			}
			
			isAttacking=true;
			if(animation["attack"]!=null)
				animation.Play("attack");			
			curPlayer.SendMessage("beated",dmg);
			
			//play sound
			EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playSpiderAttackClip");	
			
			yield return new WaitForSeconds(atkInterval);
			
			isAttacking=false;
		}

	}
	
	public virtual void eachBeated()
	{
		//play sound
		if(Random.value < 0.2f)
			EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playSpiderWoundClip");	
	}
	
	public virtual void eachDead()
	{
		//play sound
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playSpiderDeadClip");			
	}
	
	public virtual void afterDead()
	{
	}
}
