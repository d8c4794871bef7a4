/*
 * Drives a small sheep that wanders instead of fighting. Start sets its properties, including zero
 * attack range and no indicator, then loops forever, playing an occasional bleat. Each frame,
 * Update clamps its position to the square from -8 to 8 on x and z. Its turning hook changes
 * heading at random every 3 seconds and faces the player whenever it is more than 5 units from the
 * centre on either axis. Its death adds one to the flow's small-kill count.
 */
using UnityEngine;
using System.Collections;

public class SmallSheep : MonoBehaviour {
	private float dirChgInterval;
	private EvveriaTimer dirChgTimer;
	
	public virtual void Awake()
	{
		dirChgInterval = 3;
		dirChgTimer = new EvveriaTimer();
	}
	
	// Use this for initialization
	public virtual IEnumerator Start () {
		animation["dead"].layer = 1;
		
		//set property
		gameObject.SendMessage("setEnemyName",EnemyName.SMALLSHEEP);
		gameObject.SendMessage("setBodyRadius",1.0f);
		gameObject.SendMessage("setBodyHeight",1.0f);
		gameObject.SendMessage("setAttackRange",(object)0.0f); // boxed, so the value is sent: a constant 0 would bind to the engine's SendMessageOptions overload
		gameObject.SendMessage("setisShowIndicate",false);
		
		//play sound
		while(true)
		{
			// Every 5 to 10 seconds there is a 10% chance of a bleat, so about one sound every 75
			// seconds on average.
			yield return new WaitForSeconds(Random.Range(5f, 10f));
			if(Random.value < 0.1f)
				EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playSmallSheepClip");
		}
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		//constrain in the floor
		if(this.transform.position.x < -8.0f)
		{
			Vector3 vec=this.transform.position;
			vec.x=-8.0f;
			this.transform.position=vec;
		}
		
		if(this.transform.position.x > 8.0f)
		{
			Vector3 vec=this.transform.position;
			vec.x=8.0f;
			this.transform.position=vec;
		}
			
		if(this.transform.position.z < -8.0f)
		{
			Vector3 vec=this.transform.position;
			vec.z=-8.0f;
			this.transform.position=vec;
		}

		if(this.transform.position.z > 8.0f)
		{
			Vector3 vec=this.transform.position;
			vec.z=8.0f;
			this.transform.position=vec;
		}	
	}
	
	//override func
	public virtual void eachTurnAround()
	{
		GameObject curPlayer=null;
		
		curPlayer=EVVERIAPlayerManager.getCurPlayer();
		if(curPlayer == null)
		{
			print("player not found!");
			return;	
		}	
		
		if(dirChgTimer.isTimeUp())
		{
			// The yaw change is random in [-90, 90] degrees around the vertical axis.
			transform.Rotate(0,Random.Range(-90f,90f),0);

			//set time	
			dirChgTimer.setTime(Time.time+dirChgInterval);
		}
		
		//turn around
		if(Mathf.Abs(transform.position.x) > 5 || Mathf.Abs(transform.position.z) > 5 )	
			transform.LookAt(curPlayer.transform.position);
		
	}
	
	public virtual void eachMove()
	{}
	
	public virtual void eachAttack(int dmg)
	{}
	
	public virtual void eachBeated()
	{
		
	}
	
	public virtual void eachDead()
	{
		//kill number records
		//add num
		EVVERIAFlowManager.getCurFlow().SendMessage("addKillSmallNum",1);
		
	}
	
	public virtual void afterDead()
	{}
}
