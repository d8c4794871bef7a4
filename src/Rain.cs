/*
 * Fires a four-bullet spread for the player character it sits on, and plays its hit, death and
 * healing reactions. Awake sets the bullet speed, pass-through count and skill timings, and caches
 * the Player component. Start puts the action animations on layer 1 and sends the character name
 * and a weapon setup request to sibling components. eachFire builds each bullet through the
 * bullet, effect and light managers and hands it to initBullet for velocity and damage, then adds
 * a shell, a sound and a camera shake. passiveSkill is a coroutine whose flag blocks new runs
 * until its effect time and cool-down have both passed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Rain : MonoBehaviour
{
	/// <summary>
	/// Forward speed in units per second that initBullet gives each bullet; Awake sets it to 20.
	/// </summary>
	private float bulletSpeed = 0.0f;

	/// <summary>
	/// Flight range sent to each bullet as setFlyRange; it stays 0 until setEachShootRange is
	/// called.
	/// </summary>
	private float shootRange = 0.0f;

	/// <summary>
	/// Number of targets each bullet may pass through, sent as setThroughNum; Awake sets it to 2.
	/// </summary>
	private int throughNum = 0;

	/// <summary>
	/// Set while eachFire builds a volley and cleared on every exit path, including each
	/// failed-creation return.
	/// </summary>
	private bool isFiring = false;

	/// <summary>
	/// Held for passiveSkillTime plus passiveSkillInterval (2 + 5 = 7 seconds with the Awake
	/// values), so passiveSkill calls inside that window do nothing.
	/// </summary>
	private bool isPassiveSkilling = false;
	private float passiveSkillTime;
	private float passiveSkillInterval;

    #region FIELDS 
    private UnityScript.Lang.Array asEnemyArr;
    #endregion

    #region VARIABLES
    /// <summary>
    /// Cached in Awake; initBullet reads the current shot damage from it for every bullet, so
    /// damage changes apply from the next volley.
    /// </summary>
    private Player playerScript;
    #endregion
    

	/// <summary>
	/// Gives a freshly created bullet its velocity and hands it owner, range, damage and
	/// pass-through count through SendMessage.
	/// </summary>
	public virtual  void  initBullet( GameObject blt)
	{
		Rigidbody blt_rigidbody = ((Rigidbody)blt.GetComponent( typeof(Rigidbody) ));
		if (blt_rigidbody == null)
		{
			print( "Bullet Rigidbody not found!" );
		}
		// The velocity follows the bullet's own forward axis, so this must run after the bullet is
		// rotated; each pellet then flies along its fan angle at bulletSpeed.
		blt_rigidbody.velocity = blt.transform.TransformDirection( new Vector3(0, 0, bulletSpeed) );
		blt.SendMessage( "setBulletOwner", BulletOwner.PLAYER );
		blt.SendMessage( "setFlyRange", shootRange );
		blt.SendMessage( "setDamage", playerScript.getCurShootDamage() );
		blt.SendMessage( "setThroughNum", throughNum );
		return;
	}
	
	public virtual  void  setEachShootRange( float sRag)
	{
		shootRange = sRag;
		return;
	}
    
	/// <summary>
	/// Builds one volley of four bullets fanned at -15, -5, 5 and 15 degrees of yaw, which is 10
	/// degrees apart and 30 degrees across. Each bullet gets a ground glow and a point light, then
	/// one shell is ejected.
	/// </summary>
	public virtual  void  eachFire()
	{
		GameObject bullet1;
		GameObject bullet2;
		GameObject bullet3;
		GameObject bullet4 = null;
		GameObject obj;
		GameObject[] objArr;
		GameObject bltGndLight1;
		GameObject bltGndLight2;
		GameObject bltGndLight3;
		GameObject bltGndLight4 = null;
		GameObject bltLight1;
		GameObject bltLight2;
		GameObject bltLight3;
		GameObject bltLight4 = null;
		Light bltLit;
		GameObject bltShell;
		
		// If a creation step fails, the method returns early, leaving any bullets and effects
		// already made in place and skipping the sound and shake.
		if ( !isFiring )
		{
			isFiring = true;
			
			bullet1 = EVVERIABulletManager.createBullet( BulletName.BULLET4, this.transform.position, this.transform.rotation );
			if ( bullet1 == null )
			{
				print( "bullet create failed!" );
				isFiring = false;
				return;
			}
			// Translate uses the bullet's local axes, which start as the player's rotation, so the
			// muzzle offset is to the right, up and forward of the player. The yaw is applied
			// after the offset, so all four bullets start from the same point.
			bullet1.transform.Translate(new Vector3( 0.45f, 0.84f, 0.5f ));
			bullet1.transform.Rotate(new Vector3( 0, -15f, 0 ));
			initBullet( bullet1 );
			// Stops the new bullet from hitting the shooter and every bullet the manager holds.
			// This keeps the four pellets of one volley from hitting each other.
			Physics.IgnoreCollision( bullet1.collider, gameObject.collider );
			objArr = EVVERIABulletManager.getCurBullets();
			foreach (GameObject obj_loopVar in objArr)
			{
				obj = obj_loopVar;
				if ( obj != bullet1 )
				{
					Physics.IgnoreCollision( bullet1.collider, obj.collider );
				}
			}
			// The glow uses the same offset and yaw as the bullet but sits near the ground (0.1
			// instead of 0.84). Parenting it afterwards keeps that offset while it travels with
			// the bullet.
			bltGndLight1 = EVVERIAEffectManager.createEffect( EffectName.BULLETGNDLGT2, this.transform.position, this.transform.rotation );
			if ( bltGndLight1 == null )
			{
				print( "bullet ground light create failed!" );
				isFiring = false;
				return;
			}
			bltGndLight1.transform.Translate(new Vector3( 0.45f, 0.1f, 0.5f));
			bltGndLight1.transform.Rotate(new Vector3( 0, -15f, 0));
			bltGndLight1.transform.parent = bullet1.transform;
			
			// Point light 4 units above the bullet, parented to the bullet so it moves with it.
			bltLight1 = EVVERIALightManager.createLight( LightName.POINTLIGHT, this.transform.position, this.transform.rotation );
			if ( bltLight1 == null )
			{
				print( "bullet light create failed!" );
				isFiring = false;
				return;
			}
			// Every pellet light uses the same settings: range 6, pale warm color, intensity 0.7.
			bltLit = ((Light)bltLight1.GetComponent(typeof(Light)));
			bltLit.range = 6f;
			bltLit.color = new Color(0.8f, 0.8f, 0.64f, 1.0f);
			bltLit.intensity = 0.7f;
			bltLight1.transform.Translate(new Vector3( 0.45f, 4, 0.5f));
			bltLight1.transform.Rotate(new Vector3( 0, -15f, 0));
			bltLight1.transform.parent = bullet1.transform;
			
			// Second pellet, identical to the first except for its -5 degree yaw.
			bullet2 = EVVERIABulletManager.createBullet( BulletName.BULLET4, this.transform.position, this.transform.rotation );
			if ( bullet2 == null )
			{
				print( "bullet create failed!" );
				isFiring = false;
				return;
			}
			bullet2.transform.Translate(new Vector3( 0.45f, 0.84f, 0.5f));
			bullet2.transform.Rotate(new Vector3( 0, -5f, 0));
			initBullet( bullet2 );
			Physics.IgnoreCollision( bullet2.collider, gameObject.collider );
			objArr = EVVERIABulletManager.getCurBullets();
			foreach (GameObject obj_loopVar in objArr)
			{
				obj = obj_loopVar;
				if ( obj != bullet2 )
				{
					Physics.IgnoreCollision( bullet2.collider, obj.collider );
				}
			}
			bltGndLight2 = EVVERIAEffectManager.createEffect( EffectName.BULLETGNDLGT2, this.transform.position, this.transform.rotation );
			if ( bltGndLight2 == null )
			{
				print( "bullet ground light create failed!" );
				isFiring = false;
				return;
			}
			bltGndLight2.transform.Translate(new Vector3( 0.45f, 0.1f, 0.5f));
			bltGndLight2.transform.Rotate(new Vector3( 0, -5f, 0));
			bltGndLight2.transform.parent = bullet2.transform;
			bltLight2 = EVVERIALightManager.createLight( LightName.POINTLIGHT, this.transform.position, this.transform.rotation );
			if ( bltLight2 == null )
			{
				print( "bullet light create failed!" );
				isFiring = false;
				return;
			}
			bltLit = ((Light)bltLight2.GetComponent(typeof(Light)));
			bltLit.range = 6f;
			bltLit.color = new Color(0.8f, 0.8f, 0.64f, 1.0f);
			bltLit.intensity = 0.7f;
			bltLight2.transform.Translate(new Vector3( 0.45f, 4, 0.5f));
			bltLight2.transform.Rotate(new Vector3( 0, -5f, 0));
			bltLight2.transform.parent = bullet2.transform;
			
			// Third pellet at +5 degrees.
			bullet3 = EVVERIABulletManager.createBullet( BulletName.BULLET4, this.transform.position, this.transform.rotation );
			if ( bullet3 == null )
			{
				print( "bullet create failed!" );
				isFiring = false;
				return;
			}
			bullet3.transform.Translate(new Vector3( 0.45f, 0.84f, 0.5f));
			bullet3.transform.Rotate(new Vector3( 0, 5f, 0));
			initBullet( bullet3 );
			Physics.IgnoreCollision( bullet3.collider, this.gameObject.collider );
			objArr = EVVERIABulletManager.getCurBullets();
			foreach (GameObject obj_loopVar in objArr)
			{
				obj = obj_loopVar;
				if ( obj != bullet3 )
				{
					Physics.IgnoreCollision( bullet3.collider, obj.collider );
				}
			}
			
			bltGndLight3 = EVVERIAEffectManager.createEffect( EffectName.BULLETGNDLGT2, this.transform.position, this.transform.rotation );
			if ( bltGndLight3 == null )
			{
				print( "bullet ground light create failed!" );
				isFiring = false;
				return;
			}
			bltGndLight3.transform.Translate(new Vector3( 0.45f, 0.1f, 0.5f));
			bltGndLight3.transform.Rotate(new Vector3( 0, 5f, 0));
			bltGndLight3.transform.parent = bullet3.transform;
			
			bltLight3 = EVVERIALightManager.createLight( LightName.POINTLIGHT, this.transform.position, this.transform.rotation );
			if ( bltLight3 == null )
			{
				print( "bullet light create failed!" );
				isFiring = false;
				return;
			}
			bltLit = ((Light)bltLight3.GetComponent(typeof(Light)));
			bltLit.range = 6f;
			bltLit.color = new Color(0.8f, 0.8f, 0.64f, 1.0f);
			bltLit.intensity = 0.7f;
			bltLight3.transform.Translate(new Vector3( 0.45f, 4, 0.5f));
			bltLight3.transform.Rotate(new Vector3( 0, 5f, 0));
			bltLight3.transform.parent = bullet3.transform;
			
			// Fourth pellet at +15 degrees.
			bullet4 = EVVERIABulletManager.createBullet( BulletName.BULLET4, this.transform.position, this.transform.rotation );
			if ( bullet4 == null )
			{
				print( "bullet create failed!" );
				isFiring = false;
				return;
			}
			bullet4.transform.Translate(new Vector3( 0.45f, 0.84f, 0.5f));
			bullet4.transform.Rotate(new Vector3( 0, 15f, 0));
			initBullet( bullet4 );
			Physics.IgnoreCollision( bullet4.collider, this.gameObject.collider );
			objArr = EVVERIABulletManager.getCurBullets();
			foreach (GameObject obj_loopVar in objArr)
			{
				obj = obj_loopVar;
				if ( obj != bullet4 )
				{
					Physics.IgnoreCollision( bullet4.collider, obj.collider );
				}
			}
			bltGndLight4 = EVVERIAEffectManager.createEffect( EffectName.BULLETGNDLGT2, this.transform.position, this.transform.rotation );
			if ( bltGndLight4 == null )
			{
				print( "bullet ground light create failed!" );
				isFiring = false;
				return;
			}
			bltGndLight4.transform.Translate(new Vector3( 0.45f, 0.1f, 0.5f));
			bltGndLight4.transform.Rotate(new Vector3( 0, 15f, 0));
			bltGndLight4.transform.parent = bullet4.transform;
			bltLight4 = EVVERIALightManager.createLight( LightName.POINTLIGHT, this.transform.position, this.transform.rotation );
			if ( bltLight4 == null )
			{
				print( "bullet light create failed!" );
				isFiring = false;
				return;
			}
			bltLit = ((Light)bltLight4.GetComponent(typeof(Light)));
			bltLit.range = 6f;
			bltLit.color = new Color(0.8f, 0.8f, 0.64f, 1.0f);
			bltLit.intensity = 0.7f;
			bltLight4.transform.Translate(new Vector3( 0.45f, 4, 0.5f));
			bltLight4.transform.Rotate(new Vector3( 0, 15f, 0));
			bltLight4.transform.parent = bullet4.transform;
			
			// The shell is given only a position, so its random offset (0.3 to 0.5 right, 0.5 to
			// 0.7 forward) is applied first. The RotateAround that follows swings it around the
			// player by the player's yaw, into the player's facing.
			bltShell = EVVERIABulletShellManager.createBulletShell( BulletShellName.BULLETSHELL2, this.transform.position );
			if ( bltShell == null )
			{
				print( "bulletshell create failed!" );
				isFiring = false;
				return;
			}
			bltShell.transform.Translate(new Vector3( UnityEngine.Random.Range(0.3f, 0.5f), 0.8f, UnityEngine.Random.Range(0.5f, 0.7f)));
			// mind that only rotateing about y axis will be OK, otherwise it'll act in a pendulum mode!!!
			bltShell.transform.RotateAround(this.transform.position, Vector3.up, this.transform.eulerAngles.y);

			// One shot sound plays for the whole four-bullet volley.
			EVVERIASoundManager.getSoundCtrller( SoundCtrllerName.SOUNDEFFCTRLLER ).SendMessage( "playShotgunClip" );
			isFiring = false;
		}
		// Reached after a completed volley or when isFiring was already set; the early failure
		// returns skip it.
		EVVERIACameraManager.getCamera( CameraName.BATTLECAMERA ).SendMessage( "shake", ShakeMode.TINYSHAKE );
		return;
	}

	public virtual  void  eachBeated()
	{
		EVVERIASoundManager.getSoundCtrller( SoundCtrllerName.SOUNDEFFCTRLLER ).SendMessage( "playRainWoundClip" );
	}
	
	public virtual  void  eachDead()
	{
		EVVERIASoundManager.getSoundCtrller( SoundCtrllerName.SOUNDEFFCTRLLER ).SendMessage( "playRainDeadClip" );
	}
	
	/// <summary>
	/// Coroutine, so it must be started with StartCoroutine to run its waits. It may add one point
	/// of current health and show a life effect over the character. The effect is removed after
	/// passiveSkillTime, and the flag clears after a further passiveSkillInterval.
	/// </summary>
	public virtual IEnumerator passiveSkill()
	{
		GameObject life = null;
		Player playerScript;
		object health;
		
        if ( !isPassiveSkilling )
        {
			isPassiveSkilling = true;
			
			// This local Player lookup shadows the field cached in Awake.
			playerScript = ((Player)gameObject.GetComponent("Player"));
			if (playerScript == null)
			{
				print("player's script not found!");
				yield break;
			}
			health = playerScript.getHealth();
			if (!(UnityEngine.Random.Range(0f, 0.1f) >= 0.3f))
			{
				playerScript.setCurHealth( playerScript.getCurHealth() + 1 );
				// The effect is placed at the top of the collider's bounds height and parented so
				// it follows the character.
				life = EVVERIAEffectManager.createEffect( EffectName.LIFE, this.transform.position + new Vector3( 0, gameObject.collider.bounds.size.y, 0 ), this.transform.rotation );
				if (life != null) life.transform.parent = this.transform;
				EVVERIASoundManager.getSoundCtrller( SoundCtrllerName.SOUNDEFFCTRLLER ).SendMessage( "playAddHealthClip" );
			}
			yield return new WaitForSeconds(passiveSkillTime);
			// Only an effect that was actually created is destroyed.
			if ( !(life == null) )
			{
				GameObject.Destroy( life );
			}
			yield return new WaitForSeconds(passiveSkillInterval);
			
			isPassiveSkilling = false;
        }
	}

	public virtual  void  showGunFire()
	{
	}
	
	public virtual  void  hideGunFire()
	{
	}
	
	public virtual  void  Awake()
	{
		bulletSpeed = 20.0f;
		throughNum = 2;
		isFiring = false;
		isPassiveSkilling = false;
		passiveSkillTime = 2f;
		passiveSkillInterval = 5f;
        asEnemyArr = new UnityScript.Lang.Array();
        playerScript = ((Player)(gameObject.GetComponent("Player")));
        if (playerScript == null)
        {
            print("player's script not found!");
        }
	}

	public virtual  void  Start()
	{
		// Layer 1 sits above the base layer, so firing, hit, death and skill clips blend over the
		// movement animations instead of replacing them.
		animation[ "standfire" ].layer = 1;
		animation[ "standbeated" ].layer = 1;
		animation[ "runfire" ].layer = 1;
		animation[ "runbeated" ].layer = 1;
		animation[ "dead" ].layer = 1;
		animation[ "skill" ].layer = 1;
		// The name goes out before the weapon setup request, so components that answer both
		// receive the name first.
		gameObject.SendMessage( "setPlayerName", PlayerName.RAIN );
		gameObject.SendMessage( "setWeaponParam" );
		return;
	}
	
	public virtual  void  Main()
	{
	}
}
