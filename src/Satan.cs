/*
 * Drives a boss enemy by configuring the sibling Enemy component through SendMessage, choosing its
 * loot from the current battle wave, and supplying hooks for turning, moving, attacking, being hit
 * and dying. The dizzy, skill and attack coroutines share one pattern: lock the Enemy's turning,
 * moving and attacking, turn off its hit animation, wait out their clips, then undo all four.
 * Movement toggles speed on a timer and starts the ring-shot skill at mid range. Two health
 * thresholds each start one dizzy spell, tracked by dizzyNum.
 */
using UnityEngine;
using System.Collections;

public class Satan : MonoBehaviour {
	private float spdChgInterval;
	private EvveriaTimer spdChgTimer;
	private float atkInterval;
	private bool isAttacking;
	private float skillInterval;
	private EvveriaTimer skillTimer;
	/// <summary>
	/// Dizzy spells still available: 2 before the two-thirds threshold, 1 before the one-third
	/// threshold, 0 after both.
	/// </summary>
	private int dizzyNum;
	private Enemy enemyScript;
	
	public virtual void Awake()
	{
		spdChgInterval = 2;
		spdChgTimer = new EvveriaTimer();
		atkInterval = 1;
		isAttacking=false;
		skillInterval = 15;
		skillTimer = new EvveriaTimer();
		dizzyNum= 2;
		
		enemyScript=(Enemy)gameObject.GetComponent("Enemy");
		if(enemyScript==null) print("enemy's script not found!");
	}
	
	// Use this for initialization
	public virtual void Start () {
		// Attack, hit and death clips play on layer 1 and dizzy and skill on layer 2, so in the
		// legacy Animation system they take precedence over base-layer clips such as walking.
		animation["attack"].layer = 1;
		animation["beated"].layer = 1;
		animation["dead"].layer = 1;
		animation["dizzy"].layer=2;
		animation["skill"].layer=2;
		
		//set states
		gameObject.SendMessage("setEnemyName",EnemyName.SATAN);
		gameObject.SendMessage("setBodyRadius",1.1f);
		gameObject.SendMessage("setBodyHeight",2.2f);
		gameObject.SendMessage("setAttackRange",1.8f);
		
		float rand;
		rand=Random.Range(0,1f);
		// Loot odds depend on the wave. Up to wave 20, rand above 0.98 gives 1 token (about 2%)
		// and anything else gives 5 big gold. Later waves: up to 0.97 gives 5 big gold, (0.97,
		// 0.98] gives 1 token, (0.98, 0.99] gives 2 tokens, and above 0.99 gives 5 tokens.
		if( (((BtlClgFlow) EVVERIAFlowManager.getCurFlow().GetComponent(typeof(BtlClgFlow))).getWave()) <= 20)
		{
			if(rand > 0.98f)
				gameObject.SendMessage("setTokenNum",1);
			else
				gameObject.SendMessage("setBigGoldNum",5);
		}
		else
		{
			if(rand <= 0.97f)
				gameObject.SendMessage("setBigGoldNum",5);
			else
				if(rand <= 0.98f)
					gameObject.SendMessage("setTokenNum",1);
			else
				if(rand <= 0.99f)
				gameObject.SendMessage("setTokenNum",2);
			else
				gameObject.SendMessage("setTokenNum",5);
		}
		
		//play sound
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playSatanAppearClip");
		
	}
	
	//override func
	public virtual IEnumerator satanDizzy()
	{
		int i=0;
					
		// A dead boss is not stunned; otherwise it is locked for three back-to-back dizzy clips.
		if(enemyScript.getCurHealth() > 0)
		{
			enemyScript.lockTurnAround();
			enemyScript.lockMove();
			enemyScript.lockAttack();
			enemyScript.setPlayBeatedAnim(false);		
			
			for(i=0;i<3;i++)
				animation.PlayQueued("dizzy");
		
			// The wait matches the three queued clips, so control returns only when the stun
			// animation ends.
			yield return new WaitForSeconds(animation["dizzy"].length*3);
			
			enemyScript.unlockTurnAround();
			enemyScript.unlockMove();
			enemyScript.unlockAttack();
			enemyScript.setPlayBeatedAnim(true);
		}		
	}
		
