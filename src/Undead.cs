/*
 * Drives one undead enemy: it faces the current player each turn, hits the player at most once per
 * attack interval, and plays sound cues when hit or killed. Start is a coroutine that sets its
 * name, size and attack range through messages to the same GameObject, then waits until the Enemy
 * component has a life bar. It then plays the "out" animation with move, attack and hit locked.
 * After the clip's length it unlocks them, shows the life bar and rolls a gold drop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Undead : MonoBehaviour {
        // Properties
	float atkInterval;
	/// <summary>
	/// True during an attack's cooldown; eachAttack does nothing while it is set, so overlapping
	/// calls cannot stack damage.
	/// </summary>
	bool isAttacking;
		 
        // Override Functions
	public void eachTurnAround() {
		GameObject curPlayer = null;
		curPlayer = EVVERIAPlayerManager.getCurPlayer();
		if (curPlayer == null) {
			print("player not found!");
			return;
		}
		
		transform.LookAt(curPlayer.transform.position);
	}
	
	public void eachMove() {
	}
	
	/// <summary>
	/// Damage lands at once, then isAttacking stays true for atkInterval seconds; with atkInterval
	/// 1, a caller invoking this every frame deals at most one hit per second.
	/// </summary>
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
			EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playSkltAttackClip");
			yield return new WaitForSeconds(atkInterval);
			isAttacking = false;
		}
	}
	
	public void eachBeated() {
		// Random.value lies in [0,1], so about one hit in five plays the wound clip.
		if (UnityEngine.Random.value < 0.2f) {
			EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playSkltWoundClip");
		}
	}
	
	public void eachDead() {
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playSkltDeadClip");
	}
	
	public void afterDead() {
	}
	
	public void Awake() {
		atkInterval = 1;
		isAttacking = false;
	}
	
	public IEnumerator Start() {
		// initialize animations
		float randNum = 0;
		// Layer 1 makes these clips take precedence over layer-0 animation while they play.
		animation["attack"].layer = 1;
		animation["beated"].layer = 1;
		animation["dead"].layer = 1;
		animation["out"].layer = 1;
		gameObject.SendMessage("setEnemyName", EnemyName.UNDEAD);
		gameObject.SendMessage("setBodyRadius", 0.4f);
		gameObject.SendMessage("setBodyHeight", 1.3f);
		gameObject.SendMessage("setAttackRange", 1.5f);
		
		// The life bar may not exist yet when Start runs, so this polls every 0.1 s; if it never
		// appears, Start never gets past this loop.
		while ((gameObject.GetComponent(typeof(Enemy)) as Enemy).getLifeBar() == null) {
			yield return new WaitForSeconds(0.1f);
		}
		(gameObject.GetComponent(typeof(Enemy)) as Enemy).getLifeBar().SendMessage("hide");
		
		animation.Play("out");
		gameObject.SendMessage("setPrepared", false);
		gameObject.SendMessage("lockMove");
		gameObject.SendMessage("lockAttack");
		gameObject.SendMessage("lockBeated");
		
		// The locks stay on for exactly one play of the out clip, and are released in reverse
		// order afterwards.
		yield return new WaitForSeconds(animation["out"].length);
		
		gameObject.SendMessage("unlockBeated");
		gameObject.SendMessage("unlockAttack");
		gameObject.SendMessage("unlockMove");
		gameObject.SendMessage("setPrepared", true);
		(gameObject.GetComponent(typeof(Enemy)) as Enemy).getLifeBar().SendMessage("show");

		// A roll of 0.3 gives one small gold, 0.45 one big gold, and anything above 0.5 gives
		// nothing: 40%, 10% and 50%.
		randNum = UnityEngine.Random.Range(0, 1.0f);
		if (randNum <= 0.4f) {
			gameObject.SendMessage("setSmallGoldNum", 1);
		}
		else if (randNum <= 0.5f) {
			gameObject.SendMessage("setBigGoldNum", 1);
		}
	}
}
