/*
 * Fires a twin shot for one playable character, plays its hit and death sounds, and runs a timed
 * damage-doubling skill with a cooldown. eachFire spawns two mirrored bullets through the bullet
 * manager, and each bullet gets a ground glow, a point light and an ejected shell. initBullet then
 * sets each bullet's velocity and sends it its range, damage and pierce count by SendMessage.
 * Awake must run before firing or the skill, because it sets the speed and timings and finds the
 * "Root" child and the Player component that both rely on. Start moves the action clips to
 * animation layer 1 and messages the object to set up the player name and weapon.
 */
using System;
using UnityEngine;
using System.Collections;

//冰雪女王
public class Blizzard : MonoBehaviour {

	//玩家专属属性
	private float bulletSpeed;
	/// <summary>
	/// Starts at 0 and changes only through setEachShootRange; each new bullet receives it as its
	/// fly range.
	/// </summary>
	private float shootRange;
	private int throughNum;
	/// <summary>
	/// eachFire does nothing while this is true, and every exit path of eachFire sets it back to
	/// false.
	/// </summary>
	private bool isFiring;

	//玩家的当前技能状态
	private bool isPassiveSkilling;
	/// <summary>
	/// Seconds of doubled damage. With passiveSkillInterval, one skill cycle lasts 5 + 10 = 15
	/// seconds from Awake's values.
	/// </summary>
	private float passiveSkillTime;
	private float passiveSkillInterval;

	//玩家模型
	private Transform rootTransform;

	//其他脚本
	private Player playerScript;

	//初始化玩家需要用到的子弹预设
	public virtual void initBullet(GameObject blt) {
		// Velocity is built from the bullet's current rotation, so callers must place and rotate
		// the bullet first. eachFire does this, giving each bullet 20 units per second along its
		// yawed forward axis.
		Rigidbody bltRigidbody = (Rigidbody)blt.GetComponent(typeof(Rigidbody));
		if (bltRigidbody == null) {
			print("Bullet Rigidbody not found!");
		}
		//设置子弹的速度
		bltRigidbody.velocity = blt.transform.TransformDirection(0, 0, bulletSpeed);
		//设置子弹的属性
		blt.SendMessage("setBulletOwner" , BulletOwner.PLAYER);
		blt.SendMessage("setFlyRange" , shootRange);
		// Damage is read again at each spawn, so bullets take whatever current damage the Player
		// script reports at that moment.
		blt.SendMessage("setDamage" , playerScript.getCurShootDamage() );
		blt.SendMessage("setThroughNum" , throughNum);
	}

	//设置当前枪的射程
	public virtual void setEachShootRange(float sRag) {
		shootRange = sRag;
	}

