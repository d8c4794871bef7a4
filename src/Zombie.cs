/*
 * Drives a zombie enemy that always faces the current player, hits it at most once per
 * atkInterval, and plays zombie sound cues on attack, wound and death. On Start it sends its name,
 * size and attack range to the same GameObject and rolls a 30% chance of one small gold.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Zombie : MonoBehaviour {
        // Properties
	float atkInterval;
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
	/// The player is hit as soon as the attack starts; isAttacking then makes further calls no-ops
	/// for atkInterval seconds.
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
			EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playZmbAttackClip");
			yield return new WaitForSeconds(atkInterval);
			isAttacking = false;
		}
	}
	
	public void eachBeated() {
		// About one hit in five plays the wound clip.
		if (UnityEngine.Random.value < 0.2f) {
			EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playZmbWoundClip");
		}
	}
	
	public void eachDead() {
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playZmbDeadClip");
	}
	
	public void afterDead() {
	}
	
	public void Awake() {
		atkInterval = 1;
		isAttacking = false;
	}
	
	public void Start() {
	// initialize animations
		float randNum = 0;
		// Layer 1 makes these clips take precedence over layer-0 animation while they play.
		animation["attack"].layer = 1;
		animation["beated"].layer = 1;
		animation["dead"].layer = 1;
		gameObject.SendMessage("setEnemyName", EnemyName.ZOMBIE);
		gameObject.SendMessage("setBodyRadius", 0.5f);
		gameObject.SendMessage("setBodyHeight", 1.0f);
		gameObject.SendMessage("setAttackRange", 1.5f);
		randNum = UnityEngine.Random.Range(0, 1.0f);
		// A roll at or below 0.3 gives one small gold; otherwise nothing drops.
		if (randNum <= 0.3f) {
			gameObject.SendMessage("setSmallGoldNum", 1);
		}
	}
}
