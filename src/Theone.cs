/*
 * Character behaviour for THEONE: fires bullets, plays hurt and death sounds, runs a periodic
 * healing skill and toggles two gun-fire renderers. Awake sets the weapon constants and caches the
 * Player component. Start puts the action clips on animation layer 1 and registers the character
 * through SendMessage. eachFire builds one shot in order: bullet, ground light, point light, shell
 * and sound. Within it, initBullet gives the bullet its velocity, range, damage and through count.
 * shootRange stays 0 until setEachShootRange is called.
 */
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

public class Theone :MonoBehaviour 
{
	public GameObject gunFire1;
	public GameObject gunFire2;
	
	private float bulletSpeed ;
	private float shootRange ;
	private int throughNum ;
	private bool isFiring ;
	
	private bool isPassiveSkilling ;
	private float passiveSkillTime ;
	private float passiveSkillInterval ;
	
	private Array skullArr;
	private Array enemyArr ;
	
	private Player playerScript ;
	
	/// <summary>
	/// Reads bulletSpeed, shootRange and throughNum as they are at call time and asks playerScript
	/// for the current damage, so later changes affect only new shots.
	/// </summary>
	public virtual void initBullet(GameObject blt)
	{
		Rigidbody rb;
		rb = blt.GetComponent(typeof(Rigidbody)) as Rigidbody;
		if (rb == null)
			print("Bullet Rigidbody not found!");
		// eachFire calls this after offsetting and turning the bullet, so the local (0, 0, 20)
		// velocity becomes 20 units per second along the bullet's turned forward axis.
		rb.velocity = blt.transform.TransformDirection(new Vector3(0,0,bulletSpeed));
		
		blt.SendMessage("setBulletOwner",BulletOwner.PLAYER);
		blt.SendMessage("setFlyRange",shootRange);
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
			
			playerBullet = EVVERIABulletManager.createBullet(BulletName.BULLET2,transform.position,transform.rotation);
			if (playerBullet == null)
			{
				print("bullet create failed!");
				isFiring = false ;
				return ;
			}
			// Offsets in the bullet's own axes (0.2 right, 1 up, 1 forward), then turns it 4
			// degrees to the left about y.
			playerBullet.transform.Translate(new Vector3(0.2f,1,1));
			playerBullet.transform.Rotate(new Vector3(0,-4,0));
			initBullet(playerBullet);
			
			// Stops the new bullet from hitting the shooter or any bullet already listed by
			// getCurBullets.
			Physics.IgnoreCollision(playerBullet.collider,gameObject.collider);
			
			curBullets = EVVERIABulletManager.getCurBullets() ;
			foreach (GameObject obj in curBullets)
			{
				otherBullet = obj ;
				if (otherBullet != playerBullet)
					Physics.IgnoreCollision(playerBullet.collider,otherBullet.collider);
			}
			
			bulletGroundLight = EVVERIAEffectManager.createEffect(EffectName.BULLETGNDLGT2,transform.position,transform.rotation);
			// From this check on, a failed create returns with the bullet already in flight but
			// without the remaining effects or the sound.
			if (bulletGroundLight == null)
			{
				print("bullet ground light create failed!");
				isFiring = false ;
				return ;
			}
			bulletGroundLight.transform.Translate(new Vector3(0.2f,0.1f,1));
			bulletGroundLight.transform.Rotate(new Vector3(0,-4,0));
			// Parenting to the bullet makes the effect travel with it; the point light below is
			// attached the same way.
			bulletGroundLight.transform.parent = playerBullet.transform ;
			
			bulletLight = EVVERIALightManager.createLight(LightName.POINTLIGHT,transform.position,transform.rotation);
			if (bulletLight == null)
			{
				print("bullet light create failed!");
				isFiring = false ;
				return ;
			}
			objLight = bulletLight.GetComponent(typeof(Light)) as Light;
			objLight.range = 6 ;
			objLight.color = new Color(0.8f,0.8f,0.64f,1);
			objLight.intensity = 0.7f ;
			
			bulletLight.transform.Translate(new Vector3(0.2f,4,1));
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
			// Turns the shell about the vertical axis through the shooter by the shooter's yaw,
			// carrying its spawn offset around with the facing.
			bulletShell.transform.RotateAround(transform.position,Vector3.up,transform.eulerAngles.y);
			
			EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playM4a1Clip");
			
			isFiring = false ;
		}
		
	}
	
	public virtual void eachBeated()
	{
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playTheOneWoundClip");
	}
	
	public virtual void eachDead()
	{
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playTheOneDeadClip");
	}
	
	/// <summary>
	/// Coroutine in which isPassiveSkilling blocks overlapping runs. One run lasts passiveSkillTime
	/// plus passiveSkillInterval, 2 + 5 = 7 seconds, before another call can act.
	/// </summary>
	public virtual IEnumerator passiveSkill()
	{
		GameObject life = null;
		Player playerScript;
		int health ;
		
		if (isPassiveSkilling == false)
		{
			isPassiveSkilling = true ;
			
			playerScript = gameObject.GetComponent("Player") as Player;
			if (playerScript == null)
			{
				print("player's script not found!");
				yield break ;
			}
			
			health = playerScript.getHealth();
			
			if (Random.Range(0,0.1f) < 0.2f )
			{
				// Heals one point and spawns a LIFE effect at the top of the collider. The effect
				// is parented so it follows the character and is removed after passiveSkillTime.
				playerScript.setCurHealth( playerScript.getCurHealth() + 1 );
				
				life = EVVERIAEffectManager.createEffect(EffectName.LIFE,transform.position + new Vector3(0,gameObject.collider.bounds.size.y,0),transform.rotation);
				if (life != null) life.transform.parent = transform ;
				
				EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playAddHealthClip");
			}
			
			yield return new WaitForSeconds(passiveSkillTime);
			if (life != null)
				Destroy(life);
			
			yield return new WaitForSeconds(passiveSkillInterval);
			
			isPassiveSkilling = false ;
		}
	}
	
	public virtual void showGunFire()
	{
		// Each renderer is null-checked on its own, so a missing gun-fire object only skips that
		// half.
		if (gunFire1 != null && gunFire1.renderer != null)
				gunFire1.renderer.enabled = true ;
			if (gunFire2 != null && gunFire2.renderer != null)
				gunFire2.renderer.enabled = true ;
	}
	
	public virtual void hideGunFire()
	{
		if (gunFire1 != null && gunFire1.renderer != null)
			gunFire1.renderer.enabled = false ;
		if (gunFire2 != null && gunFire2.renderer != null)
			gunFire2.renderer.enabled = false ;
		
	}
		
	public virtual void Awake ()
	{
		bulletSpeed = 20 ;
		throughNum = 1 ;
		isFiring = false ;
		
		isPassiveSkilling = false ;
		passiveSkillTime = 2 ;
		passiveSkillInterval = 5 ;
		
		skullArr = new Array();
		enemyArr = new Array();
		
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
		
		gameObject.SendMessage("setPlayerName",PlayerName.THEONE);
		gameObject.SendMessage("setWeaponParam");
	}
	
	public virtual void Main ()
	{
	}
}