	//玩家开枪
	public virtual void eachFire() {
		GameObject bullet1 = null;
		GameObject bullet2 = null;
		GameObject[] bullets = null;
		GameObject bgLight1 = null;
		GameObject bgLight2 = null;
		GameObject light1 = null;
		GameObject light2 = null;
		GameObject bulletShell1 = null;
		GameObject bulletShell2 = null;

		// Both bullets and all of their effects are created inside one guarded pass.
		if (!isFiring) {
			isFiring = true;

			//发射第一个子弹
			bullet1 = EVVERIABulletManager.createBullet(BulletName.BULLET2, transform.position, transform.rotation);
			// Any failed creation clears isFiring and returns early, so the next shot can fire.
			if(bullet1 == null) {
				print("bullet create failed!");
				isFiring = false;
				return;
			}
			// The left bullet sits 0.36 left of centre and turns 3 degrees toward +x, while
			// bullet2 mirrors it. The two paths cross near 0.36 / tan(3°) ≈ 6.9 units ahead.
			bullet1.transform.Translate(new Vector3(-0.36f, 0.88f, 0.8f));
			bullet1.transform.Rotate(new Vector3(0, 3, 0));
			//初始化子弹的属性
			initBullet(bullet1);
			// Without this, the new bullet could hit the shooter's own collider the moment it
			// spawns.
			Physics.IgnoreCollision(bullet1.collider, gameObject.collider);	//子弹不碰到自己
			//子弹不与其他子弹碰撞，因为锯齿刀片摆动角度巨大容易使子弹和地面碰触产生物理速度变化
			bullets = EVVERIABulletManager.getCurBullets();
			foreach(GameObject eachBullet in bullets) {
				if(eachBullet != bullet1) {
					Physics.IgnoreCollision(bullet1.collider, eachBullet.collider);
				}
			}

			//创建子弹的尾焰
			bgLight1 = EVVERIAEffectManager.createEffect(EffectName.BULLETGNDLGT2, transform.position, transform.rotation);
			if(bgLight1 == null) {
				print("bullet ground light create failed!");
				isFiring = false;
				return;
			}
			// The glow sits lower than the bullet, at 0.1 instead of 0.88. It is parented only
			// after it has been placed, so its world position is kept and it then travels with the
			// bullet.
			bgLight1.transform.Translate(new Vector3(-0.36f, 0.1f, 0.8f));
			bgLight1.transform.Rotate(new Vector3(0, 3, 0));
			bgLight1.transform.parent = bullet1.transform;

			//创建子弹射击光
			light1 = EVVERIALightManager.createLight(LightName.POINTLIGHT, transform.position, transform.rotation);
			if(light1 == null) {
				print("bullet light create failed!");
				isFiring = false;
				return;
			}
			// A short-range light with range 6 and intensity 0.7, placed 4 units up and parented
			// to the bullet so the light moves along with the shot.
			Light light1Main = (Light)light1.GetComponent(typeof(Light));
			light1Main.range = 6;
			light1Main.color = new Color(0.8f, 0.8f, 0.64f, 1);
			light1Main.intensity = 0.7f;
			light1.transform.Translate(new Vector3(-0.36f, 4, 0.8f));
			light1.transform.Rotate(new Vector3(0, 3, 0));
			light1.transform.parent = bullet1.transform;

			//生成第一个子弹弹壳
			bulletShell1 = EVVERIABulletShellManager.createBulletShell(BulletShellName.BULLETSHELL1, transform.position);
			if(bulletShell1 == null) {
				print("bulletshell create failed!");
				isFiring = false;
				return;
			}
			bulletShell1.transform.Translate(new Vector3(UnityEngine.Random.Range(-0.5f, -0.3f), 0.8f, UnityEngine.Random.Range(0.5f, 0.7f)));
			// The random offset is swung around the character's position by its yaw, so the shell
			// appears beside the left gun whichever way the character faces.
			bulletShell1.transform.RotateAround(transform.position, Vector3.up, transform.eulerAngles.y);

			//发射第二个子弹
			bullet2 = EVVERIABulletManager.createBullet(BulletName.BULLET2, transform.position, transform.rotation);
			if(bullet2 == null) {
				print("bullet create failed!");
				isFiring = false;
				return;
			}
			bullet2.transform.Translate(new Vector3(0.36f, 0.88f, 0.8f));
			bullet2.transform.Rotate(new Vector3(0, -3, 0));
			//初始化子弹的属性
			initBullet(bullet2);
			Physics.IgnoreCollision(bullet2.collider, gameObject.collider);	//子弹不碰到自己
			//子弹不与其他子弹碰撞，因为锯齿刀片摆动角度巨大容易使子弹和地面碰触产生物理速度变化
			bullets = EVVERIABulletManager.getCurBullets();
			foreach(GameObject eachBullet in bullets) {
				if(eachBullet != bullet2) {
					Physics.IgnoreCollision(bullet2.collider, eachBullet.collider);
				}
			}

			//创建子弹的尾焰
			bgLight2 = EVVERIAEffectManager.createEffect(EffectName.BULLETGNDLGT2, transform.position, transform.rotation);
			if(bgLight2 == null) {
				print("bullet ground light create failed!");
				isFiring = false;
				return;
			}
			bgLight2.transform.Translate(new Vector3(0.36f, 0.1f, 0.8f));
			bgLight2.transform.Rotate(new Vector3(0, -3, 0));
			bgLight2.transform.parent = bullet2.transform;

			//创建子弹射击光
			light2 = EVVERIALightManager.createLight(LightName.POINTLIGHT, transform.position, transform.rotation);
			if(light2 == null) {
				print("bullet light create failed!");
				isFiring = false;
				return;
			}
			Light light2Main = (Light)light2.GetComponent(typeof(Light));
			light2Main.range = 6;
			light2Main.color = new Color(0.8f, 0.8f, 0.64f, 1);
			light2Main.intensity = 0.7f;
			light2.transform.Translate(new Vector3(0.36f, 4, 0.8f));
			light2.transform.Rotate(new Vector3(0, -3, 0));
			light2.transform.parent = bullet2.transform;

			//生成第二个子弹弹壳
			bulletShell2 = EVVERIABulletShellManager.createBulletShell(BulletShellName.BULLETSHELL1, transform.position);
			if(bulletShell2 == null) {
				print("bulletshell create failed!");
				isFiring = false;
				return;
			}
			bulletShell2.transform.Translate(new Vector3(UnityEngine.Random.Range(0.3f, 0.5f), 0.8f, UnityEngine.Random.Range(0.5f, 0.7f)));
			bulletShell2.transform.RotateAround(transform.position, Vector3.up, transform.eulerAngles.y);

			// Reached only when every creation above succeeded, so a failed shot plays no sound.
			EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playChigoTyWiterClip");

			isFiring = false;

		}
	}

