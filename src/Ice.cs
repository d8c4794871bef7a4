/*
 * Handles a player character's shooting, its hit and death sounds, and a timed freeze on nearby
 * enemies. eachFire spawns a bullet and sets it up through initBullet with speed, range, owner,
 * damage from the Player component and a pass-through count. It then stops the bullet from
 * colliding with the shooter and the other live bullets, attaches a point light, ejects a shell
 * and plays a sound. passiveSkill is a coroutine that locks enemies within a flat radius, waits
 * frostTime, then removes the frost effects and unlocks the enemies. Awake must run first, because
 * it sets the tuning values and the Player reference that initBullet reads.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class Ice : MonoBehaviour
{
	private float bulletSpeed;
	private float shootRange;
	private int throughNum;
    private bool isFiring;

    private float activeSkillRadius;

   	private bool isPassiveSkilling;
	private float passiveSkillInterval;
	private float passiveSkillRadius;
	private float frostTime;

	private Array asFrostNovaArr;
	private Array asEnemyArr;
	private Array psFrostNovaArr;
	private Array psEnemyArr;

	private Player playerScript;

	public virtual void initBullet(GameObject blt) {
		
		var body = blt.GetComponent(typeof(Rigidbody)) as Rigidbody;
		if(body == null) print("Bullet Rigidbody not found!");
		// Local forward scaled by bulletSpeed is turned into world space, so the bullet flies
		// along its own facing, including the -4 degree yaw applied in eachFire.
		body.velocity = blt.transform.TransformDirection(new Vector3(0, 0, bulletSpeed));

		blt.SendMessage("setBulletOwner", BulletOwner.PLAYER);
		blt.SendMessage("setFlyRange", shootRange);
		// Damage is read when the shot is fired, so a later change to the player's damage affects
		// only later bullets.
		blt.SendMessage("setDamage", playerScript.getCurShootDamage());
		blt.SendMessage("setThroughNum", throughNum);

	}

	public virtual void setEachShootRange(float sRag) {
		shootRange = sRag;
	}

	public virtual void eachFire() {

		// Every exit from this block clears isFiring first, so a failed creation does not block
		// later shots.
		if(!isFiring) {

			GameObject curBullet;
			GameObject otherBullet;
			GameObject[] bullets;
			
			isFiring = true;

			curBullet = EVVERIABulletManager.createBullet(BulletName.BULLET5, transform.position, transform.rotation);
			if(curBullet == null) {
				print("bullet create failed!");
				isFiring = false;
				return;
			}
			// Translate works in local space by default, so the muzzle offset follows the
			// shooter's rotation.
			curBullet.transform.Translate(new Vector3(0.15f, 0.85f, 0.8f));
			curBullet.transform.Rotate(new Vector3(0, -4, 0));
			initBullet(curBullet);
		
			Physics.IgnoreCollision(curBullet.collider, gameObject.collider);
			bullets = EVVERIABulletManager.getCurBullets();
			// The new bullet is skipped, and every other live bullet is set to pass through it.
			foreach(GameObject b in bullets) {
				otherBullet = b;
				if(otherBullet != curBullet) {
					Physics.IgnoreCollision(curBullet.collider, otherBullet.collider);
				}
			}

			// bullet light
			GameObject bulletLight = EVVERIALightManager.createLight(LightName.POINTLIGHT, transform.position, transform.rotation);
			if(bulletLight == null) {
				print("bullet light create failed!");
				isFiring = false;
				return;
			}
			Light bulletLightLight = bulletLight.GetComponent(typeof(Light)) as Light;
			bulletLightLight.range = 11f;
			bulletLightLight.color = new Color(1f, 0.53f, 0.45f, 1f);
			bulletLightLight.intensity = 0.7f;
			bulletLight.transform.Translate(new Vector3(0.15f, 4, 0.8f));
			bulletLight.transform.Rotate(new Vector3(0, -4, 0));
			// Parenting makes the light follow the bullet, and Unity destroys the light along with
			// the bullet.
			bulletLight.transform.parent = curBullet.transform;
			
			GameObject curBulletShell = EVVERIABulletShellManager.createBulletShell(BulletShellName.BULLETSHELL1, transform.position);
			if(curBulletShell == null) {
				print("bulletshell create failed!");
				isFiring = false;
				return;
			}
			curBulletShell.transform.Translate(new Vector3(Random.Range(0.5f, 0.3f), 0.8f, Random.Range(0.5f, 0.7f)));
			// Rotating about the shooter by its yaw keeps the shell's ejection offset relative to
			// the direction it faces.
			curBulletShell.transform.RotateAround(transform.position, Vector3.up, transform.eulerAngles.y);
			
			EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playSvdClip");

			isFiring = false;

		}
		// The shake runs on every call, even when a shot is skipped because isFiring is set.
		EVVERIACameraManager.getCamera(CameraName.BATTLECAMERA).SendMessage("shake", ShakeMode.TINYSHAKE);

	}

	public virtual void eachBeated() {
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playIceWoundClip");
	}
	
	public virtual void eachDead() {
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playIceDeadClip");
	}

	public virtual IEnumerator passiveSkill() {
		
		GameObject curEnemy;
		GameObject[] curEnemies;
		GameObject frostNova;
		
		// If a run is already active, a second start ends at once instead of freezing the same
		// enemies twice.
		if(!isPassiveSkilling) {
			isPassiveSkilling = true;

			// The reused lists are emptied so that only this run's targets get released.
			psFrostNovaArr.Clear();
			psEnemyArr.Clear();
			curEnemies = EVVERIAEnemyManager.getCurEnemies();
			for(int i = 0, enemiesLen = curEnemies.Length; i < enemiesLen; ++i) {
				// Squared distance on the XZ plane: with radius 3, an offset of (2, 2) gives 8 <
				// 9, which is inside, and (2, 3) gives 13, which is outside.
				if(Helper.vector2SqrMagnitude(new Vector2(curEnemies[i].transform.position.x - transform.position.x, curEnemies[i].transform.position.z - transform.position.z))
							< Helper.floatSqr(passiveSkillRadius)) {
					frostNova = EVVERIAEffectManager.createEffect(EffectName.FROSTNOVA, curEnemies[i].transform.position, curEnemies[i].transform.rotation);
					curEnemies[i].SendMessage("lockMove");

					psFrostNovaArr.Push(frostNova);
					psEnemyArr.Push(curEnemies[i]);
				}
			}
			EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playFrostClip");

			yield return new WaitForSeconds(frostTime);
			
			foreach(GameObject psFn in psFrostNovaArr) {
				// Objects destroyed during the wait test false, so they are skipped.
				if(psFn) {
					Destroy(psFn);
				}
			}
			
			foreach(GameObject psEnemy in psEnemyArr) {
				if(psEnemy) {
					psEnemy.SendMessage("unlockMove");
				}
			}

			isPassiveSkilling = false;
		}

	}

    public virtual void showGunFire() {
    }

    public virtual void hideGunFire() {
    }
	
	public virtual void Awake() {
		
		bulletSpeed = 30f;
		throughNum = 10;
        isFiring = false;

        activeSkillRadius = 3f;

		isPassiveSkilling = false;
		passiveSkillInterval = 2f;
		passiveSkillRadius = 3f;
		frostTime = 2f;

		asFrostNovaArr = new Array();
		asEnemyArr = new Array();
		psFrostNovaArr = new Array();
		psEnemyArr = new Array();

		// initBullet reads this reference, so Player must be on the same GameObject.
		playerScript = gameObject.GetComponent("Player") as Player;
		if(playerScript == null) print("player's script not found!");

	}
	
	public virtual void Start() {
		// Layer 1 lets these clips play over the base-layer movement animations.
		animation["standfire"].layer = 1;
		animation["standbeated"].layer = 1;
		animation["runfire"].layer = 1;
		animation["runbeated"].layer = 1;
		animation["dead"].layer = 1;

		gameObject.SendMessage("setPlayerName", PlayerName.ICE);
		gameObject.SendMessage("setWeaponParam");
    }

	public virtual void  Main (){}
}
