/*
 * Melee enemy behaviour that sends settings to its Enemy component by message and rolls a gold
 * drop in Start. eachAttack hits the current player, plays a sound, then keeps isAttacking set for
 * atkInterval seconds so that calls made meanwhile do nothing. eachTurnAround turns the body
 * toward the player. eachMove and afterDead do nothing.
 */
using System;
using UnityEngine;
using System.Collections;


[Serializable]
public class Panzombie : MonoBehaviour
{
	private float atkInterval;
	
	private bool isAttacking;
		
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
			// LookAt aims the forward axis straight at the player's position, height included, so
			// a height difference tilts the body.
			this.transform.LookAt( curPlayer.transform.position );
		}
	}

	virtual public void eachMove()
	{
		;
	}

	virtual public IEnumerator  eachAttack( int dmg )
	{
		GameObject curPlayer = null;
		if ( this.isAttacking == false )
		{
			curPlayer = EVVERIAPlayerManager.getCurPlayer();
			if ( curPlayer == null )
			{
				print( "player not found!" );
				// Leaving before isAttacking is set means the next call can try again straight
				// away.
				yield break;
			}
			
			this.isAttacking = true;
			if ( this.animation["attack"] != null )
			{
				this.animation.Play( "attack" );
			}
			
			// Damage lands as soon as the attack begins, not when the clip reaches its strike.
			curPlayer.SendMessage( "beated",
				dmg );
			EVVERIASoundManager.getSoundCtrller( SoundCtrllerName.SOUNDEFFCTRLLER ).SendMessage( "playZmbAttackClip" );
			yield return new WaitForSeconds(atkInterval);
			this.isAttacking = false;
		}
	}

	virtual public void eachBeated()
	{
		// The wound sound plays on roughly one hit in five.
		if ( UnityEngine.Random.value >= 0.2f )
		{
			return;
		}
		
		EVVERIASoundManager.getSoundCtrller( SoundCtrllerName.SOUNDEFFCTRLLER ).SendMessage( "playPanZmbWoundClip" );
	}
	
	
	virtual public void eachDead()
	{
		EVVERIASoundManager.getSoundCtrller( SoundCtrllerName.SOUNDEFFCTRLLER ).SendMessage( "playZmbDeadClip" );
	}
	
	
	virtual public void afterDead()
	{
		;
	}
	
	virtual public void Awake()
	{
		// The one-second cooldown starts when the damage is sent, so hits land at most once per
		// second.
		atkInterval = 1f;
		isAttacking = false;
	}

	virtual public void Start()
	{
		float randNum;
		// Layer 1 lets these clips override animations on lower layers while they play.
		this.animation["attack"].layer = 1;
		this.animation["beated"].layer = 1;
		this.animation["dead"].layer = 1;
		this.gameObject.SendMessage( "setEnemyName",
			EnemyName.PANZOMBIE );
		this.gameObject.SendMessage( "setBodyRadius",
			0.5f );
		this.gameObject.SendMessage( "setBodyHeight",
			1f );
		this.gameObject.SendMessage( "setAttackRange",
			1.5f );
		randNum = UnityEngine.Random.Range( 0,
			1f );
		// 35% chance of one small gold; this enemy never sets a big gold drop.
		if ( randNum <= 0.35f )
		{
			this.gameObject.SendMessage( "setSmallGoldNum",
				1 );
		}
	}

	virtual public void Main()
	{
	}
}
