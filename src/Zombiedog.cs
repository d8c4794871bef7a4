/*
 * Drives a zombie dog that approaches the player in a zigzag. Each time its timer expires, it
 * re-aims, alternating between an east-west heading and a diagonal, both chosen by which side of
 * it the player is on. When close, it faces the player directly. Attacks, sounds and Start setup
 * follow the same message pattern as the other enemies, with a 40% small-gold and 10% big-gold
 * drop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Zombiedog : MonoBehaviour {
        // Properties
	bool isMoveAlongX;
	float dirChgInterval;
	EvveriaTimer dirChgTimer;
	float atkInterval;
	bool isAttacking;
		 
        // Override Functions
	public void eachTurnAround() {
		GameObject curPlayer = null;
		Vector3 diff;
		curPlayer = EVVERIAPlayerManager.getCurPlayer();
		if (curPlayer == null) {
			print("player not found!");
			return;
		}
		
		diff = curPlayer.transform.position - transform.position;
		// The heading is only recomputed when the timer expires; in between, the dog keeps its
		// last facing unless the close-range check below overrides it.
		if (dirChgTimer.isTimeUp()) {
			//use current position to decide direction
			if (isMoveAlongX) {
				if (diff.x >= 0) {
					transform.LookAt(transform.position + new Vector3(1, 0, 0));
				}
				else {
						transform.LookAt(transform.position + new Vector3(-1, 0, 0));
				}
			}
			else {
				// The diagonal points toward the player's quadrant; for example, diff (3,0,-2)
				// reaches the second branch and faces (+1,0,-1). When a component is exactly 0,
				// the earlier branch wins.
				if (diff.x >= 0 && diff.z >= 0) {
					transform.LookAt(transform.position + new Vector3(1, 0, 1));
				}
				else if (diff.x >= 0 && diff.z <= 0) {
					transform.LookAt(transform.position + new Vector3(1, 0, -1));
				}
				else if (diff.x <= 0 && diff.z >= 0) {
					transform.LookAt(transform.position + new Vector3(-1, 0, 1));
				}
				else {
					transform.LookAt(transform.position + new Vector3(-1, 0, -1));
				}
			}
			// Flipping here and resetting the timer makes headings alternate straight, diagonal,
			// straight every dirChgInterval seconds.
			isMoveAlongX = !isMoveAlongX;
			dirChgTimer.setTime(Time.time + dirChgInterval);
		}
		
		// Within this range the dog faces the player directly, overriding the zigzag heading for
		// this call.
		if (Helper.vector2SqrMagnitude(diff) <= Helper.floatSqr(2)) {
			transform.LookAt(curPlayer.transform.position);
		}
	}
	
	public void eachMove() {
	}
	
	/// <summary>
	/// Damage lands at once, then isAttacking blocks repeat attacks for atkInterval seconds.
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
			EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playZmbDogAttackClip");
			yield return new WaitForSeconds(atkInterval);
			isAttacking = false;
		}
	}
	
	public void eachBeated() {
		
		if (UnityEngine.Random.value < 0.2f) {
			EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playZmbDogWoundClip");
		}
	}
	
	public void eachDead() {
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playZmbDogDeadClip");
	}
	
	public void afterDead() {
	}
	
	public void Awake() {
		isMoveAlongX = true;
		// Seconds between re-aims in eachTurnAround.
		dirChgInterval = 3;
		dirChgTimer = new EvveriaTimer();
		atkInterval = 1;
		isAttacking = false;
	}
	
	public void Start() {
	// initialize animations
		float randNum = 0;
		animation["attack"].layer = 1;
		animation["beated"].layer = 1;
		animation["dead"].layer = 1;
		gameObject.SendMessage("setEnemyName", EnemyName.ZOMBIEDOG);
		gameObject.SendMessage("setBodyRadius", 1.0f);
		gameObject.SendMessage("setBodyHeight", 1.0f);
		gameObject.SendMessage("setAttackRange", 1.5f);
		randNum = UnityEngine.Random.Range(0, 1.0f);
		// A roll of 0.3 gives one small gold, 0.45 one big gold, and above 0.5 nothing.
		if (randNum <= 0.4f) {
			gameObject.SendMessage("setSmallGoldNum", 1);
		}
		else if (randNum <= 0.5f) {
			gameObject.SendMessage("setBigGoldNum", 1);
		}
	}
}
