/*
 * Runs one timed sheep-killing battle. Start builds the battle GUI, sheepfold scene, player and
 * camera, waits four seconds, then adds a controller and turns on spawning and the countdown.
 * Update keeps the sheep population topped up and drives the countdown through reduceTime.
 * battlePause and battleResume share the enemyArr list. The leaving coroutines tear everything
 * down, create the next flow and destroy this object.
 */
using UnityEngine;
using System.Collections;

public class KillSheepFlow : MonoBehaviour {
    
    
    /// <summary>
    /// Gates Update's population check. Start clears it for the four-second intro, and pausing or
    /// leaving also clears it.
    /// </summary>
    private bool createEnemyEnable;
    /// <summary>
    /// Holds the enemies locked by battlePause so that battleResume unlocks exactly those. It is
    /// emptied after each resume.
    /// </summary>
    private UnityScript.Lang.Array enemyArr;
    
    //检测怪物的定时器
    private EvveriaTimer detectEmyTimer;
    //检测怪物的时间间隔
    private float detectEmyIntervar;
    
    private float score;
    private int killsNum;
    private int killBigNum;
    private int killSmallNum;
    
    private bool countDownEnable;
    private bool isReducingTime;    
    private float remainTime;
    
    private bool isGamePause;
     
    
    
    public virtual void setCreateEnemyEnable(bool ceEnable) {
        this.createEnemyEnable = ceEnable;    
    }
    
    public virtual bool getCreateEnemyEnable() {
        return createEnemyEnable;    
    }
    
    public virtual void setCountDownEnable(bool cdEnable) {
        countDownEnable = cdEnable;    
    }
    
    /// <summary>
    /// Draws random points in the square from -7 to 7 on x and z, at height 0, until one passes the
    /// Helper distance test against closestDis from the current player. A player must exist, and if
    /// no point of the square can pass, the loop never ends.
    /// </summary>
    public virtual Vector3 getEnemyPos(float closestDis) {
        Vector3 pos;        
        Vector3 enePos;
        
        pos = EVVERIAPlayerManager.getCurPlayer().transform.position;
        enePos = new Vector3(Random.Range(-7f,7f), 0, Random.Range(-7f,7f));
        while(Helper.vector3SqrMagnitude(enePos - pos) < Helper.floatSqr(closestDis)) {
            enePos = new Vector3(Random.Range(-7f,7f), 0, Random.Range(-7f,7f));
        }
        
        return enePos;
    }

    /// <summary>
    /// Big sheep are placed with a clearance of 5 and small ones with 1. Every sheep gets TYPEA.
    /// </summary>
    public virtual void createEnemies(int bigSheepNum, int smallSheepNum) {
        int i;
        GameObject enemy = null;
        float closestDis;
        
        for(i = 0; i < bigSheepNum; i++) {
            
            closestDis = 5;
            enemy = EVVERIAEnemyManager.createEnemy(EnemyName.BIGSHEEP, getEnemyPos(closestDis), Quaternion.identity);
            enemy.SendMessage("setEnemyType", EnemyType.TYPEA);
            
            enemy.transform.localScale = new Vector3(3, 3, 3);
            // Reads body radius and height from the Enemy component and sends them back tripled,
            // so they match the threefold scale. The prefab must carry an Enemy component, or this
            // throws.
            enemy.SendMessage("setBodyRadius", 
                              (enemy.GetComponent(typeof(Enemy)) as Enemy).getBodyRadius() * 3);
            enemy.SendMessage("setBodyHeight",
                              (enemy.GetComponent(typeof(Enemy)) as Enemy).getBodyHeight() * 3);
            
            
            enemy.SendMessage("setHealth", 60000);
            enemy.SendMessage("setGoldBarNum", 20);
        }
        
        for(i = 0; i < smallSheepNum; i++) {
            closestDis = 1;
            enemy = EVVERIAEnemyManager.createEnemy(EnemyName.SMALLSHEEP, getEnemyPos(closestDis), Quaternion.identity);
            enemy.SendMessage("setEnemyType", EnemyType.TYPEA);
            
            enemy.SendMessage("setHealth", 1);
            enemy.SendMessage("setBigGoldNum", 1);
        }
    }
    
