/*
 * Ghost-specific behaviour hooks for an enemy whose shared logic lives in the Enemy component on
 * the same object. Start configures that component through SendMessage, and eachTurnAround faces
 * the current player. eachMove raises the move speed on a timer, eachAttack damages the player at
 * most once per atkInterval, and the remaining hooks only play sounds. Awake must run before
 * eachMove, since it creates the timer and caches the Enemy reference that eachMove reads.
 */
using UnityEngine;
using System;
using System.Collections;


[Serializable]
public class Ghost : MonoBehaviour
{
	private float spdChgInterval;
	
	private EvveriaTimer spdChgTimer;
	
	private float atkInterval;
	
	private bool isAttacking;
	
	private Enemy enemyScript;
	
	virtual public void eachTurnAround()
	{
		GameObject curPlayer = null;
		curPlayer = EVVERIAPlayerManager.getCurPlayer();
		if ( curPlayer == null )
		{
			print( "player not found!" );
		}
		else
		{
			this.transform.LookAt( curPlayer.transform.position );
		}
	}

	
	virtual public void eachMove()
	{
		float selfMoveSpd;
		// Once per spdChgInterval the speed grows by half the base speed and falls back to base
		// after passing twice base; with base 2 it goes 2, 3, 4, then 5 exceeds 4 and resets to 2.
		if ( this.spdChgTimer.isTimeUp() )
		{
			selfMoveSpd = this.enemyScript.getCurMoveSpeed();
			selfMoveSpd += this.enemyScript.getMoveSpeed()*0.5f;
			if ( selfMoveSpd > this.enemyScript.getMoveSpeed()*2 )
			{
				selfMoveSpd = this.enemyScript.getMoveSpeed();
			}
			
			this.enemyScript.setCurMoveSpeed( selfMoveSpd );
			this.spdChgTimer.setTime( Time.time+spdChgInterval );
		}
	}
	
	
	virtual public IEnumerator  eachAttack( int dmg )
	{
		GameObject curPlayer = null;
		// isAttacking makes overlapping attack coroutines return at once until the wait below
		// finishes.
		if ( this.isAttacking == false )
		{
			curPlayer = EVVERIAPlayerManager.getCurPlayer();
			if ( curPlayer == null )
			{
				print( "player not found!" );
				yield break;
			}
			
			this.isAttacking = true;
			if ( this.animation["attack"] != null )
			{
				this.animation.Play( "attack" );
			}
			
			curPlayer.SendMessage( "beated",
				dmg );
			EVVERIASoundManager.getSoundCtrller( SoundCtrllerName.SOUNDEFFCTRLLER ).SendMessage( "playGhostAttackClip" );
			yield return new WaitForSeconds(atkInterval);
			this.isAttacking = false;
		}
	}

	
	virtual public void  eachBeated()
	{
		// Random.value lies in 0..1, so the wound sound plays on roughly one hit in five.
		if ( UnityEngine.Random.value >= 0.2f )
		{
			return;
		}
		
		EVVERIASoundManager.getSoundCtrller( SoundCtrllerName.SOUNDEFFCTRLLER ).SendMessage( "playGhostWoundClip" );
	}
	
	
	virtual public void  eachDead()
	{
		EVVERIASoundManager.getSoundCtrller( SoundCtrllerName.SOUNDEFFCTRLLER ).SendMessage( "playGhostDeadClip" );
	}
	
	
	virtual public void  afterDead()
	{
		;
	}

	virtual public void Awake()
	{
		spdChgInterval = 1f;
		spdChgTimer = new EvveriaTimer();
		atkInterval = 1f;
		isAttacking = false;
		enemyScript = (this.gameObject.GetComponent( "Enemy" ) as Enemy);
		if ( enemyScript == null )
		{
			print( "enemy's script not found!" );
		}
	}
	
	virtual public void Start()
	{
		float randNum;
		this.animation["attack"].layer = 1;
		this.animation["beated"].layer = 1;
		this.animation["dead"].layer = 1;
		this.animation["disappear"].layer = 1;
		this.gameObject.SendMessage( "setEnemyName",
			EnemyName.GHOST );
		this.gameObject.SendMessage( "setBodyRadius",
			0.6f );
		this.gameObject.SendMessage( "setBodyHeight",
			1.2f );
		this.gameObject.SendMessage( "setAttackRange",
			1.5f );
		randNum = UnityEngine.Random.Range( 0,
			1f );
		// About 40% of ghosts carry small gold, 10% carry big gold, and the rest carry none.
		if ( randNum <= 0.4f )
		{
			this.gameObject.SendMessage( "setSmallGoldNum",
				1 );
		}
		else if ( randNum <= 0.5f )
		{
			this.gameObject.SendMessage( "setBigGoldNum",
				1 );
		}
	}

	virtual public void Main()
	{
	}

}
