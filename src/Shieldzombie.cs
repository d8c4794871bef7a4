/*
 * Configures a shield zombie enemy through SendMessage and supplies its per-turn hooks. The zombie
 * always faces the player, alternates between full and half speed every 3 seconds, and drops one
 * small gold 40% of the time. Its attack hits right away, plays a sound and then holds a 1-second
 * cooldown, without locking the Enemy component as heavier enemies do.
 */
using UnityEngine;
using System.Collections;

public class Shieldzombie : MonoBehaviour {
	private float spdChgInterval;
	private EvveriaTimer spdChgTimer;
	private float atkInterval;
	private bool isAttacking;
	private Enemy enemyScript;

	public virtual void Awake()
	{
		spdChgInterval = 3;
		spdChgTimer = new EvveriaTimer();
		atkInterval = 1;
		isAttacking=false;
		
		enemyScript=(Enemy)gameObject.GetComponent("Enemy");
		if(enemyScript==null) print("enemy's script not found!");
	}
	
	// Use this for initialization
	public virtual void Start () {
		animation["attack"].layer = 1;
		animation["beated"].layer = 1;
		animation["dead"].layer = 1;
		
		//set states
		gameObject.SendMessage("setEnemyName",EnemyName.SHIELDZOMBIE);
		gameObject.SendMessage("setBodyRadius",0.5f);
		gameObject.SendMessage("setBodyHeight",1f);
		gameObject.SendMessage("setAttackRange",1.5f);
		
		float rand;
		rand=Random.Range(0,1f);
		if(rand <= 0.4f)
			gameObject.SendMessage("setSmallGoldNum",1);
		
		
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
		//change speed
		if(spdChgTimer.isTimeUp())
		{
			// Exactly base speed becomes half; any other value, such as the half speed set last
			// time, returns to base.
			if(enemyScript.getCurMoveSpeed()==enemyScript.getMoveSpeed())
				enemyScript.setCurMoveSpeed(enemyScript.getMoveSpeed()*0.5f);
			else 
				enemyScript.setCurMoveSpeed(enemyScript.getMoveSpeed());
			
			//set time	
			spdChgTimer.setTime(Time.time+spdChgInterval);
		}
	}
	
	public virtual IEnumerator eachAttack(int dmg)
	{
		GameObject curPlayer=null;
		
		// isAttacking keeps further calls from attacking until atkInterval has passed.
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
			// Damage is sent at once, not timed to the clip, and there is no range check.
			curPlayer.SendMessage("beated",dmg);
			
			//play sound
			EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playZmbAttackClip");	
			
			yield return new WaitForSeconds(atkInterval);
			
			isAttacking=false;
		}

	}
	
	public virtual void eachBeated()
	{
		//play sound
		if(Random.value < 0.2f)
			EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playShdZmbWoundClip");	
	}
	
	public virtual void eachDead()
	{
		//play sound
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playZmbDeadClip");	
	}
	
	public virtual void afterDead()
	{}
}
