/*
 * Character behaviour for THEROCK. It fires BULLET3 shots with their own spawn offsets, a point
 * light of range 8 coloured (1, 0.53, 0.45), and the gatling sound. Awake sets the weapon
 * constants, finds the child transform named "Root" and caches the Player component. Start puts
 * the action clips on animation layer 1 and registers the character. The passive skill only holds
 * its flag for 10 seconds, and both gun-fire methods are empty.
 */
using System.Collections;
using UnityEngine;

public class Therock :MonoBehaviour
{
	private float bulletSpeed ;
	private float shootRange ;
	private int throughNum ;
	private bool isFiring ;
	
	private bool isPassiveSkilling ;
	private float passiveSkillTime ;
	private float passiveSkillInterval ;
	
	private bool isCrashing ;
	private Transform rootTransform;
	
	private Player playerScript ;
	
	public virtual void initBullet(GameObject blt)
	{
		Rigidbody rb;
		rb = blt.GetComponent(typeof(Rigidbody)) as Rigidbody;
		if (rb == null)
			print("Bullet Rigidbody not found!");
		// Called after the bullet is offset and turned, so the local forward velocity of
		// bulletSpeed (20) follows the turned direction.
		rb.velocity = blt.transform.TransformDirection(new Vector3(0,0,bulletSpeed));
		
		blt.SendMessage("setBulletOwner",BulletOwner.PLAYER);
		blt.SendMessage("setFlyRange",shootRange);
		// Damage is taken from playerScript at fire time, so each shot uses the current value.
		blt.SendMessage("setDamage",playerScript.getCurShootDamage());
		blt.SendMessage("setThroughNum",throughNum);
	}
	
	public virtual void setEachShootRange(float sRag)
	{
		shootRange = sRag ;
	}
	
	public virtual void eachFire()
	{
		GameObject playerBullet;
		GameObject otherBullet;
		GameObject[] curBullets;
		GameObject bulletGroundLight;
		GameObject bulletLight;
		GameObject bulletLight2;
		GameObject bulletShell;
		
		Light objLight;
		
		// Guards re-entry; an early return below clears the flag first.
		if (isFiring == false)
		{
			isFiring = true;
			
			playerBullet = EVVERIABulletManager.createBullet(BulletName.BULLET3,transform.position,transform.rotation);
			if (playerBullet == null)
			{
				print("bullet create failed!");
				isFiring = false ;
				return ;
			}
			// Offset in the bullet's own axes (0.36 right, 0.56 up, 0.8 forward), then a 4-degree
			// left turn about y.
			playerBullet.transform.Translate(new Vector3(0.36f,0.56f,0.8f));
			playerBullet.transform.Rotate(new Vector3(0,-4,0));
			initBullet(playerBullet);
			
			// Keeps the new bullet from colliding with the shooter and with every other bullet
			// currently listed.
			Physics.IgnoreCollision(playerBullet.collider,gameObject.collider);
			
			curBullets = EVVERIABulletManager.getCurBullets() ;
			foreach (GameObject obj in curBullets)
			{
				otherBullet = obj ;
				if (otherBullet != playerBullet)
					Physics.IgnoreCollision(playerBullet.collider,otherBullet.collider);
			}
			
			bulletGroundLight = EVVERIAEffectManager.createEffect(EffectName.BULLETGNDLGT3,transform.position,transform.rotation);
			// A failed create from here on returns with the bullet already flying but without its
			// remaining effects or sound.
			if (bulletGroundLight == null)
			{
				print("bullet ground light create failed!");
				isFiring = false ;
				return ;
			}
			bulletGroundLight.transform.Translate(new Vector3(0.36f,0.1f,0.8f));
			bulletGroundLight.transform.Rotate(new Vector3(0,-4,0));
			// Parented so the ground light moves with the bullet.
			bulletGroundLight.transform.parent = playerBullet.transform ;
			
			bulletLight = EVVERIALightManager.createLight(LightName.POINTLIGHT,transform.position,transform.rotation);
			if (bulletLight == null)
			{
				print("bullet light create failed!");
				isFiring = false ;
				return ;
			}
			objLight = bulletLight.GetComponent(typeof(Light)) as Light;
			objLight.range = 8 ;
			objLight.color = new Color(1.0f,0.53f,0.45f,1);
			objLight.intensity = 0.7f ;
			
			bulletLight.transform.Translate(new Vector3(0.36f,4,0.8f));
			bulletLight.transform.Rotate(new Vector3(0,-4,0));
			bulletLight.transform.parent = playerBullet.transform ;
			
			bulletShell = EVVERIABulletShellManager.createBulletShell(BulletShellName.BULLETSHELL1,transform.position);
			if (bulletShell == null)
			{
				print("bulletshell create failed!");
				isFiring = false ;
				return ;
			}
			
			bulletShell.transform.Translate(new Vector3(Random.Range(0.3f,0.5f),0.8f,Random.Range(0.5f,0.7f)));
			// Swings the shell about the vertical axis through the shooter by its yaw, so the
			// random offset follows the facing.
			bulletShell.transform.RotateAround(transform.position,Vector3.up,transform.eulerAngles.y);
			
			EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playGatlingClip");
			
			isFiring = false ;
		}
	}
	
	public virtual void eachBeated()
	{
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playTheRockWoundClip");
	}
	
	public virtual void eachDead()
	{
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playTheRockDeadClip");
	}
	
	/// <summary>
	/// Coroutine that holds isPassiveSkilling for passiveSkillInterval (10 seconds), so repeated
	/// calls in that window do nothing.
	/// </summary>
	public virtual IEnumerator passiveSkill()
	{	
		if (isPassiveSkilling == false)
		{
			isPassiveSkilling = true ;
			
			yield return new WaitForSeconds(passiveSkillInterval);
			
			isPassiveSkilling = false ;
		}
	}
	
	public virtual void showGunFire()
	{
		
	}
	
	public virtual void hideGunFire()
	{
		
	}
		
	public virtual void Awake ()
	{
		Component[] objs ;
		Transform objTransform ;
		
		bulletSpeed = 20 ;
		throughNum = 1 ;
		isFiring = false ;
		
		isPassiveSkilling = false ;
		passiveSkillTime = 5 ;
		passiveSkillInterval = 10 ;
		
		isCrashing = false ;
		
		// If several children are named "Root", the last one visited is kept; if none is,
		// rootTransform stays null after the warning.
		objs = transform.GetComponentsInChildren(typeof(Transform));
		foreach (Component obj in objs)
		{
			objTransform = obj as Transform ;
			if ( objTransform.gameObject.name == "Root" )
				rootTransform = objTransform ;
		}
		if (rootTransform == null)
			print("player's transform named root not found!");
		
		playerScript = gameObject.GetComponent("Player") as Player;
		if (playerScript == null)
			print("player's script not found!");
	}
	
	public virtual void Start ()
	{
		// can not change these code
		animation["standfire"].layer = 1 ;
		animation["standbeated"].layer = 1 ;
		animation["runfire"].layer = 1 ;
		animation["runbeated"].layer = 1 ;
		animation["dead"].layer = 1 ;
		
		animation["skill"].layer = 1 ;
		
		gameObject.SendMessage("setPlayerName",PlayerName.THEROCK);
		gameObject.SendMessage("setWeaponParam");
	}
	
	public virtual void Main ()
	{
		
	}
}
