/*
 * Drives the weapon upgrade screen. On wake it finds the screen's widgets by scene name and loads
 * the selected weapon's three upgrade levels and tables, plus the gold and token balances, from
 * ZPlayerPrefs. It then fills the progress bars, prices and panel visibility from them. Each frame
 * a touch coroutine raycasts the first touch through the GUI camera and tracks which button group
 * is held with press flags. On release it starts an upgrade, opens a not-enough-currency confirm,
 * routes to the store, or leaves the screen. The purchase coroutine charges the cost, raises a
 * level, saves it under the weapon's keys and refreshes every display through the same setters
 * used at wake.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WeaponGuiActions : MonoBehaviour{
	//初始化
	private UIPanel buttonPanel;
	
	private UIButton BackButton;
	private UIButton buyBt;
	private UIButton closeBt;
	private UIButton okBt;
	private UIButton ammoBt;
	private UIButton ammoCoin;
	private SpriteText ammoSpend;//弹药的LABEL
	private UIProgressBar ammoPro;
	
	private UIButton damageBt;
	private UIButton damageCoin;
	private UIButton damageToken;
	private SpriteText damageSpend;
	private UIProgressBar damagePro;
	private SpriteText damageLevelLabel;
	
	private UIButton reloadBt;
	private UIButton reloadCoin;
	private SpriteText reloadSpend;//射速的LABEL
	private UIProgressBar reloadPro;
	
	private UIButton goldBt;
	private UIButton tokenBt;
	private SpriteText goldNum;//金币数
	private SpriteText tokenNum;//钻石数
	
	/// <summary>
	/// Whole panel of each upgrade row; these get the press and release effects and are switched
	/// off once their stat reaches its cap.
	/// </summary>
	private UIPanel ammoPanel;
	private UIPanel damagePanel;
	private UIPanel reloadPanel;
	private UIButton WeaponBlackBg;
	//变量
	private string UpGradeType;//升级种类
	private string WeaponName;
	
	private bool beStore = true;//判断前一步是否是在商店界面
	/// <summary>
	/// Per-weapon table from GameData; getWeaponInfo splits it into entry 0 (damage), 1 (capacity)
	/// and 2 (reload time), each indexed by level, so entry level+1 describes the next upgrade.
	/// </summary>
	private UnityScript.Lang.Array wepInfo;
	private UnityScript.Lang.Array dmgInfo;
	private UnityScript.Lang.Array capInfo;
	private UnityScript.Lang.Array cbtInfo;
	
	/// <summary>
	/// Balances mirrored from the Gold and Token prefs; purchase subtracts here and writes back,
	/// and setStore rereads them.
	/// </summary>
	public float gold;
	public float token;
	
	/// <summary>
	/// Each holds the next level's row for its stat; setSpend and the tap handlers reload them
	/// before use.
	/// </summary>
	public WepDmgUgdData dmgUgdData;
	public WepCapUgdData capUgdData;
	public WepCbtUgdData cbtUgdData;
	
	public int curdamage;	//记载的当前伤害
	public int nextdamage;	//记载当前伤害已升级的数据
	
	public int curcapacity;
	public int nextcapacity;
	
	public float curchangeBltTime;
	public float nextchangeBltTime;
	
	/// <summary>
	/// Shared by all three stats: setSpend leaves the last stat it priced in it, so the tap handler
	/// reassigns it from the row being bought before purchase reads it.
	/// </summary>
	public int spendGold;	//升级武器需要的金币，定义在外
	public int spendToken;	//升级武器需要的钻石，定义在外
	
	/// <summary>
	/// Current levels: damage runs 0 to 30 in three tiers of ten, capacity and reload 0 to 10, as
	/// the guards in setSpend and setUpGradeBtVisitable assume.
	/// </summary>
	public int dmgLev;
	public int capLev;
	public int cbtLev;
	
	private float widthRate;
	private float heightRate;
	
	/// <summary>
	/// Stays -1 until a shortfall; 0 means gold was short and 1 tokens, which picks store page 2 or
	/// 3 when OK is tapped.
	/// </summary>
	private int buyType = -1;
	
	/// <summary>
	/// Guard flags raised while a tap handler prices and starts an upgrade of that stat.
	/// </summary>
	private bool isDmgUgding = false;
	private bool isCapUgding = false;
	private bool isCbtUgding = false;

	/// <summary>
	/// Which button group the first touch is holding; set on touch down and cleared on release, so
	/// buttonPress and buttonRelease run once per hold.
	/// </summary>
	private bool isDamagePressed = false;
	private bool isAmmoPressed = false;
	private bool isReloadPressed = false;
	private bool isOkPressed = false;
	/// <summary>
	/// Cleared for one second after the gold or token shortcut opens the store, so the back button
	/// is ignored meanwhile.
	/// </summary>
	private bool canBackPressed = true;
	
	virtual public void matchScreen(){
		// Ratio of the real screen size to GameData's design size.
		widthRate = Screen.width / GameData.SCREENWIDTH;
		heightRate = Screen.height / GameData.SCREENHEIGHT;
	}
	
	virtual public void getButton(){
		//获得按钮及比例尺
		
		//获得弹出框外框画板
		buttonPanel = (UIPanel)GameObject.Find("WeaponPopButtonPanel").GetComponent(typeof(UIPanel));
		
		// Every widget is looked up by its scene object name, so this must run before any method
		// that writes labels, bars or panels.
		BackButton = (UIButton)(GameObject.Find("WeaponBackBt").GetComponent(typeof(UIButton)));
		
		ammoBt = (UIButton)(GameObject.Find("WeaponAmmoBt").GetComponent(typeof(UIButton)));
		ammoCoin = (UIButton)(GameObject.Find("WeaponAmmoCoin").GetComponent(typeof(UIButton)));
		ammoSpend = (SpriteText)(GameObject.Find("WeaponAmmoSpend").GetComponent(typeof(SpriteText)));
		ammoPro = (UIProgressBar)(GameObject.Find("WeaponAmmoPro").GetComponent(typeof(UIProgressBar)));
		
		damageBt = (UIButton)(GameObject.Find("WeaponDamageBt").GetComponent(typeof(UIButton)));
		damageCoin = (UIButton)(GameObject.Find("WeaponDamageCoin").GetComponent(typeof(UIButton)));
		damageToken = (UIButton)(GameObject.Find("WeaponDamageToken").GetComponent(typeof(UIButton)));
		damageSpend = (SpriteText)(GameObject.Find("WeaponDamageSpend").GetComponent(typeof(SpriteText)));
		damageLevelLabel = (SpriteText)(GameObject.Find("WeaponDamageLevelLabel").GetComponent(typeof(SpriteText)));
		damagePro = (UIProgressBar)(GameObject.Find("WeaponDamagePro").GetComponent(typeof(UIProgressBar)));
		
		reloadBt = (UIButton)(GameObject.Find("WeaponReloadBt").GetComponent(typeof(UIButton)));
		reloadCoin = (UIButton)(GameObject.Find("WeaponReloadCoin").GetComponent(typeof(UIButton)));
		reloadSpend = (SpriteText)(GameObject.Find("WeaponReloadSpend").GetComponent(typeof(SpriteText)));
		reloadPro = (UIProgressBar)(GameObject.Find("WeaponReloadPro").GetComponent(typeof(UIProgressBar)));

		goldBt = (UIButton)(GameObject.Find("WeaponGoldBt").GetComponent(typeof(UIButton)));
		tokenBt = (UIButton)(GameObject.Find("WeaponTokenBt").GetComponent(typeof(UIButton)));
		goldNum = (SpriteText)(GameObject.Find("WeaponGoldNumLb").GetComponent(typeof(SpriteText)));
		tokenNum = (SpriteText)(GameObject.Find("WeaponTokenNumLb").GetComponent(typeof(SpriteText)));
		
		buyBt = (UIButton)(GameObject.Find("WeaponPopBuy").GetComponent(typeof(UIButton)));
		closeBt = (UIButton)(GameObject.Find("WeaponPopClose").GetComponent(typeof(UIButton)));
		okBt = (UIButton)(GameObject.Find("WeaponPopOk").GetComponent(typeof(UIButton)));
		
		WeaponBlackBg = (UIButton)GameObject.Find("WeaponBlackBg").GetComponent(typeof(UIButton));
		
		ammoPanel = ((UIPanel)GameObject.Find("WeaponAmmoPanel").GetComponent(typeof(UIPanel)));
		damagePanel = ((UIPanel)GameObject.Find("WeaponDamagePanel").GetComponent(typeof(UIPanel)));
		reloadPanel = ((UIPanel)GameObject.Find("WeaponReloadPanel").GetComponent(typeof(UIPanel)));
	}
	
	virtual public void showDmgBarEff(){
		// The effect runs as a coroutine on the sibling WeaponGuiScript, so that component owns it
		// rather than this one.
		WeaponGuiScript gScript = (WeaponGuiScript)gameObject.GetComponent(typeof(WeaponGuiScript));
		gScript.StartCoroutine(gScript.DmgBarUdgEff());
	}
	
	virtual public void setStore(){
		//设置商店信息，读取文件
		gold = ZPlayerPrefs.GetFloat("Gold");
		token = ZPlayerPrefs.GetFloat("Token");
		// Labels show the balances truncated to whole numbers.
		goldNum.Text = Helper.intToStringNormalize((int)gold);
		tokenNum.Text = Helper.intToStringNormalize((int)token);
	}
	
	virtual public void getStore(){	
		//获取商店信息
		gold = ZPlayerPrefs.GetFloat("Gold");
		token = ZPlayerPrefs.GetFloat("Token");
	}
	
	virtual public void setSpend(){	//设置各升级对应的spendGold和spProLv
		if(dmgLev < 30){
			// Entry dmgLev+1 is the next upgrade, so at most index 30 is read; at level 30 the
			// block is skipped and the previous price text stays.
			dmgUgdData = (WepDmgUgdData)dmgInfo[dmgLev + 1];
			spendGold = dmgUgdData.gold;
			spendToken = dmgUgdData.token;
			
			curdamage = ((WepDmgUgdData)dmgInfo[dmgLev]).damage;
       		nextdamage = dmgUgdData.damage;
       		
       		// A nonzero gold price means the upgrade costs gold; otherwise the token price is
       		// shown and the token icon replaces the coin. Example: a row with gold 0 and token 5
       		// shows 5 with the token icon.
       		if(spendGold != 0){
       			damageSpend.Text = Helper.intToStringNormalize(spendGold);
				damageCoin.renderer.enabled = true;
				damageToken.renderer.enabled = false;
       		}else{
       			damageSpend.Text = Helper.intToStringNormalize(spendToken);
				damageCoin.renderer.enabled = false;
				damageToken.renderer.enabled = true;
       		}
		}
		#region 设置武器等级
		//设置武器等级
		if(dmgLev<10){
			// Tier label from the damage level: blank below 10, second tier for 10 to 19, third
			// tier from 20.
			damageLevelLabel.Text = "";
		}else if(dmgLev<20){
			damageLevelLabel.Text = "等级2";
		}else {
			damageLevelLabel.Text = "等级3";
		}
		#endregion
		
		// Capacity and reload cost only gold; their labels show the next row's gold price.
		if(capLev < 10){
			capUgdData = (WepCapUgdData)capInfo[capLev + 1];
			spendGold = capUgdData.gold;
			
			curcapacity = ((WepCapUgdData)capInfo[capLev]).capacity;
       		nextcapacity = capUgdData.capacity;
       		
       		ammoSpend.Text = Helper.intToStringNormalize(spendGold);
		}
		
		//换弹时间
		if(cbtLev < 10){
			cbtUgdData = (WepCbtUgdData)cbtInfo[cbtLev + 1];
			spendGold = cbtUgdData.gold;
			
			curchangeBltTime = ((WepCbtUgdData)cbtInfo[cbtLev]).changeBltTime;
       		nextchangeBltTime = cbtUgdData.changeBltTime;
       		
			reloadSpend.Text = Helper.intToStringNormalize(spendGold);
		}
	}
	
	virtual public void getWeaponInfo(){
		//初始化获取武器信息
		int weaponNum = ZPlayerPrefs.GetInt("SelectedPlayer");
		// SelectedPlayer picks one of six weapon tables and its three pref keys; purchase writes
		// back to the same keys. For any other value the table and levels keep their previous
		// contents.
		if(weaponNum ==1){
			wepInfo = GameData.LIGHTINGWEPINFO;
			dmgLev = ZPlayerPrefs.GetInt("LightingWeaponDmgLev");
			capLev = ZPlayerPrefs.GetInt("LightingWeaponCapLev");
			cbtLev = ZPlayerPrefs.GetInt("LightingWeaponCbtLev");
		   
			WeaponName = "Desert Eagle";
		}else if(weaponNum == 2){
			wepInfo = GameData.ICEWEPINFO;
			dmgLev = ZPlayerPrefs.GetInt("IceWeaponDmgLev");
			capLev = ZPlayerPrefs.GetInt("IceWeaponCapLev");
			cbtLev = ZPlayerPrefs.GetInt("IceWeaponCbtLev");
			
			WeaponName = "SVD";
		}else if(weaponNum == 3){
			wepInfo = GameData.BLIZZARDWEPINFO;
			dmgLev = ZPlayerPrefs.GetInt("BlizzardWeaponDmgLev");
			capLev = ZPlayerPrefs.GetInt("BlizzardWeaponCapLev");
			cbtLev = ZPlayerPrefs.GetInt("BlizzardWeaponCbtLev");
			
			WeaponName = "Chicago Typewriter";
		}else if(weaponNum == 4){
			wepInfo = GameData.THEONEWEPINFO;
			dmgLev = ZPlayerPrefs.GetInt("TheoneWeaponDmgLev");
			capLev = ZPlayerPrefs.GetInt("TheoneWeaponCapLev");
			cbtLev = ZPlayerPrefs.GetInt("TheoneWeaponCbtLev");
			
			WeaponName = "M4A1";
		}else if(weaponNum == 5){
			wepInfo = GameData.THEROCKWEPINFO;
			dmgLev = ZPlayerPrefs.GetInt("TherockWeaponDmgLev");
			capLev = ZPlayerPrefs.GetInt("TherockWeaponCapLev");
			cbtLev = ZPlayerPrefs.GetInt("TherockWeaponCbtLev");
			
			WeaponName = "Gatling";
		}else if(weaponNum == 6){
			wepInfo = GameData.RAINWEPINFO;
			dmgLev = ZPlayerPrefs.GetInt("RainWeaponDmgLev");
			capLev = ZPlayerPrefs.GetInt("RainWeaponCapLev");
			cbtLev = ZPlayerPrefs.GetInt("RainWeaponCbtLev");
			
			WeaponName = "Shotgun";
		}else{
			
		}
		
		// Split the weapon table into its three per-stat arrays indexed by level.
		dmgInfo = (UnityScript.Lang.Array)wepInfo[0];
		capInfo = (UnityScript.Lang.Array)wepInfo[1];
		cbtInfo = (UnityScript.Lang.Array)wepInfo[2];
		return;
	}
	
	public void Awake(){
		// Order matters: widgets must be found before any display write, and the levels and tables
		// must be loaded before the bars and prices are set.
		matchScreen();
		getButton();
		getWeaponInfo();
		getStore();
		setValueOfProgress(dmgLev,capLev,cbtLev);
		setStore();
		setSpend();
	} 
	
	public void Start(){
		// Panel visibility is set here, after Awake has loaded the levels.
		setUpGradeBtVisitable();
	}
	public void Update(){
		// A new WeaponController coroutine starts every frame for the current touch; the ones that
		// yield keep running in later frames alongside newer ones.
		StartCoroutine(WeaponController());
	}
	
	virtual public void setValueOfProgress(int DLever, int RLever, int SLever){
		// The damage bar shows progress within its current tier of ten: level 23 gives 3 and a
		// fill of 0.3, level 20 gives 0 and an empty bar, and only level 30 shows full. Capacity
		// and reload fill straight by level, so level 4 gives 0.4.
		if(DLever == 30)
			DLever = 10;
		else
			DLever%=10;
		damagePro.Value = DLever * 0.1f;
		ammoPro.Value = RLever * 0.1f;
		reloadPro.Value = SLever * 0.1f;
	}
	
	virtual public void ProgressAction(UIProgressBar progress, float value){
		//进度条增长
		progress.Value = progress.Value + value;
	}
	
	/// <summary>
	/// Hiding a capped stat's panel also deactivates its colliders, so the raycasts in
	/// WeaponController cannot hit it and its out-of-range next row is not looked up from a tap.
	/// </summary>
	virtual public void setUpGradeBtVisitable(){
		//设置按钮的visitable
		if(dmgLev >= 30)
			damagePanel.gameObject.SetActiveRecursively(false);
		else
			damagePanel.gameObject.SetActiveRecursively(true);
			
		if(capLev >= 10)
			ammoPanel.gameObject.SetActiveRecursively(false);
		else 
			ammoPanel.gameObject.SetActiveRecursively(true);
		if(cbtLev >= 10)
			reloadPanel.gameObject.SetActiveRecursively(false);
		else
			reloadPanel.gameObject.SetActiveRecursively(true);
	}
	
	
	/// <summary>
	/// Press look: the panel fades from white to grey over 0.1 s, every control and text inside
	/// scales from 1 to 1.2, and the text is tinted the same grey.
	/// </summary>
	virtual public void buttonPress(UIPanel p){
		//按钮动效 faceAlpha颜色
		EZPanelAction.AddFade(p, 0, 0.1f, new Color(1f, 1f, 1f, 1f), new Color(0.5f, 0.5f, 0.5f, 1f));
		Component[] a = p.gameObject.GetComponentsInChildren (typeof(AutoSpriteControlBase));
		foreach(AutoSpriteControlBase m in a){
			EZGUIHelper.AddTransitions(m.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.1f, new Vector3(1, 1, 1), new Vector3(1.2f, 1.2f, 1));
		}
		Component[] spriteText;
		spriteText = p.gameObject.GetComponentsInChildren(typeof(SpriteText));
		foreach(SpriteText st in spriteText){
			st.SetColor(new Color(0.5f, 0.5f, 0.5f, 1f));
			EZGUIHelper.AddTransitions(st.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.1f, new Vector3(1, 1, 1), new Vector3(1.2f, 1.2f, 1));
		}
	}
	/// <summary>
	/// Exact reverse of buttonPress, returning colour and scale to normal.
	/// </summary>
	virtual public void buttonRelease(UIPanel p){
		//按钮释放动效 faceAlpha颜色
		EZPanelAction.AddFade(p, 0, 0.1f, new Color(0.5f, 0.5f, 0.5f, 1f), new Color(1f, 1f, 1f, 1f));
		Component[] a = p.gameObject.GetComponentsInChildren (typeof(AutoSpriteControlBase));
		foreach(AutoSpriteControlBase m in a){
			EZGUIHelper.AddTransitions(m.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.1f, new Vector3(1.2f, 1.2f, 1), new Vector3(1, 1, 1));
		}
		Component[] spriteText;
		spriteText = p.gameObject.GetComponentsInChildren(typeof(SpriteText));
		foreach(SpriteText st in spriteText){
			st.SetColor(new Color(1f, 1f, 1f, 1f));
			EZGUIHelper.AddTransitions(st.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.1f, new Vector3(1.2f, 1.2f, 1), new Vector3(1, 1, 1));
		}
	}
	
	/// <summary>
	/// Handles one frame of the first touch as down, move and lift phases. The local yes is always
	/// true and is what the press flags are compared against.
	/// </summary>
	virtual public IEnumerator WeaponController(){
		//处理按下手柄
		bool yes = true;
        Ray ray = new Ray();
		RaycastHit hit = new RaycastHit();
		GameObject gameObject = null; 
		// Only the first touch is handled; with no touch the coroutine ends at once.
		if (Input.touchCount > 0) { //Works for all iphones
			Touch curTouch = Input.GetTouch(0);
			// Touches are cast from the GUI camera up to 800 units to find the widget hit.
			Camera guiCamera = (Camera)EVVERIACameraManager.getCamera(CameraName.GUICAMERA).GetComponent(typeof(Camera));
     		ray = guiCamera.ScreenPointToRay(new Vector3(curTouch.position.x, curTouch.position.y, 0f)); 
     		WeaponGuiScript guiObject = (WeaponGuiScript)GameObject.Find("WeaponGuiScript").GetComponent(typeof(WeaponGuiScript));
     		// Tutorial state is read each frame: at step 1 a damage purchase advances the
     		// tutorial, and a back tap while teaching sends step 3.
     		bool isTeaching = guiObject.getIsTeaching();
     		int step = guiObject.getStep();
			// On touch down, the hit widget's group is marked held and given the press look,
			// checked in the order damage, ammo, reload, then buy or OK; the not-pressed checks
			// keep the effect from repeating.
			if (curTouch.phase == TouchPhase.Began) {
				if(Physics.Raycast(ray, out hit,800f)){ 
	                gameObject = hit.collider.gameObject;
	                if(!isDamagePressed && (gameObject == damageBt.gameObject || gameObject == damageCoin.gameObject || gameObject == damageToken.gameObject || gameObject == damageSpend.gameObject)){
			                buttonPress(damagePanel);
			               	isDamagePressed = true;
		                }
		                else if(!isAmmoPressed && (gameObject == ammoBt.gameObject || gameObject == ammoCoin.gameObject || gameObject == ammoSpend.gameObject)){
			               	buttonPress(ammoPanel);
			               	isAmmoPressed = true;
		                }
		                else if(!isReloadPressed && (gameObject == reloadBt.gameObject || gameObject == reloadCoin.gameObject || gameObject == reloadSpend.gameObject)){
			               	buttonPress(reloadPanel);
			               	isReloadPressed = true;
		                }
		                else if(!isOkPressed && (gameObject == buyBt.gameObject || gameObject == okBt.gameObject)){
		                	buttonPress(buttonPanel);
		                	isOkPressed = true;
		                }
	            }
			}else if(curTouch.phase == TouchPhase.Moved){
				
				// If the finger slides off the held group onto another collider, or off every
				// collider, the group is released without acting, so lifting later does nothing.
				if(Physics.Raycast(ray, out hit,800f)){ 
	                gameObject = hit.collider.gameObject;
	                if(isDamagePressed == yes && gameObject != damageBt.gameObject && gameObject != damageCoin.gameObject && gameObject != damageToken.gameObject && gameObject != damageSpend.gameObject){
			            buttonRelease(damagePanel);
			            isDamagePressed = false;
		            }else if(isAmmoPressed == yes && gameObject != ammoBt.gameObject && gameObject != ammoCoin.gameObject && gameObject != ammoSpend.gameObject){
			            buttonRelease(ammoPanel);
			            isAmmoPressed = false;
		            }else if(isReloadPressed == yes && gameObject != reloadBt.gameObject && gameObject != reloadCoin.gameObject && gameObject != reloadSpend.gameObject){
			            buttonRelease(reloadPanel);
			            isReloadPressed = false;
		            }else if(isOkPressed == yes && gameObject != buyBt.gameObject && gameObject != okBt.gameObject){
			            buttonRelease(buttonPanel);
			            isOkPressed = false;
		            }
	            }else{
	            	if(isDamagePressed == yes){
			            buttonRelease(damagePanel);
			            isDamagePressed = false;
		            }else if(isAmmoPressed == yes){
			            buttonRelease(ammoPanel);
			            isAmmoPressed = false;
		            }else if(isReloadPressed == yes){
			            buttonRelease(reloadPanel);
			            isReloadPressed = false;
		            }else if(isOkPressed == yes){
			            buttonRelease(buttonPanel);
			            isOkPressed = false;
		            }
	            }
			}else if(curTouch.phase == TouchPhase.Ended){
				// On lift, back is checked first; otherwise an upgrade or OK action fires only if
				// the finger ends on the same group it pressed.
				if(Physics.Raycast(ray, out hit,800f)){
					gameObject = hit.collider.gameObject;
					// Back is ignored during the one second after the store shortcuts.
					if(gameObject == BackButton.gameObject && canBackPressed == yes){
						ZPlayerPrefs.Save();
						EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playMetalBtnClip");
						if(isTeaching == yes)
							SendMessage("teachFlow",3);
						// In the weapon flow the screen returns to the choose flow. In the two
						// battle flows the screen is destroyed, the player's weapon parameters and
						// textures are reapplied, the battle HUD balances are refreshed from
						// prefs, and the battle resumes.
						if(((Flow)EVVERIAFlowManager.getCurFlow().GetComponent("Flow")).getFlowName() == FlowName.WEAPONFLOW){
							EVVERIAFlowManager.getCurFlow().SendMessage("goChooseFlow");	
						}else if(((Flow)EVVERIAFlowManager.getCurFlow().GetComponent("Flow")).getFlowName() == FlowName.BTLCLGFLOW){
							SendMessage("teachFlow",3);
							EVVERIAFlowManager.getCurFlow().SendMessage("dstyWeaponGui");
							((Player)EVVERIAPlayerManager.getCurPlayer().GetComponent("Player")).setWeaponParam();
							EVVERIAPlayerManager.getCurPlayer().BroadcastMessage("setWepTex");
							EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("showCoins", ZPlayerPrefs.GetFloat("Gold"));
							EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("showToken", ZPlayerPrefs.GetFloat("Token"));
							EVVERIAFlowManager.getCurFlow().SendMessage("battleResume");
						}else if(((Flow)EVVERIAFlowManager.getCurFlow().GetComponent("Flow")).getFlowName() == FlowName.KILLSHEEPFLOW){
							SendMessage("teachFlow",3);
							EVVERIAFlowManager.getCurFlow().SendMessage("dstyWeaponGui");
							((Player)EVVERIAPlayerManager.getCurPlayer().GetComponent("Player")).setWeaponParam();
							EVVERIAPlayerManager.getCurPlayer().BroadcastMessage("setWepTex");
							EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("showCoins", ZPlayerPrefs.GetFloat("Gold"));
							EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("showToken", ZPlayerPrefs.GetFloat("Token"));
							EVVERIAFlowManager.getCurFlow().SendMessage("battleResume");
						}
					}else{
						if(isDamagePressed == yes && (gameObject == damageBt.gameObject || gameObject == damageCoin.gameObject || gameObject == damageToken.gameObject || gameObject == damageSpend.gameObject)){
			                	buttonRelease(damagePanel);
			                	isDamagePressed = false;
			                	if(!isDmgUgding){
			                		isDmgUgding = true;
									UpGradeType = "Damage";
					                // Price comes from the next damage row; a zero gold price
					                // means this upgrade is paid in tokens instead.
					                dmgUgdData = (WepDmgUgdData)dmgInfo[dmgLev + 1];
					                spendGold = dmgUgdData.gold;
					                spendToken = dmgUgdData.token;
					                if(spendGold != 0){
										// If affordable, purchase does the charge; if short, a
										// confirm popup opens and buyType records which currency
										// was short for the OK button. Example: 120 gold against a
										// price of 200 opens the confirm with buyType 0.
										if(gold >= spendGold){
											StartCoroutine(purchase());
											// A successful damage purchase advances the tutorial
											// only at step 1.
											if(step == 1)
												SendMessage("teachFlow",2);
										}else{
											SendMessage("showWeaponConfirm", "金币不足，想要更多金币吗？");
											buyType = 0;
										}
									}else{
										if(token >= spendToken){
											StartCoroutine(purchase());
											if(step == 1)
												SendMessage("teachFlow",2);
										}else{
											SendMessage("showWeaponConfirm", "钻石不足，想要更多钻石吗？");
											buyType = 1;
										}
									}
			                		isDmgUgding = false;
			                	}
		                }
		                else if(isAmmoPressed == yes && (gameObject == ammoBt.gameObject || gameObject == ammoCoin.gameObject || gameObject == ammoSpend.gameObject)){
		                	
			               	buttonRelease(ammoPanel);
			               	isAmmoPressed = false;
			               	if(!isCapUgding){
			               		isCapUgding = true;
			               		// Capacity and reload upgrades are paid only in gold.
			               		UpGradeType = "Range";
				               	capUgdData = (WepCapUgdData)capInfo[capLev + 1];
				               	spendGold = capUgdData.gold;
				               	if(gold >= spendGold)
									StartCoroutine(purchase());
								else {
								    SendMessage("showWeaponConfirm", "金币不足，想要更多金币吗？");
								    buyType = 0;
								}
			               		isCapUgding = false;
			               	}
			             }
		                else if(isReloadPressed == yes && (gameObject == reloadBt.gameObject || gameObject == reloadCoin.gameObject || gameObject == reloadSpend.gameObject)){
		                	
			               	buttonRelease(reloadPanel);
			               	isReloadPressed = false;
			               	if(!isCbtUgding){
			               		isCbtUgding = true;
			               		UpGradeType = "Speed";
				               	cbtUgdData = (WepCbtUgdData)cbtInfo[cbtLev + 1];
				               	spendGold = cbtUgdData.gold;
				               	if(gold >= spendGold)
									StartCoroutine(purchase());
								else {
                                    SendMessage("showWeaponConfirm", "金币不足，想要更多金币吗？");
								    buyType = 0;
								}
			               		isCbtUgding = false;
			               	}
		                }
			            else if(isOkPressed == yes && (gameObject == buyBt.gameObject || gameObject == okBt.gameObject)){
			                // Prefs are saved before going to the store; the 0.2 s wait lets the
			                // release effect play before the popup closes.
			                ZPlayerPrefs.Save();
			                buttonRelease(buttonPanel);
			                yield return new WaitForSeconds(0.2f);
			                isOkPressed = false;
			                EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playMetalBtnClip");
			                SendMessage("dismissWeaponConfirm");
			                // buyType 0 opens the store on page 2 and 1 on page 3; -1 only closes
			                // the popup.
			                switch(buyType){
				                case 0:
				                	EVVERIAFlowManager.getCurFlow().SendMessage("createStoreGui", 2);
					                break;
				                case 1:
				                	EVVERIAFlowManager.getCurFlow().SendMessage("createStoreGui", 3);
					                break;
				                
			                }
		                }
		                else
			                if(gameObject == closeBt.gameObject){
				                // Close saves prefs and dismisses the popup without opening the
				                // store.
				                ZPlayerPrefs.Save();
				                EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playWinCloseClip");
			                	SendMessage("dismissWeaponConfirm");
		                	}else if(gameObject == goldBt.gameObject){
			                	ZPlayerPrefs.Save();
			                	// Back is blocked for one second while the store opens; the gold
			                	// and token buttons open store pages 2 and 3.
			                	canBackPressed = false;
			                	EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playMetalBtnClip");
			                	EVVERIAFlowManager.getCurFlow().SendMessage("createStoreGui", 2);
				                yield return new WaitForSeconds(1);
				                canBackPressed = true;
		                	}else if(gameObject == tokenBt.gameObject){
			                	ZPlayerPrefs.Save();
			                	canBackPressed = false;
			                	EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playMetalBtnClip");
			                	EVVERIAFlowManager.getCurFlow().SendMessage("createStoreGui", 3);
				                yield return new WaitForSeconds(1);
				                canBackPressed = true;
		                	}else if(isDamagePressed == yes){
			                	buttonRelease(damagePanel);
			                	isDamagePressed = false; 
		                	}else if(isAmmoPressed == yes){
			               		buttonRelease(ammoPanel);
			               		isAmmoPressed = false;
		                	}else if(isReloadPressed == yes){
			               		buttonRelease(reloadPanel);
			               		isReloadPressed = false;
		                	}else if(isOkPressed == yes){
			               		buttonRelease(buttonPanel);
			               		isOkPressed = false;
		                	}
					}
	            }else{
	            	// A lift over no collider just releases whichever group was held.
	            	if(isDamagePressed == yes){
			            buttonRelease(damagePanel);
			            isDamagePressed = false;
		            }else if(isAmmoPressed == yes){
			            buttonRelease(ammoPanel);
			            isAmmoPressed = false;
		            }else if(isReloadPressed == yes){
			            buttonRelease(reloadPanel);
			            isReloadPressed = false;
		            }else if(isOkPressed == yes){
			            buttonRelease(buttonPanel);
			            isOkPressed = false;
		            }
	            }
			}
		}
	}
	
	/// <summary>
	/// Deducts the cost, raises one level, stores the levels and then refreshes the screen. The
	/// effect coroutine receives the new level.
	/// </summary>
	virtual public IEnumerator purchase(){
		// UpGradeType and the spend fields must already be set by the tap handler; purchase reads
		// them instead of taking arguments.
		WeaponGuiScript wepGuiScript = (WeaponGuiScript)gameObject.GetComponent(typeof(WeaponGuiScript));
         switch(UpGradeType){
         	case "Damage":
         		// The effect receives the level being reached; a damage upgrade charges tokens
         		// only when its gold price is 0, matching setSpend.
         		wepGuiScript.StartCoroutine(wepGuiScript.upGradeEffect(dmgLev + 1, "Damage"));
         		if(spendGold != 0){
         			gold -= spendGold;
					ZPlayerPrefs.SetFloat("Gold", gold);
         		}else{
         			token -= spendToken;
					ZPlayerPrefs.SetFloat("Token", token);
         		}
				dmgLev++;
         		break;
         	case "Range":
         		wepGuiScript.StartCoroutine(wepGuiScript.upGradeEffect(capLev + 1, "Ammo"));
         		gold -= spendGold;
				ZPlayerPrefs.SetFloat("Gold", gold);
				capLev++;
         		break;
         	case "Speed":
         		wepGuiScript.StartCoroutine(wepGuiScript.upGradeEffect(cbtLev + 1, "reload"));
         		gold -= spendGold;
				ZPlayerPrefs.SetFloat("Gold", gold);
				cbtLev++;
         		break;
         	default:
         		break;
         }
		//升完级后进度条数据存储
		int weaponNum = ZPlayerPrefs.GetInt("SelectedPlayer");
		// All three levels are saved under the selected weapon's keys, the same ones getWeaponInfo
		// reads; purchase itself never calls ZPlayerPrefs.Save, which the screen's exit taps do.
		if(weaponNum ==1){
			ZPlayerPrefs.SetInt("LightingWeaponDmgLev",dmgLev);
			ZPlayerPrefs.SetInt("LightingWeaponCapLev",capLev);
			ZPlayerPrefs.SetInt("LightingWeaponCbtLev",cbtLev);
		}else if(weaponNum == 2){
			ZPlayerPrefs.SetInt("IceWeaponDmgLev",dmgLev);
			ZPlayerPrefs.SetInt("IceWeaponCapLev",capLev);
			ZPlayerPrefs.SetInt("IceWeaponCbtLev",cbtLev);
		}else if(weaponNum == 3){
			ZPlayerPrefs.SetInt("BlizzardWeaponDmgLev",dmgLev);
			ZPlayerPrefs.SetInt("BlizzardWeaponCapLev",capLev);
			ZPlayerPrefs.SetInt("BlizzardWeaponCbtLev",cbtLev);
		}else if(weaponNum == 4){
			ZPlayerPrefs.SetInt("TheoneWeaponDmgLev",dmgLev);
			ZPlayerPrefs.SetInt("TheoneWeaponCapLev",capLev);
			ZPlayerPrefs.SetInt("TheoneWeaponCbtLev",cbtLev);
		}else if(weaponNum == 5){
			ZPlayerPrefs.SetInt("TherockWeaponDmgLev",dmgLev);
			ZPlayerPrefs.SetInt("TherockWeaponCapLev",capLev);
			ZPlayerPrefs.SetInt("TherockWeaponCbtLev",cbtLev);
		}else if(weaponNum == 6){
			ZPlayerPrefs.SetInt("RainWeaponDmgLev",dmgLev);
			ZPlayerPrefs.SetInt("RainWeaponCapLev",capLev);
			ZPlayerPrefs.SetInt("RainWeaponCbtLev",cbtLev);
		}else{
			
		}
         // Reaching damage level 10 or 20 completes a tier: the bar is shown full and the tier
         // effect plays before the refresh below resets it. Example: going from 9 to 10 fills the
         // bar to 1.0, then setValueOfProgress gives 10 % 10 = 0 and the bar empties.
         if(UpGradeType == "Damage")
			if(dmgLev == 10 || dmgLev == 20){
				damagePro.Value = 1f;
				yield return new WaitForSeconds(0.5f);//延迟
				showDmgBarEff();
				yield return new WaitForSeconds(1f);
			}//满了则有等待，使效果更明显
		// On a tier change this runs only after the 1.5 s of waits; the levels are already saved
		// above, so leaving the screen meanwhile keeps the upgrade.
		setValueOfProgress(dmgLev,capLev,cbtLev);
		// Refresh in the same order as Awake: balances from prefs, next prices, then panel
		// visibility, so a stat that just hit its cap disappears.
		setStore();
		setSpend();
        setUpGradeBtVisitable();
		// Weapon textures are updated by a broadcast to the screen's root object, found by its
		// instance name.
		GameObject.Find("WeaponGui(Clone)").BroadcastMessage("setWepTex");
	}
    virtual public void Main() {}
}
