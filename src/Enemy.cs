/*
 * Drives one enemy as a Unity component. Update runs turnAround, move, attack and playAnim each
 * frame, then refreshes the off-screen indicator, and counted locks can switch each action off.
 * Hits arrive through the beated coroutine, which lowers health, updates the life bar and knocks
 * the enemy back or slows it; at zero health it starts dead, which drops props, records the kill
 * and destroys the object. Most steps also broadcast SendMessage hooks (eachTurnAround, eachMove,
 * eachAttack, eachBeated, eachDead, afterDead) to other components on the same object. Awake
 * resets all state through init, and setHealth reads enemyType, so the type must be set first.
 */
using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour {

//*************************************************************
// public field define.
//*************************************************************
    public  float moveSpeed;            // how fast can the enemy move.
    /// <summary>
    /// Multiplied into the base value in setHealth before the TYPEB bonus is applied.
    /// </summary>
    public  float healthFactor;         // used to adjust the health varible.
    public  int   damage;               // the enemy's attack damage.
    public  bool  isSpoutBlood;         // if can spout the blood when hurt.
    public  bool  isThroughCollider;    // if can throuth the collider when walking.
    public  bool  isThroughOtherEnemy;  // can throuth the other enemy when collider with other enemy.
    public  bool  isShowLifeBar = true; // if show the lifebar near the enemy.

//*************************************************************
// field define.
//*************************************************************
    private EnemyType   enemyType;             // the enemy's type.
    private EnemyName   enemyName;             // the enemy's name.
    private EnemyStates state;                 // the enemy's current state.
    /// <summary>
    /// Scales every obstacle probe: turnAround looks 2 radii ahead, and avoidCollider probes 3
    /// radii forward and steps 5 radii sideways.
    /// </summary>
    private float bodyRadius;                  // the enemy's body radius. use to test if enemy collider with other gameobjects.
    private float bodyHeight;                  // the enemy's body height.
    private float attackRange;                 // the enemy's attack rangle. 
    private float curMoveSpeed;                // the enemy's current move speed.
    private int   health;                      // the enemy's health, which enemy can use to affort the other missiles.
    private int   curHealth;                   // the enemy's current health.
    private int   curDamage;                   // the enemy's current attack damage.
    private bool  turnAroundEnable;            // if turn around function enable.
    private bool  moveEnable;                  // if move function enable.
    private bool  attackEnable;                // if attack function enable.
    private bool  beatedEnable;                // if beated function enabled.
    private bool  animEnable;                  // if anim function enable.
    /// <summary>
    /// Each lock call adds one and each unlock removes one. The matching enable flag turns back on
    /// only when its count returns to exactly zero, so every source that locks an action must
    /// release it.
    /// </summary>
    private int   turnAroundLock;              // count how many locks on turn around function.
    private int   moveLock;                    // count how many locks on move function.
    private int   attackLock;                  // count how many locks on attack function.
    private int   beatedLock;                  // count how many locks on beated function.
    private int   animLock;                    // count how many locks on anim function.
    /// <summary>
    /// Remaining length of the current detour heading. While it is nonzero, turnAround does no
    /// steering, and move counts it down toward zero.
    /// </summary>
    private float avoidColliderDis;            // the enemy's avoid collider distance.
    private GameObject lifeBar;                // the gameobject which shows the enemy's life condition.
    private bool isBeatBack;                   // if the enemy is beat back when it is beated.
    /// <summary>
    /// World-space direction used in beated to push the enemy away from the shot.
    /// </summary>
    private Vector3 bltDir;                    // the bullet vector that hits the enemy. useed to affort the beatBack.
    private int bigGoldNum;                    // the big gold number which the enemy dropped after it is killed.
    private int smallGoldNum;                  // the small gold number which the enemy dropped after it is killed.
    private int goldBarNum;                    // the gold bar number which the enemy dropped after it is killed.
    private int tokenNum;                      // the token number which the enemy dropped after it is killed.
    private Transform shadowTransform;         // the enemy's transform which has the shadow.
    private bool isPrepared;                   // used to judge if the enemy can affort the function of gamemanager.
    private bool isPlayBeatedAnim;             // if play the beated anim when the enemy is is beated.

    //***************************************************
    //for the indicator of the normal enemy
    //***************************************************
    GameObject EnemyAIndicatePic;
    GameObject EnemyBIndicatePic;
    /// <summary>
    /// Throttles ShowEnemyIndicate so the indicator is refreshed at most every 0.2 seconds.
    /// </summary>
    EvveriaTimer EnemyIndicateTimer;
    GameObject indicate;
    /// <summary>
    /// Ratio of the real screen size to GameData's design size, set in Start. It scales the
    /// 50-pixel inset at the right and bottom edges.
    /// </summary>
    float widthRate;
    float heightRate;
    bool isShowIndicate = true;

//*************************************************************
// enemy set function.
//*************************************************************
    public virtual void setEnemyType(EnemyType eyType)	
	{
        enemyType = eyType;
	}

    public virtual void setEnemyName(EnemyName emName)
    {
        enemyName = emName;
    }

    public virtual void setPrepared(bool pp)
    {
        isPrepared = pp;
    }

    public virtual void setPlayBeatedAnim(bool pba)
    {
        isPlayBeatedAnim = pba;
    }	
	
    public virtual void setCurMoveSpeed(float cMvSpd)
    {
        curMoveSpeed = cMvSpd;
    }

    public virtual void setBodyRadius(float bRadius)
    {
        bodyRadius = bRadius;
    }

    public virtual void setBodyHeight(float bHeight)
    {
        bodyHeight = bHeight;
        // The life bar is created in Start. Before that only the field changes, and Start places
        // the bar at bodyHeight anyway.
        if (lifeBar != null)
        {
            Vector3 pos = lifeBar.transform.localPosition;
            pos.y = bodyHeight;
            lifeBar.transform.localPosition = pos;
        }
    }

    public virtual void setAttackRange(float atkRng)
    {
        attackRange = atkRng;
    }
    
    public virtual void setHealth(int heth)
    {
        // Example: heth 100 with healthFactor 1.5 gives 150, and a TYPEB enemy gets 150 * 8 =
        // 1200. The cast truncates, so 3 * 0.5 gives 1. Current health is refilled to the new
        // maximum.
        health = (int)(heth * healthFactor);
        if (enemyType == EnemyType.TYPEB)
        {
            health = health * 8;
        }
        curHealth = health;
    }

    public virtual void setBeatBack(bool bb)
    {
        isBeatBack = bb;
    }

    public virtual void setBltDir(Vector3 bd)
    {
        bltDir = bd;
    }
    public virtual void setBigGoldNum(int bgn)
    {
        bigGoldNum = bgn;
    }

    public virtual void setSmallGoldNum(int sgn)
    {
        smallGoldNum = sgn;
    }

    public virtual void setGoldBarNum(int gbn)
    {
        goldBarNum = gbn;
    }

    public virtual void setTokenNum(int tn)
    {
        tokenNum = tn;
    }
    
//*************************************************************
// enemy get function.
//*************************************************************
    public virtual EnemyType getEnemyType()
    {
        return enemyType;
    }

    public virtual EnemyName getEnemyName()
    {
        return enemyName;
    }

    public virtual EnemyStates getEnemyState()
    {
        return state;
    }

    public virtual bool getPrepared()
    {
        return isPrepared;
    }
    
    public virtual float getMoveSpeed()
    {
        return moveSpeed;
    }

    public virtual float getCurMoveSpeed()
    {
        return curMoveSpeed;
    }

    public virtual float getBodyRadius()
    {
        return bodyRadius;
    }

    public virtual float getBodyHeight()
    {
        return bodyHeight;
    }

    public virtual float getAttackRange()
    {
        return attackRange;
    }

    public virtual int getHealth()
    {
        return health;
    }

    public virtual int getCurHealth()
    {
        return curHealth;
    }

    public virtual GameObject getLifeBar()
    {
        return lifeBar;
    }

    public virtual bool isInAtkRng()
    {
        GameObject player = null;
        player = EVVERIAPlayerManager.getCurPlayer();
        if (player == null)
        {
            print("player not found!");
            return false;
        }
        // Compares squared distances to skip a square root. With attackRange 2, the player is in
        // range when the squared distance is below 4. init leaves attackRange equal to bodyRadius
        // (1) until the setter is called.
        if (Helper.vector3SqrMagnitude(player.transform.position - transform.position) < Helper.floatSqr(attackRange))
            return true;
        return false;
    }

//*************************************************************
// avoid collded wall function
//*************************************************************
    public virtual void avoidCollider(RaycastHit rch)
    {
        GameObject gaoA = null, gaoB = null;
        bool flagLeft = true, flagRight = true;
        float leftDis = 0, rightDis = 0;
        Vector3 randDir = new Vector3(0, 0, 0);
        float randDis = 0;
        int count = 0;

        // Two throwaway probe objects start at the enemy and turn to face into the hit surface,
        // which is the normal rotated 180 degrees. Probe A searches to the left and probe B to the
        // right.
        gaoA = (GameObject)Instantiate(Resources.Load("prefab/enemy/EmptyEnemy"), transform.position, Quaternion.identity);
        gaoB = (GameObject)Instantiate(Resources.Load("prefab/enemy/EmptyEnemy"), transform.position, Quaternion.identity);

        gaoA.transform.rotation = Quaternion.LookRotation(Quaternion.Euler(0, 180, 0) * rch.normal);
        gaoB.transform.rotation = Quaternion.LookRotation(Quaternion.Euler(0, 180, 0) * rch.normal);

        // Probe A steps 5 radii to its left for as long as its forward ray, 3 radii long, still
        // hits something. If the ray to its left is blocked before a gap is found, the left side
        // is given up. With bodyRadius 1 it moves 5 units per step and tests 3 units ahead.
        while (Physics.Raycast(gaoA.transform.position + new Vector3(0, 0.2f, 0), gaoA.transform.TransformDirection(Vector3.forward), bodyRadius * 3) == true)
        {
            if (Physics.Raycast(gaoA.transform.position + new Vector3(0, 0.2f, 0), gaoA.transform.TransformDirection(new Vector3(-1, 0, 0)), bodyRadius * 5) == false)
                gaoA.transform.Translate(-bodyRadius * 5, 0, 0);
            else
            {
                flagLeft = false;
                break;
            }
        }
        // Same search to the right for probe B.
        while (Physics.Raycast(gaoB.transform.position + new Vector3(0, 0.2f, 0), gaoB.transform.TransformDirection(Vector3.forward), bodyRadius * 3) == true)
        {
            if (Physics.Raycast(gaoB.transform.position + new Vector3(0, 0.2f, 0), gaoB.transform.TransformDirection(new Vector3(1, 0, 0)), bodyRadius * 5) == false)
                gaoB.transform.Translate(bodyRadius * 5, 0, 0);
            else
            {
                flagRight = false;
                break;
            }
        }

        // The left gap is preferred. If a probe never moved, because its forward ray was already
        // clear, the heading and detour are left unchanged.
        if (flagLeft == true)
        {
            if (gaoA.transform.position != transform.position)
            {
                // The straight-line distance to the gap becomes the detour length that move counts
                // down.
                leftDis = Mathf.Sqrt(Helper.vector3SqrMagnitude(gaoA.transform.position - transform.position));

                transform.rotation = Quaternion.LookRotation(gaoA.transform.position - transform.position);
                avoidColliderDis = leftDis;
            }
        }
        else if (flagRight == true)
        {
            if (gaoB.transform.position != transform.position)
            {
                rightDis = Mathf.Sqrt(Helper.vector3SqrMagnitude(gaoB.transform.position - transform.position));

                transform.rotation = Quaternion.LookRotation(gaoB.transform.position - transform.position);
                avoidColliderDis = rightDis;
            }
        }
        else
        {
                // Both sides are blocked, so random headings over the full circle with lengths of
                // 1 to 10 are tried until a ray of that length is clear.
                randDir = Quaternion.Euler(0, Random.Range(0, 360), 0) * transform.TransformDirection(Vector3.forward);
                randDis = Random.Range(1.0f, 10.0f);
                // The count cap stops the search after 1000 blocked tries, as in turnAround, so a
                // boxed-in enemy still gets a heading, though that one may point into a wall.
                while (Physics.Raycast(transform.position + new Vector3(0, 0.2f, 0), randDir, randDis) == true && count < 1000)
                {
                    randDir = Quaternion.Euler(0, Random.Range(0, 360), 0) * transform.TransformDirection(Vector3.forward);
                    randDis = Random.Range(1.0f, 10.0f);
                    count++;
                }
                transform.rotation = Quaternion.LookRotation(randDir);
                avoidColliderDis = randDis;
        }

        // The probes exist only for this search and are removed before returning.
        Destroy(gaoA);
        Destroy(gaoB);
    }

    public virtual bool isSomeoneOnSide()
    {
        GameObject[] enemies = null;
        enemies = EVVERIAEnemyManager.getCurEnemies();
        // Reports a crowd when any other enemy is closer than 2 units, which is a squared distance
        // of 4. The enemy itself is skipped.
        foreach (GameObject each in enemies)
        {
            if(each != gameObject)
                if (Helper.vector3SqrMagnitude(each.transform.position - transform.position) < Helper.floatSqr(2.0f))
                    return true;
        }
        return false;
    }

//*************************************************************
// enemy lock and unlock function.
//*************************************************************
    public virtual void lockTurnAround()
    {
        // The first lock clears the flag, and further locks only raise the count.
        if(turnAroundEnable == true)
            turnAroundEnable = false;
        turnAroundLock++;
    }

    public virtual void unlockTurnAround()
    {
        turnAroundLock--;
        // Only the release of the last outstanding lock enables the action again.
        if (turnAroundLock == 0)
            turnAroundEnable = true;
    }

    public virtual void lockMove()
    {
        if (moveEnable == true)
            moveEnable = false;
        moveLock++;
    }

    public virtual void unlockMove()
    {
        moveLock--;
        if (moveLock == 0)
            moveEnable = true;
    }

    public virtual void lockAttack()
    {
        if (attackEnable == true)
            attackEnable = false;
        attackLock++;
    }

    public virtual void unlockAttack()
    {
        attackLock--;
        if (attackLock == 0)
            attackEnable = true;
    }

    public virtual void lockBeated()
    {
        if (beatedEnable == true)
            beatedEnable = false;
        beatedLock++;
    }

    public virtual void unlockBeated()
    {
        beatedLock--;
        if (beatedLock == 0)
            beatedEnable = true;
    }

    public virtual void lockAnim()
    {
        if (animEnable == true)
            animEnable = false;
        animLock++;
    }

    public virtual void unlockAnim()
    {
        animLock--;
        if (animLock == 0)
            animEnable = true;
    }

//*************************************************************
// enemy body action function.
//*************************************************************
    public virtual void turnAround()
    {
        RaycastHit rch = new RaycastHit();
        Vector3 randDir = new Vector3(0, 0, 0);
        float randDis = 0;
        int count = 0;

        // Steering is skipped while a detour is still running (avoidColliderDis nonzero), so a
        // chosen escape heading is walked to its end before a new one is picked.
        if (turnAroundEnable == true && state != EnemyStates.DEAD && avoidColliderDis == 0)
        {
            // When crowded, a random heading within 90 degrees either side of forward is chosen,
            // with a length of 1 to 5. It is retried up to 1000 times until a ray of that length
            // is clear, and that length becomes the detour.
            if (isThroughOtherEnemy == false && isSomeoneOnSide() == true)
            {
                randDir = Quaternion.Euler(0, Random.Range(-90, 90), 0) * transform.TransformDirection(Vector3.forward);
                randDis = Random.Range(1.0f, 5.0f);
                count = 0;
                while (Physics.Raycast(transform.position + new Vector3(0, 0.2f, 0), randDir, randDis) == true && count < 1000)
                {
                    randDir = Quaternion.Euler(0, Random.Range(-90, 90), 0) * transform.TransformDirection(Vector3.forward);
                    randDis = Random.Range(1.0f, 5.0f);
                    count++;
                }
                transform.rotation = Quaternion.LookRotation(randDir);
                avoidColliderDis = randDis;
            }
            else
            {
                // The eachTurnAround hook lets other components set the heading first. The enemy
                // then looks 2 radii ahead and starts a wall detour unless the thing hit is the
                // player or one of the named barriers.
                SendMessage("eachTurnAround");
                if (isThroughCollider == false && Physics.Raycast(transform.position + new Vector3(0, 0.2f, 0), transform.TransformDirection(Vector3.forward), out rch, bodyRadius * 2))
                    if (rch.transform.tag != "EVVERIAPlayer" &&
                        rch.transform.name != "barrier1" &&
                        rch.transform.name != "barrier2" &&
                        rch.transform.name != "barrier3" &&
                        rch.transform.name != "barrier4")
                    {
                        avoidCollider(rch);
                    }
            }
        }
    }

	public virtual void move()
	{
        if (moveEnable == true && state != EnemyStates.DEAD)
        {
            // An enemy already in attack range holds its position and leaves the work to attack.
            if (isInAtkRng() == true)
                return;

            SendMessage("eachMove");

            // Translate works in local space, so the enemy walks along its current facing.
            transform.Translate((Vector3.forward) * curMoveSpeed * Time.deltaTime);

            // Example: speed 2 and deltaTime 0.5 remove 1 unit per frame. The value is clamped to
            // 0 so that the equality test in turnAround turns steering back on.
            if (avoidColliderDis != 0)
            {
                avoidColliderDis -= curMoveSpeed * Time.deltaTime;
                if (avoidColliderDis < 0)
                    avoidColliderDis = 0;
            }
        }
	}

    public virtual void attack()
    {
        GameObject curPlayer = null;
        if (attackEnable == true && state != EnemyStates.DEAD)
        {
            curPlayer = EVVERIAPlayerManager.getCurPlayer();
            if(curPlayer == null)
            {
                print("player not found!");
                return;
            }

            if (isInAtkRng() == true)
            {
                transform.LookAt(curPlayer.transform);

                // The mask skips layer 8. eachAttack fires only when nothing else blocks the line
                // to the player, and it fires on every such frame, so any attack rate is left to
                // the handler.
                if (Physics.Linecast(transform.position + new Vector3(0, 0.2f, 0), curPlayer.transform.position + new Vector3(0, 0.2f, 0), ~(1 << 8)) == false)
                    SendMessage("eachAttack", curDamage);
            }
        }
    }

    public virtual IEnumerator beated(int dmg)
    {
        RaycastHit hit = new RaycastHit();

        if (beatedEnable == true && state != EnemyStates.DEAD)
        {
            // Health can go below zero here. It is clamped only after the life bar has been
            // updated.
            curHealth -= dmg;

            SendMessage("eachBeated");

            // The bar takes the fraction of maximum health left. Example: 30 of 120 gives 0.25,
            // and any negative value is shown as 0.
            if (curHealth >= 0)
            {
                if (lifeBar != null)
                    lifeBar.SendMessage("setLifeValue", curHealth * 1.0f / health);
            }
            else
            {
                if (lifeBar != null)
                    lifeBar.SendMessage("setLifeValue", 0 * 1.0f / health);
            }

            if (this.animation["beated"] != null)
                if(isPlayBeatedAnim == true)
                    this.animation.Play("beated");

            // The fatal hit still goes through the knockback below. dead sets the DEAD state, so
            // any later hits are ignored.
            if (curHealth <= 0)
            {
                isSpoutBlood = false;
                curHealth = 0;

                StartCoroutine(dead());
            }

            // With knockback on, a VAMPIRE is pushed 15 * speed * deltaTime along bltDir without a
            // wall check, and a SATAN is not moved. Any other enemy moves 30 * speed * deltaTime,
            // stopping at the first thing a ray hits. Example: speed 2 and deltaTime 0.02 give 1.2
            // units.
            if (isBeatBack == true)
            {
                if (enemyName == EnemyName.VAMPIRE)
                    transform.Translate(bltDir * curMoveSpeed * 15 * Time.deltaTime, Space.World);
                else if (enemyName == EnemyName.SATAN)
                {
                }
                else
                {
                    if (Physics.Raycast(transform.position + new Vector3(0, 0.2f, 0), bltDir, out hit, curMoveSpeed * 30 * Time.deltaTime))
                        transform.Translate(bltDir * hit.distance, Space.World);
                    else
                        transform.Translate(bltDir * curMoveSpeed * 30 * Time.deltaTime, Space.World);
                }
            }
            else
            {
                // Without knockback, GHOST, VAMPIRE and SATAN end the coroutine unaffected. Others
                // get a small nudge and walk at 20 percent speed for 0.5 seconds. Speed is then
                // reset to the base moveSpeed, not to whatever it was before the hit.
                if (enemyName == EnemyName.GHOST)
                    yield break;
                else if (enemyName == EnemyName.VAMPIRE)
                    yield break;
                else if (enemyName == EnemyName.SATAN)
                    yield break;
                transform.Translate((bltDir * curMoveSpeed) * 10 * Time.deltaTime, Space.World);
                setCurMoveSpeed(moveSpeed * 0.2f);
                yield return new WaitForSeconds(0.5f);
                setCurMoveSpeed(moveSpeed);
            }
            
        }
        
    }

    public virtual IEnumerator dead()
    {
        int i = 0;
        GameObject curPlayer = null;

        // Setting DEAD first stops turnAround, move, attack and further hits while the death
        // animation plays.
        state = EnemyStates.DEAD;

        if (this.animation["dead"] != null)
            this.animation.Play("dead");
        
        SendMessage("eachDead");

        EVVERIAFlowManager.getCurFlow().SendMessage("addKillsNum", 1);

        // TYPEB enemies always drop two more big gold than they were set to.
        if (enemyType == EnemyType.TYPEB)
            bigGoldNum += 2;

        curPlayer = EVVERIAPlayerManager.getCurPlayer();
        if (curPlayer != null)
        {
            // Loot is dropped only when nothing outside layer 8 blocks the line to the player. All
            // props spawn at half body height.
            if (Physics.Linecast(transform.position + new Vector3(0, 0.2f, 0), curPlayer.transform.position + new Vector3(0, 0.2f, 0), ~(1 << 8)) == false)
            {
                for (i = 0; i < bigGoldNum; i++)
                    EVVERIAPropManager.createProp(PropName.BIGGOLD, transform.position + new Vector3(0, bodyHeight * 0.5f, 0), Quaternion.identity);
                for (i = 0; i < smallGoldNum; i++)
                    EVVERIAPropManager.createProp(PropName.SMALLGOLD, transform.position + new Vector3(0, bodyHeight * 0.5f, 0), Quaternion.identity);
                for (i = 0; i < tokenNum; i++)
                    EVVERIAPropManager.createProp(PropName.TOKEN, transform.position + new Vector3(0, bodyHeight * 0.5f, 0), Quaternion.identity);
                for (i = 0; i < goldBarNum; i++)
                    EVVERIAPropManager.createProp(PropName.GOLDBAR, transform.position + new Vector3(0, bodyHeight * 0.5f, 0), Quaternion.identity);

                // The BTLCLGFLOW flow adds one random prop on top of the fixed drops.
                if ((EVVERIAFlowManager.getCurFlow().GetComponent(typeof(Flow)) as Flow).getFlowName() == FlowName.BTLCLGFLOW)
                    EVVERIAPropManager.createRandProp(transform.position + new Vector3(0, bodyHeight * 0.5f, 0), Quaternion.identity);
            }
        }

        shadowTransform.renderer.enabled = false;
        // Waits out the death animation so afterDead and Destroy happen after it has played.
        if (this.animation["dead"] != null)
            yield return new WaitForSeconds(this.animation["dead"].length);

        SendMessage("afterDead");

		//if the enemy is not a sheep, record the total kills.
		if (enemyName != EnemyName.BIGSHEEP && enemyName != EnemyName.SMALLSHEEP) ZPlayerPrefs.SetFloat("TotalKill", ZPlayerPrefs.GetFloat("TotalKill") + 1);
		
        Destroy(gameObject);
    }

    public virtual void playAnim()
    {
        if (animEnable == true)
        {
            // Only the WALK state has an animation here. CrossFade blends into the walk clip
            // rather than cutting to it.
            if (state == EnemyStates.WALK && this.animation["walk"] != null)
            {
                this.animation.CrossFade("walk");
            }
        }
    }

	public virtual void init()
    {
        Component[] transforms = null;

        // Restores every default, so reset and Awake leave the enemy in the same state. Type,
        // name, health and drops must be set again afterward.
        enemyType = EnemyType.NONE;
        enemyName = EnemyName.NONE;
        state = EnemyStates.WALK;
        bodyRadius = 1.0f;
        bodyHeight = 1.0f;
        attackRange = bodyRadius;
        curMoveSpeed = moveSpeed;
        health = 0;
        curHealth = 0;
        curDamage = damage;
        turnAroundEnable = true;
        turnAroundLock = 0;
        moveEnable = true;
        attackEnable = true;
        beatedEnable = true;
        animEnable = true;
        moveLock = 0;
        attackLock = 0;
        beatedLock = 0;
        animLock = 0;
        avoidColliderDis = 0;
        isBeatBack = false;
        bigGoldNum = 0;
        smallGoldNum = 0;
        goldBarNum = 0;
        tokenNum = 0;
        isPrepared = true;
        isPlayBeatedAnim = true;

        // Searches all child transforms, the root included. If several are named "shadow", the
        // last one found wins.
        transforms = gameObject.transform.GetComponentsInChildren(typeof(Transform));
        foreach (Transform each in transforms)
            if (each.gameObject.name == "shadow")
                shadowTransform = each;

        if (shadowTransform == null)
            print("player's transform named shadow not found!");
	}

    public virtual void reset()
    {
        init();
    }

    public virtual void Awake()
    {
        init();
    }

    public virtual void Start ()
    {
        widthRate = Screen.width / GameData.SCREENWIDTH;
        heightRate = Screen.height / GameData.SCREENHEIGHT;

        if (isShowLifeBar == true)
        {
            // The bar is parented to the enemy so it follows it, then shifted 0.5 along the bar's
            // own z axis.
            lifeBar = EVVERIAEffectManager.createEffect(EffectName.LIFEBAR, transform.position + new Vector3(0, bodyHeight, 0), Quaternion.identity);
            lifeBar.transform.parent = transform;
            lifeBar.transform.Translate(0, 0, 0.5f);
        }

        // Prefabs are only loaded here. An indicator is instantiated from one of them when it is
        // first needed.
        EnemyAIndicatePic = (GameObject)(Resources.Load("prefab/gui/other/EnemyAIndicator"));
        EnemyBIndicatePic = (GameObject)(Resources.Load("prefab/gui/other/EnemyBIndicator"));
        EnemyIndicateTimer = new EvveriaTimer(); 
	}

	public virtual void Update ()
	{
        // Steering runs before movement, so a heading chosen this frame is walked on at once.
        turnAround();

        move();

        attack();

        playAnim();
        if (isShowIndicate)
            ShowEnemyIndicate();
	}

    public virtual void OnDestroy()
    {
        // The indicator is parented under a GUI panel, not under the enemy, so it would not go
        // away with the enemy without this call.
        deleteIndicate();
    }

    public virtual void setisShowIndicate(bool b)
    {
        isShowIndicate = b;
    }

    public virtual void deleteIndicate()
    {
        Destroy(indicate);
    }

    public virtual void ShowEnemyIndicate()
    {
        // Between refreshes the indicator keeps its last position and scale.
        if (!EnemyIndicateTimer.isTimeUp())
        {
            return;
        }
        else
        {
            GameObject curPlayer = EVVERIAPlayerManager.getCurPlayer();
            if (curPlayer == null)
                return;
            Vector3 dir = gameObject.transform.position - curPlayer.transform.position;
            float indicateScale = 0.1f;
            // Within 5 units horizontally (a squared distance below 25), the indicator is removed
            // and checked again in 0.2 seconds.
            if (Helper.floatSqr(dir.x) + Helper.floatSqr(dir.z) < 25)
            {
                deleteIndicate();
                EnemyIndicateTimer.setTime(Time.time + 0.2f);
                return;
            }
            
            // The indicator scale is 1.0 at a distance of 5, falls linearly to 0.5 at a
            // distance of 20 (squared 400), and stays 0.5 beyond. Example: a squared distance of
            // 212.5 gives 0.75.
            if (Helper.floatSqr(dir.x) + Helper.floatSqr(dir.z) >= 400)
                indicateScale = 0.5f;
            else 
                indicateScale = (1 - (Helper.floatSqr(dir.x) + Helper.floatSqr(dir.z) - 25) / 375) * 0.5f + 0.5f;
            // After normalizing, the larger of the x and z components picks the screen edge the
            // indicator is pinned to.
            dir.Normalize();
            
            Vector2 IndicatorPos;
            // When x dominates, the indicator sits on the left or right edge. Its height maps
            // dir.z from the range -1 to 1 onto the screen, flipped. Example: dir.z 0.5 gives
            // Screen.height - 0.75 * Screen.height = 0.25 * Screen.height.
            if (Helper.floatSqr(dir.x) > Helper.floatSqr(dir.z))
            {
                if (dir.x > 0)
                    IndicatorPos = new Vector2(Screen.width - 50 * widthRate * indicateScale, 
                                               Screen.height - (Screen.height * 0.5f * dir.z + Screen.height * 0.5f));
                else
                    IndicatorPos = new Vector2(0,
                                               Screen.height - (Screen.height * 0.5f * dir.z + Screen.height * 0.5f));
            }
            else
            {
                // When z dominates, the indicator sits on the top or bottom edge. dir.x maps
                // across the width, and the bottom edge is inset by 50 scaled pixels.
                if (dir.z > 0)
                    IndicatorPos = new Vector2(Screen.width * 0.5f * dir.x + Screen.width * 0.5f,
                                               0);
                else
                    IndicatorPos = new Vector2(Screen.width * 0.5f * dir.x + Screen.width * 0.5f,
                                               Screen.height - 50 * heightRate * indicateScale);
            }
            
            // The indicator is created once and reused. Enemy types other than TYPEA and TYPEB get
            // none, and the return below ends the refresh for them.
            if (indicate == null)
            {
                if (enemyType == EnemyType.TYPEA)
                    indicate = (GameObject)Instantiate(EnemyAIndicatePic);
                else if (enemyType == EnemyType.TYPEB)
                    indicate = (GameObject)Instantiate(EnemyBIndicatePic);
            }
            if (indicate == null)
                return;
            // The indicator is re-parented under the panel and repositioned on every refresh.
            indicate.transform.parent = GameObject.Find("EnemyIndicatorPanel").transform;
            
            (indicate.GetComponent("EnemyIndicateScript") as EnemyIndicateScript).reset(IndicatorPos);
            (indicate.GetComponent("EnemyIndicateScript") as EnemyIndicateScript).resize(indicateScale);
            
            // Schedules the next refresh 0.2 seconds from now.
            EnemyIndicateTimer.setTime(Time.time + 0.2f);
        }
    }
	
    public virtual void Main(){}
}
