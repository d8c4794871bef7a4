/*
 * Runs one bullet's flight and hits. Setters configure it, and bulletName arrives by SendMessage
 * from the BulletN scripts. Each frame a player-owned bullet deactivates once it is past
 * curFlyRange from its start. Otherwise it tests every current enemy on the ground plane, spawns
 * blood, sends knockback and damage messages, and deactivates after its pierce count of hits.
 * Enemy-owned bullets hurt the player through physics collisions, and scenery or prop collisions
 * destroy the bullet.
 */
using UnityEngine;

[System.Serializable]
public class Bullet : MonoBehaviour
{

public bool       isShowSpark;      //撞到石块、障碍物时是否显示火星撞击效果
public  SpoutBloodType   spoutBloodType;            //喷血类型 直接显示的边框显示
private BulletOwner     bulletOwner;
private BulletName      bulletName;
private float           flyRange;       //飞行范围
private int             damage;			//伤害
private int             throughNum;     //穿透数量
private float           curFlyRange ;   //当前剩余飞行范围
private int             curDamage;
private int             curThrough;
private Vector3         startPosition;
private Vector3         curPosition;
private float          existTime;		//生存时间
private GameObject      lastEnemy;		//上次击中目标				
private System.Collections.Generic.List<GameObject> hitEnemies;	//击中过的目标




public void   setBulletOwner ( BulletOwner bltOwner  )
{
	bulletOwner = bltOwner;
}

public void setBulletName(BulletName bltName)
{	
	bulletName = bltName;
}

public void   setFlyRange ( float flyRge  )
{
	flyRange = flyRge;
	curFlyRange = flyRange;
}

public void   setDamage ( int dmg  )
{
	damage = dmg;
	curDamage = damage;
}

public void   setThroughNum ( int tghNum  )
{
	throughNum = tghNum;
}


//忽略障碍物碰撞体  以免击中障碍物后反弹 只忽略特效子弹的
public void   ignoreBarrierCollider ()
{
	GameObject barrier;
	
	barrier = GameObject.Find("barrier1");
	if(barrier!=null)Physics.IgnoreCollision(gameObject.collider,barrier.collider);
	
	barrier = GameObject.Find("barrier2");
	if(barrier!=null)Physics.IgnoreCollision(gameObject.collider,barrier.collider);
	
	barrier = GameObject.Find("barrier3");
	if(barrier!=null)Physics.IgnoreCollision(gameObject.collider,barrier.collider);
	
	barrier = GameObject.Find("barrier4");
	if(barrier!=null)Physics.IgnoreCollision(gameObject.collider,barrier.collider);
	
}

public bool   isOverRange ()
{
	// Compares squared distances, so no square root is taken: with the default range 5, a point 4
	// units from the start (16 <= 25) is in range, and one at 6 units (36 > 25) is over.
	return !(Helper.vector3SqrMagnitude(curPosition - startPosition) <= Helper.floatSqr(curFlyRange));
}

public bool   isEnemyInAttackRange ( GameObject  enemy  )
{	
	Enemy  eny;
	eny = ((Enemy)enemy.GetComponent("Enemy"));

	if(bulletName == BulletName.BULLET5)
	{	
		// BULLET5 tests four points along its own forward axis, at local offsets -1, 0, 1 and 2,
		// using temporary EmptyBullet objects that are destroyed afterwards; a hit on any point
		// counts.
		GameObject bulletObj1;
		GameObject bulletObj2;
		GameObject bulletObj3;
		GameObject bulletObj4;
			
		bool inRange;
		bulletObj1 = (GameObject)Instantiate(Resources.Load("prefab/bullet/EmptyBullet"),transform.position,transform.rotation);
		bulletObj2 = (GameObject)Instantiate(Resources.Load("prefab/bullet/EmptyBullet"),transform.position,transform.rotation);
		bulletObj3 = (GameObject)Instantiate(Resources.Load("prefab/bullet/EmptyBullet"),transform.position,transform.rotation);
		bulletObj4 = (GameObject)Instantiate(Resources.Load("prefab/bullet/EmptyBullet"),transform.position,transform.rotation);
		inRange = false;
		bulletObj1.transform.Translate(0,0,-1);
		bulletObj3.transform.Translate(0,0,1);
		bulletObj4.transform.Translate(0,0,2);
		if(Helper.vector2SqrMagnitude(new Vector2(enemy.transform.position.x - bulletObj1.transform.position.x,enemy.transform.position.z - bulletObj1.transform.position.z)) < Helper.floatSqr(eny.getBodyRadius()*1.5f))
			inRange = true;
		if(Helper.vector2SqrMagnitude(new Vector2(enemy.transform.position.x - bulletObj2.transform.position.x,enemy.transform.position.z - bulletObj2.transform.position.z)) < Helper.floatSqr(eny.getBodyRadius()*1.5f))
			inRange = true;
		if(Helper.vector2SqrMagnitude(new Vector2(enemy.transform.position.x - bulletObj3.transform.position.x,enemy.transform.position.z - bulletObj3.transform.position.z)) < Helper.floatSqr(eny.getBodyRadius()*1.5f))
			inRange = true;
		if(Helper.vector2SqrMagnitude(new Vector2(enemy.transform.position.x - bulletObj4.transform.position.x,enemy.transform.position.z - bulletObj4.transform.position.z)) < Helper.floatSqr(eny.getBodyRadius()*1.5f))
			inRange = true;
		
		Destroy(bulletObj1);Destroy(bulletObj2);Destroy(bulletObj3);Destroy(bulletObj4);
		if(inRange)return true;
	}
	else
	{
		// curPosition is refreshed at the top of Update before this check runs.
		if(Helper.vector2SqrMagnitude(new Vector2(enemy.transform.position.x - curPosition.x,enemy.transform.position.z - curPosition.z)) < Helper.floatSqr(eny.getBodyRadius()*1.5f))
			return true;
	}
	
	return false;
}
	
public void Awake ()
{
	bulletOwner = BulletOwner.NONE;
	bulletName = BulletName.NONE;
	flyRange = 5.0f;						//子弹默认飞行5m
	damage = 1;
	throughNum = 1;
	curFlyRange = flyRange;
	curDamage = damage;
	curThrough = 0;
	existTime = 3;
	lastEnemy = null;
	hitEnemies = new System.Collections.Generic.List<GameObject>();
}	
	
public void Start ()
{
	startPosition = transform.position;
	// Barrier collisions are ignored only when the current flow is BTLCLGFLOW.
	if(((Flow)EVVERIAFlowManager.getCurFlow().GetComponent("Flow")).getFlowName()==FlowName.BTLCLGFLOW)
		ignoreBarrierCollider();
	// The delayed Destroy caps the bullet's life at existTime, which is 3 seconds from Awake, even
	// if it never leaves its range.
	Destroy(gameObject ,existTime);
}

public void Update ()
{	GameObject[] enemies = null;
	curPosition = transform.position;
	if(isOverRange())
	{
		// Out-of-range bullets are only deactivated here; the timed Destroy from Start removes
		// them later.
		gameObject.active = false;
		return;
	}
	if(bulletOwner == BulletOwner.PLAYER)
	{	enemies = EVVERIAEnemyManager.getCurEnemies();
		foreach(GameObject enemy in enemies)	
		{
			Enemy  eny;
			eny = ((Enemy)enemy.GetComponent("Enemy"));
			if(!eny)
			{
				print("enemy's script not found!");
				// An enemy without an Enemy component ends the scan for all remaining enemies this
				// frame.
				break;
			}
			// hitEnemies keeps each enemy from being hit twice by the same bullet.
			if(isEnemyInAttackRange(enemy)&& !hitEnemies.Contains(enemy))
			{
				lastEnemy = enemy;
				hitEnemies.Add(enemy);
				if(eny.isSpoutBlood)						//必须是可喷血的怪物
				{							//喷血
					GameObject bloodEffect = null;
					Vector3 createPosition = new Vector3();
					switch(spoutBloodType)
					{
						case SpoutBloodType.NORMAL:
							createPosition = transform.position;
							// Blood height is set to 60% of the enemy's body height as an absolute
							// y, not relative to the bullet.
							createPosition.y = eny.getBodyHeight()*0.6f;
							bloodEffect = EVVERIAEffectManager.createEffect(EffectName.NORMALBLOOD,createPosition,transform.rotation);
							bloodEffect.transform.Rotate(0, 180, 0);	//使其对着 子弹的方向
							// After the half turn, -0.2 on local z moves the effect 0.2 units
							// onward along the bullet's flight.
							bloodEffect.transform.Translate(new Vector3(0,0,-0.2f));
							break;
						case SpoutBloodType.DOUBLE:
							createPosition = transform.position;
							createPosition.y = eny.getBodyHeight()*0.6f;
							bloodEffect = EVVERIAEffectManager.createEffect(EffectName.DOUBLEBLOODFRONT,createPosition,transform.rotation);
							bloodEffect.transform.Rotate(0, 180, 0);	//使其对着 子弹的方向
							bloodEffect.transform.Translate(new Vector3(0,0,-0.2f));
							
							bloodEffect = EVVERIAEffectManager.createEffect(EffectName.DOUBLEBLOODBACK,createPosition,transform.rotation);
							// The back spray keeps the bullet's rotation and moves on by twice the
							// body radius less 0.2, putting it on the enemy's far side; with
							// radius 0.5 that is 0.8 units.
							bloodEffect.transform.Translate(new Vector3(0,0,eny.getBodyRadius()*2 - 0.2f));
							break;
						default:
							break;
						
					}
				}
				
				// Only BULLET5 sends its direction and turns knockback on; every other bullet
				// explicitly sends false before the damage.
				if(bulletName == BulletName.BULLET5)
				{
					enemy.SendMessage("setBltDir",transform.forward);
					enemy.SendMessage("setBeatBack",true);
				}
				else
					enemy.SendMessage("setBeatBack",false);
				enemy.SendMessage("beated",curDamage);
				curThrough ++;
				// With throughNum 3 the bullet damages three distinct enemies and deactivates on
				// the third, and break stops the scan at once.
				if(curThrough == throughNum)
				{
					gameObject.active=false;
					break;
				}
				
			}
		}
	}
}

public void   OnCollisionEnter ( Collision  collision  )
{	

	if(collision.gameObject.tag == "EVVERIACollider")
	{	
		//特效子弹撞到石头时 播放几个火星
		if(isShowSpark&& collision.gameObject.name == "stonecollider")	//撞到石块是有几个火星飞起来
				EVVERIAEffectManager.createEffect(EffectName.SPARK,transform.position,transform.rotation); 
		// Any EVVERIACollider hit destroys the bullet regardless of owner or pierce count.
		Destroy(gameObject);
	}
	
	// Props take damage only from player bullets, and the first prop hit destroys the bullet.
	if(bulletOwner == BulletOwner.PLAYER && collision.gameObject.tag == "EVVERIAProp")
	{	
		collision.gameObject.SendMessage("beated",curDamage);
		Destroy(gameObject);
	}
	
	// An enemy bullet that can still pierce ignores this player collider from then on, so the same
	// contact cannot count twice.
	if(bulletOwner == BulletOwner.ENEMY && collision.gameObject.tag == "EVVERIAPlayer")				//击中玩家
	{
		collision.gameObject.SendMessage("beated",curDamage);
		curThrough ++;
		if(curThrough == throughNum)
		{
			Destroy(gameObject);
		}
		else
			Physics.IgnoreCollision( gameObject.collider,collision.collider);
	}
}
public void Main (){}
}
