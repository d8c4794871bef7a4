/*
 * Drives the hero-select screen from touch input. Each frame, Update starts buttonAction, which
 * casts a ray through the first touch from the GUI camera and follows a press from Began through
 * Moved to Ended. The held control's name is kept in pressName and a tapped hero item in
 * charactSelect, so an action fires only when the finger lifts on the control it went down on.
 * Unlocking takes two steps that share state: UnlockCharacter sets spendGold, isGoStore and
 * tokenTag and opens a confirm popup, then the Buy release either calls unlockDataControl or sends
 * the player to the store. Gold, unlock flags, SelectedPlayer and the tutorial flag ChooseTeaching
 * are all read from and written to ZPlayerPrefs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayerSelectAction : MonoBehaviour
{
	private UIPanel buttonPanel;
	private UIPanel selectPanel;
	private UIButton backBt;
	private UIButton storeBt;
	private UIButton selectBt;
	private UIButton buyCharactBt;
	private UIButton upGradeBt;
	private UIButton upGradeFrame;
	private UIButton buyBt;
	private UIButton closeBt;
	private UIButton coin;
	private UIButton okBt;
	private GameObject rain;
	private UIButton rainLock;
	private GameObject theOne;
	private UIButton theOneLock;
	private GameObject ice;
	private UIButton iceLock;
	private GameObject blizzard;
	private UIButton blizzardLock;
	private GameObject lighting;
	private UIButton lightingLock;
	private GameObject therock;
	private UIButton therockLock;
	private UIButton goldBt;
	private UIButton tokenBt;
	private float velocity;
	private float timeTouchEnd;
	private float inertiaDuration=0.5f;
	private Vector2 lastDeltaPos=new Vector2(0f,0f);
	private float heightRate;
	private float widthRate;
	private bool isMove;
	/// <summary>
	/// True while the open popup is the short-of-gold one, so Buy and OK lead to the store instead
	/// of unlocking.
	/// </summary>
	private bool isGoStore;
	/// <summary>
	/// Price chosen by UnlockCharacter and later subtracted by unlockDataControl; set to 0 when
	/// gold was short.
	/// </summary>
	private int spendGold;
	private int spendToken;
	/// <summary>
	/// Set to "token" only by the hero-6 short-of-gold branch of UnlockCharacter; Buy and OK then
	/// open store flow 3 instead of 2.
	/// </summary>
	private string tokenTag;
	/// <summary>
	/// Hero item touched at Began; any Moved frame resets it to NONE, so dragging cancels a hero
	/// tap.
	/// </summary>
	private PlayerName charactSelect=PlayerName.NONE;
	/// <summary>
	/// Control currently held down, written at Began and cleared when the finger leaves it or
	/// lifts; Ended acts only when it matches the control under the finger.
	/// </summary>
	private string pressName="";
	/// <summary>
	/// Fetched again from this object on every touch frame; the tutorial checks call getTeachStep
	/// and setTeachStep on it.
	/// </summary>
	public PlayerSelectScript go;

	/// <summary>
	/// Controls are looked up here, before any Update, because buttonAction compares every hit
	/// against these fields.
	/// </summary>
	public virtual void Awake()
	{
		matchScreen();
		getItems();
	}

	// Update is called once per frame
	public virtual void Update()
	{		
		// A new buttonAction coroutine starts each frame; one that reaches a wait keeps running on
		// its own while later frames start others.
		StartCoroutine(buttonAction());
	}

	public virtual void matchScreen()
	{
		// Ratios of the real screen to the design size in GameData; a screen twice the design
		// width gives widthRate 2.
		widthRate=Screen.width/GameData.SCREENWIDTH;
		heightRate=Screen.height/GameData.SCREENHEIGHT;		
	}

	/// <summary>
	/// Binds each field to its scene object by name. GameObject.Find returns null for a missing or
	/// inactive object, and the GetComponent call on it then throws, so all these objects must be
	/// active when Awake runs.
	/// </summary>
	public virtual void getItems()
	{
		buttonPanel=(GameObject.Find("ChoosePopButtonPanel").GetComponent(typeof(UIPanel)) as UIPanel);
		selectPanel=(GameObject.Find("ChooseSelectPanel").GetComponent(typeof(UIPanel)) as UIPanel);
		backBt=(GameObject.Find("ChooseBackBt").GetComponent(typeof(UIButton)) as UIButton);
		storeBt=(GameObject.Find("ChooseStoreBt").GetComponent(typeof(UIButton)) as UIButton);
		selectBt=(GameObject.Find("ChooseSelectBt").GetComponent(typeof(UIButton)) as UIButton);

		buyCharactBt=(GameObject.Find("ChooseBuyBt").GetComponent(typeof(UIButton)) as UIButton);
		upGradeBt=(GameObject.Find("ChooseUpGradeBt").GetComponent(typeof(UIButton)) as UIButton);
		upGradeFrame=(GameObject.Find("ChooseUpGradeFrame").GetComponent(typeof(UIButton)) as UIButton);
		
		goldBt=(GameObject.Find("ChooseGoldBt").GetComponent(typeof(UIButton)) as UIButton);		
		tokenBt=(GameObject.Find("ChooseTokenBt").GetComponent(typeof(UIButton)) as UIButton);
		buyBt=(GameObject.Find("ChoosePopBuy").GetComponent(typeof(UIButton)) as UIButton);
		closeBt=(GameObject.Find("ChoosePopClose").GetComponent(typeof(UIButton)) as UIButton);
		coin=(GameObject.Find("ChoosePopCoin").GetComponent(typeof(UIButton)) as UIButton);
		okBt=(GameObject.Find("ChoosePopOk").GetComponent(typeof(UIButton)) as UIButton);

	}

	/// <summary>
	/// Gives a panel its held look over 0.1 seconds: the panel fades from white to mid grey, each
	/// child control and text scales from 1 to 1.2, and texts turn grey. buttonRelease plays the
	/// reverse, so each press needs one matching release or the panel stays grey and enlarged.
	/// </summary>
	public virtual void buttonPress(UIPanel p)
	{		
		EZPanelAction.AddFade(p,0f,0.1f,new Color(1f,1f,1f,1.0f),new Color(0.5f,0.5f,0.5f,1.0f));
		Component[] controls=p.gameObject.GetComponentsInChildren<AutoSpriteControlBase>();
		foreach(AutoSpriteControlBase item in controls)
		{
			EZGUIHelper.AddTransitions(item.gameObject,EZAnimation.ANIM_TYPE.Scale,0,0.1f,new Vector3(1f,1f,1f),new Vector3(1.2f,1.2f,1f));
		}
		
		Component[] texts=p.gameObject.GetComponentsInChildren<SpriteText>();
		foreach(SpriteText item in texts)
		{
			item.SetColor(new Color(0.5f,0.5f,0.5f,1.0f));
			EZGUIHelper.AddTransitions(item.gameObject,EZAnimation.ANIM_TYPE.Scale,0,0.1f,new Vector3(1f,1f,1f),new Vector3(1.2f,1.2f,1f));	
		}		
	}

	/// <summary>
	/// Reverse of buttonPress: grey back to white and 1.2 back to 1 over 0.1 seconds.
	/// </summary>
	public virtual void buttonRelease(UIPanel p)
	{
		EZPanelAction.AddFade(p,0f,0.1f,new Color(0.5f,0.5f,0.5f,1.0f),new Color(1f,1f,1f,1.0f));
		Component[] controls=p.gameObject.GetComponentsInChildren<AutoSpriteControlBase>();
		foreach(AutoSpriteControlBase item in controls)
		{
			EZGUIHelper.AddTransitions(item.gameObject,EZAnimation.ANIM_TYPE.Scale,0,0.1f,new Vector3(1.2f,1.2f,1f),new Vector3(1f,1f,1f));
		}

		Component[] texts=p.gameObject.GetComponentsInChildren<SpriteText>();
		foreach(SpriteText item in texts)
		{
			item.SetColor(new Color(1f,1f,1f,1f));
			EZGUIHelper.AddTransitions(item.gameObject,EZAnimation.ANIM_TYPE.Scale,0,0.1f,new Vector3(1.2f,1.2f,1f),new Vector3(1f,1f,1f));	
		}
	}

	/// <summary>
	/// Handles only the first touch, and only when the ray hits a collider within 800 units. A
	/// touch over empty space changes no state, so a press that ends off every collider stays in
	/// pressName until the next Began with a hit overwrites it.
	/// </summary>
	public virtual IEnumerator buttonAction()
	{
		bool check=true;
		Ray ray=new Ray();
		RaycastHit hit=new RaycastHit();
		GameObject gameObejct=null;
		if(Input.touchCount>0)
		{	
			Touch tou=new Touch();			
			Camera guiCamera=(EVVERIACameraManager.getCamera(CameraName.GUICAMERA).GetComponent(typeof(Camera)) as Camera);
			tou=Input.GetTouch(0);
			go=(this.gameObject.GetComponent(typeof(PlayerSelectScript)) as PlayerSelectScript);
			if(tou.phase==TouchPhase.Began)
			{
				ray=guiCamera.ScreenPointToRay(new Vector3(tou.position.x,tou.position.y,0f));
				if(Physics.Raycast(ray,out hit, 800))
				{
					gameObejct=hit.collider.gameObject;
					charactSelect=PlayerName.NONE;
					// Select also works during the tutorial, but only at teach step 3, which the
					// Buy release sets. Every other button except Buy waits for ChooseTeaching to
					// be 1.
					if(gameObejct==selectBt.gameObject&&(ZPlayerPrefs.GetInt("ChooseTeaching")==1||go.getTeachStep()==3))
					{
						buttonPress(selectPanel);
						pressName="Select";
					}
					else if(gameObejct==buyCharactBt.gameObject&&ZPlayerPrefs.GetInt("ChooseTeaching")==1)
					{			
						buttonPress(selectPanel);
						pressName="BuyCharact";
					
					}
					else if(gameObejct==buyBt.gameObject)
					{
						// Buy has no tutorial gate, so the unlock popup opened during the tutorial
						// can be confirmed.
						buttonPress(buttonPanel);
						pressName="Buy";
					}
					else if(gameObejct==okBt.gameObject&&ZPlayerPrefs.GetInt("ChooseTeaching")==1)
					{
						buttonPress(buttonPanel);
						pressName="OK";
					}					
					else if(gameObejct==storeBt.gameObject&&ZPlayerPrefs.GetInt("ChooseTeaching")==1)
					{
						// Store, upgrade, back, gold and token only record the press and get no
						// press visuals, so no panel is released for them later.
						pressName="Store";
					}
					else if(gameObejct==upGradeBt.gameObject&&ZPlayerPrefs.GetInt("ChooseTeaching")==1)
					{
						pressName="UpGradeBt";
					}
					else if(gameObejct==upGradeFrame.gameObject&&upGradeBt.gameObject.active==true&&ZPlayerPrefs.GetInt("ChooseTeaching")==1)
					{
						// The frame counts as a button only while the upgrade button itself is
						// active.
						pressName="UpGradeFrame";
					}
					else if(gameObejct==backBt.gameObject&&ZPlayerPrefs.GetInt("ChooseTeaching")==1)
					{
						pressName="Back";
					}
					else if(gameObejct==goldBt.gameObject&&ZPlayerPrefs.GetInt("ChooseTeaching")==1)
					{
						pressName="GoldBt";
					}		
					else if(gameObejct==tokenBt.gameObject&&ZPlayerPrefs.GetInt("ChooseTeaching")==1)
					{
						pressName="TokenBt";
					}					
					else if(gameObejct==GameObject.Find("LightingItem(Clone)"))
					{
						// Hero items are matched to scene clones by name; a hero tap clears
						// pressName so no button action can fire on its release.
						charactSelect=PlayerName.LIGHTING;
						pressName="";
					
					}					
					else if(gameObejct==GameObject.Find("RainItem(Clone)"))
					{
						charactSelect=PlayerName.RAIN;
						pressName="";
					}
					else if(gameObejct==GameObject.Find("IceItem(Clone)"))
					{
						charactSelect=PlayerName.ICE;
						pressName="";
					}					
					else if(gameObejct==GameObject.Find("BlizzardItem(Clone)"))
					{
						charactSelect=PlayerName.BLIZZARD;
						pressName="";
					}
					else if(gameObejct==GameObject.Find("TherockItem(Clone)"))
					{
						charactSelect=PlayerName.THEROCK;
						pressName="";
					}
					else if(gameObejct==GameObject.Find("TheoneItem(Clone)"))
					{
						charactSelect=PlayerName.THEONE;
						pressName="";
					}
					else {pressName="";}
				}
			}
			else if(tou.phase==TouchPhase.Moved)
			{
				// Any finger movement cancels a hero tap, even if the finger stays on the item.
				charactSelect=PlayerName.NONE;
				ray=guiCamera.ScreenPointToRay(new Vector3(tou.position.x,tou.position.y,0f));
				
				if(Physics.Raycast(ray,out hit, 800))
				{
					gameObejct=hit.collider.gameObject;
					// Once the finger slides off the held control, the press is dropped and panel
					// buttons are released; sliding back on does not restore it.
					if(gameObejct!=selectBt.gameObject&&pressName=="Select")
					{
						buttonRelease(selectPanel);
						pressName="";
					}
					else if(gameObejct!=buyCharactBt.gameObject&&pressName=="BuyCharact")
					{
						buttonRelease(selectPanel);
						pressName="";
				
					}
					else if(gameObejct!=buyBt.gameObject&&pressName=="Buy")
					{
						buttonRelease(buttonPanel);
						pressName="";
					}	
					else if(gameObejct!=okBt.gameObject&&pressName=="OK")
					{
						buttonRelease(buttonPanel);
						pressName="";
					}			
					else if(gameObejct!=storeBt.gameObject&&pressName=="Store")
					{
						pressName="";
					}					
					else if(gameObejct!=upGradeBt.gameObject&&pressName=="UpGradeBt")
					{
						pressName="";
					}
					else if(gameObejct!=upGradeFrame.gameObject&&upGradeBt.gameObject.active==true&&pressName=="UpGradeFrame")
					{
						pressName="";
					}
					else if(gameObejct!=backBt.gameObject&&pressName=="Back")
					{
						pressName="";
					}				
					else if(gameObejct!=goldBt.gameObject&&pressName=="GoldBt")
					{
						pressName="";
					}		
					else if(gameObejct!=tokenBt.gameObject&&pressName=="TokenBt")
					{
						pressName="";
					}
				}
			}
			else if(tou.phase==TouchPhase.Ended)
			{
				// An action runs only when the finger lifts over the control it went down on,
				// checked by pairing the hit object with pressName.
				ray=guiCamera.ScreenPointToRay(new Vector3(tou.position.x,tou.position.y,0f));
				if(Physics.Raycast(ray,out hit, 800))
				{
					gameObejct=hit.collider.gameObject;
					if(gameObejct==backBt.gameObject&&pressName=="Back")
					{
						pressName="";
						EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playMetalBtnClip");
						EVVERIAFlowManager.getCurFlow().SendMessage("goCoverFlow");
					}			
					else if(gameObejct==storeBt.gameObject&&pressName=="Store")
					{
						pressName="";
						EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playMetalBtnClip");
						// The store flow gets 1 from the store button, 2 from gold and 3 from
						// token.
						EVVERIAFlowManager.getCurFlow().SendMessage("goStoreFlow",1);
					}					
					else if(gameObejct==goldBt.gameObject&&pressName=="GoldBt")
					{
						pressName="";
						EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playMetalBtnClip");
						EVVERIAFlowManager.getCurFlow().SendMessage("goStoreFlow",2);
					}		
					else if(gameObejct==tokenBt.gameObject&&pressName=="TokenBt")
					{
						pressName="";
						EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playMetalBtnClip");
						EVVERIAFlowManager.getCurFlow().SendMessage("goStoreFlow",3);
					}
					else if(gameObejct==selectBt.gameObject&&pressName=="Select")
					{
						pressName="";
						// Finishing Select during the tutorial ends it: ChooseTeaching becomes 1
						// and step 4 starts before select() checks whether the hero is unlocked.
						if(ZPlayerPrefs.GetInt("ChooseTeaching")==0)
						{
							ZPlayerPrefs.SetInt("ChooseTeaching",1);
							go.StartCoroutine(go.setTeachStep(4));
						}
						buttonRelease(selectPanel);
						EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playMetalBtnClip");
						StartCoroutine(select());
					}
					else if(gameObejct==buyCharactBt.gameObject&&pressName=="BuyCharact")
					{
						buttonRelease(selectPanel);
						pressName="";
						// Opens the confirm popup for the hero in SelectedPlayer; the Buy branch
						// below completes the purchase.
						UnlockCharacter();
					}
					else if(gameObejct==upGradeBt.gameObject&&pressName=="UpGradeBt")
					{
						pressName="";
						EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playPlaticBtnClip");
						// The upgrade button and its frame both lead to the weapon flow after a
						// 0.1 second delay.
						yield return new WaitForSeconds(0.1f);
						EVVERIAFlowManager.getCurFlow().SendMessage("goWeaponFlow");
					}
					else if(gameObejct==upGradeFrame.gameObject&&upGradeBt.gameObject.active==true&&pressName=="UpGradeFrame")
					{
						pressName="";
						EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playPlaticBtnClip");
						yield return new WaitForSeconds(0.1f);
						EVVERIAFlowManager.getCurFlow().SendMessage("goWeaponFlow");
					}
					else if(gameObejct==closeBt.gameObject&&ZPlayerPrefs.GetInt("ChooseTeaching")==1)
					{
						// Close needs no matching press, only a finished tutorial; it dismisses
						// the popup and clears the store route.
						EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playWinCloseClip");
						yield return new WaitForSeconds(0.1f);
						SendMessage("dismissChooseConfirm");
						isGoStore=false;
					}
					else if(gameObejct==buyBt.gameObject&&pressName=="Buy")
					{		
						buttonRelease(buttonPanel);
						EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playMetalBtnClip");
						// In the tutorial, confirming Buy moves to step 3, which unlocks the
						// Select button.
						if(ZPlayerPrefs.GetInt("ChooseTeaching")==0)
						{
							go.StartCoroutine(go.setTeachStep(3));
						}						
						// isGoStore picks the route. When false, the popup is dismissed and gold
						// is charged and the hero unlocked. When true, the player goes to the
						// store.
						if(isGoStore==false)
						{						
							EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playWinCloseClip");
							SendMessage("dismissChooseConfirm");
							yield return new WaitForSeconds(0.4f);
							pressName="";
							// Runs 0.4 seconds after the dismiss message, using spendGold as
							// UnlockCharacter last set it.
							unlockDataControl();

						}	
						else
						{
							yield return new WaitForSeconds(0.2f);
							pressName="";
							// tokenTag "token" (hero 6 short of gold) opens store flow 3; any
							// other value opens flow 2.
							if(tokenTag=="token")EVVERIAFlowManager.getCurFlow().SendMessage("goStoreFlow",3);
							else EVVERIAFlowManager.getCurFlow().SendMessage("goStoreFlow",2);
						}
					}
					else if(gameObejct==okBt.gameObject&&pressName=="OK")
					{
						pressName="";
						buttonRelease(buttonPanel);
						EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playMetalBtnClip");
						// OK goes to the store only after a short-of-gold popup; otherwise it just
						// releases the panel.
						if(isGoStore==true)
						{
							yield return new WaitForSeconds(0.2f);
							if(tokenTag=="token")EVVERIAFlowManager.getCurFlow().SendMessage("goStoreFlow",3);
							else EVVERIAFlowManager.getCurFlow().SendMessage("goStoreFlow",2);
						}
					}		
					else if(gameObejct==GameObject.Find("LightingItem(Clone)")&&charactSelect==PlayerName.LIGHTING)
					{
						// Lighting differs from the other heroes. When unlocked it needs
						// SelectedPlayer 1 and a finished tutorial to enter the map. When locked
						// during the tutorial, it becomes the selected hero, teach step 2 starts
						// and its unlock popup opens.
						if(ZPlayerPrefs.GetInt("LightingUnlock")==1)
						{
							if(ZPlayerPrefs.GetInt("SelectedPlayer")==1&&ZPlayerPrefs.GetInt("ChooseTeaching")==1)EVVERIAFlowManager.getCurFlow().SendMessage("goMapFlow");
						}
						else
						{
							if(ZPlayerPrefs.GetInt("ChooseTeaching")==0)
							{
								ZPlayerPrefs.SetInt("SelectedPlayer",1);
								go.StartCoroutine(go.setTeachStep(2));
								UnlockCharacter();
								Debug.Log("teach unlock lighting");
							}						
						}
					}
					else if(gameObejct==GameObject.Find("RainItem(Clone)")&&charactSelect==PlayerName.RAIN)
					{
						// The other heroes go to the map only if the tapped item already matches
						// the SelectedPlayer index (6 here) and its unlock flag is 1; this code
						// never changes SelectedPlayer for them.
						if(ZPlayerPrefs.GetInt("SelectedPlayer")==6)
						{
							if(ZPlayerPrefs.GetInt("RainUnlock")==1)
							{
								EVVERIAFlowManager.getCurFlow().SendMessage("goMapFlow");
							}					
						}	
					}
					else if(gameObejct==GameObject.Find("IceItem(Clone)")&&charactSelect==PlayerName.ICE)
					{
						if(ZPlayerPrefs.GetInt("SelectedPlayer")==2)
						{
							if(ZPlayerPrefs.GetInt("IceUnlock")==1)
							{
								// The hero's new marker is cleared on the way into the map.
								if(ZPlayerPrefs.GetInt("IceShowNew")==1)ZPlayerPrefs.SetInt("IceShowNew",0);
								EVVERIAFlowManager.getCurFlow().SendMessage("goMapFlow");
							}					
						}
					}
					else if(gameObejct==GameObject.Find("BlizzardItem(Clone)")&&charactSelect==PlayerName.BLIZZARD)
					{
						if(ZPlayerPrefs.GetInt("SelectedPlayer")==3)
						{
							if(ZPlayerPrefs.GetInt("BlizzardUnlock")==1)
							{
								if(ZPlayerPrefs.GetInt("BlizzardShowNew")==1)ZPlayerPrefs.SetInt("BlizzardShowNew",0);
								EVVERIAFlowManager.getCurFlow().SendMessage("goMapFlow");
							}
						}
					}
					else if(gameObejct==GameObject.Find("TherockItem(Clone)")&&charactSelect==PlayerName.THEROCK)
					{
						if(ZPlayerPrefs.GetInt("SelectedPlayer")==5)
						{
							if(ZPlayerPrefs.GetInt("TherockUnlock")==1)
							{
								if(ZPlayerPrefs.GetInt("TherockShowNew")==1)ZPlayerPrefs.SetInt("TherockShowNew",0);
								EVVERIAFlowManager.getCurFlow().SendMessage("goMapFlow");
							}
						}
					}
					else if(gameObejct==GameObject.Find("TheoneItem(Clone)")&&charactSelect==PlayerName.THEONE)
					{
						if(ZPlayerPrefs.GetInt("SelectedPlayer")==4)
						{
							if(ZPlayerPrefs.GetInt("TheoneUnlock")==1)
							{
								if(ZPlayerPrefs.GetInt("TheoneShowNew")==1)ZPlayerPrefs.SetInt("TheoneShowNew",0);
								EVVERIAFlowManager.getCurFlow().SendMessage("goMapFlow");
							}
						}
					}
				}
			}			
		}
	}
	
	/// <summary>
	/// Charges the stored price for the hero in SelectedPlayer and sets its unlock flag, in gold,
	/// as UnlockCharacter showed it. For example, 6000 gold with spendGold 5000 leaves
	/// 1000. After that, setLockInvisble and setGold refresh the screen. Any other SelectedPlayer
	/// charges nothing but still refreshes.
	/// </summary>
	public virtual void unlockDataControl()
	{	
		int nowSelect=ZPlayerPrefs.GetInt("SelectedPlayer");
		if(nowSelect==1)
		{
			ZPlayerPrefs.SetFloat("Gold",ZPlayerPrefs.GetFloat("Gold")-spendGold);
			ZPlayerPrefs.SetInt("LightingUnlock",1);
		}
		else if(nowSelect==2)
		{
			ZPlayerPrefs.SetFloat("Gold",ZPlayerPrefs.GetFloat("Gold")-spendGold);
			ZPlayerPrefs.SetInt("IceUnlock",1);
		}
		else if(nowSelect==3)
		{
			ZPlayerPrefs.SetFloat("Gold",ZPlayerPrefs.GetFloat("Gold")-spendGold);
			ZPlayerPrefs.SetInt("BlizzardUnlock",1);
		}
		else if(nowSelect==4)
		{
			ZPlayerPrefs.SetFloat("Gold",ZPlayerPrefs.GetFloat("Gold")-spendGold);
			ZPlayerPrefs.SetInt("TheoneUnlock",1);
		}
		else if(nowSelect==5)
		{
			ZPlayerPrefs.SetFloat("Gold",ZPlayerPrefs.GetFloat("Gold")-spendGold);
			ZPlayerPrefs.SetInt("TherockUnlock",1);
		}
		else if(nowSelect==6)
		{
			ZPlayerPrefs.SetFloat("Gold",ZPlayerPrefs.GetFloat("Gold")-spendGold);
			ZPlayerPrefs.SetInt("RainUnlock",1);
		}
		else{}
		SendMessage("setLockInvisble",ZPlayerPrefs.GetInt("SelectedPlayer"));
		SendMessage("setGold");
	}

	/// <summary>
	/// Reads gold, truncated to int, and picks the price for SelectedPlayer: 5000 for 1 and 5, 2500
	/// for 2 and 3, 10000 for 4, 12500 for 6. With enough gold it stores the price in spendGold and
	/// opens a "Buy" popup showing it; otherwise it opens a "Store" popup with 0 and sets
	/// isGoStore. Any other SelectedPlayer opens nothing.
	/// </summary>
	public virtual void UnlockCharacter()
	{
		int hahahaToken=(int)ZPlayerPrefs.GetFloat("Token");
		// Truncation matters at the limit: 4999.9 gold becomes 4999 and fails the 5000 check for
		// hero 1, so the store route is taken.
		int hahaGold=(int)ZPlayerPrefs.GetFloat("Gold");

		PlayerSelectScript popping=(this.gameObject.GetComponent("PlayerSelectScript") as PlayerSelectScript);
		int nowSelect=ZPlayerPrefs.GetInt("SelectedPlayer");
		if(nowSelect==1)
		{
			if(hahaGold>=5000)
			{
				spendGold=5000;
				isGoStore=false;
				popping.showChooseConfirm("解锁英雄伊本？","Buy",spendGold);
			}
			else {spendGold=0;isGoStore=true;tokenTag="";popping.showChooseConfirm("金币不足，想要更多金币吗？","Store",0);}
		}
		else if(nowSelect==2)
		{
			if(hahaGold>=2500)
			{
				spendGold=2500;
				isGoStore=false;
				popping.showChooseConfirm("解锁英雄杰西卡？","Buy",spendGold);
			}
			else {popping.showChooseConfirm("金币不足，想要更多金币吗？","Store",0);spendGold=0;tokenTag="";isGoStore=true;}
		}
		else if(nowSelect==3)
		{
			if(hahaGold>=2500)
			{
				spendGold=2500;
				isGoStore=false;
				popping.showChooseConfirm("解锁英雄塞尔瓦托？","Buy",spendGold);
			}
			else {popping.showChooseConfirm("金币不足，想要更多金币吗？","Store",0);spendGold=0;tokenTag="";isGoStore=true;}
		}
		else if(nowSelect==4)
		{
			if(hahaGold>=10000)
			{
				spendGold=10000;
				isGoStore=false;
				popping.showChooseConfirm("解锁英雄阿尔洛伊？","Buy",spendGold);
			}
			else {popping.showChooseConfirm("金币不足，想要更多金币吗？","Store",0);spendGold=0;tokenTag="";isGoStore=true;}
		}
		else if(nowSelect==5)
		{
			if(hahaGold>=5000)
			{
				spendGold=5000;
				isGoStore=false;
				popping.showChooseConfirm("解锁英雄纳琼斯？","Buy",spendGold);
			}
			else {popping.showChooseConfirm("金币不足，想要更多金币吗？","Store",0);spendGold=0;tokenTag="";isGoStore=true;}
		}
		else if(nowSelect==6)
		{
			if(hahaGold>=12500)
			{
				spendGold=12500;
				isGoStore=false;
				popping.showChooseConfirm("解锁英雄克拉克？","Buy",spendGold);
			}
			else {popping.showChooseConfirm("金币不足，想要更多金币吗？","Store",0);spendToken=0;tokenTag="token";isGoStore=true;}
		}
		else{}
	}

	/// <summary>
	/// Acts on the unlock flag of SelectedPlayer. A locked hero gets a "Locked" popup after 0.2
	/// seconds. An unlocked hero goes to the map after 1 second, and heroes 2 to 5 also have their
	/// new marker cleared. Indexes match unlockDataControl: 1 Lighting, 2 Ice, 3 Blizzard, 4
	/// Theone, 5 Therock, 6 Rain. A value outside 1 to 6 does nothing.
	/// </summary>
	public virtual IEnumerator select()
	{
		PlayerSelectScript popping=(this.gameObject.GetComponent("PlayerSelectScript") as PlayerSelectScript);
		
		if(ZPlayerPrefs.GetInt("SelectedPlayer")==1)
		{
			if(ZPlayerPrefs.GetInt("LightingUnlock")==0)
			{
				yield return new WaitForSeconds(0.2f);
				popping.showChooseConfirm("这个英雄还未解锁，请选择其他英雄，或者解锁他。","Locked",0);
			}
			else
			{
				yield return new WaitForSeconds(1f);
				EVVERIAFlowManager.getCurFlow().SendMessage("goMapFlow");
			}
		}
		else if(ZPlayerPrefs.GetInt("SelectedPlayer")==2)
		{
			if(ZPlayerPrefs.GetInt("IceUnlock")==0)
			{
				yield return new WaitForSeconds(0.2f);
				popping.showChooseConfirm("这个英雄还未解锁，请选择其他英雄，或者解锁他。","Locked",0);
			}
			else
			{
				yield return new WaitForSeconds(1f);
				if(ZPlayerPrefs.GetInt("IceShowNew")==1)ZPlayerPrefs.SetInt("IceShowNew",0);
				EVVERIAFlowManager.getCurFlow().SendMessage("goMapFlow");
			}
		}
		else if(ZPlayerPrefs.GetInt("SelectedPlayer")==3)
		{
			if(ZPlayerPrefs.GetInt("BlizzardUnlock")==0)
			{
				yield return new WaitForSeconds(0.2f);
				popping.showChooseConfirm("这个英雄还未解锁，请选择其他英雄，或者解锁他。","Locked",0);
			}
			else
			{
				yield return new WaitForSeconds(1f);
				if(ZPlayerPrefs.GetInt("BlizzardShowNew")==1)ZPlayerPrefs.SetInt("BlizzardShowNew",0);
				EVVERIAFlowManager.getCurFlow().SendMessage("goMapFlow");
			}
		}
		else if(ZPlayerPrefs.GetInt("SelectedPlayer")==4)
		{
			if(ZPlayerPrefs.GetInt("TheoneUnlock")==0)
			{
				yield return new WaitForSeconds(0.2f);
				popping.showChooseConfirm("这个英雄还未解锁，请选择其他英雄，或者解锁他。","Locked",0);
			}
			else
			{
				yield return new WaitForSeconds(1f);
				if(ZPlayerPrefs.GetInt("TheoneShowNew")==1)ZPlayerPrefs.SetInt("TheoneShowNew",0);
				EVVERIAFlowManager.getCurFlow().SendMessage("goMapFlow");
			}
		}
		else if(ZPlayerPrefs.GetInt("SelectedPlayer")==5)
		{
			if(ZPlayerPrefs.GetInt("TherockUnlock")==0)
			{
				yield return new WaitForSeconds(0.2f);
				popping.showChooseConfirm("这个英雄还未解锁，请选择其他英雄，或者解锁他。","Locked",0);
			}
			else
			{
				yield return new WaitForSeconds(1f);
				if(ZPlayerPrefs.GetInt("TherockShowNew")==1)ZPlayerPrefs.SetInt("TherockShowNew",0);
				EVVERIAFlowManager.getCurFlow().SendMessage("goMapFlow");
			}
		}
		else if(ZPlayerPrefs.GetInt("SelectedPlayer")==6)
		{
			if(ZPlayerPrefs.GetInt("RainUnlock")==0)
			{
				yield return new WaitForSeconds(0.2f);
				popping.showChooseConfirm("这个英雄还未解锁，请选择其他英雄，或者解锁他。","Locked",0);
			}
			else
			{
				yield return new WaitForSeconds(1f);
				EVVERIAFlowManager.getCurFlow().SendMessage("goMapFlow");
			}
		}
		else{}
	}

	public virtual void Main()
	{
		
	}

	
}