	public virtual IEnumerator skill()
	{
		GameObject bullet=null;
		Rigidbody bltRgdBody=null;
		GameObject [] curBullets=null;
		int i=0;
		
		enemyScript.lockTurnAround();		
		enemyScript.lockMove();
		enemyScript.lockAttack();
		enemyScript.setPlayBeatedAnim(false);		
		animation.Play("skill");
		
		// Bullets are released 60% into the skill clip, and the remaining 40% is waited out below,
		// so the lock lasts one clip length.
		yield return new WaitForSeconds(animation["skill"].length*0.6f);
		
		// Eight bullets at 45-degree steps (0, 45, …, 315) form a full ring around the boss.
		for(i=0; i < 8; i++)
		{
			bullet=EVVERIABulletManager.createBullet(BulletName.BULLET7,transform.position,Quaternion.identity);
			if(bullet != null)
			{
				bullet.transform.Rotate(new Vector3(0,45*i,0));
				// After the yaw-only rotation, local up is still world up, so this lifts the
				// bullet 0.8 units without moving it sideways.
				bullet.transform.Translate(new Vector3(0,0.8f,0));
				
				bltRgdBody=(Rigidbody)bullet.GetComponent(typeof(Rigidbody));
				if(bltRgdBody != null)
					bltRgdBody.velocity=bullet.transform.TransformDirection(new Vector3(0,0,8));

				bullet.SendMessage("setBulletOwner",BulletOwner.ENEMY);
				
				bullet.SendMessage("setFlyRange",20.0f);
				bullet.SendMessage("setDamage",1);
				bullet.SendMessage("setThroughNum",1);			
				
				// Collisions with every other live bullet are turned off, so ring bullets do not
				// hit each other or shots already in flight.
				curBullets=EVVERIABulletManager.getCurBullets();
				foreach(GameObject curBullet in curBullets)
				{
				   	if(curBullet==bullet) continue;
				   	Physics.IgnoreCollision(bullet.collider,curBullet.collider);
				}
				
			}
		}
		
		yield return new WaitForSeconds(animation["skill"].length*0.4f);
		
		enemyScript.unlockTurnAround();
		enemyScript.unlockMove();
		enemyScript.unlockAttack();
		enemyScript.setPlayBeatedAnim(true);
			
	}

	public virtual void eachTurnAround()
	{
		GameObject curPlayer=null;
		curPlayer=EVVERIAPlayerManager.getCurPlayer();
		if(curPlayer == null)
		{
			print("player not found!");
			return;	
		}	
		transform.LookAt(curPlayer.transform.position);
		
	}
	
	public virtual void eachMove()
	{
		GameObject curPlayer=null;
		float dist=0.0f;
		
		curPlayer=EVVERIAPlayerManager.getCurPlayer();
		if(curPlayer == null)
		{
			print("player not found!");
			return;	
		}
		
		//change speed
		if(spdChgTimer.isTimeUp())
		{
			// Every 2 seconds the speed flips between base and double. Any value other than
			// exactly double, including the starting one, is set to double.
			if(enemyScript.getCurMoveSpeed()==enemyScript.getMoveSpeed()*2)
				enemyScript.setCurMoveSpeed(enemyScript.getMoveSpeed());
			else
				enemyScript.setCurMoveSpeed(enemyScript.getMoveSpeed()*2);
			
			//set time	
			spdChgTimer.setTime(Time.time+spdChgInterval);
		}
		
		//use skill
		dist=Helper.vector3SqrMagnitude(curPlayer.transform.position - transform.position);
		// Squared distances are compared with squared radii (6.25 and 12.25), so the skill fires
		// only while the player is between 2.5 and 3.5 units away, at most once per 15-second
		// interval.
		if(dist > Helper.floatSqr(2.5f) && dist < Helper.floatSqr(3.5f))
		{
			if(skillTimer.isTimeUp())
			{
				StartCoroutine(skill());
				skillTimer.setTime(Time.time+skillInterval);	
			}
			
		}
		
	}
	
	public virtual IEnumerator eachAttack(int dmg)
	{
		GameObject curPlayer=null;
		int i=0;
		
		// isAttacking blocks a second attack until this one ends, which takes 80% of the clip plus
		// atkInterval.
		if(isAttacking==false)
		{
			curPlayer=EVVERIAPlayerManager.getCurPlayer();
			if(curPlayer == null)
			{
				print("player not found!");
				yield break;
			}
			
			isAttacking=true;
			
			enemyScript.lockTurnAround();		
			enemyScript.lockMove();
			enemyScript.lockAttack();
			enemyScript.setPlayBeatedAnim(false);		
			if(animation["attack"]!=null)
				animation.Play("attack");
			
			// The player receives the hit message 20% into the attack clip.
			yield return new WaitForSeconds(animation["attack"].length*0.2f); 			
			
			curPlayer.SendMessage("beated",dmg);
			
			yield return new WaitForSeconds(animation["attack"].length*0.6f);
			
			//if still in attack range
			if(enemyScript.isInAtkRng())
			{
				curPlayer.SendMessage("setCurHealth",(curPlayer.GetComponent("Player") as Player).getCurHealth()-dmg);
				
				EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("showHealth");
			}
			
			yield return new WaitForSeconds(atkInterval);
			
			enemyScript.unlockTurnAround();
			enemyScript.unlockMove();
			enemyScript.unlockAttack();
			enemyScript.setPlayBeatedAnim(true);
			
			isAttacking=false;
		}
	}
	
	public virtual void eachBeated()
	{
		//play sound
		if(Random.value < 0.2f)
			EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playSatanWoundClip");	
		
		//dizzy(if health<2/3)
		if(enemyScript.getCurHealth() < enemyScript.getHealth()*0.67f && dizzyNum==2)
		{
			StartCoroutine(satanDizzy());
			dizzyNum--;
		}
		else
			//dizzy(if health<1/3)
			if(enemyScript.getCurHealth() < enemyScript.getHealth()*0.33f && dizzyNum==1)
		{
			StartCoroutine(satanDizzy());
			dizzyNum--;
		}
		
	}
	
	public virtual void eachDead()
	{
		//play sound
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playSatanDeadClip");
	}
	
	public virtual void afterDead()
	{
	}
}