    public virtual bool getGamePause() {
        return isGamePause;
    }
    
    /// <summary>
    /// Stops the countdown and spawning first, so that while paused Update neither ticks the clock
    /// nor adds unlocked sheep. Every enemy alive now is locked and remembered. Calling this twice
    /// before a resume pushes each enemy twice.
    /// </summary>
    public virtual void battlePause() {
        GameObject[] enemies;
        
        countDownEnable = false;
        
        createEnemyEnable = false;
            
        EVVERIAPlayerManager.getCurPlayer().SendMessage("stopLayer1Anim");
            
        enemies = EVVERIAEnemyManager.getCurEnemies();
        foreach(GameObject enemy in enemies) {
            enemy.SendMessage("lockMove");
            enemy.SendMessage("lockAttack");
            enemyArr.Push(enemy);
        }
        
        EVVERIAControllerManager.getCurController().SendMessage("disableCtrl");
        
        
        isGamePause = true;
    }
    
    /// <summary>
    /// Unlocks only the enemies remembered at pause time and skips any destroyed since, because a
    /// destroyed object tests false. It then empties the list. Spawning and countdown are switched
    /// on whatever their state was before the pause.
    /// </summary>
    public virtual void battleResume() {
        
        foreach(GameObject enemy in enemyArr) {
            if(enemy) {
                enemy.SendMessage("unlockMove");
                enemy.SendMessage("unlockAttack");
            }
        }
        
        enemyArr.Clear();
        
        EVVERIAControllerManager.getCurController().SendMessage("enableCtrl");
        
        createEnemyEnable = true;
        
        countDownEnable = true;
        
        isGamePause = false;
    }

    public virtual void reportScore() {
        
    }
    
