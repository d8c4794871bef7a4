/*
 * Drives a player character in battle: each frame Update cancels physics drift, crossfades between
 * idle and run, and pushes nearby enemies aside, while callers steer it through move, turnAround,
 * fire and beated. Moving, firing and being hit each have a flag plus a counter, so overlapping
 * lock/unlock pairs from hits, prelude and recover re-enable an action only after every lock is
 * released; speed and damage overrides count the same way. Firing spends a magazine sized by
 * setWeaponParam, paced by a timer, and reloads through changeBullet when empty. When health
 * reaches zero, dead tears down any power-up and hands control to the battle GUI. init, run from
 * Awake and reset, zeroes damage and capacity and sets the name to NONE, so setPlayerName and then
 * setWeaponParam must follow it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityScript.Lang;

using Object = UnityEngine.Object;

[Serializable]
public class Player : MonoBehaviour
{
	public float moveSpeed;
	public int health;
	public float shootRange;
	/// <summary>
	/// Shots per second: init turns it into bltInterval = 1 / firingRate, so 4 gives 0.25 s between
	/// shots; zero gives an infinite float interval rather than an exception.
	/// </summary>
	public int firingRate;
	/// <summary>
	/// When set, init speeds up the fire clips so that one clip plays in exactly one shot interval.
	/// </summary>
	public bool isMatchFireAnim;
	private AndroidJavaObject jo;
	private string isSuccess;
	private PlayerName playerName;
	private PlayerStates state;
	/// <summary>
	/// The speed move applies; moveSpeedLock counts outstanding setCurMoveSpeed overrides, and the
	/// base speed returns only when that count drops back to zero.
	/// </summary>
	private float curMoveSpeed;
	private int moveSpeedLock;
	private int curHealth;
	/// <summary>
	/// Each enable flag is paired with the lock counter below it; the flag turns true again only
	/// when its counter returns to zero.
	/// </summary>
	private Boolean moveEnable;
	private Boolean fireEnable;
	private Boolean beatedEnable;
	private int moveLock;
	private int fireLock;
	private int beatedLock;
	/// <summary>
	/// shootDamage is the base value loaded by setWeaponParam; curShootDamage is the active value,
	/// which the power-up doubles through the counted override.
	/// </summary>
	private int shootDamage;
	private int curShootDamage;
	private int shootDamageLock;
	private int weaponCapacity;
	private float changeBulletTime;
	private Boolean isChangingBullet;
	/// <summary>
	/// Seconds between shots; bltIvalTimer holds the earliest time of the next shot, and fire and
	/// playFireAnim both gate on it.
	/// </summary>
	private float bltInterval;
	private EvveriaTimer bltIvalTimer;
	private int curBulletNum;
	/// <summary>
	/// Guards that stop prelude and doActiveSkill from overlapping with themselves;
	/// isActiveSkilling stays true through the skill's cooldown as well.
	/// </summary>
	private Boolean isPreluding;
	private Boolean isActiveSkilling;
	private float activeSkillTime;
	private float activeSkillInterval;
	/// <summary>
	/// The descendant named "Root" found by init; its material's emission turns red during the
	/// power-up and back to black afterwards.
	/// </summary>
	private Transform rootTransform;
	private GameObject flash1;
	private GameObject aureole;
	private GameObject flash2;
	private UIPanel boxPanel;
	private Vector3 boxPanelPosition = new Vector3(960,0,0);
	private Vector3 zeroPanelPosition = new Vector3(0,0,0);
	private float widthRate;
	private float heightRate;
	private UIButton popBox;
	private UIButton buyBt;
	private UIButton closeBt;
	private UIButton coin;
	private UIButton okBt;
	private GameObject token_tyl;
	private UIButton blackBg;
	private SpriteText noticeText;
	private SpriteText spendText;
	Rect popBoxRt = new Rect(478.5f, 336.5f, 595, 303);
	Rect buyBtRt = new Rect(481.5f, 467.5f, 211, 69);
	Rect closeBtRt = new Rect(744.5f, 215, 57, 56);
	Rect coinRt = new Rect(414, 463, 46, 40);
	Rect okBtRt = new Rect(481.5f, 467.5f, 55, 26.5f);
 
	Rect blackBgRt = new Rect(0, 0, GameData.SCREENWIDTH, GameData.SCREENHEIGHT);
	Vector2 noticeTextVt = new Vector2(200, 80);
	Vector2 spendTextVt = new Vector2(-200, 80);
	private GameObject btSure;
	
	public virtual void  setPlayerName( PlayerName pyName  ) 
	{
		playerName = pyName;
		return;
	}
	
		
	
	public virtual PlayerName getPlayerName(  ) 
	{
		return playerName;
	}
	
		
	
	/// <summary>
	/// DEAD is sticky here: once dead, calls are ignored, and only recover and init, which write
	/// state directly, bring the player back.
	/// </summary>
	public virtual void  setState( PlayerStates playerState  ) 
	{
		if (state != PlayerStates.DEAD)
		{
			state = playerState;
		}
	}
	
		
	
	/// <summary>
	/// Every lockMove needs its own unlockMove: after lock, lock, unlock the counter is 1 and
	/// moving stays disabled until the second unlock.
	/// </summary>
	public virtual void  lockMove(  ) 
	{
		if (moveEnable)
		{
			moveEnable = false;
		}
		moveLock++;
		return;
	}
	
		
	
	public virtual void  unlockMove(  ) 
	{
		moveLock--;
		if (moveLock == 0)
		{
			moveEnable = true;
		}
	}
	
		
	
	/// <summary>
	/// Same counted pattern as lockMove, gating fire.
	/// </summary>
	public virtual void  lockFire(  ) 
	{
		if (fireEnable)
		{
			fireEnable = false;
		}
		fireLock++;
		return;
	}
	
		
	
	public virtual void  unlockFire(  ) 
	{
		fireLock--;
		if (fireLock == 0)
		{
			fireEnable = true;
		}
	}
	
		
	
	/// <summary>
	/// Same counted pattern, gating beated; prelude, recover and beated itself hold this lock for
	/// two seconds to give a window with no damage.
	/// </summary>
	public virtual void  lockBeated(  ) 
	{
		if (beatedEnable)
		{
			beatedEnable = false;
		}
		beatedLock++;
		return;
	}
	
		
	
	public virtual void  unlockBeated(  ) 
	{
		beatedLock--;
		if (beatedLock == 0)
		{
			beatedEnable = true;
		}
	}
	
		
	
	public virtual float  getMoveSpeed(  ) 
	{
		return moveSpeed;
	}
	
		
	
	/// <summary>
	/// The latest override wins at once, but the base speed returns only after every override is
	/// reset: set(2), set(3), reset leaves 3 until the second reset.
	/// </summary>
	public virtual void  setCurMoveSpeed( float spd  ) 
	{
		curMoveSpeed = spd;
		moveSpeedLock++;
		return;
	}
	
		
	
	public virtual void  resetCurMoveSpeed(  ) 
	{
		moveSpeedLock--;
		if (moveSpeedLock == 0)
		{
			curMoveSpeed = moveSpeed;
		}
	}
	
		
	
	public virtual int  getShootDamage(  ) 
	{
		return shootDamage;
	}
	
		
	
	public virtual int  getCurShootDamage(  ) 
	{
		return curShootDamage;
	}
	
		
	
	public virtual void  setCurShootDamage( int sdmg  ) 
	{
		curShootDamage = sdmg;
		shootDamageLock++;
		return;
	}
	
		
	
	public virtual void  resetCurShootDamage(  ) 
	{
		shootDamageLock--;
		if (shootDamageLock == 0)
		{
			curShootDamage = shootDamage;
		}
	}
	
		
	
	public virtual int  getHealth(  ) 
	{
		return health;
	}
	
		
	
	/// <summary>
	/// Values outside 0..health are ignored without any change, rather than clamped.
	/// </summary>
	public virtual void  setCurHealth( int heth  ) 
	{
		if (heth < 0 || heth > health)
		{
			return;
		}
		curHealth = heth;
		return;
	}
	
		
	
	public virtual int  getCurHealth(  ) 
	{
		return curHealth;
	}
	
		
	
	/// <summary>
	/// Healing is capped at health; a negative amount is added as it stands, with no floor at zero.
	/// </summary>
	public virtual void  addCurHealth( int heth  ) 
	{
		curHealth += heth;
		if (curHealth > health)
		{
			curHealth = health;
		}
		return;
	}
	
		
	
	/// <summary>
	/// Runs only when not already reloading and the magazine isn't full; setting curBulletNum to 0
	/// discards the remaining rounds and blocks fire for the whole changeBulletTime. Repeated
	/// starts from fire during that time exit at once on isChangingBullet.
	/// </summary>
	public virtual IEnumerator  changeBullet(  ) 
	{
		if (!isChangingBullet && curBulletNum != weaponCapacity)
		{
			isChangingBullet = true;
			curBulletNum = 0;
			EVVERIAGuiManager.getGui( GuiName.BATTLEGUI  ).SendMessage( "showChgBlt", changeBulletTime );
			yield return new WaitForSeconds( changeBulletTime );
			curBulletNum = weaponCapacity;
			EVVERIAGuiManager.getGui( GuiName.BATTLEGUI  ).SendMessage( "showBulletNum", curBulletNum );
			isChangingBullet = false;
		}
	}
	
		
	
	public virtual void  turnAround( Vector3 lookDir  ) 
	{
		if (state != PlayerStates.DEAD)
		{
			transform.rotation = Quaternion.LookRotation(lookDir);
		}
	}
	
		
	
	/// <summary>
	/// Scaled by deltaTime so distance per second is frame-rate independent: speed 5, unit
	/// direction and a 0.02 s frame give 0.1 units.
	/// </summary>
	public virtual void  move( Vector3 moveDir  ) 
	{
		if (moveEnable && state != PlayerStates.DEAD)
		{
			transform.position = transform.position + moveDir * curMoveSpeed * Time.deltaTime;
		}
	}
	
		
	
	/// <summary>
	/// A shot is sent to sibling components through "eachFire" only when the interval timer allows
	/// it, and the timer is then set to now plus bltInterval; an empty magazine starts a reload
	/// instead.
	/// </summary>
	public virtual void  fire(  ) 
	{
		if (fireEnable && state != PlayerStates.DEAD)
		{
			if (curBulletNum > 0)
			{
				if (bltIvalTimer.isTimeUp())
				{
					gameObject.SendMessage( "eachFire" );
					curBulletNum--;
					EVVERIAGuiManager.getGui( GuiName.BATTLEGUI  ).SendMessage( "showBulletNum", curBulletNum );
					bltIvalTimer.setTime( Time.time + bltInterval );
				}
			}
			else 
			{
				StartCoroutine_Auto( changeBullet()
				);
			}
		}
	}
	
		
	
	/// <summary>
	/// A hit is applied only while beatedEnable is true, and the lock then holds for two seconds,
	/// so a second hit in that window has no effect. With health 100, a curHealth of 49 is below
	/// half and triggers the low-health prompts.
	/// </summary>
	public virtual IEnumerator  beated( int dmg  ) 
	{
		if (beatedEnable)
		{
			lockBeated();
			if (state != PlayerStates.DEAD)
			{
				curHealth -= dmg;
				EVVERIAGuiManager.getGui( GuiName.BATTLEGUI  ).SendMessage( "showScreenRed" );
				// The potion hint is shown only while the saved "BloodPotTeaching" value is still
				// 0.
				if (!(curHealth >= health * 0.5f) && ZPlayerPrefs.GetInt("BloodPotTeaching") == 0)
				{
					EVVERIAGuiManager.getGui( GuiName.BATTLEGUI  ).SendMessage( "showBoodPotTeaching" );
				}
				gameObject.SendMessage( "eachBeated" );
				// The hit reaction clip plays only if the model has one, and only in the IDLE or
				// MOVE state.
				if (state == PlayerStates.IDLE)
				{
					if (animation["standbeated"] != null)
					{
						animation.Play( "standbeated" );
					}
				}
				else if (state == PlayerStates.MOVE)
				{
					if (animation["runbeated"] != null)
					{
						animation.Play( "runbeated" );
					}
				}
				// Health is clamped to zero before the death sequence starts; passiveSkill is sent
				// only while the player is still alive.
				if (curHealth <= 0)
				{
					curHealth = 0;
					StartCoroutine_Auto( dead()
					);
				}
				if (curHealth > 0)
				{
					gameObject.SendMessage( "passiveSkill" );
				}
			}
			EVVERIAGuiManager.getGui( GuiName.BATTLEGUI  ).SendMessage( "showHealth" );
			if (!(curHealth >= health * 0.5f))
			{
				EVVERIAGuiManager.getGui( GuiName.BATTLEGUI  ).SendMessage( "showBloodPotFlicker" );
			}
			yield return new WaitForSeconds( 2 );
			unlockBeated();
		}
	}
	
		
	
	/// <summary>
	/// Price is a per-scene multiplier times the current wave: VOLCANO at wave 5 gives 28 × 5 =
	/// 140. Scenes not listed return 0, and the current flow must carry a BtlClgFlow component.
	/// </summary>
	public virtual int  getRecvPrice(  ) 
	{
		SceneName sceneName = default(SceneName);
		int recvPrice = default(int);
		sceneName = ( EVVERIASceneManager.getCurScene() .GetComponent( "Scene"  ) as Scene).getSceneName();
		switch (sceneName)
		{
			case SceneName.BEACH:
			{
				recvPrice = 20 * ( EVVERIAFlowManager.getCurFlow() .GetComponent( "BtlClgFlow"  ) as BtlClgFlow).getWave();
				break;
			}
			case SceneName.GRASSLAND:
			{
				recvPrice = (int)(24 * ( EVVERIAFlowManager.getCurFlow() .GetComponent( "BtlClgFlow"  ) as BtlClgFlow).getWave());
				break;
			}
			case SceneName.VOLCANO:
			{
				recvPrice = (int)(28 * ( EVVERIAFlowManager.getCurFlow() .GetComponent( "BtlClgFlow"  ) as BtlClgFlow).getWave());
				break;
			}
			case SceneName.DESERT:
			{
				recvPrice = (int)(32 * ( EVVERIAFlowManager.getCurFlow() .GetComponent( "BtlClgFlow"  ) as BtlClgFlow).getWave());
				break;
			}
			case SceneName.SNOWBERG:
			{
				recvPrice = (int)(36 * ( EVVERIAFlowManager.getCurFlow() .GetComponent( "BtlClgFlow"  ) as BtlClgFlow).getWave());
				break;
			}
			case SceneName.MOON:
			{
				recvPrice = 40 * ( EVVERIAFlowManager.getCurFlow() .GetComponent( "BtlClgFlow"  ) as BtlClgFlow).getWave();
				break;
			}
		}
		return recvPrice;
	}
	
		
	
	/// <summary>
	/// State turns DEAD first so move, fire, turnAround and setState ignore input while the death
	/// clip plays; the battle buttons stay disabled until the outcome panel has been chosen at the
	/// end.
	/// </summary>
	public virtual IEnumerator  dead(  ) 
	{
		GameObject btlGui = null;
		state = PlayerStates.DEAD;
		btlGui = EVVERIAGuiManager.getGui( GuiName.BATTLEGUI  );
		btlGui.SendMessage( "btnDisable" );
		gameObject.SendMessage( "eachDead" );
		if (animation["dead"] != null)
		{
			animation.Stop();
			animation.Play( "dead" );
			// Waits the full length of the death clip before any cleanup or outcome.
			yield return new WaitForSeconds( animation["dead"].length );
		}
		// An active power-up is stopped by name, which only works because activeSkill starts it
		// with the string overload of StartCoroutine. The cleanup here repeats the normal end of
		// the skill so that the damage override, emission colour and effects are not left behind;
		// the override is released only while the aureole stands, as the normal end releases it
		// and removes the aureole together.
		if (isActiveSkilling)
		{
			StopCoroutine( "doActiveSkill" );
			// Shrinks only if the skill had grown the model: 10 steps of 0.05 take 1.5 back to 1.0
			// over 0.5 s, and the scale is then set to 1 either way.
			if (!(transform.localScale.x <= 1))
			{
				for (int i = 0; i < 10; i++)
				{
					yield return new WaitForSeconds( 0.05f );
					transform.localScale = transform.localScale - new Vector3(0.05f, 0.05f, 0.05f);
				}
			}
			transform.localScale = new Vector3(1, 1, 1);
			rootTransform.renderer.material.SetColor( "_Emission", new Color(0, 0, 0, 1));
			if (flash1 != null)
			{
				Destroy( flash1 );
			}
			if (aureole != null)
			{
				resetCurShootDamage();
				Destroy( aureole );
			}
			if (flash2 != null)
			{
				Destroy( flash2 );
			}
			isActiveSkilling = false;
			btlGui.SendMessage( "discardActiveSkill" );
		}
		EVVERIASoundManager.getSoundCtrller( SoundCtrllerName.BGMUSICCTRLLER  ).SendMessage( "playGameoverClip" );
		// In the BTLCLGFLOW flow the saved "Yanzheng" value picks the outcome: 0 calls the Android
		// object's sendMessage with buyNumber 1 and marks the confirmation as pending, 1 offers
		// revival at getRecvPrice; other flows go to the results screen.
		if (( EVVERIAFlowManager.getCurFlow() .GetComponent( "Flow"  ) as Flow).getFlowName() == FlowName.BTLCLGFLOW)
		{
			if (ZPlayerPrefs.GetInt("Yanzheng") == 0)
			{
				AndroidMessage.buyNumber = 1;
				jo = AndroidMessage.CallBack_sms();
				jo.Call("sendMessage", AndroidMessage.buyNumber);
				AndroidMessage.isConfirming = true;
			}
			else if (ZPlayerPrefs.GetInt("Yanzheng") == 1)
			{
				btlGui.SendMessage( "showRecover", getRecvPrice() );
			}
		}
		else 
		{
			btlGui.SendMessage( "showResult" );
		}
		btlGui.SendMessage( "btnEnable" );
	}
	
		
	
	/// <summary>
	/// With an empty magazine the fire overlay is stopped; otherwise the muzzle flash and fire clip
	/// start only at moments when fire would also shoot.
	/// </summary>
	public virtual void  playFireAnim(  ) 
	{
		if (curBulletNum <= 0)
		{
			stopLayer1Anim();
		}
		else 
		{
			if (bltIvalTimer.isTimeUp())
			{
				gameObject.SendMessage( "showGunFire" );
				if (state == PlayerStates.IDLE)
				{
					animation.Play( "standfire" );
				}
				if (state == PlayerStates.MOVE)
				{
					animation.Play( "runfire" );
				}
			}
		}
	}
	
		
	
	/// <summary>
	/// The fire clips drop to layer 0 so the CrossFade, which fades other clips on its own layer,
	/// fades them out too, and they return to layer 1 so later fire clips play over idle and run.
	/// </summary>
	public virtual void  stopLayer1Anim(  ) 
	{
		gameObject.SendMessage( "hideGunFire" );
		animation[ "standfire" ].layer = 0;
		animation[ "runfire" ].layer = 0;
		if (state == PlayerStates.IDLE)
		{
			animation.CrossFade( "idle" );
		}
		if (state == PlayerStates.MOVE)
		{
			animation.CrossFade( "run" );
		}
		animation[ "standfire" ].layer = 1;
		animation[ "runfire" ].layer = 1;
	}
	
		
	
	/// <summary>
	/// Called every frame from Update; crossfading to the clip that is already playing keeps it
	/// going, and fire clips on layer 1 still play above it.
	/// </summary>
	public virtual void  playAnim(  ) 
	{
		gameObject.SendMessage( "hideGunFire" );
		if (state == PlayerStates.IDLE)
		{
			animation.CrossFade( "idle" );
		}
		if (state == PlayerStates.MOVE)
		{
			animation.CrossFade( "run" );
		}
	}
	
		
	
	/// <summary>
	/// Two dim point lights are placed 2 units up, one 1 unit in front and one behind in local
	/// space, and parented so they follow the player; the second is tried only if the first was
	/// created.
	/// </summary>
	public virtual void  createPlayerLight(  ) 
	{
		GameObject lightObj1 = null;
		GameObject lightObj2 = null;
		Light light = null;
		lightObj1 = EVVERIALightManager.createLight( LightName.POINTLIGHT  , transform.position , transform.rotation );
		if (lightObj1 == null)
		{
			print( "the light attached to player create failed!"  );
		}
		else 
		{
			lightObj1.transform.Translate(new Vector3(0, 2, 1));
			light = lightObj1.GetComponent( "Light"  ) as Light;
			light.color = new Color(0.7f, 0.7f, 0.7f, 1);
			light.intensity = 0.6f;
			lightObj1.transform.parent = transform;
			lightObj2 = EVVERIALightManager.createLight( LightName.POINTLIGHT  , transform.position , transform.rotation );
			if (lightObj2 == null)
			{
				print( "the light attached to player create failed!"  );
			}
			else 
			{
				lightObj2.transform.Translate(new Vector3(0, 2, -1));
				light = lightObj2.GetComponent( "Light"  ) as Light;
				light.color = new Color(0.7f, 0.7f, 0.7f, 1);
				light.intensity = 0.6f;
				lightObj2.transform.parent = transform;
			}
		}
	}
	
		
	
	/// <summary>
	/// Shows the prelude effect 1.6 units up and blocks damage for two seconds; the guard stops
	/// overlapping runs.
	/// </summary>
	public virtual IEnumerator  prelude(  ) 
	{
		GameObject pld = null;
		if (!isPreluding)
		{
			isPreluding = true;
			pld = EVVERIAEffectManager.createEffect( EffectName.PRELUDE  , transform.position + new Vector3(0, 1.6f), transform.rotation );
			pld.transform.parent = transform;
			lockBeated();
			yield return new WaitForSeconds( 2 );
			unlockBeated();
			Destroy( pld );
			isPreluding = false;
		}
	}
	
		
	
	/// <summary>
	/// Timeline: grow by 0.05 ten times over 0.5 s to 1.5, hold for activeSkillTime (15 s) with
	/// double damage and a red glow, shrink over 0.5 s, restore, then wait activeSkillInterval (60
	/// s) of cooldown before another run can begin. The GUI is told the combined 75 s.
	/// </summary>
	public virtual IEnumerator  doActiveSkill(  ) 
	{
		if (!isActiveSkilling)
		{
			isActiveSkilling = true;
			flash1 = EVVERIAEffectManager.createEffect( EffectName.FLASH1  , transform.position + new Vector3(0, 2.5f, 0), transform.rotation );
			aureole = EVVERIAEffectManager.createEffect( EffectName.AUREOLE  , transform.position + new Vector3(0, 0.1f, 0), transform.rotation );
			aureole.transform.parent = transform;
			flash2 = EVVERIAEffectManager.createEffect( EffectName.FLASH2  , transform.position + new Vector3(0, 0.8f, 0), transform.rotation );
			flash2.transform.parent = transform;
			rootTransform.renderer.material.SetColor( "_Emission", new Color(1, 0, 0, 1));
			setCurShootDamage( shootDamage * 2 );
			EVVERIASoundManager.getSoundCtrller( SoundCtrllerName.SOUNDEFFCTRLLER  ).SendMessage( "playActiveSkillClip" );
			for (int i = 0; i < 10; i++)
			{
				yield return new WaitForSeconds( 0.05f );
				transform.localScale = transform.localScale + new Vector3(0.05f, 0.05f, 0.05f);
			}
			transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
			EVVERIAGuiManager.getGui( GuiName.BATTLEGUI  ).SendMessage( "showActiveSkill", activeSkillTime + activeSkillInterval );
			yield return new WaitForSeconds( activeSkillTime );
			for (int i = 0; i < 10; i++)
			{
				yield return new WaitForSeconds( 0.05f );
				transform.localScale = transform.localScale - new Vector3(0.05f, 0.05f, 0.05f);
			}
			transform.localScale = new Vector3(1, 1, 1);
			resetCurShootDamage();
			rootTransform.renderer.material.SetColor( "_Emission", new Color(0, 0, 0, 1));
			if (flash1 != null)
			{
				Destroy( flash1 );
			}
			if (aureole != null)
			{
				Destroy( aureole );
			}
			if (flash2 != null)
			{
				Destroy( flash2 );
			}
			yield return new WaitForSeconds( activeSkillInterval );
			isActiveSkilling = false;
		}
	}
	
		
	
	/// <summary>
	/// A call during the skill or its cooldown starts a run that exits at once on the
	/// isActiveSkilling guard.
	/// </summary>
	public virtual void  activeSkill(  ) 
	{
		StartCoroutine( "doActiveSkill" );
	}
	
		
	
	/// <summary>
	/// Zeroing velocity and drag each frame keeps collisions from pushing or spinning the player,
	/// so only move changes its position; a kinematic body is left untouched.
	/// </summary>
	public virtual void  ignoreRigidbodyEffect(  ) 
	{
		if (!rigidbody.isKinematic)
		{
			rigidbody.velocity = new Vector3(0, 0, 0);
			rigidbody.angularVelocity = new Vector3(0, 0, 0);
			rigidbody.drag = 0;
			rigidbody.angularDrag = 0;
		}
	}
	
		
	
	/// <summary>
	/// Living enemies within 1 unit on the XZ plane are pushed away along their offset from the
	/// player. The push is in world space, so it is straight away from the player whatever way
	/// the enemy faces.
	/// </summary>
	public virtual void  shoveEnemy(  ) 
	{
		GameObject[] enemies = null;
		enemies = EVVERIAEnemyManager.getCurEnemies();
		foreach (GameObject enemy in enemies)
		{
			if ((enemy.GetComponent( "Enemy"  ) as Enemy).getEnemyState() != EnemyStates.DEAD)
			{
				if (!(Helper.vector2SqrMagnitude(new Vector2(enemy.transform.position.x - transform.position.x, enemy.transform.position.z - transform.position.z)) >= Helper.floatSqr(1)))
				{
					// The push equals the offset, so an enemy 0.6 units away ends up 1.2 away; an
					// enemy exactly at the player's position has a zero offset and does not move.
					enemy.transform.Translate(new Vector3(enemy.transform.position.x - transform.position.x, 0, enemy.transform.position.z - transform.position.z), Space.World);
				}
			}
		}
	}
	
		
	
	/// <summary>
	/// Each character's table holds three lists: damage at index 0, capacity at 1 and reload time
	/// at 2, each indexed by that weapon's saved upgrade level, so a damage level of 2 reads
	/// wepData[0][2].damage. The magazine is refilled and curShootDamage is reset to the base,
	/// while the override counter is left unchanged.
	/// </summary>
	public virtual void  setWeaponParam(  ) 
	{
		UnityScript.Lang.Array wepData = null;
		UnityScript.Lang.Array dmgData = null;
		UnityScript.Lang.Array capData = null;
		UnityScript.Lang.Array cbtData = null;
		int dmgLev = default(int);
		int capLev = default(int);
		int cbtLev = default(int);
		WepDmgUgdData dmgUgdData = null;
		WepCapUgdData capUgdData = null;
		WepCbtUgdData cbtUgdData = null;
		PlayerName pyName = playerName;
		if (pyName == PlayerName.LIGHTING)
		{
			wepData = GameData.LIGHTINGWEPINFO;
			dmgLev = ZPlayerPrefs.GetInt("LightingWeaponDmgLev");
			capLev = ZPlayerPrefs.GetInt("LightingWeaponCapLev");
			cbtLev = ZPlayerPrefs.GetInt("LightingWeaponCbtLev");
		}
		else if (pyName == PlayerName.ICE)
		{
			wepData = GameData.ICEWEPINFO;
			dmgLev = ZPlayerPrefs.GetInt("IceWeaponDmgLev");
			capLev = ZPlayerPrefs.GetInt("IceWeaponCapLev");
			cbtLev = ZPlayerPrefs.GetInt("IceWeaponCbtLev");
		}
		else if (pyName == PlayerName.BLIZZARD)
		{
			wepData = GameData.BLIZZARDWEPINFO;
			dmgLev = ZPlayerPrefs.GetInt("BlizzardWeaponDmgLev");
			capLev = ZPlayerPrefs.GetInt("BlizzardWeaponCapLev");
			cbtLev = ZPlayerPrefs.GetInt("BlizzardWeaponCbtLev");
		}
		else if (pyName == PlayerName.THEONE)
		{
			wepData = GameData.THEONEWEPINFO;
			dmgLev = ZPlayerPrefs.GetInt("TheoneWeaponDmgLev");
			capLev = ZPlayerPrefs.GetInt("TheoneWeaponCapLev");
			cbtLev = ZPlayerPrefs.GetInt("TheoneWeaponCbtLev");
		}
		else if (pyName == PlayerName.THEROCK)
		{
			wepData = GameData.THEROCKWEPINFO;
			dmgLev = ZPlayerPrefs.GetInt("TherockWeaponDmgLev");
			capLev = ZPlayerPrefs.GetInt("TherockWeaponCapLev");
			cbtLev = ZPlayerPrefs.GetInt("TherockWeaponCbtLev");
		}
		else if (pyName == PlayerName.RAIN)
		{
			wepData = GameData.RAINWEPINFO;
			dmgLev = ZPlayerPrefs.GetInt("RainWeaponDmgLev");
			capLev = ZPlayerPrefs.GetInt("RainWeaponCapLev");
			cbtLev = ZPlayerPrefs.GetInt("RainWeaponCbtLev");
		}
		 // Entries are loosely typed, so each is converted to the expected type before the cast.
		 object dmgItem = wepData[ 0 ];
		if (!(dmgItem is UnityScript.Lang.Array))
		{
			 dmgItem = Boo.Lang.Runtime.RuntimeServices.Coerce(dmgItem, typeof(UnityScript.Lang.Array));
		}
		 dmgData = (UnityScript.Lang.Array)dmgItem;
		 object capItem = wepData[ 1 ];
		if (!(capItem is UnityScript.Lang.Array))
		{
			 capItem = Boo.Lang.Runtime.RuntimeServices.Coerce(capItem, typeof(UnityScript.Lang.Array));
		}
		 capData = (UnityScript.Lang.Array)capItem;
		 object cbtItem = wepData[ 2 ];
		if (!(cbtItem is UnityScript.Lang.Array))
		{
			 cbtItem = Boo.Lang.Runtime.RuntimeServices.Coerce(cbtItem, typeof(UnityScript.Lang.Array));
		}
		 cbtData = (UnityScript.Lang.Array)cbtItem;
		 object dmgLevItem = dmgData[ dmgLev ];
		if (!(dmgLevItem is WepDmgUgdData))
		{
			 dmgLevItem = Boo.Lang.Runtime.RuntimeServices.Coerce(dmgLevItem, typeof(WepDmgUgdData));
		}
		 dmgUgdData = (WepDmgUgdData)dmgLevItem;
		 object capLevItem = capData[ capLev ];
		if (!(capLevItem is WepCapUgdData))
		{
			 capLevItem = Boo.Lang.Runtime.RuntimeServices.Coerce(capLevItem, typeof(WepCapUgdData));
		}
		 capUgdData = (WepCapUgdData)capLevItem;
		 object cbtLevItem = cbtData[ cbtLev ];
		if (!(cbtLevItem is WepCbtUgdData))
		{
			 cbtLevItem = Boo.Lang.Runtime.RuntimeServices.Coerce(cbtLevItem, typeof(WepCbtUgdData));
		}
		 cbtUgdData = (WepCbtUgdData)cbtLevItem;
		shootDamage = dmgUgdData.damage;
		weaponCapacity = capUgdData.capacity;
		changeBulletTime = cbtUgdData.changeBltTime;
		curShootDamage = shootDamage;
		curBulletNum = weaponCapacity;
		EVVERIAGuiManager.getGui( GuiName.BATTLEGUI  ).SendMessage( "showBulletNum", curBulletNum );
	}
	
		
	
	/// <summary>
	/// Revives the player by writing IDLE directly, because setState ignores changes once dead;
	/// health is refilled and hits are blocked for two seconds under the shield effect.
	/// </summary>
	public virtual IEnumerator  recover(  ) 
	{
		GameObject safeguard = null;
		state = PlayerStates.IDLE;
		curHealth = health;
		EVVERIASoundManager.getSoundCtrller( SoundCtrllerName.BGMUSICCTRLLER  ).audio.Stop();
		lockBeated();
		safeguard = EVVERIAEffectManager.createEffect( EffectName.SAFEGUARD  , transform.position , Quaternion.identity );
		safeguard.transform.parent = transform;
		yield return new WaitForSeconds( 2 );
		Destroy( safeguard );
		unlockBeated();
	}
	
		
	
	public virtual void  init(  ) 
	{
		Component[] rootTransComp = null;
		Transform childTransform = null;
		playerName = PlayerName.NONE;
		state = PlayerStates.IDLE;
		curMoveSpeed = moveSpeed;
		moveSpeedLock = 0;
		curHealth = health;
		moveEnable = true;
		fireEnable = true;
		beatedEnable = true;
		moveLock = 0;
		fireLock = 0;
		beatedLock = 0;
		shootDamage = 0;
		weaponCapacity = 0;
		changeBulletTime = 0f;
		isChangingBullet = false;
		curShootDamage = shootDamage;
		shootDamageLock = 0;
		// Derived before isMatchFireAnim uses it below; it depends on the inspector value of
		// firingRate.
		bltInterval = 1.0F / firingRate;
		bltIvalTimer = new EvveriaTimer();
		curBulletNum = weaponCapacity;
		isPreluding = false;
		isActiveSkilling = false;
		activeSkillTime = 15f;
		activeSkillInterval = 60f;
		// Includes the player's own transform; if several are named "Root", the last one in the
		// enumeration is kept.
		rootTransComp = transform.GetComponentsInChildren( typeof(Transform)  );
		for ( IEnumerator enumerator = rootTransComp.GetEnumerator(); enumerator.MoveNext(); ) 
		{
			 object item = enumerator.Current;
			if (!(item is Transform))
			{
				 item = Boo.Lang.Runtime.RuntimeServices.Coerce(item, typeof(Transform));
			}
			childTransform = (Transform)item;
			if ( childTransform.gameObject.name == "Root" ) 
			{
				rootTransform = childTransform;
			}
		}
		if (rootTransform == null)
		{
			print( "player's transform named root not found!"  );
		}
		if (isMatchFireAnim)
		{
			// A clip speed of length / interval makes one clip last one shot: a 0.5 s clip at a
			// 0.25 s interval plays at speed 2.
			animation[ "standfire" ].speed = animation[ "standfire" ].length / bltInterval;
			animation[ "runfire" ].speed = animation[ "runfire" ].length / bltInterval;
		}
	}
	
		
	
	public virtual void  reset(  ) 
	{
		init();
	}
	
		
	
	public virtual void  Awake(  ) 
	{
		init();
	}
	
		
	
	public virtual void  Start(  ) 
	{
		// Hands the range to every component on this object that handles setEachShootRange.
		gameObject.SendMessage( "setEachShootRange", shootRange );
		if (( EVVERIASceneManager.getCurScene() .GetComponent( "Scene"  ) as Scene).getSceneName() != SceneName.BEACH && ( EVVERIASceneManager.getCurScene() .GetComponent( "Scene"  ) as Scene).getSceneName() != SceneName.DESERT)
		{
		}
	}
	
		
	
	public virtual void  OnGUI(  ) 
	{
	}
	// Update is called once per frame
	public virtual void  Update(  ) 
	{
		// Drift is cancelled first so the shove and animation choice act on a player that only
		// move has displaced.
		ignoreRigidbodyEffect();
		playAnim();
		shoveEnemy();
	}
	
		
	
	/// <summary>
	/// The pop-up panel is moved into view and its parts activated; the coin is activated with the
	/// rest and then turned off again, so it stays hidden. The notice wraps at 497 × widthRate and
	/// the panel scales in from 0 to 1 over 0.2 s.
	/// </summary>
	public virtual void  showChooseConfirm( string nt  ,  int spend  ) 
	{
		boxPanel.transform.localPosition = zeroPanelPosition;
		blackBg.gameObject.SetActiveRecursively(true);
		popBox.gameObject.SetActiveRecursively(true);
		closeBt.gameObject.active = true;
		okBt.gameObject.SetActiveRecursively(true);
		coin.gameObject.SetActiveRecursively(true);
		buyBt.gameObject.SetActiveRecursively(true);
		noticeText.text = nt;
		coin.gameObject.SetActiveRecursively(false);
		noticeText.anchor = SpriteText.Anchor_Pos.Upper_Left;
		noticeText.alignment = SpriteText.Alignment_Type.Left;
		noticeText.maxWidth = 599*widthRate - 102*widthRate;
		EZGUIHelper.resizeLabelAsChild(new Vector2(-240, -80), noticeText, 35, 0.1f);
		EZGUIHelper.AddTransitions(boxPanel.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.2f, new Vector3(0,0,0), new Vector3(1,1,1));
	}

	public virtual void  Main(  ) 
	{
	}
}
