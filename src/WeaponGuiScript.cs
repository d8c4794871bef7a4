/*
 * Runs a weapon upgrade screen built from UIPanel and UIButton objects. Awake converts a fixed
 * reference layout to the current screen, finds every panel and control by scene object name,
 * places and sizes them, and shows the selected character with its weapon. Start slides the panels
 * in, after which Update slowly spins the weapon models, and on the first visit it starts a
 * tutorial arrow. Other scripts drive the rest through the public virtual methods: setStep and
 * teachFlow advance the tutorial, showWeaponConfirm and dismissWeaponConfirm open and close a
 * popup, and upGradeEffect and DmgBarUdgEff play star bursts over the upgrade bars. The converted
 * layout fields and widthRate/heightRate are shared state, so matchScreen must run before anything
 * that places or scales objects.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Every member is virtual and every scene reference is private, so the references are filled only
/// by the name lookups in getPanel and getControl.
/// </summary>
[System.Serializable]
public class WeaponGuiScript : MonoBehaviour {
	//panels
	private UIPanel backgroundPanel;
	/// <summary>
	/// Filled by getPanel. The first nine panels get start positions in setPanelPosition.
	/// effectPanel, whitePanel and boundPanel are hidden in Awake and shown only during
	/// upGradeEffect. mainPanel only serves as the parent of spawned star effects.
	/// </summary>
	private UIPanel topPanel;
	private UIPanel titlePanel;
	private UIPanel backPanel;
	private UIPanel goldPanel;
	private UIPanel bottomPanel;
	private UIPanel playerPanel;
	private UIPanel upgradePanel;
	private UIPanel boxPanel;
	private UIPanel effectPanel;
	private UIPanel whitePanel;
	private UIPanel boundPanel;
	private UIPanel mainPanel;
	
	/// <summary>
	/// The common end point of every slide-in in panelActions, converted to screen units by
	/// matchScreen like the start offsets below.
	/// </summary>
	private Vector3 panelPosition = new Vector3(0, 0, 0);
	private Vector3 backgroundPanelPosition = new Vector3(0, 0, 0);
	/// <summary>
	/// Start offsets in reference units. Each panel begins displaced by its offset and panelActions
	/// moves it to panelPosition, so these values set the direction and distance of each slide.
	/// </summary>
	private Vector3 topPanelPosition = new Vector3(0, -47, 0);  //-47
	private Vector3 titlePanelPosition = new Vector3(0, -112, 0); //-112
	private Vector3 backPanelPosition = new Vector3(0, -89, 0); //-89
	private Vector3 goldPanelPosition = new Vector3(0, -60, 0);	//-60
	private Vector3 bottomPanelPosition = new Vector3(0, 87, 0); //87
	private Vector3 playerPanelPosition = new Vector3(-336, 0, 0);
	private Vector3 upgradePanelPosition = new Vector3(607, 0, 0);
	/// <summary>
	/// Keeps the popup panel displaced 960 units on x until showWeaponConfirm moves it to
	/// zeroPanelPosition.
	/// </summary>
	private Vector3 boxPanelPosition = new Vector3(960, 0, 0);	// 960
	/// <summary>
	/// Same value as panelPosition but a separate field, used only as the popup's shown position.
	/// </summary>
	private Vector3 zeroPanelPosition = new Vector3(0, 0, 0);
	
	//controls
	private UIButton background;
	private UIButton top;
	private UIButton titleFrame;
	private UIButton titleName;
	private UIButton backBt;
	private UIButton goldBt;
	private UIButton tokenBt;
	private SpriteText goldNum;
	private SpriteText tokenNum;
	private UIButton bottom;
	
	/// <summary>
	/// Six character models found by name in getControl. setPlayerModel keeps at most one of them
	/// active, and setControlSize places them at z -130 with screen-scaled size.
	/// </summary>
	private GameObject PlayerRain;
	private GameObject PlayerBlizzard;
	private GameObject PlayerIce;
	private GameObject PlayerLighting;
	private GameObject PlayerTheone;
	private GameObject PlayerTherock;
	/// <summary>
	/// Weapon models paired one to one with the characters above. Update spins all six while
	/// isWepRotate is set, whether or not they are active.
	/// </summary>
	private GameObject RainWeapon;
	private GameObject BlizzardWeapon;
	private GameObject IceWeapon;
	private GameObject LightingWeapon;
	private GameObject TheoneWeapon;
	private GameObject TherockWeapon;
	
	/// <summary>
	/// Controls for three upgrade rows: ammo, damage and reload. Each row has a button, a coin
	/// icon, a spend label, a progress bar and an image, and the damage row also has a token icon
	/// and a level label.
	/// </summary>
	private UIButton mainFrame;
	private UIButton ammoBt;
	private UIButton ammoCoin;
	private SpriteText ammoSpend;
	private UIProgressBar ammoPro;
	private UIButton ammoImg;
	private UIButton damageBt;
	private UIButton damageCoin;
	private UIButton damageToken;
	private SpriteText damageSpend;
	private SpriteText damageLevelLabel;
	private UIProgressBar damagePro;
	private UIButton damageImg;
	private UIButton reloadBt;
	private UIButton reloadCoin;
	private SpriteText reloadSpend;
	private UIProgressBar reloadPro;
	private UIButton reloadImg;
	
	/// <summary>
	/// Confirmation popup parts. Start hides them, and showWeaponConfirm and dismissWeaponConfirm
	/// toggle them as a group through boxPanel.
	/// </summary>
	private UIButton popBox;
	private UIButton buyBt;
	private UIButton closeBt;
	private UIButton okBt;
	
	private SpriteText WeaponName;
	
	private SpriteText PlayerLabel;
	
	private SpriteText noticeText;
	
	/// <summary>
	/// Full-screen backdrop that is shown and hidden together with the popup.
	/// </summary>
	private UIButton WeaponBlackBg;
	
	/// <summary>
	/// One white flash plus an effect/bound image pair per colour. upGradeEffect uses yellow for
	/// type "Ammo", red for "reload" and blue for every other type.
	/// </summary>
	private UIButton whiteImg;
	private UIButton effectBlueImg;
	private UIButton boundBlueImg;
	private UIButton effectRedImg;
	private UIButton boundRedImg;
	private UIButton effectYellowImg;
	private UIButton boundYellowImg;
	private UIButton teachArrow;
	
	//the UI layout
	private Rect backgroundRt = new Rect(0, 0, GameData.SCREENWIDTH, GameData.SCREENHEIGHT);
	/// <summary>
	/// Layout in reference units (x, y, width, height). matchScreen overwrites each rect in place
	/// with its converted value, so these initial numbers are read only once.
	/// </summary>
	private Rect topRt = new Rect(0, 0, 960, 47);
	private Rect titleFrameRt = new Rect(0, 0, 960, 112);
	private Rect titleNameRt = new Rect(70, 12, 231, 45);
	private Rect backBtRt = new Rect(881.5f, 44.5f, 159, 89);
	private Rect goldBtRt = new Rect(534, 55, 195, 50);
	private Rect tokenBtRt = new Rect(727, 55, 195, 50);
	private Vector2 goldNumVt = new Vector2(534, 55);
	private Vector2 tokenNumVt = new Vector2(727, 55);
	private Rect bottomRt = new Rect(0, 554, 960, 87);
	/// <summary>
	/// All six character rects are identical, so the models sit on top of each other.
	/// setControlSize reads only x and y, and setPlayerModel decides which model shows.
	/// </summary>
	private Rect PlayerRainRect = new Rect(184, 460, 180, 180);
	private Rect PlayerBlizzardRect = new Rect(184, 460, 180, 180);
	private Rect PlayerIceRect = new Rect(184, 460, 180, 180);
	private Rect PlayerLightingRect = new Rect(184, 460, 180, 180);
	private Rect PlayerTheoneRect = new Rect(184, 460, 180, 180);
	private Rect PlayerTherockRect = new Rect(184, 460, 180, 180);
	/// <summary>
	/// Like the character rects, all weapon rects share one spot and only their x and y are used.
	/// </summary>
	private Rect RainWeaponRect = new Rect(658, 201, 300, 300);
	private Rect BlizzardWeaponRect = new Rect(658, 201, 300, 300);
	private Rect IceWeaponRect = new Rect(658, 201, 300, 300);
	private Rect LightingWeaponRect = new Rect(658, 201, 300, 300);
	private Rect TheoneWeaponRect = new Rect(658, 201, 300, 300);
	private Rect TherockWeaponRect = new Rect(658, 201, 300, 300);
	private Rect mainFrameRt = new Rect(368, 88, 584, 479);
	private Rect ammoBtRt = new Rect(865.5f, 415.5f, 159, 71);
	private Rect ammoCoinRt = new Rect(829, 415, 46, 40);
	private Vector2 ammoSpendVt = new Vector2(860, 400);
	private Rect ammoProRt = new Rect(422, 409, 363, 25);
	private Rect ammoImgRt = new Rect(375, 405, 40, 32);
	private Rect damageBtRt = new Rect(865.5f, 325.5f, 159, 71);
	private Rect damageCoinRt = new Rect(829, 326, 46, 40);
	private Rect damageTokenRt = new Rect(829, 326, 46, 40);
	private Vector2 damageSpendVt = new Vector2(860, 310);
	private Vector2 damageLevelLabelVt = new Vector2(530, 295);
	private Rect damageProRt = new Rect(422, 319, 363, 25);
	private Rect damageImgRt = new Rect(375, 314, 40, 32);
	private Rect reloadBtRt = new Rect(865.5f, 508.5f, 159, 71);
	private Rect reloadCoinRt = new Rect(829, 508, 46, 40);
	private Vector2 reloadSpendVt = new Vector2(860, 495);
	private Rect reloadProRt = new Rect(422, 500, 363, 25);
	private Rect reloadImgRt = new Rect(375, 497, 40, 32);
	
	/// <summary>
	/// The popup parts' rects are resized in setControlSize with third arguments around 430, while
	/// every other control uses values from 0 to 0.5.
	/// </summary>
	private Rect popBoxRt = new Rect(478.5f, 336.5f, 595, 303);
	private Rect buyBtRt = new Rect(481.5f, 467.5f, 211, 69);
	private Rect closeBtRt = new Rect(744.5f, 215, 57, 56);
	private Rect okBtRt = new Rect(481.5f, 465, 80, 33);
	
	private Rect WeaponBlackBgRect = new Rect(0, 0, GameData.SCREENWIDTH, GameData.SCREENHEIGHT);
	
	private Vector2 PlayerLabelPosition = new Vector2(191, 508);
	
	private Vector2 WeaponNamePosition = new Vector2(405, 126);
	
	private Vector2 noticeTextVt = new Vector2(100, 80);
	
	/// <summary>
	/// The effect, white and bound images share one starting rect. upGradeEffect moves each image
	/// to the star slot of the level being upgraded before animating it.
	/// </summary>
	private Rect effectImgRt = new Rect(444, 333, 64, 64);
	private Rect whiteImgRt = new Rect(444, 333, 64, 64);
	private Rect boundImgRt = new Rect(444, 333, 64, 64);
	private Rect teachArrowRt = new Rect(830, 175, 110, 115);
	/// <summary>
	/// Arrow targets for tutorial steps 2 and 1. They are full positions with z -0.5, so
	/// matchScreen converts them with matchScreen_ControlPosition rather than the rect conversion.
	/// </summary>
	private Vector3 teachArrowPosition_Back = new Vector3(915, 165, -0.5f);
	private Vector3 teachArrowPosition_Damage = new Vector3(830, 165, -0.5f);

	
	/// <summary>
	/// Ratio of the actual screen to GameData's reference size, set in matchScreen. It scales the
	/// 3D models, the arrow's 20-unit bob and the popup text width. If the screen is twice the
	/// reference width, widthRate is 2 and the models get an x scale of 400.
	/// </summary>
	private float widthRate;
	private float heightRate;
	
	//teaching
	private bool isTeaching = false;
	/// <summary>
	/// Tutorial step: 1 points at the damage upgrade, 2 at the back button, and 3 means finished.
	/// The arrowShakeWep loops poll this value to know when to stop.
	/// </summary>
	private int teachStep = 0;
	
	//rotate
	private bool isWepRotate = false;
	
	/// <summary>
	/// Starts the first-visit tutorial. Start calls this only while the "WeaponUgTeaching" pref is
	/// 0. The arrow must be active before teachFlow positions it and starts the shake.
	/// </summary>
	virtual public void beginTeach()
	{
		teachArrow.gameObject.active = true;
		isTeaching = true;
		//upgrade Damage
		teachStep = 1;
		StartCoroutine(teachFlow(teachStep));
	}
	
	/// <summary>
	/// Only stores the step. A running arrowShakeWep loop notices the change after its current 0.3
	/// s wait, exits and hides the arrow. The caller must then call teachFlow to show the next
	/// step.
	/// </summary>
	virtual public void setStep(int s)
	{
		teachStep = s;
	}
	
	virtual public int getStep()
	{
		return teachStep;
	}
	
	virtual public bool getIsTeaching()
	{
		return isTeaching;
	}
	
	/// <summary>
	/// Moves the tutorial to step s. With 1 it places the arrow at the damage row and starts the
	/// bob without changing teachStep. With 2 it sets step 2 and re-aims the arrow at the back
	/// button. Any other value, such as 3 or 0, ends the tutorial.
	/// </summary>
	virtual public IEnumerator teachFlow(int s)
	{
		if(s == 1)
		{
			teachArrow.gameObject.transform.localPosition = teachArrowPosition_Damage;
			StartCoroutine(arrowShakeWep());
		}
		else if(s==2)
		{
			//upgrade back to confirm
			teachStep = 2;
			// This 0.3 s pause equals one shake leg. The step-1 loop rechecks the step only after
			// each 0.3 s wait, so the pause lets it exit and hide the arrow before the arrow is
			// shown again below.
			yield return new WaitForSeconds(0.3f);
			teachArrow.gameObject.transform.localPosition = teachArrowPosition_Back;
			// Sets an absolute rotation of 180 degrees around z. Step 1 never touches the
			// rotation, so the arrow keeps whatever rotation it had before.
			teachArrow.gameObject.transform.localEulerAngles = new Vector3(0,0,180);
			// Reactivates the arrow because the finished step-1 shake loop deactivated it.
			teachArrow.gameObject.active = true;
			
			StartCoroutine(arrowShakeWep());
		}
		else
		{
			// Reached for any s other than 1 or 2. It clears isTeaching so getIsTeaching reports
			// false, and hides the arrow at once.
			teachStep = 3;
			isTeaching = false;
			teachArrow.gameObject.active = false;
		}

	}
	
	/// <summary>
	/// Bobs the tutorial arrow down 20*heightRate units over 0.3 s and back over 0.3 s, repeating
	/// while teachStep keeps the value it had when this started. The three branches are identical
	/// except for the step they watch. If teachStep is not 1, 2 or 3 at start, the coroutine ends
	/// immediately and leaves the arrow as it is.
	/// </summary>
	virtual public IEnumerator arrowShakeWep()
	{
		// The rest position is captured once, so every bob returns to where the arrow stood when
		// this coroutine started, even if the arrow is moved later.
		Vector3 p = teachArrow.transform.localPosition;
		
		if(teachStep == 1)
		{
			while(teachStep == 1)
			{
				EZGUIHelper.AddTransitions(teachArrow.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.3f,
						p,
						new Vector3(p.x, p.y-20*heightRate,p.z));
				yield return new WaitForSeconds(0.3f);
				
				// If the step changed during the downward leg, the return leg is skipped. The
				// arrow then stays at its lowered position, and the loop exits and hides it.
				if(teachStep == 1)
				{
					EZGUIHelper.AddTransitions(teachArrow.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.3f,
							new Vector3(p.x, p.y-20*heightRate,p.z),p);
					yield return new WaitForSeconds(0.3f);
				}
			}
			// Runs once the watched step has changed. Code that reactivates the arrow for the next
			// step must do so after this point.
			teachArrow.gameObject.active = false;
		}
		else if(teachStep == 2)
		{
			while(teachStep == 2)
			{
				EZGUIHelper.AddTransitions(teachArrow.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.3f,
						p,
						new Vector3(p.x, p.y-20*heightRate,p.z));
				yield return new WaitForSeconds(0.3f);
				
				if(teachStep == 2)
				{
					EZGUIHelper.AddTransitions(teachArrow.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.3f,
							new Vector3(p.x, p.y-20*heightRate,p.z),p);
					yield return new WaitForSeconds(0.3f);
				}
			}
			teachArrow.gameObject.active = false;
		}
		else if(teachStep == 3)
		{
			while(teachStep == 3)
			{
				EZGUIHelper.AddTransitions(teachArrow.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.3f,
						p,
						new Vector3(p.x, p.y-20*heightRate,p.z));
				yield return new WaitForSeconds(0.3f);
				
				if(teachStep == 3)
				{
					EZGUIHelper.AddTransitions(teachArrow.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.3f,
							new Vector3(p.x, p.y-20*heightRate,p.z),p);
					yield return new WaitForSeconds(0.3f);
				}
			}
			teachArrow.gameObject.active = false;
		}
	}
	
	/// <summary>
	/// Gates the weapon spin in Update. panelActions turns it on by itself once the panels have
	/// arrived.
	/// </summary>
	virtual public void setWepRotate(bool b)
	{
		isWepRotate = b;
	}
	
	/// <summary>
	/// Converts every reference-unit layout value to screen units in place. Each call feeds the
	/// previous result back in, so calling it again converts already-converted values. Awake calls
	/// it first because setPanelPosition, setControlSize and the effects all read these fields and
	/// the rates.
	/// </summary>
	virtual public void matchScreen()
	{
		// Both rates come straight from Screen and GameData at call time. Later screen size
		// changes are not picked up unless this runs again.
		widthRate = Screen.width/GameData.SCREENWIDTH;
		heightRate = Screen.height/GameData.SCREENHEIGHT;
		
		panelPosition = EZGUIHelper.matchScreen_PanelVector(panelPosition);
		backgroundPanelPosition = EZGUIHelper.matchScreen_PanelVector(backgroundPanelPosition);
		topPanelPosition = EZGUIHelper.matchScreen_PanelVector(topPanelPosition);
		titlePanelPosition = EZGUIHelper.matchScreen_PanelVector(titlePanelPosition);
		backPanelPosition = EZGUIHelper.matchScreen_PanelVector(backPanelPosition);
		goldPanelPosition = EZGUIHelper.matchScreen_PanelVector(goldPanelPosition);
		bottomPanelPosition = EZGUIHelper.matchScreen_PanelVector(bottomPanelPosition);
		playerPanelPosition = EZGUIHelper.matchScreen_PanelVector(playerPanelPosition);
		upgradePanelPosition = EZGUIHelper.matchScreen_PanelVector(upgradePanelPosition);
		boxPanelPosition = EZGUIHelper.matchScreen_PanelVector(boxPanelPosition);
		
		zeroPanelPosition = EZGUIHelper.matchScreen_PanelVector(zeroPanelPosition);
		
		backgroundRt = EZGUIHelper.matchScreen_ControlRect(backgroundRt);
		topRt = EZGUIHelper.matchScreen_ControlRect(topRt);
		titleFrameRt = EZGUIHelper.matchScreen_ControlRect(titleFrameRt);
		titleNameRt = EZGUIHelper.matchScreen_ControlRect(titleNameRt);
		backBtRt = EZGUIHelper.matchScreen_ControlRect(backBtRt);
		goldBtRt = EZGUIHelper.matchScreen_ControlRect(goldBtRt);
		tokenBtRt = EZGUIHelper.matchScreen_ControlRect(tokenBtRt);
		bottomRt = EZGUIHelper.matchScreen_ControlRect(bottomRt);
		
		PlayerRainRect = EZGUIHelper.matchScreen_ControlRect(PlayerRainRect);
		PlayerBlizzardRect = EZGUIHelper.matchScreen_ControlRect(PlayerBlizzardRect);
		PlayerIceRect = EZGUIHelper.matchScreen_ControlRect(PlayerIceRect);
		PlayerLightingRect = EZGUIHelper.matchScreen_ControlRect(PlayerLightingRect);
		PlayerTheoneRect = EZGUIHelper.matchScreen_ControlRect(PlayerTheoneRect);
		PlayerTherockRect = EZGUIHelper.matchScreen_ControlRect(PlayerTherockRect);
		
		RainWeaponRect = EZGUIHelper.matchScreen_ControlRect(RainWeaponRect);
		BlizzardWeaponRect = EZGUIHelper.matchScreen_ControlRect(BlizzardWeaponRect);
		IceWeaponRect = EZGUIHelper.matchScreen_ControlRect(IceWeaponRect);
		LightingWeaponRect = EZGUIHelper.matchScreen_ControlRect(LightingWeaponRect);
		TheoneWeaponRect = EZGUIHelper.matchScreen_ControlRect(TheoneWeaponRect);
		TherockWeaponRect = EZGUIHelper.matchScreen_ControlRect(TherockWeaponRect);
		
		mainFrameRt = EZGUIHelper.matchScreen_ControlRect(mainFrameRt);
		ammoBtRt = EZGUIHelper.matchScreen_ControlRect(ammoBtRt);
		ammoCoinRt = EZGUIHelper.matchScreen_ControlRect(ammoCoinRt);
		ammoProRt = EZGUIHelper.matchScreen_ControlRect(ammoProRt);
		ammoImgRt = EZGUIHelper.matchScreen_ControlRect(ammoImgRt);
		damageBtRt = EZGUIHelper.matchScreen_ControlRect(damageBtRt);
		damageCoinRt = EZGUIHelper.matchScreen_ControlRect(damageCoinRt);
		damageTokenRt = EZGUIHelper.matchScreen_ControlRect(damageTokenRt);
		damageProRt = EZGUIHelper.matchScreen_ControlRect(damageProRt);
		damageImgRt = EZGUIHelper.matchScreen_ControlRect(damageImgRt);
		reloadBtRt = EZGUIHelper.matchScreen_ControlRect(reloadBtRt);
		reloadCoinRt = EZGUIHelper.matchScreen_ControlRect(reloadCoinRt);
		reloadProRt = EZGUIHelper.matchScreen_ControlRect(reloadProRt);
		reloadImgRt = EZGUIHelper.matchScreen_ControlRect(reloadImgRt);
		
		popBoxRt = EZGUIHelper.matchScreen_ControlRect(popBoxRt);
		buyBtRt = EZGUIHelper.matchScreen_ControlRect(buyBtRt);
		closeBtRt = EZGUIHelper.matchScreen_ControlRect(closeBtRt);
		okBtRt = EZGUIHelper.matchScreen_ControlRect(okBtRt);
		
		WeaponBlackBgRect = EZGUIHelper.matchScreen_ControlRect(WeaponBlackBgRect);
		effectImgRt = EZGUIHelper.matchScreen_ControlRect(effectImgRt);
		whiteImgRt = EZGUIHelper.matchScreen_ControlRect(whiteImgRt);
		boundImgRt = EZGUIHelper.matchScreen_ControlRect(boundImgRt);
		teachArrowRt = EZGUIHelper.matchScreen_ControlRect(teachArrowRt);
		// The arrow targets are full positions with a depth, so they use the position conversion
		// instead of the rect one.
		teachArrowPosition_Back = EZGUIHelper.matchScreen_ControlPosition(teachArrowPosition_Back);
		teachArrowPosition_Damage = EZGUIHelper.matchScreen_ControlPosition(teachArrowPosition_Damage);
	}
	
	/// <summary>
	/// Looks up each panel by exact object name. GameObject.Find returns null for a missing or
	/// inactive object, and GetComponent on that null throws. For this reason the box, effect,
	/// white and bound panels are hidden only after this lookup, in Awake and Start.
	/// </summary>
	virtual public void getPanel()
	{
		backgroundPanel = (UIPanel)GameObject.Find("WeaponBackgroundPanel").GetComponent(typeof(UIPanel));
		topPanel = (UIPanel)GameObject.Find("WeaponTopPanel").GetComponent(typeof(UIPanel));
		titlePanel = (UIPanel)GameObject.Find("WeaponTitlePanel").GetComponent(typeof(UIPanel));
		backPanel = (UIPanel)GameObject.Find("WeaponBackPanel").GetComponent(typeof(UIPanel));
		goldPanel = (UIPanel)GameObject.Find("WeaponGoldPanel").GetComponent(typeof(UIPanel));
		bottomPanel = (UIPanel)GameObject.Find("WeaponBottomPanel").GetComponent(typeof(UIPanel));
		playerPanel = (UIPanel)GameObject.Find("WeaponPlayerPanel").GetComponent(typeof(UIPanel));
		upgradePanel = (UIPanel)GameObject.Find("WeaponUpgradePanel").GetComponent(typeof(UIPanel));
		boxPanel = (UIPanel)GameObject.Find("WeaponMainBoxPanel").GetComponent(typeof(UIPanel));
		effectPanel = (UIPanel)GameObject.Find("WeaponEffectPanel").GetComponent(typeof(UIPanel));
		whitePanel = (UIPanel)GameObject.Find("WeaponWhitePanel").GetComponent(typeof(UIPanel));
		boundPanel = (UIPanel)GameObject.Find("WeaponBoundPanel").GetComponent(typeof(UIPanel));
		mainPanel = (UIPanel)GameObject.Find("WeaponMain").GetComponent(typeof(UIPanel));
	}
	
	/// <summary>
	/// Looks up every control by scene object name, with the same rule as getPanel: each object
	/// must exist and be active at lookup time. The player and weapon models are kept as plain
	/// GameObjects, while the other controls are cast to their EZ GUI component types.
	/// </summary>
	virtual public void getControl()
	{	
		WeaponName = (SpriteText)GameObject.Find("WeaponName").GetComponent(typeof(SpriteText));
		PlayerLabel = (SpriteText)GameObject.Find("WeaponPlayerLabel").GetComponent(typeof(SpriteText));
		
		background = (UIButton)GameObject.Find("WeaponBackground").GetComponent(typeof(UIButton));
		top = (UIButton)GameObject.Find("WeaponTopImg").GetComponent(typeof(UIButton));
		titleFrame = (UIButton)GameObject.Find("WeaponTitleFrame").GetComponent(typeof(UIButton));
		titleName = (UIButton)GameObject.Find("WeaponTitleName").GetComponent(typeof(UIButton));
		backBt = (UIButton)GameObject.Find("WeaponBackBt").GetComponent(typeof(UIButton));
		goldBt = (UIButton)GameObject.Find("WeaponGoldBt").GetComponent(typeof(UIButton));
		tokenBt = (UIButton)GameObject.Find("WeaponTokenBt").GetComponent(typeof(UIButton));
		goldNum = (SpriteText)GameObject.Find("WeaponGoldNumLb").GetComponent(typeof(SpriteText));
		tokenNum = (SpriteText)GameObject.Find("WeaponTokenNumLb").GetComponent(typeof(SpriteText));
		bottom = (UIButton)GameObject.Find("WeaponBtm").GetComponent(typeof(UIButton));
		
		PlayerRain = GameObject.Find("WeaponRain");
		PlayerBlizzard = GameObject.Find("WeaponBlizzard");
		PlayerIce = GameObject.Find("WeaponIce");
		PlayerLighting = GameObject.Find("WeaponLighting");
		PlayerTheone = GameObject.Find("WeaponTheone");
		PlayerTherock = GameObject.Find("WeaponTherock");
		
		RainWeapon = GameObject.Find("WeaponRainWeapon");
		BlizzardWeapon = GameObject.Find("WeaponBlizzardWeapon");
		IceWeapon = GameObject.Find("WeaponIceWeapon");
		LightingWeapon = GameObject.Find("WeaponLightingWeapon");
		TheoneWeapon = GameObject.Find("WeaponTheoneWeapon");
		TherockWeapon = GameObject.Find("WeaponTherockWeapon");
		
		mainFrame = (UIButton)GameObject.Find("WeaponMainFrame").GetComponent(typeof(UIButton));
		ammoBt = (UIButton)GameObject.Find("WeaponAmmoBt").GetComponent(typeof(UIButton));
		ammoCoin = (UIButton)GameObject.Find("WeaponAmmoCoin").GetComponent(typeof(UIButton));
		ammoSpend = (SpriteText)GameObject.Find("WeaponAmmoSpend").GetComponent(typeof(SpriteText));
		ammoPro = (UIProgressBar)GameObject.Find("WeaponAmmoPro").GetComponent(typeof(UIProgressBar));
		ammoImg = (UIButton)GameObject.Find("WeaponAmmoImg").GetComponent(typeof(UIButton));
		damageBt = (UIButton)GameObject.Find("WeaponDamageBt").GetComponent(typeof(UIButton));
		damageCoin = (UIButton)GameObject.Find("WeaponDamageCoin").GetComponent(typeof(UIButton));
		damageToken = (UIButton)GameObject.Find("WeaponDamageToken").GetComponent(typeof(UIButton));
		damageSpend = (SpriteText)GameObject.Find("WeaponDamageSpend").GetComponent(typeof(SpriteText));
		damageLevelLabel = (SpriteText)GameObject.Find("WeaponDamageLevelLabel").GetComponent(typeof(SpriteText));
		damagePro = (UIProgressBar)GameObject.Find("WeaponDamagePro").GetComponent(typeof(UIProgressBar));
		damageImg = (UIButton)GameObject.Find("WeaponDamageImg").GetComponent(typeof(UIButton));
		reloadBt = (UIButton)GameObject.Find("WeaponReloadBt").GetComponent(typeof(UIButton));
		reloadCoin = (UIButton)GameObject.Find("WeaponReloadCoin").GetComponent(typeof(UIButton));
		reloadSpend = (SpriteText)GameObject.Find("WeaponReloadSpend").GetComponent(typeof(SpriteText));
		reloadPro = (UIProgressBar)GameObject.Find("WeaponReloadPro").GetComponent(typeof(UIProgressBar));
		reloadImg = (UIButton)GameObject.Find("WeaponReloadImg").GetComponent(typeof(UIButton));
		
		popBox = (UIButton)GameObject.Find("WeaponPopBox").GetComponent(typeof(UIButton));
		buyBt = (UIButton)GameObject.Find("WeaponPopBuy").GetComponent(typeof(UIButton));
		closeBt = (UIButton)GameObject.Find("WeaponPopClose").GetComponent(typeof(UIButton));
		okBt = (UIButton)GameObject.Find("WeaponPopOk").GetComponent(typeof(UIButton));
		
		WeaponBlackBg = (UIButton)GameObject.Find("WeaponBlackBg").GetComponent(typeof(UIButton));
		
		whiteImg = (UIButton)GameObject.Find("WeaponWhite").GetComponent(typeof(UIButton));
		effectBlueImg = (UIButton)GameObject.Find("WeaponeffectBlue").GetComponent(typeof(UIButton));
		boundBlueImg = (UIButton)GameObject.Find("WeaponBoundBlue").GetComponent(typeof(UIButton));
		effectRedImg = (UIButton)GameObject.Find("WeaponeffectRed").GetComponent(typeof(UIButton));
		boundRedImg = (UIButton)GameObject.Find("WeaponBoundRed").GetComponent(typeof(UIButton));
		effectYellowImg = (UIButton)GameObject.Find("WeaponeffectYellow").GetComponent(typeof(UIButton));
		boundYellowImg = (UIButton)GameObject.Find("WeaponBoundYellow").GetComponent(typeof(UIButton));
		
		noticeText = (SpriteText)GameObject.Find("WeaponNotice").GetComponent(typeof(SpriteText));
		teachArrow = (UIButton)GameObject.Find("WeaponTeachArrowWep").GetComponent(typeof(UIButton));
	}
	
	/// <summary>
	/// Places the panels at their slide-in start offsets, which are the same values panelActions
	/// animates from, so the first animation frame does not jump. The effect, white, bound and main
	/// panels are not positioned here.
	/// </summary>
	virtual public void setPanelPosition()
	{
		backgroundPanel.transform.localPosition = backgroundPanelPosition;
		topPanel.transform.localPosition = topPanelPosition;
		titlePanel.transform.localPosition = titlePanelPosition;
		backPanel.transform.localPosition = backPanelPosition;
		bottomPanel.transform.localPosition = bottomPanelPosition;
		goldPanel.transform.localPosition = goldPanelPosition;
		playerPanel.transform.localPosition = playerPanelPosition;
		upgradePanel.transform.localPosition = upgradePanelPosition;
		boxPanel.transform.localPosition = boxPanelPosition;
	
	}
	
	/// <summary>
	/// Sizes and places every control from the converted rects. Player and weapon models are set
	/// directly on their transforms, because they are 3D objects rather than EZ GUI controls.
	/// </summary>
	virtual public void setControlSize()
	{
		EZGUIHelper.resizeControl_Relative(backgroundRt, background, 0);
		
		EZGUIHelper.resizeControl_Relative(topRt, top, 0.1f);
		EZGUIHelper.resizeControl_Relative(titleFrameRt, titleFrame, 0.2f);
		EZGUIHelper.resizeControl_Relative(titleNameRt, titleName, 0.3f);
		EZGUIHelper.resizeControl_Relative(backBtRt, backBt, 0.3f);
		EZGUIHelper.resizeControl_Relative(goldBtRt, goldBt, 0.4f);
		EZGUIHelper.resizeControl_Relative(tokenBtRt, tokenBt, 0.4f);
		EZGUIHelper.resizeLabel(goldNumVt, goldNum, 28, 0.5f);
		EZGUIHelper.resizeLabel(tokenNumVt, tokenNum, 28, 0.5f);
		//bottom bg
		EZGUIHelper.resizeControl_Relative(bottomRt, bottom, 0.4f);
		
		//model and weapon
		EZGUIHelper.resizeControl_Relative(teachArrowRt, teachArrow, 0.5f);
		
		// Only the rect's x and y are used. The fixed z of -130 is not screen-converted.
		PlayerRain.transform.localPosition = new Vector3(PlayerRainRect.x, PlayerRainRect.y, -130);
		PlayerBlizzard.transform.localPosition = new Vector3(PlayerBlizzardRect.x, PlayerBlizzardRect.y, -130);
		PlayerIce.transform.localPosition = new Vector3(PlayerIceRect.x, PlayerIceRect.y, -130);
		PlayerLighting.transform.localPosition = new Vector3(PlayerLightingRect.x, PlayerLightingRect.y, -130);
		PlayerTheone.transform.localPosition = new Vector3(PlayerTheoneRect.x, PlayerTheoneRect.y, -130);
		PlayerTherock.transform.localPosition = new Vector3(PlayerTherockRect.x, PlayerTherockRect.y, -130);
		
		// The uniform base scale of 200 is stretched by the screen rates on x and y only, so the
		// models follow the screen's aspect ratio.
		PlayerRain.transform.localScale = new Vector3(200*widthRate, 200*heightRate, 200);
		PlayerBlizzard.transform.localScale = new Vector3(200*widthRate, 200*heightRate, 200);
		PlayerIce.transform.localScale = new Vector3(200*widthRate, 200*heightRate, 200);
		PlayerLighting.transform.localScale = new Vector3(200*widthRate, 200*heightRate, 200);
		PlayerTheone.transform.localScale = new Vector3(200*widthRate, 200*heightRate, 200);
		PlayerTherock.transform.localScale = new Vector3(200*widthRate, 200*heightRate, 200);
		
		RainWeapon.transform.localPosition = new Vector3(RainWeaponRect.x, RainWeaponRect.y, -130);
		BlizzardWeapon.transform.localPosition = new Vector3(BlizzardWeaponRect.x, BlizzardWeaponRect.y, -130);
		IceWeapon.transform.localPosition = new Vector3(IceWeaponRect.x, IceWeaponRect.y, -130);
		LightingWeapon.transform.localPosition = new Vector3(LightingWeaponRect.x, LightingWeaponRect.y, -130);
		TheoneWeapon.transform.localPosition = new Vector3(TheoneWeaponRect.x, TheoneWeaponRect.y, -130);
		TherockWeapon.transform.localPosition = new Vector3(TherockWeaponRect.x, TherockWeaponRect.y, -130);
		
		RainWeapon.transform.localScale = new Vector3(200*widthRate, 200*heightRate, 200);
		BlizzardWeapon.transform.localScale = new Vector3(200*widthRate, 200*heightRate, 200);
		IceWeapon.transform.localScale = new Vector3(200*widthRate, 200*heightRate, 200);
		LightingWeapon.transform.localScale = new Vector3(200*widthRate, 200*heightRate, 200);
		TheoneWeapon.transform.localScale = new Vector3(200*widthRate, 200*heightRate, 200);
		TherockWeapon.transform.localScale = new Vector3(200*widthRate, 200*heightRate, 200);

		//upgrade
		EZGUIHelper.resizeControl_Relative(mainFrameRt, mainFrame, 0.1f);
		EZGUIHelper.resizeControl_Relative(ammoBtRt, ammoBt, 0.2f);
		EZGUIHelper.resizeControl_Relative(ammoCoinRt, ammoCoin, 0.3f);
		EZGUIHelper.resizeLabel(ammoSpendVt, ammoSpend, 30, 0.4f);
		EZGUIHelper.resizeControl_Relative(ammoProRt, ammoPro, 0.2f);
		EZGUIHelper.resizeControl_Relative(ammoImgRt, ammoImg, 0.2f);
		
		EZGUIHelper.resizeControl_Relative(damageBtRt, damageBt, 0.2f);
		EZGUIHelper.resizeControl_Relative(damageCoinRt, damageCoin, 0.3f);
		EZGUIHelper.resizeControl_Relative(damageTokenRt, damageToken, 0.3f);
		EZGUIHelper.resizeLabel(damageSpendVt, damageSpend, 30, 0.4f);
		EZGUIHelper.resizeLabel(damageLevelLabelVt, damageLevelLabel, 30, 0.2f);
		EZGUIHelper.resizeControl_Relative(damageProRt, damagePro, 0.2f);
		EZGUIHelper.resizeControl_Relative(damageImgRt, damageImg, 0.2f);
		
		EZGUIHelper.resizeControl_Relative(reloadBtRt, reloadBt, 0.2f);
		EZGUIHelper.resizeControl_Relative(reloadCoinRt, reloadCoin, 0.3f);
		EZGUIHelper.resizeLabel(reloadSpendVt, reloadSpend, 30, 0.4f);
		EZGUIHelper.resizeControl_Relative(reloadProRt, reloadPro, 0.2f);
		EZGUIHelper.resizeControl_Relative(reloadImgRt, reloadImg, 0.2f);
		//effect
		EZGUIHelper.resizeControl_Relative(whiteImgRt, whiteImg, 0.4f);
		EZGUIHelper.resizeControl_Relative(effectImgRt, effectBlueImg, 0.3f);
		EZGUIHelper.resizeControl_Relative(boundImgRt, boundBlueImg, 0.3f);
		EZGUIHelper.resizeControl_Relative(effectImgRt, effectYellowImg, 0.3f);
		EZGUIHelper.resizeControl_Relative(boundImgRt, boundYellowImg, 0.3f);
		EZGUIHelper.resizeControl_Relative(effectImgRt, effectRedImg, 0.3f);
		EZGUIHelper.resizeControl_Relative(boundImgRt, boundRedImg, 0.3f);
		
		// The backdrop gets 430.1, the box 430.2, close and buy 430.3, and ok 430.4. These keep a
		// fixed order among the popup parts.
		EZGUIHelper.resizeControl_Relative(popBoxRt, popBox, 430.2f);
		EZGUIHelper.resizeControl_Relative(closeBtRt, closeBt, 430.3f);
		EZGUIHelper.resizeControl_Relative(buyBtRt, buyBt, 430.3f);
		EZGUIHelper.resizeControl_Relative(okBtRt, okBt, 430.4f);
		
		EZGUIHelper.resizeControl_Relative(WeaponBlackBgRect, WeaponBlackBg, 430.1f);
		
		EZGUIHelper.resizeLabel(PlayerLabelPosition, PlayerLabel, 40, 0.1f);
		EZGUIHelper.resizeLabel(WeaponNamePosition, WeaponName, 25, 0.2f);
		// The notice label uses the child variant. showWeaponConfirm sizes it again at (0, -20)
		// each time the popup opens.
		EZGUIHelper.resizeLabelAsChild(noticeTextVt, noticeText, 35, 0.1f);

	}
	
	/// <summary>
	/// Slides the panels from their offsets to panelPosition with staggered starts. Top and bottom
	/// start at 0 s, title and back at 0.1 s, gold at 0.2 s, player at 0.3 s and upgrade at 0.4 s.
	/// The last one ends at 0.4 + 0.2 = 0.6 s, which the wait below matches before the weapon spin
	/// is enabled.
	/// </summary>
	virtual public IEnumerator panelActions()
	{
		EZGUIHelper.AddTransitions(topPanel.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.3f, topPanelPosition, panelPosition);
		EZGUIHelper.AddTransitions(titlePanel.gameObject, EZAnimation.ANIM_TYPE.Translate, 0.1f, 0.3f, titlePanelPosition, panelPosition);
		EZGUIHelper.AddTransitions(backPanel.gameObject, EZAnimation.ANIM_TYPE.Translate, 0.1f, 0.3f, backPanelPosition, panelPosition);
		EZGUIHelper.AddTransitions(goldPanel.gameObject, EZAnimation.ANIM_TYPE.Translate, 0.2f, 0.2f, goldPanelPosition, panelPosition);
		EZGUIHelper.AddTransitions(bottomPanel.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.3f, bottomPanelPosition, panelPosition);
		EZGUIHelper.AddTransitions(playerPanel.gameObject, EZAnimation.ANIM_TYPE.Translate, 0.3f, 0.2f, playerPanelPosition, panelPosition);
		EZGUIHelper.AddTransitions(upgradePanel.gameObject, EZAnimation.ANIM_TYPE.Translate, 0.4f, 0.2f, upgradePanelPosition, panelPosition);
		yield return new WaitForSeconds(0.6f);
		
		isWepRotate = true;
	}
	
	/// <summary>
	/// Turns each character model, but not the weapons, 180 degrees around its y axis. Awake calls
	/// it once, and a second call would turn the models back.
	/// </summary>
	virtual public void modelRotate()
	{
		PlayerRain.transform.Rotate(0, 180, 0);
		PlayerBlizzard.transform.Rotate(0, 180, 0);
		PlayerIce.transform.Rotate(0, 180, 0);
		PlayerLighting.transform.Rotate(0, 180, 0);
		PlayerTheone.transform.Rotate(0, 180, 0);
		PlayerTherock.transform.Rotate(0, 180, 0);
	}
	
	/// <summary>
	/// Hides all twelve models, then activates the pair for the given character and sets the
	/// character label and weapon name text. A value that matches no case leaves every model hidden
	/// and both labels unchanged.
	/// </summary>
	virtual public void setPlayerModel(PlayerName name)
	{
		PlayerRain.gameObject.SetActiveRecursively(false);
		PlayerBlizzard.gameObject.SetActiveRecursively(false);
		PlayerIce.gameObject.SetActiveRecursively(false);
		PlayerLighting.gameObject.SetActiveRecursively(false);
		PlayerTheone.gameObject.SetActiveRecursively(false);
		PlayerTherock.gameObject.SetActiveRecursively(false);

		RainWeapon.gameObject.SetActiveRecursively(false);
		BlizzardWeapon.gameObject.SetActiveRecursively(false);
		IceWeapon.gameObject.SetActiveRecursively(false);
		LightingWeapon.gameObject.SetActiveRecursively(false);
		TheoneWeapon.gameObject.SetActiveRecursively(false);
		TherockWeapon.gameObject.SetActiveRecursively(false);

		switch (name) 
		{
		case PlayerName.RAIN:
			PlayerRain.gameObject.SetActiveRecursively(true);
			RainWeapon.gameObject.SetActiveRecursively(true);
			
			// Character display name shown in PlayerLabel, with the weapon title alongside it.
			PlayerLabel.Text = "克拉克";
			WeaponName.Text = "Shotgun";
			
			break;
		case PlayerName.BLIZZARD:
			PlayerBlizzard.gameObject.SetActiveRecursively(true);
			BlizzardWeapon.gameObject.SetActiveRecursively(true);
			PlayerLabel.Text = "塞尔瓦托";
			WeaponName.Text = "Chicago Typewriter";
			break;
		case PlayerName.ICE:
			PlayerIce.gameObject.SetActiveRecursively(true);
			IceWeapon.gameObject.SetActiveRecursively(true);
			PlayerLabel.Text = "杰西卡";
			WeaponName.Text = "SVD";
			break;
		case PlayerName.LIGHTING:
			PlayerLighting.gameObject.SetActiveRecursively(true);
			LightingWeapon.gameObject.SetActiveRecursively(true);
			PlayerLabel.Text = "伊本";
			WeaponName.Text = "Desert Eagle";
			break;
		case PlayerName.THEONE:
			PlayerTheone.gameObject.SetActiveRecursively(true);
			TheoneWeapon.gameObject.SetActiveRecursively(true);
			PlayerLabel.Text = "阿尔洛伊";
			WeaponName.Text = "M4A1";
			break;
		case PlayerName.THEROCK:
			TherockWeapon.gameObject.SetActiveRecursively(true);
			PlayerTherock.gameObject.SetActiveRecursively(true);
			PlayerLabel.Text = "纳琼斯";
			WeaponName.Text = "Gatling";
			break;
		}
	}
	
	/// <summary>
	/// Opens the popup: shows the backdrop and box, moves the box to its shown position and grows
	/// it from zero scale over 0.2 s. The notice text is then set, wrapped and centred. nt is shown
	/// as given.
	/// </summary>
	virtual public void showWeaponConfirm(string nt)
	{
		WeaponBlackBg.gameObject.SetActiveRecursively(true);
		boxPanel.gameObject.SetActiveRecursively(true);
		boxPanel.transform.localPosition = zeroPanelPosition;
		EZGUIHelper.AddTransitions(boxPanel.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.2f, 
				new Vector3(0,0,0), new Vector3(1,1,1)); 
		
		noticeText.text = nt;
		// The width allowance is 599 - 80 = 519 reference units, times widthRate. At a rate of
		// 1.5, for example, that is 778.5.
		noticeText.maxWidth = 599*widthRate-80*widthRate;
		noticeText.anchor = SpriteText.Anchor_Pos.Middle_Center;
		noticeText.alignment = SpriteText.Alignment_Type.Center;
		
		// Sizing is redone after the text and anchor change, at (0, -20) inside the box, instead
		// of the noticeTextVt used in setControlSize.
		EZGUIHelper.resizeLabelAsChild(new Vector2(0, -20), noticeText, 35, 0.1f);
	}
	
	/// <summary>
	/// Shrinks the popup to zero over 0.2 s. It deactivates the backdrop and box only after the
	/// same 0.2 s, so the shrink is seen. Reopening before this finishes gets overridden when the
	/// deactivation runs.
	/// </summary>
	virtual public IEnumerator dismissWeaponConfirm()
	{
		EZGUIHelper.AddTransitions(boxPanel.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.2f, 
				new Vector3(1,1,1), new Vector3(0,0,0));
		yield return new WaitForSeconds(0.2f);
		
		WeaponBlackBg.gameObject.SetActiveRecursively(false);
		boxPanel.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// The order matters: matchScreen must run before sizing, and the lookups must run while all
	/// objects are still active. Only after that are the effect, white and bound panels hidden.
	/// </summary>
	virtual public void Awake()
	{
		matchScreen();
		getPanel();
		getControl();
		setPanelPosition();
		setControlSize();
		effectPanel.gameObject.SetActiveRecursively(false);
		whitePanel.gameObject.SetActiveRecursively(false);
		boundPanel.gameObject.SetActiveRecursively(false);
		
		modelRotate();
		
		// The saved character index is cast straight to PlayerName and selects which model pair
		// shows.
		setPlayerModel((PlayerName)ZPlayerPrefs.GetInt("SelectedPlayer"));
		
		// The arrow stays hidden unless Start begins the tutorial.
		teachArrow.gameObject.active = false;
	}
	
	/// <summary>
	/// The pref is set to 1 right after beginTeach, so the tutorial runs only the first time the
	/// pref reads 0. The popup and backdrop are hidden here, after the lookups in Awake have found
	/// them.
	/// </summary>
	virtual public void Start()
	{
		StartCoroutine(panelActions());
		boxPanel.gameObject.SetActiveRecursively(false);
		WeaponBlackBg.gameObject.SetActiveRecursively(false);
		
		if(ZPlayerPrefs.GetInt("WeaponUgTeaching")==0)
		{
			beginTeach();
			ZPlayerPrefs.SetInt("WeaponUgTeaching",1);
		}
	}
	
	/// <summary>
	/// Once enabled, each weapon turns 15 degrees per second around its local up axis, so one full
	/// turn takes 24 s regardless of frame rate.
	/// </summary>
	virtual public void Update()
	{
		if(isWepRotate)
		{
			RainWeapon.transform.Rotate(Vector3.up*Time.deltaTime*15);
			BlizzardWeapon.transform.Rotate(Vector3.up*Time.deltaTime*15);
			IceWeapon.transform.Rotate(Vector3.up*Time.deltaTime*15);
			LightingWeapon.transform.Rotate(Vector3.up*Time.deltaTime*15);
			TheoneWeapon.transform.Rotate(Vector3.up*Time.deltaTime*15);
			TherockWeapon.transform.Rotate(Vector3.up*Time.deltaTime*15);
		}
	}
	
	/// <summary>
	/// Plays the star burst for one upgrade step. It shows a coloured flash over the level's slot,
	/// then a white flash, a sound, a spawned star prefab and an expanding ring, and cleans up
	/// after about 1.2 s. type selects the row: "Ammo" and "reload" are matched case-sensitively,
	/// and any other string uses the blue damage row.
	/// </summary>
	virtual public IEnumerator upGradeEffect(int lv,string type)
	{
		// Wraps the level into the 1..10 slots of a bar. For example, lv 13 gives (12 % 10) + 1 =
		// 3, so x = 438 + 36*2 = 510, and lv 10 gives x = 438 + 324 = 762. Because C# keeps the
		// sign of %, lv 0 gives 0 and x = 402.
		lv = (lv-1)%10+1;
		float x = 438+36*(lv-1);
		float y = 331;
		GameObject stareffect = null;
		if(type == "Ammo")
		{
			// The ammo row sits 91 units below the base y, giving 422.
			y = y+91;
			
			//yellow efect
			effectPanel.gameObject.SetActiveRecursively(true); 
			// Only the yellow images are used in this branch, so the other colours are switched
			// off after the panel is activated.
			effectBlueImg.gameObject.active = false;
			effectRedImg.gameObject.active = false;
			effectYellowImg.transform.localPosition = EZGUIHelper.matchScreen_ControlPosition(new Vector3(x,y,-0.3f));
			// The effect panel fades in while the yellow image shrinks from 4x to 0.5x, both over
			// 0.3 s, which the following wait covers.
			EZPanelAction.AddFade(effectPanel,0,0.3f,
				new Color(1,1,1,0),new Color(1,1,1,1));
			EZGUIHelper.AddTransitions(effectYellowImg.gameObject, EZAnimation.ANIM_TYPE.Scale, 
				0, 0.3f, 
				new Vector3(4,4,4),new Vector3(0.5f,0.5f,0.5f));
			yield return new WaitForSeconds(0.3f);
	
			//white
			whitePanel.gameObject.SetActiveRecursively(true);
			whiteImg.transform.localPosition = EZGUIHelper.matchScreen_ControlPosition(new Vector3(x,y,-0.4f));
			// The white image's scale is reset each time, because nothing else restores it between
			// upgrades.
			whiteImg.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
			EZPanelAction.AddFade(whitePanel,0,0.5f,
				new Color(1,1,1,1),new Color(1,1,1,0));
			EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playWepLevUp1Clip");
			// A fresh star prefab is loaded and spawned on every call and destroyed at the end. It
			// is parented to mainPanel so its local position uses the same converted layout units.
			stareffect = (GameObject)Instantiate(Resources.Load("prefab/gui/effect/WeaponStarYellowEffect"));
			stareffect.transform.parent = mainPanel.gameObject.transform;
			stareffect.transform.localPosition = EZGUIHelper.matchScreen_ControlPosition(new Vector3(x,y,-0.2f));
			
			//bound
			boundPanel.gameObject.SetActiveRecursively(true);
			boundBlueImg.gameObject.active = false;
			boundRedImg.gameObject.active = false;
			boundYellowImg.transform.localPosition = EZGUIHelper.matchScreen_ControlPosition(new Vector3(x,y,-0.3f));
			EZGUIHelper.AddTransitions(boundYellowImg.gameObject, EZAnimation.ANIM_TYPE.Scale, 
				0, 0.3f, 
				new Vector3(1,1,1),new Vector3(1.7f,1.7f,1.7f));
			// The second scale step starts after a 0.4 s delay, so it runs from 0.4 to 0.5 s while
			// the bound panel fades out over 0.4 s.
			EZGUIHelper.AddTransitions(boundYellowImg.gameObject, EZAnimation.ANIM_TYPE.Scale, 
				0.4f, 0.1f, 
				new Vector3(1.7f,1.7f,1.7f),new Vector3(2,2,2));
			EZPanelAction.AddFade(boundPanel,0,0.4f,
				new Color(1,1,1,1),new Color(1,1,1,0));
			// The white flash is cut at 0.4 s, even though its fade was given 0.5 s. The star and
			// effect panel are removed 0.5 s after that.
			yield return new WaitForSeconds(0.4f);
			whitePanel.gameObject.SetActiveRecursively(false);
			yield return new WaitForSeconds(0.5f);
			Destroy(stareffect);
			effectPanel.gameObject.SetActiveRecursively(false);
		}
		else if(type == "reload")
		{
			// The reload row sits 182 units below the base y, giving 513. This branch uses the red
			// images and star prefab with the same timing as the ammo branch.
			y = y+182;
			
			//red efect
			effectPanel.gameObject.SetActiveRecursively(true); 
			effectBlueImg.gameObject.active = false;
			effectYellowImg.gameObject.active = false;
			effectRedImg.transform.localPosition = EZGUIHelper.matchScreen_ControlPosition(new Vector3(x,y,-0.3f));
			EZPanelAction.AddFade(effectPanel,0,0.3f,
				new Color(1,1,1,0),new Color(1,1,1,1));
			EZGUIHelper.AddTransitions(effectRedImg.gameObject, EZAnimation.ANIM_TYPE.Scale, 
				0, 0.3f, 
				new Vector3(4,4,4),new Vector3(0.5f,0.5f,0.5f));
			yield return new WaitForSeconds(0.3f);
	
			//white
			whitePanel.gameObject.SetActiveRecursively(true);
			whiteImg.transform.localPosition = EZGUIHelper.matchScreen_ControlPosition(new Vector3(x,y,-0.4f));
			whiteImg.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
			EZPanelAction.AddFade(whitePanel,0,0.5f,
				new Color(1,1,1,1),new Color(1,1,1,0));
			EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playWepLevUp1Clip");
			stareffect = (GameObject)Instantiate(Resources.Load("prefab/gui/effect/WeaponStarRedEffect"));
			stareffect.transform.parent = mainPanel.gameObject.transform;
			stareffect.transform.localPosition = EZGUIHelper.matchScreen_ControlPosition(new Vector3(x,y,-0.2f));
			
			//bound
			boundPanel.gameObject.SetActiveRecursively(true);
			boundBlueImg.gameObject.active = false;
			boundYellowImg.gameObject.active = false;
			boundRedImg.transform.localPosition = EZGUIHelper.matchScreen_ControlPosition(new Vector3(x,y,-0.3f));
			EZGUIHelper.AddTransitions(boundRedImg.gameObject, EZAnimation.ANIM_TYPE.Scale, 
				0, 0.3f, 
				new Vector3(1,1,1),new Vector3(1.7f,1.7f,1.7f));
			EZGUIHelper.AddTransitions(boundRedImg.gameObject, EZAnimation.ANIM_TYPE.Scale, 
				0.4f, 0.1f, 
				new Vector3(1.7f,1.7f,1.7f),new Vector3(2,2,2));
			EZPanelAction.AddFade(boundPanel,0,0.4f,
				new Color(1,1,1,1),new Color(1,1,1,0));
			yield return new WaitForSeconds(0.4f);
			whitePanel.gameObject.SetActiveRecursively(false);
			yield return new WaitForSeconds(0.5f);
			Destroy(stareffect);
			effectPanel.gameObject.SetActiveRecursively(false);
		}
		else
		{
			// The damage row uses y 333 directly, not the base 331, together with the blue images
			// and star.
			y = 333;
			
			//blue
			effectPanel.gameObject.SetActiveRecursively(true); 
			effectRedImg.gameObject.active = false;
			effectYellowImg.gameObject.active = false;
			effectBlueImg.transform.localPosition = EZGUIHelper.matchScreen_ControlPosition(new Vector3(x,y,-0.3f));
			EZPanelAction.AddFade(effectPanel,0,0.3f,
				new Color(1,1,1,0),new Color(1,1,1,1));
			EZGUIHelper.AddTransitions(effectBlueImg.gameObject, EZAnimation.ANIM_TYPE.Scale, 
				0, 0.3f, 
				new Vector3(4,4,4),new Vector3(0.5f,0.5f,0.5f));
			yield return new WaitForSeconds(0.3f);
	
			//white
			whitePanel.gameObject.SetActiveRecursively(true);
			whiteImg.transform.localPosition = EZGUIHelper.matchScreen_ControlPosition(new Vector3(x,y,-0.4f));
			whiteImg.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
			EZPanelAction.AddFade(whitePanel,0,0.5f,
				new Color(1,1,1,1),new Color(1,1,1,0));
			EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playWepLevUp1Clip");
			stareffect = (GameObject)Instantiate(Resources.Load("prefab/gui/effect/WeaponStarBlueEffect"));
			stareffect.transform.parent = mainPanel.gameObject.transform;
			stareffect.transform.localPosition = EZGUIHelper.matchScreen_ControlPosition(new Vector3(x,y,-0.2f));
			
			//bound
			boundPanel.gameObject.SetActiveRecursively(true);
			boundRedImg.gameObject.active = false;
			boundYellowImg.gameObject.active = false;
			boundBlueImg.transform.localPosition = EZGUIHelper.matchScreen_ControlPosition(new Vector3(x,y,-0.3f));
			EZGUIHelper.AddTransitions(boundBlueImg.gameObject, EZAnimation.ANIM_TYPE.Scale, 
				0, 0.3f, 
				new Vector3(1,1,1),new Vector3(1.7f,1.7f,1.7f));
			EZGUIHelper.AddTransitions(boundBlueImg.gameObject, EZAnimation.ANIM_TYPE.Scale, 
				0.4f, 0.1f, 
				new Vector3(1.7f,1.7f,1.7f),new Vector3(2,2,2));
			EZPanelAction.AddFade(boundPanel,0,0.4f,
				new Color(1,1,1,1),new Color(1,1,1,0));
			yield return new WaitForSeconds(0.4f);
			whitePanel.gameObject.SetActiveRecursively(false);
			yield return new WaitForSeconds(0.5f);
			Destroy(stareffect);
			effectPanel.gameObject.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Spawns five blue star effects along the damage bar and removes them after one second. Each
	/// call creates its own five instances.
	/// </summary>
	virtual public IEnumerator DmgBarUdgEff()
	{
		GameObject stareffect1 = null;
		GameObject stareffect2 = null;
		GameObject stareffect3 = null;
		GameObject stareffect4 = null;
		GameObject stareffect5 = null;
		stareffect1 = (GameObject)Instantiate(Resources.Load("prefab/gui/effect/WeaponStarBlueEffect"));
		stareffect1.transform.parent = mainPanel.gameObject.transform;
		// The stars sit 72 units apart, at x 438, 510, 582, 654 and 726, which is every second
		// slot of the 36-unit spacing used in upGradeEffect.
		stareffect1.transform.localPosition = EZGUIHelper.matchScreen_ControlPosition(new Vector3(438,333,-0.2f));
		stareffect2 = (GameObject)Instantiate(Resources.Load("prefab/gui/effect/WeaponStarBlueEffect"));
		stareffect2.transform.parent = mainPanel.gameObject.transform;
		stareffect2.transform.localPosition = EZGUIHelper.matchScreen_ControlPosition(new Vector3(510,333,-0.2f));
		stareffect3 = (GameObject)Instantiate(Resources.Load("prefab/gui/effect/WeaponStarBlueEffect"));
		stareffect3.transform.parent = mainPanel.gameObject.transform;
		stareffect3.transform.localPosition = EZGUIHelper.matchScreen_ControlPosition(new Vector3(582,333,-0.2f));
		stareffect4 = (GameObject)Instantiate(Resources.Load("prefab/gui/effect/WeaponStarBlueEffect"));
		stareffect4.transform.parent = mainPanel.gameObject.transform;
		stareffect4.transform.localPosition = EZGUIHelper.matchScreen_ControlPosition(new Vector3(654,333,-0.2f));
		stareffect5 = (GameObject)Instantiate(Resources.Load("prefab/gui/effect/WeaponStarBlueEffect"));
		stareffect5.transform.parent = mainPanel.gameObject.transform;
		stareffect5.transform.localPosition = EZGUIHelper.matchScreen_ControlPosition(new Vector3(726,333,-0.2f));
	
		
		// The stars live for exactly 1 s of scaled time and are destroyed together.
		yield return new WaitForSeconds(1);
		Destroy(stareffect1);
		Destroy(stareffect2);
		Destroy(stareffect3);
		Destroy(stareffect4);
		Destroy(stareffect5);
	}
}
