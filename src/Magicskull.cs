/*
 * Behaviour hooks for a ranged skull enemy that stays in place and shoots at the current player,
 * configuring the Enemy component on the same object through SendMessage. Start runs as a
 * coroutine that waits for the Enemy life bar to exist. It then plays an emergence clip while
 * movement, attacking and being hit are locked. eachAttack waits out the attack clip and fires one
 * bullet if the enemy is not dead. It then keeps isAttacking set for a further atkInterval, so
 * calls in between return at once.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using System.Collections;


[Serializable]
public class Magicskull : MonoBehaviour
{
	private float bulletSpeed;
	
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
	
	virtual public IEnumerator eachAttack( int dmg )
	{
		GameObject curPlayer = null;
		GameObject bullet = null;
		Rigidbody bltRgdBody = null;
		GameObject curBullet = null;
		GameObject[] curBullets = null;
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
			
			// The bullet leaves only after the attack clip ends; the DEAD check below stops a
			// skull killed during the clip from firing.
			yield return new WaitForSeconds(this.animation["attack"].length);
			if ( (this.gameObject.GetComponent( typeof(Enemy) ) as Enemy).getEnemyState() != EnemyStates.DEAD )
			{
				bullet = EVVERIABulletManager.createBullet( BulletName.BULLET6,
					this.transform.position,
					this.transform.rotation );
				if ( bullet != null )
				{
					// Translate and Rotate work in the bullet's local space, so the spawn offset
					// and the 2-degree yaw follow the skull's facing; the velocity then points
					// along the rotated local forward at bulletSpeed.
					bullet.transform.Translate( new Vector3(0.11f, 0.59f, 0.82f) );
					bullet.transform.Rotate( new Vector3(0f, -2f, 0f) );
					bltRgdBody = (bullet.GetComponent( typeof(Rigidbody) ) as Rigidbody);
					if ( bltRgdBody != null )
					{
						bltRgdBody.velocity = bullet.transform.TransformDirection( new Vector3(0f, 0f, this.bulletSpeed) );
					}
					
					bullet.SendMessage( "setBulletOwner",
						BulletOwner.ENEMY );
					bullet.SendMessage( "setFlyRange",
						5f );
					bullet.SendMessage( "setDamage",
						dmg );
					bullet.SendMessage( "setThroughNum",
						1 );
					curBullets = EVVERIABulletManager.getCurBullets();
					// The new bullet ignores collisions with every other bullet the manager
					// reports, so enemy shots cannot hit one another.
					foreach ( GameObject eachBullet in curBullets )
					{
						curBullet = eachBullet;
						if ( curBullet != bullet )
						{
							Physics.IgnoreCollision( bullet.collider,
								curBullet.collider );
						}
					}
				}
				
				EVVERIASoundManager.getSoundCtrller( SoundCtrllerName.SOUNDEFFCTRLLER ).SendMessage( "playSkltMgAttackClip" );
			}
			
			yield return new WaitForSeconds(atkInterval);
			this.isAttacking = false;
		}
	}

	virtual public void eachBeated()
	{
		if ( UnityEngine.Random.value >= 0.2f )
		{
			return;
		}
		
		EVVERIASoundManager.getSoundCtrller( SoundCtrllerName.SOUNDEFFCTRLLER ).SendMessage( "playSkltWoundClip" );
	}
	
	
	virtual public void eachDead()
	{
		EVVERIASoundManager.getSoundCtrller( SoundCtrllerName.SOUNDEFFCTRLLER ).SendMessage( "playSkltDeadClip" );
	}
	
	
	virtual public void afterDead()
	{
		;
	}

	virtual public void Awake()
	{
		bulletSpeed = 5f;
		atkInterval = 1f;
		isAttacking = false;
	}
	
	virtual public IEnumerator Start()
	{
		float randNum;
		this.animation["attack"].layer = 1;
		this.animation["beated"].layer = 1;
		this.animation["dead"].layer = 1;
		this.animation["out"].layer = 1;
		this.gameObject.SendMessage( "setEnemyName",
			EnemyName.MAGICSKULL );
		this.gameObject.SendMessage( "setBodyRadius",
			0.4f );
		this.gameObject.SendMessage( "setBodyHeight",
			1.4f );
		this.gameObject.SendMessage( "setAttackRange",
			4f );
		// getLifeBar is polled every 0.1 seconds because the life bar may not exist yet when Start
		// begins, and hiding it needs it present.
		while ( (this.gameObject.GetComponent( typeof(Enemy) ) as Enemy).getLifeBar() == null )
		{
			yield return new WaitForSeconds(0.1f);
		}
		
		(this.gameObject.GetComponent( typeof(Enemy) ) as Enemy).getLifeBar().SendMessage( "hide" );
		this.animation.Play( "out" );
		this.gameObject.SendMessage( "setPrepared",
			false );
		// During the out clip the skull cannot move, attack or be hit and is marked unprepared;
		// the unlocks below undo these locks in reverse order.
		this.gameObject.SendMessage( "lockMove" );
		this.gameObject.SendMessage( "lockAttack" );
		this.gameObject.SendMessage( "lockBeated" );
		yield return new WaitForSeconds(this.animation["out"].length);
		this.gameObject.SendMessage( "unlockBeated" );
		this.gameObject.SendMessage( "unlockAttack" );
		this.gameObject.SendMessage( "unlockMove" );
		this.gameObject.SendMessage( "setPrepared",
			true );
		(this.gameObject.GetComponent( typeof(Enemy) ) as Enemy).getLifeBar().SendMessage( "show" );
		randNum = UnityEngine.Random.Range( 0,
			1f );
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