    /// <summary>
    /// Spawning and countdown go off before anything is destroyed. During the one-second wait,
    /// Update therefore neither spawns sheep nor has reduceTime message the destroyed battle GUI.
    /// This object is destroyed last, because destroying it would stop this coroutine.
    /// </summary>
    public virtual IEnumerator goChooseFlow() {
        GameObject[] curEnemies = null;
        GameObject curPlayer = null;
        GameObject[] curEffects = null;
        GameObject[] curProps = null;
        
        createEnemyEnable = false;
        countDownEnable = false;
        
        Destroy(EVVERIACameraManager.getCamera(CameraName.BATTLECAMERA));
        
        Destroy(EVVERIAControllerManager.getCurController());
        
        curEnemies = EVVERIAEnemyManager.getCurEnemies();
        for(int i = 0; i < curEnemies.Length; i++) Destroy(curEnemies[i]);
        curPlayer = EVVERIAPlayerManager.getCurPlayer();
        Destroy(curPlayer);
        curEffects = EVVERIAEffectManager.getCurEffects();
        for(int j = 0; j < curEffects.Length; j++) Destroy(curEffects[j]);
        curProps = EVVERIAPropManager.getCurProps();
        for(int k = 0; k < curProps.Length; k++) Destroy(curProps[k]);
        
        Destroy(EVVERIASceneManager.getCurScene());
        
        Destroy(EVVERIAGuiManager.getGui(GuiName.BATTLEGUI));
        
        yield return new WaitForSeconds(1);
        
        EVVERIAFlowManager.createFlow(FlowName.CHOOSEFLOW);
        
        EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER).SendMessage("playChooseGuiClip");
        EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER).audio.loop = true;
        
        reportScore();
        
        Destroy(this.gameObject);
    }
    
    /// <summary>
    /// Returns leaveFor's enumerator, so the caller has to start it as a coroutine for any teardown
    /// to happen.
    /// </summary>
    public virtual IEnumerator goMapFlow() {
        return leaveFor(FlowName.MAPFLOW);
    }

    // The results' upgrade button: the same teardown, then the weapon flow.
    public virtual IEnumerator goWeaponFlow() {
        return leaveFor(FlowName.WEAPONFLOW);
    }

    /// <summary>
    /// Does the same teardown and one-second wait as goChooseFlow but creates whichever flow is
    /// passed in. The choose-screen clip is played for every destination.
    /// </summary>
    public virtual IEnumerator leaveFor(FlowName next) {
        GameObject[] curEnemies = null;
        GameObject curPlayer = null;
        GameObject[] curEffects = null;
        GameObject[] curProps = null;
        
        createEnemyEnable = false;
        countDownEnable = false;
        
        Destroy(EVVERIACameraManager.getCamera(CameraName.BATTLECAMERA));
        
        Destroy(EVVERIAControllerManager.getCurController());
        
        curEnemies = EVVERIAEnemyManager.getCurEnemies();
        for(int i = 0; i < curEnemies.Length; i++) Destroy(curEnemies[i]);
        curPlayer = EVVERIAPlayerManager.getCurPlayer();
        Destroy(curPlayer);
        curEffects = EVVERIAEffectManager.getCurEffects();
        for(int j = 0; j < curEffects.Length; j++) Destroy(curEffects[j]);
        curProps = EVVERIAPropManager.getCurProps();
        for(int k = 0; k < curProps.Length; k++) Destroy(curProps[k]);
        
        Destroy(EVVERIASceneManager.getCurScene());
        
        Destroy(EVVERIAGuiManager.getGui(GuiName.BATTLEGUI));
        
        yield return new WaitForSeconds(1);
        
        EVVERIAFlowManager.createFlow(next);
        
        EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER).SendMessage("playChooseGuiClip");
        EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER).audio.loop = true;
        
        reportScore();
        
        Destroy(this.gameObject);
    }
    
    public virtual void createWeaponGui() {
        EVVERIAGuiManager.createGui(GuiName.WEAPONGUI, new Vector3(0,0, -400), Quaternion.identity);
    }
    
    public virtual void dstyWeaponGui() {
        Destroy(EVVERIAGuiManager.getGui(GuiName.WEAPONGUI));
    }
    
    public virtual IEnumerator createStoreGui(int type) {
        EVVERIAGuiManager.createGui(GuiName.STOREGUI, new Vector3(0,0, -400), Quaternion.identity);
        
        yield return new WaitForSeconds(0.5f);
        
        EVVERIAGuiManager.getGui(GuiName.STOREGUI).SendMessage("showGoods", type);
    }
    
    public virtual void dstyStoreGui() {
        Destroy(EVVERIAGuiManager.getGui(GuiName.STOREGUI));
    }

    /// <summary>
    /// Score and the three kill tallies only grow here. Awake is the only place that zeroes them.
    /// </summary>
    public virtual void addScore(float sc) {
        score += sc;
    }
    
    public virtual float getScore() {
        return score;    
    }
    
    public virtual void addKillsNum(int kn) {
        killsNum += kn;    
    }
    
    public virtual int getKillsNum() {
        return killsNum;    
    }
    
    public virtual void addKillBigNum(int kbn) {
        killBigNum += kbn;    
    }
    
    public virtual int getKillBigNum() {
        return killBigNum;    
    }
    
    public virtual void addKillSmallNum(int ksn) {
        killSmallNum += ksn;    
    }
    
    public virtual int getKillSmallNum() {
        return killSmallNum;    
    }

    /// <summary>
    /// Update starts this every frame. The isReducingTime flag lets one run at a time show
    /// remainTime, wait 0.1 s and subtract 1, while the others end at once. From 600 this takes at
    /// least 600 × 0.1 = 60 seconds to reach 0, and the GUI always shows the value before the
    /// subtraction.
    /// </summary>
    public virtual IEnumerator reduceTime() {
        if(countDownEnable && !isReducingTime) {
            isReducingTime = true;        
            EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("showSheepFoldCountDown", remainTime);
            
            yield return new WaitForSeconds(0.1f);
            remainTime -= 1;	
            isReducingTime = false;
        }
    }

    /// <summary>
    /// Runs before Start, so the timer, list and counters exist before any other method uses them.
    /// remainTime begins at 600, and the population check interval at 1 second.
    /// </summary>
    public virtual void Awake() {
        createEnemyEnable = true;
        
        this.enemyArr = new UnityScript.Lang.Array();
        detectEmyTimer = new EvveriaTimer();
        detectEmyIntervar = 1;
        
        this.score = 0;
        this.killsNum = 0;
        this.killBigNum = 0;
        this.killSmallNum = 0;
        
        this.countDownEnable = false;
        this.isReducingTime = false;
        this.remainTime = 600;
        
        this.isGamePause = false;
    }
    
    /// <summary>
    /// Start runs up to its first yield before this object's first Update, so spawning is already
    /// off when Update first checks. If the created scene has no Scene component, setup stops
    /// before the player, camera and controller are made.
    /// </summary>
    public virtual IEnumerator Start() {
        GameObject curScene = null;
        Scene sceneScript = null;
        
        this.gameObject.SendMessage("setFlowName", FlowName.KILLSHEEPFLOW);
        
        EVVERIAGuiManager.createGui(GuiName.BATTLEGUI, new Vector3(0,0, -400), Quaternion.identity);
        
        
        curScene = EVVERIASceneManager.createScene(SceneName.SHEEPFOLD);
        sceneScript = curScene.GetComponent(typeof(Scene)) as Scene;
        
        if(sceneScript == null) {
            print("scene's script not found!");
            yield break;
        }
        
        sceneScript.setCurAmbLight(sceneScript.getDefaultAmbLight());
        
        // The player type is the stored SelectedPlayer integer cast to PlayerName, placed at the
        // scene's default position. The player must exist before the camera is told to follow it.
        EVVERIAPlayerManager.createPlayer((PlayerName)ZPlayerPrefs.GetInt( "SelectedPlayer" ), sceneScript.getDefaultplayerPos(), Quaternion.identity);
        
        EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("hideGuiElement");
        
        EVVERIACameraManager.createCamera(CameraName.BATTLECAMERA, Vector3.zero, Quaternion.identity);
        EVVERIACameraManager.getCamera(CameraName.BATTLECAMERA).SendMessage("followPlayer");
        
        setCreateEnemyEnable(false);
        
        yield return new WaitForSeconds(4);

        // A stored ManipulateMode of 1 selects CONTROLLER1. Any other value, including 0, selects
        // CONTROLLER2.
        if( ZPlayerPrefs.GetInt("ManipulateMode") == 1 ){
            EVVERIAControllerManager.createController(ControllerName.CONTROLLER1);
        } else {
            EVVERIAControllerManager.createController(ControllerName.CONTROLLER2);
        }
        
        setCountDownEnable(true);
        setCreateEnemyEnable(true);
    }
    
    public virtual void Update() {
        
        GameObject[] enemies = null;
        
        int bigSheepCount = 0;
        int smallSheepCount = 0;
        
        // Runs once per timer interval while spawning is on, and counts sheep only by these exact
        // clone names. For example, with one big and 24 small sheep, no big one is added and 5
        // small ones are, giving 29. No more small sheep are added until the count falls to 25.
        if(createEnemyEnable && detectEmyTimer.isTimeUp()) {
            enemies = EVVERIAEnemyManager.getCurEnemies();
            for(int i = 0; i < enemies.Length; i++) {
                if(enemies[i].name == "BigSheep1(Clone)" ||
                   enemies[i].name == "BigSheep2(Clone)" ||
                   enemies[i].name == "BigSheep3(Clone)") bigSheepCount++;	
                if(enemies[i].name == "SmallSheep1(Clone)" ||
                   enemies[i].name == "SmallSheep2(Clone)" ||
                   enemies[i].name == "SmallSheep3(Clone)") smallSheepCount++;
            }
        
            if(bigSheepCount <= 0) createEnemies(1,0);
            if(smallSheepCount <= 25) createEnemies(0,5);
            detectEmyTimer.setTime(Time.time + detectEmyIntervar);
        }
        
        StartCoroutine(reduceTime());
        
        // Once remainTime is 0 or less, showResult is sent every frame for as long as
        // countDownEnable stays true. Only battlePause and the leaving coroutines clear that flag.
        if(remainTime <= 0 && countDownEnable) {//时间到
            EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("showResult");
        }
    }
}
