/*
 * Drives a vampire enemy that toggles its move speed, flees from the player after attacking or
 * when its health falls past thresholds, and spawns a bat effect on death. It reads base speed and
 * health from the Enemy component cached in Awake, and sets the current move speed on it.
 * vampEscape is a three-second coroutine whose isEscaping flag makes eachTurnAround face away from
 * the player and pauses eachMove's speed toggling. Start configures the Enemy through messages and
 * rolls a loot drop whose odds depend on the current battle wave.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Vampire : MonoBehaviour {
        // Properties
	float spdChgInterval;
	/// <summary>
	/// Deadline for the next speed toggle in eachMove; reset to Time.time + spdChgInterval after
	/// each toggle.
	/// </summary>
	EvveriaTimer spdChgTimer;
	float atkInterval;
	bool isAttacking;
	bool isEscaping;
	/// <summary>
	/// Counts down from 2 so that each health-threshold escape in eachBeated fires at most once.
	/// </summary>
	int escapeNum;
	Enemy enemyScript;
		 
        // Functions
	public IEnumerator vampEscape(bool isHighSped) {
		if (isEscaping == false) {
			isEscaping = true;
			if (isHighSped) {
				enemyScript.setCurMoveSpeed(enemyScript.getMoveSpeed() * 2);
			}
			else {
				enemyScript.setCurMoveSpeed(enemyScript.getMoveSpeed());
			}
			yield return new WaitForSeconds(3);
			isEscaping = false;
		}
	}
		 
        // Messages
	public void eachTurnAround() {
		GameObject curPlayer = null;
		curPlayer = EVVERIAPlayerManager.getCurPlayer();
		if (curPlayer == null) {
			print("player not found!");
			return;
		}
		
		if (isEscaping == false) {
			transform.LookAt(curPlayer.transform.position);
		}
		else {
			// Position plus (position - player) is a point straight away from the player. For
			// example, at (2,0,0) with the player at the origin, it looks toward (4,0,0).
			transform.LookAt(transform.position + (transform.position - curPlayer.transform.position));
		}
		
		// Beyond 20 units from the origin on x or z, this overrides both choices above and faces
		// the player again, even while escaping.
		if ((Mathf.Abs(transform.position.x) > 20) || (Mathf.Abs(transform.position.z) > 20)) {
			transform.LookAt(curPlayer.transform.position);
		}
	}
	
	public void eachMove() {
		if (isEscaping == false) {
			if (spdChgTimer.isTimeUp()) {
				// If the current speed equals double the base speed, it drops to base; any other
				// value goes to double.
				if (enemyScript.getCurMoveSpeed() == enemyScript.getMoveSpeed() * 2) {
					enemyScript.setCurMoveSpeed(enemyScript.getMoveSpeed());
				}
				else {
					enemyScript.setCurMoveSpeed(enemyScript.getMoveSpeed() * 2);
				}
				spdChgTimer.setTime(Time.time + spdChgInterval);
			}
		}
	}
	
	public IEnumerator eachAttack(int dmg) {
		GameObject curPlayer = null;
		if (isAttacking == false) {
			curPlayer = EVVERIAPlayerManager.getCurPlayer();
			if (curPlayer == null) {
				print("player not found!");
				yield break;
			}
			isAttacking = true;
			if (animation["attack"] != null) {
				animation.Play("attack");
			}
			curPlayer.SendMessage("beated", dmg);
			// Even odds between a double-speed escape and a base-speed escape after each hit
			// dealt.
			if (UnityEngine.Random.Range(0, 1.0f) > 0.5f) {
				StartCoroutine(vampEscape(true));		
			}
			else {
				StartCoroutine(vampEscape(false));
			}
			// Steps back by one frame's distance at double base speed, once, before the cooldown
			// wait.
			transform.Translate(-Vector3.forward * enemyScript.getMoveSpeed() * 2 * Time.deltaTime);
			yield return new WaitForSeconds(atkInterval);
			isAttacking = false;
		}
	}
	
	public void eachBeated() {
		
		if (UnityEngine.Random.value < 0.2f) {
			EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playVampWoundClip");
		}
	
		// escape when health is less than 2/3 and more than 1/3
		if (enemyScript.getCurHealth() < enemyScript.getHealth() * 0.67f && escapeNum == 2) {
			StartCoroutine(vampEscape(false));
			escapeNum--;
		}
		// escape when health is less than 1/3 and more than 0
		else if (enemyScript.getCurHealth() < enemyScript.getHealth() * 0.33f && escapeNum == 1) {
			StartCoroutine(vampEscape(true));
			escapeNum--;
		}
	}
	
	public void eachDead() {
		float bodyHeight = (GetComponent(typeof(Enemy)) as Enemy).getBodyHeight();
		EVVERIAEffectManager.createEffect(EffectName.BATFLY, transform.position + new Vector3(0, bodyHeight * 0.5f, 0), Quaternion.identity);
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playVampDeadClip");
	}
	
	public void afterDead() {
	}
	
	public void Awake() {
		spdChgInterval = 2;
		spdChgTimer = new EvveriaTimer();
		atkInterval = 3;
		isAttacking = false;
		isEscaping = false;
		escapeNum = 2;
		// Cached once here; the other methods use it without further null checks.
		enemyScript = gameObject.GetComponent("Enemy") as Enemy;
		if (enemyScript == null) {
			print("enemy's script not found!");
		}
	}
	
	public void Start() {
	// initialize animations
		float randNum = 0;
		animation["attack"].layer = 1;
		animation["beated"].layer = 1;
		animation["dead"].layer = 1;
		animation["dodge"].layer = 1;
		gameObject.SendMessage("setEnemyName", EnemyName.VAMPIRE);
		gameObject.SendMessage("setBodyRadius", 0.6f);
		gameObject.SendMessage("setBodyHeight", 1.6f);
		gameObject.SendMessage("setAttackRange", 1.5f);
		randNum = UnityEngine.Random.Range(0, 1.0f);
		// Waves up to 20 give 99% five big gold and 1% one token. Later waves give 97% five big
		// gold, then 1% each for 1, 2 or 5 tokens; for example, a roll of 0.985 gives 2 tokens.
		if ((EVVERIAFlowManager.getCurFlow().GetComponent(typeof(BtlClgFlow)) as BtlClgFlow).getWave() <= 20) {
			if (randNum <= 0.99f) {
				gameObject.SendMessage("setBigGoldNum", 5);
			}
			else {
				gameObject.SendMessage("setTokenNum", 1);
			}
		}
		else {
			if (randNum <= 0.97f) {
				gameObject.SendMessage("setBigGoldNum", 5);
			}
			else if (randNum <= 0.98f) {
				gameObject.SendMessage("setTokenNum", 1);
			}
			else if (randNum <= 0.99f) {
				gameObject.SendMessage("setTokenNum", 2);
			}
			else {
				gameObject.SendMessage("setTokenNum", 5);
			}
		}
		
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playVampAppearClip");
	}
}
