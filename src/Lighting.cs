/*
 * Drives one playable character: firing two-bullet volleys, a timed speed boost, and sounds for
 * being hit or dying. Awake sets the defaults and finds the "Root" child and the Player component.
 * Start then sets the animation layers and sends the character's name to its own components.
 * eachFire builds each bullet with its ground light, point light and shell, and initBullet gives
 * the bullet its speed, range, damage and pierce count. eachFire and passiveSkill are coroutines,
 * and each has a busy flag so that calls made while one run is active do nothing.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Lighting : MonoBehaviour {
	
	private float bulletSpeed; //子弹速度
	private float shootRange; //每次射击子弹射程
	/// <summary>
	/// Pierce count sent to every bullet through setThroughNum; Awake sets it to 1.
	/// </summary>
	private int throughNum;
	private bool isFiring;
	private bool isPassiveSkilling;
	/// <summary>
	/// Length of the speed boost in seconds, waited on by passiveSkill; Awake sets it to 2.
	/// </summary>
	private float passiveSkillInterval;
	/// <summary>
	/// Child named "Root" whose material emission passiveSkill turns red and back to black.
	/// </summary>
	private Transform rootTransform;
	private Player playerScript;
	
	/// <summary>
	/// Call this after the bullet has its final rotation: the velocity is the bullet's local
	/// forward turned into world space. Damage is read from Player on every call, so each shot uses
	/// the current value.
	/// </summary>
	public virtual void initBullet(GameObject blt) {
		var rgdb = blt.GetComponent(typeof(Rigidbody)) as Rigidbody;
		if (rgdb == null) print("Bullet Rigidbody not found!");
		rgdb.velocity = blt.transform.TransformDirection(new Vector3(0, 0, bulletSpeed));
		blt.SendMessage("setBulletOwner", BulletOwner.PLAYER);
		blt.SendMessage("setFlyRange", shootRange);
		blt.SendMessage("setDamage", playerScript.getCurShootDamage());
		blt.SendMessage("setThroughNum", throughNum);
	}
	
	/// <summary>
	/// Only setter for shootRange; Awake gives it no default, so it stays 0 until something calls
	/// this.
	/// </summary>
	public virtual void setEachShootRange(float sRag) {
		shootRange = sRag;
	}
	
	/// <summary>
	/// Fires two bullets 0.2 seconds apart, left then right. isFiring drops calls made while a
	/// volley runs; any failed create clears it and exits through yield break.
	/// </summary>
	public virtual IEnumerator eachFire() {
		if (!isFiring) {
			isFiring = true;
			var bullet1 = EVVERIABulletManager.createBullet(BulletName.BULLET1, 
			                                                            transform.position, 
			                                                            transform.rotation);
			if (bullet1 == null) {
				print("bullet create failed!");
				isFiring = false;
				yield break;
			}
			// Translate and Rotate work in the bullet's local space, which starts with the
			// shooter's rotation. This puts the left bullet 0.42 left, 0.92 up and 0.79 forward of
			// the shooter, turned 4 degrees toward the centre line.
			bullet1.transform.Translate(new Vector3(-0.42f, 0.92f, 0.79f));
			bullet1.transform.Rotate(new Vector3(0, 4, 0));
			initBullet(bullet1);
			// Keeps the new bullet from hitting the shooter or any bullet already in the manager's
			// list.
			Physics.IgnoreCollision(bullet1.collider, gameObject.collider);
			var curBullets = EVVERIABulletManager.getCurBullets();
			foreach (GameObject curBullet in curBullets) {
				if (curBullet != bullet1)
					Physics.IgnoreCollision(bullet1.collider, curBullet.collider);
			}

			var bulletGndLgt1 = EVVERIAEffectManager
					.createEffect(EffectName.BULLETGNDLGT2, 
			              transform.position, 
			              transform.rotation);
			if (bulletGndLgt1 == null) {
				print("bullet ground light create failed!");
				isFiring = false;
				yield break;
			}
			bulletGndLgt1.transform.Translate(new Vector3(-0.42f, 0.1f, 0.79f));
			bulletGndLgt1.transform.Rotate(new Vector3(0, 4, 0));
			// Parenting makes the ground light follow the bullet, so it goes when the bullet is
			// destroyed.
			bulletGndLgt1.transform.parent = bullet1.transform;
			

			var bulletLgt1 = EVVERIALightManager
					.createLight(LightName.POINTLIGHT, 
			              transform.position,
			              transform.rotation);
			if (bulletLgt1 == null) {
				print("bullet light create failed!");
				isFiring = false;
				yield break;
			}
			// Both lights get the same setup: an 11-unit yellow-orange point light at intensity
			// 0.7, placed 4 units above the bullet's spawn point.
			var lgtComp = bulletLgt1.GetComponent(typeof(Light)) as Light;
			lgtComp.range = 11;
			lgtComp.color = new Color(1, 0.8f, 0, 1);
			lgtComp.intensity = 0.7f;
			bulletLgt1.transform.Translate(new Vector3(-0.42f, 4, 0.79f));
			bulletLgt1.transform.Rotate(new Vector3(0, 4, 0));
			bulletLgt1.transform.parent = bullet1.transform;

			var bulletShell1 = EVVERIABulletShellManager
					.createBulletShell(BulletShellName.BULLETSHELL1,
			          transform.position);
			if (bulletShell1 == null) {
				print("bulletshell create failed!");
				isFiring = false;
				yield break;
			}
			// The shell offset is set on the left side, x from -0.5 to -0.3 and z from 0.5 to 0.7.
			// It is then swung about the shooter by the shooter's yaw, so it lands beside the
			// shooter whichever way they face.
			bulletShell1.transform.Translate(new Vector3(Random.Range(-0.5f, -0.3f), 0.8f, Random.Range(0.5f, 0.7f)));
			bulletShell1.transform.RotateAround(transform.position, Vector3.up, transform.eulerAngles.y);

			EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playDestEagleClip");
			yield return new WaitForSeconds(0.2f);

			var bullet2 = EVVERIABulletManager.createBullet(BulletName.BULLET1, 
			                                                            transform.position, 
			                                                             transform.rotation);
			if (bullet2 == null) {
				print("bullet create failed!");
				isFiring = false;
				yield break;
			}
			bullet2.transform.Translate(new Vector3(0.42f, 0.92f, 0.79f));
			bullet2.transform.Rotate(new Vector3(0, -4, 0));
			initBullet(bullet2);
			Physics.IgnoreCollision(bullet2.collider, gameObject.collider);
			// Fetched again after the wait, so bullet1 and any bullet made in the meantime are
			// also kept from hitting bullet2.
			curBullets = EVVERIABulletManager.getCurBullets();
			foreach (GameObject curBullet in curBullets) {
				if (curBullet != bullet2)
					Physics.IgnoreCollision(bullet2.collider, curBullet.collider);
			}

			var bulletGndLgt2 = EVVERIAEffectManager
					.createEffect(EffectName.BULLETGNDLGT2, 
			              transform.position, 
			              transform.rotation);
			if (bulletGndLgt2 == null) {
				print("bullet ground light create failed!");
				isFiring = false;
				yield break;
			}
			bulletGndLgt2.transform.Translate(new Vector3(0.42f, 0.1f, 0.79f));
			bulletGndLgt2.transform.Rotate(new Vector3(0, -4, 0));
			bulletGndLgt2.transform.parent = bullet2.transform;
			
			var bulletLgt2 = EVVERIALightManager
					.createLight(LightName.POINTLIGHT, 
			              transform.position,
			              transform.rotation);
			if (bulletLgt2 == null) {
				print("bullet light create failed!");
				isFiring = false;
				yield break;
			}
			lgtComp = bulletLgt2.GetComponent(typeof(Light)) as Light;
			lgtComp.range = 11;
			lgtComp.color = new Color(1, 0.8f, 0, 1);
			lgtComp.intensity = 0.7f;
			bulletLgt2.transform.Translate(new Vector3(0.42f, 4, 0.79f));
			bulletLgt2.transform.Rotate(new Vector3(0, -4, 0));
			bulletLgt2.transform.parent = bullet2.transform;
			
			var bulletShell2 = EVVERIABulletShellManager
					.createBulletShell(BulletShellName.BULLETSHELL1,
			          transform.position);
			if (bulletShell2 == null) {
				print("bulletshell create failed!");
				isFiring = false;
				yield break;
			}
			bulletShell2.transform.Translate(new Vector3(Random.Range(0.3f, 0.5f), 0.8f, Random.Range(0.5f, 0.7f)));
			bulletShell2.transform.RotateAround(transform.position, Vector3.up, transform.eulerAngles.y);

			EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playDestEagleClip");
			isFiring = false;
		}
	}
	
	public virtual void eachBeated() {
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playLgtingWoundClip");
	}

	public virtual void eachDead() {
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playLgtingDeadClip");
	}
	
	/// <summary>
	/// Raises move speed by half for passiveSkillInterval seconds with effects and a red glow, and
	/// ignores calls made while a boost is running.
	/// </summary>
	public virtual IEnumerator passiveSkill() {
		if (!isPassiveSkilling) {
			isPassiveSkilling = true;
			// The base speed is read before scaling, so a speed of 4 becomes 6. resetCurMoveSpeed
			// later restores it, so speeds do not stack.
			var moveSpeed = playerScript.getMoveSpeed();
			var blazingSpeed = EVVERIAEffectManager.createEffect(EffectName.BLAZINGSPEED,
				transform.position, transform.rotation);
			blazingSpeed.transform.parent = transform;
			// The trail starts at half the collider's height, and both effects are parented to the
			// character so they move with it until destroyed.
			var trailing = EVVERIAEffectManager.createEffect(EffectName.TRAILING,
				transform.position + new Vector3(0, collider.bounds.size.y*0.5f, 0), transform.rotation);
			trailing.transform.parent = transform;
			rootTransform.renderer.material.SetColor("_Emission", new Color(1, 0, 0, 1));
			playerScript.setCurMoveSpeed(moveSpeed*1.5f);
			EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playSpeedUpClip");
			yield return new WaitForSeconds(passiveSkillInterval);
			playerScript.resetCurMoveSpeed();
			rootTransform.renderer.material.SetColor("_Emission", new Color(0, 0, 0, 1));
			Destroy(trailing);
			Destroy(blazingSpeed);
			isPassiveSkilling = false;
		}
	}

	public virtual void showGunFire() {
	}
	
	public virtual void hideGunFire() {
	}

	public virtual void Awake() {
		bulletSpeed = 20;
		throughNum = 1;
		isFiring = false;
		isPassiveSkilling = false;
		passiveSkillInterval = 2;
		// GetComponentsInChildren also returns this object's own Transform. If several are named
		// "Root", the last one found wins.
		var tfChildren = transform.GetComponentsInChildren(typeof(Transform));
		foreach (Transform tfChild in tfChildren) {
			if (tfChild.gameObject.name == "Root")
				rootTransform = tfChild;
		}
		if (rootTransform == null)
			print("player\'s transform named root not found!");
		playerScript = gameObject.GetComponent("Player") as Player;
		if (playerScript == null)
			print("player\'s script not found!");
	}
	
	public virtual void Start() {
		// The fire, hit and death clips go on layer 1, so they take precedence over clips on layer
		// 0 such as walking.
		animation["standfire"].layer = 1;
		animation["standbeated"].layer = 1;
		animation["runfire"].layer = 1;
		animation["runbeated"].layer = 1;
		animation["dead"].layer = 1;
		// Runs after Awake, so playerScript is already looked up before the other components
		// receive these messages.
		gameObject.SendMessage("setPlayerName", PlayerName.LIGHTING);
		gameObject.SendMessage("setWeaponParam");
	}

	public virtual void Main() {}	
}
