/*
 * Behaviour hooks for a self-destructing enemy. eachAttack halts movement and waits atkInterval.
 * If the player is still within attack range, it damages them, spawns an explosion and a sound,
 * and destroys its own object half a second later. If the player has left range, the movement lock
 * and isAttacking are released so the attack can be tried again. Death also spawns an explosion
 * through afterDead.
 */
using UnityEngine;
using System;
using System.Collections;


[Serializable]
public class Reaver : MonoBehaviour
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
		Enemy enemyScript = null;
		if ( this.isAttacking == false )
		{
			curPlayer = EVVERIAPlayerManager.getCurPlayer();
			if ( curPlayer == null )
			{
				print( "player not found!" );
				yield break;
			}
			
			this.isAttacking = true;
			this.gameObject.SendMessage( "lockMove" );
			yield return new WaitForSeconds(atkInterval);
			enemyScript = ( this.gameObject.GetComponent( typeof(Enemy) ) as Enemy);
			// Range is rechecked after the wait, so a player who steps away during the windup
			// takes no damage.
			if ( enemyScript.isInAtkRng() )
			{
				curPlayer.SendMessage( "beated",
					dmg );
				EVVERIAEffectManager.createEffect( EffectName.EXPLODE,
					this.transform.position,
					this.transform.rotation );
				EVVERIASoundManager.getSoundCtrller( SoundCtrllerName.SOUNDEFFCTRLLER ).SendMessage( "playReaverAttackClip" );
				yield return new WaitForSeconds(0.5f);
				UnityEngine.Object.Destroy( this.gameObject );
			}
			
			// Also reached after Destroy, because Unity carries out Destroy at the end of the
			// frame rather than immediately.
			this.gameObject.SendMessage( "unlockMove" );
			this.isAttacking = false;
		}
	}

	virtual public void eachBeated()
	{
		if ( UnityEngine.Random.value >= 0.2f )
		{
			return;
		}
		
		EVVERIASoundManager.getSoundCtrller( SoundCtrllerName.SOUNDEFFCTRLLER ).SendMessage( "playReaverWoundClip" );
	}
	
	
	virtual public void eachDead()
	{
		EVVERIASoundManager.getSoundCtrller( SoundCtrllerName.SOUNDEFFCTRLLER ).SendMessage( "playReaverDeadClip" );
	}

	
	virtual public void afterDead()
	{
		EVVERIAEffectManager.createEffect( EffectName.EXPLODE,
			this.transform.position,
			this.transform.rotation );
	}

	virtual public void Awake()
	{
		// Length of the windup between locking movement and the range check.
		atkInterval = 0.5f;
		isAttacking = false;
	}

	virtual public void Start()
	{
		this.gameObject.SendMessage( "setEnemyName",
			EnemyName.REAVER );
		this.gameObject.SendMessage( "setBodyRadius",
			0.5f );
		this.gameObject.SendMessage( "setBodyHeight",
			0.8f );
		this.gameObject.SendMessage( "setAttackRange",
			2f );
	}

	virtual public void Main()
	{
	}
}
