/*
 * Enemy that walks in axis-aligned steps toward the player, switching between the X and Z axis
 * every dirChgInterval seconds, and faces the player directly once close. eachTurnAround steers
 * with the shared dirChgTimer, eachAttack is a timed coroutine guarded by isAttacking, and the hit
 * and death hooks play sounds. Start also rolls its gold drop.
 */
using UnityEngine;
using System.Collections;

public class Bigeye : MonoBehaviour {
	
	private bool isMoveAlongX;
	private float dirChgInterval;
	private EvveriaTimer dirChgTimer;
	private float atkInterval;
	private bool isAttacking;
	
	public virtual void eachTurnAround()
	{
		GameObject curPlayer = null;
		Vector3 dir;
		
		curPlayer = EVVERIAPlayerManager.getCurPlayer ();
		if (curPlayer == null) {
			print ("player not found!");
			return;	
		}
		dir = curPlayer.transform.position - this.transform.position;
		// On each switch it faces along one axis toward the player's side; with dir (-3, 0, 5) and
		// isMoveAlongX true it faces -X, and at the next switch +Z if the player stays put.
		if (dirChgTimer.isTimeUp()) {
			if (isMoveAlongX) {
				if (dir.x > 0)
					this.transform.LookAt(this.transform.position + new Vector3(1, 0, 0));
				else 
					this.transform.LookAt(this.transform.position + new Vector3(-1, 0, 0));
			} else {
				if (dir.z > 0)
					this.transform.LookAt(this.transform.position + new Vector3(0, 0, 1));
				else 
					this.transform.LookAt(this.transform.position + new Vector3(0, 0, -1));
			}

			isMoveAlongX = !isMoveAlongX;
			// The next switch waits dirChgInterval past the current timestamp, so a timestamp of
			// 10 sets the timer to 13.
			dirChgTimer.setTime(EVVERIATime.getSingleton().curTimestamp + dirChgInterval);
		}
		// Only when this measure of the offset does not exceed Helper.floatSqr(2) does it turn to
		// the player itself; farther away the axis facing stays.
		if (Helper.vector2SqrMagnitude (dir) > Helper.floatSqr (2))
			return;
		this.transform.LookAt(curPlayer.transform.position);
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
			isAttacking = true;	
			if (this.animation["attack"] != null)
				this.animation.Play("attack");
			curPlayer.SendMessage ("beated", dmg);
			EVVERIASoundManager.getSoundCtrller (SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage ("playZmbAttackClip");
			yield return new WaitForSeconds(atkInterval);
			isAttacking = false;
		}
	}
	
	public virtual void eachBeated()
	{
		if (Random.value < 0.2f)
			EVVERIASoundManager.getSoundCtrller (SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage ("playZmbWoundClip");
	}
	
	public virtual void eachDead()
	{
		EVVERIASoundManager.getSoundCtrller (SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage ("playZmbDeadClip");
	}

	public virtual void afterDead()
	{
	}

	public virtual void Awake()
	{
		isMoveAlongX = true;
		dirChgInterval = 3.0f;
		dirChgTimer = new EvveriaTimer();
		atkInterval = 1.0f;
		isAttacking = false;
	}
	
	public virtual void Start () {		
		float r;

		this.animation["attack"].layer = 1;
		this.animation["beated"].layer = 1;
		this.animation["dead"].layer = 1;

		this.gameObject.SendMessage ("setEnemyName", EnemyName.BIGEYE);
		this.gameObject.SendMessage ("setBodyRadius", 0.6f);
		this.gameObject.SendMessage ("setBodyHeight", 1.6f);
		this.gameObject.SendMessage ("setAttackRange", 1.5f);

		// An r up to 0.4 drops one small gold (40%), from 0.4 to 0.5 one big gold (10%), and the
		// rest drops none.
		r = Random.Range (0, 1.0f);
		if (r <= 0.4f)
			this.gameObject.SendMessage ("setSmallGoldNum", 1);
		else if (r <= 0.5f)
			this.gameObject.SendMessage ("setBigGoldNum", 1);
	}
}