	//被攻击时
	public virtual void eachBeated() {
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playBlzdWoundClip");
	}

	//死亡时
	public virtual void eachDead() {
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playBlzdDeadClip");
	}

	//被动技能:怒气
	public virtual IEnumerator passiveSkill() {
		GameObject fury = null;
		int shootDamage;

		// Calls made while the boost is active or cooling down are ignored. Being an IEnumerator,
		// this method only runs its steps when started as a coroutine.
		if (!isPassiveSkilling) {
			isPassiveSkilling = true;

			//设置射击伤害
			shootDamage = playerScript.getShootDamage();
			//创建怒气技能效果
			fury = EVVERIAEffectManager.createEffect(EffectName.FURY , transform.position + new Vector3(0, 0.4f, 0) , transform.rotation);
			// Parented so the effect follows the player during the boost and can be destroyed with
			// it later.
			fury.transform.parent = transform;
			//渲染玩家模型进入愤怒状态
			rootTransform.renderer.material.SetColor("_Emission", new Color(1.0f, 0f, 0f, 1.0f));
			//修改射击伤害
			playerScript.setCurShootDamage(shootDamage * 2);
			//播放技能声音
			EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playFuryClip");
			//持续时间
			yield return new WaitForSeconds(passiveSkillTime);

			//恢复射击伤害
			playerScript.resetCurShootDamage();
			//渲染玩家模型结束愤怒状态
			rootTransform.renderer.material.SetColor("_Emission", new Color(0f, 0f, 0f, 1.0f));
			//销毁被动技能效果
			Destroy(fury);
			//技能CD
			yield return new WaitForSeconds(passiveSkillInterval);

			// Cleared only after both waits, so the next boost can start no sooner than 15 seconds
			// after this one began.
			isPassiveSkilling = false;
		}
	}

	//喷火
	public virtual void showGunFire() {
	}
	
	//关闭喷火
	public virtual void hideGunFire() {
	}

	//预初始化
	public virtual void Awake() {
		//玩家当前属性
		bulletSpeed = 20;
		// Each bullet receives this as its pierce count through setThroughNum.
		throughNum = 1;
		isFiring =false;
		isPassiveSkilling = false;
		passiveSkillTime = 5;
		passiveSkillInterval = 10;

		//初始化原始模型
		Component[] childTransforms = transform.GetComponentsInChildren(typeof(Transform));
		Transform eachTransform = null;
		foreach (Component eachComponent in childTransforms) {
			eachTransform = (Transform)eachComponent;
			//找到根transform
			if(eachTransform.gameObject.name == "Root") {
				rootTransform = eachTransform;
			}
		}
		if (rootTransform == null) {
			print("player's transform named root not found!");
		}

		//初始化其它脚本
		playerScript = (Player)this.gameObject.GetComponent("Player");
		if (!playerScript) {
			print("player's script not found!");
		}
	}

	//表层主程序开始初始化
	public virtual void Start() {

		// Layer 1 is above the default layer 0, so these firing, hurt, death and skill clips take
		// priority over lower-layer clips while they play.
		animation["standfire"].layer = 1;
		animation["standbeated"].layer = 1;
		animation["runfire"].layer = 1;
		animation["runbeated"].layer = 1;
		animation["dead"].layer = 1;
		animation["skill"].layer = 1;

		// These messages reach every script on this object, so another component handles the name
		// and weapon setup.
		gameObject.SendMessage("setPlayerName" , PlayerName.BLIZZARD);
		gameObject.SendMessage("setWeaponParam");
	}
}
