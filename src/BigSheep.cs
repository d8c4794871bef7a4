/*
 * Enemy behaviour for the big sheep: Start reports its name, body size and attack range to sibling
 * components by SendMessage, then bleats every 5 to 10 seconds for as long as it lives. Its
 * virtual hooks face the player, deal damage at most once per atkInterval, and report a kill to
 * the current flow on death.
 */
using UnityEngine;
using System.Collections;

public class BigSheep : MonoBehaviour {

	private float atkInterval;
	private bool isAttacking;
	
	public virtual void eachTurnAround()
	{
		GameObject curPlayer = null;
		
		curPlayer = EVVERIAPlayerManager.getCurPlayer ();
		if (curPlayer == null) {
			print ("player not found!");
			return;	
		}
		this.transform.LookAt (curPlayer.transform.position);
	}
	
	public virtual void eachMove()
	{
	}
	
	public virtual IEnumerator eachAttack(int dmg)
	{
		GameObject curPlayer = null;

		if (!isAttacking) {
			curPlayer = EVVERIAPlayerManager.getCurPlayer ();
			if (curPlayer == null) {
				print ("player not found!");
				yield break;	
			}
			// Set before the wait, so any call made during the next atkInterval seconds skips the
			// whole body.
			isAttacking = true;	
			if (this.animation["attack"] != null)
				this.animation.Play("attack");
			curPlayer.SendMessage ("beated", dmg);
			yield return new WaitForSeconds(atkInterval);
			isAttacking = false;
		}
	}
	
	public virtual void eachBeated()
	{
	}
	
	public virtual void eachDead()
	{
		EVVERIAFlowManager.getCurFlow ().SendMessage ("addKillBigNum", 1);
	}

	public virtual void afterDead()
	{
	}

	public virtual void Awake()
	{
		atkInterval = 1.0f;
		isAttacking = false;
	}
	
	public virtual IEnumerator Start () {		
	
		// Layer 1 ranks the dead clip above clips on layer 0.
		this.animation["dead"].layer = 1;

		this.gameObject.SendMessage ("setEnemyName", EnemyName.BIGSHEEP);
		this.gameObject.SendMessage ("setBodyRadius", 1.0f);
		this.gameObject.SendMessage ("setBodyHeight", 0.8f);
		this.gameObject.SendMessage ("setAttackRange", 1.5f);
		this.gameObject.SendMessage ("setisShowIndicate", false);
		while (true) {
			yield return new WaitForSeconds (Random.Range (5f, 10f));
			EVVERIASoundManager.getSoundCtrller (SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage ("playBigSheepClip");
		}
	}
	
	public virtual void Update () {

	}
}
