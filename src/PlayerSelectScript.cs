/*
 * Runs a character-selection screen built on EZ GUI controls. Awake converts the fixed layout
 * values for the current screen, finds panels and controls by scene name, builds one scroll-list
 * item per available character from saved unlock flags, then sizes and places everything. Start
 * fills the counters, scrolls to the saved choice, and starts the slide-ins, the badge flashing
 * and, on a first visit, the tutorial arrow. Each FixedUpdate turns the scroll position into an
 * item index, refreshes the shown character, weapon, stars, buttons and upgrade bars when that
 * index changes, and scales the neighbouring items. The choice is saved as SelectedPlayer, a
 * number from 1 to 6, which ArmControl and newIconFlash read back.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class PlayerSelectScript : MonoBehaviour
{
	// panels
	private UIPanel backgroundPanel;
	private UIPanel topPanel;
	private UIPanel titlePanel;
	private UIPanel backPanel;
	private UIPanel goldPanel;
	private UIPanel mainPanel;
	private UIPanel storePanel;
	private UIPanel selectPanel;
	private UIPanel boxPanel;

	// actually positions
	private Vector3 panelPosition = new Vector3(0, 0, 0);
	private Vector3 backgroundPanelPosition = new Vector3(0, 0, 0);
	private Vector3 topPanelPosition = new Vector3(0, -47, 0);
	private Vector3 titlePanelPosition = new Vector3(0, -112, 0);
	private Vector3 backPanelPosition = new Vector3(0, -89, 0);
	private Vector3 goldPanelPosition = new Vector3(0, -60, 0);
	/// <summary>
	/// The main panel starts offset by 870 on x and is the last panel to start in panelActions.
	/// </summary>
	private Vector3 mainPanelPosition = new Vector3(870, 0, 0);
	private Vector3 storePanelPosition = new Vector3(-205, 207, 0);
	private Vector3 selectPanelPosition = new Vector3(960, 640, 0);
	/// <summary>
	/// The confirm box panel stays at this offset until showChooseConfirm moves it to
	/// zeroPanelPosition.
	/// </summary>
	private Vector3 boxPanelPosition = new Vector3(960, 0, 0);

	/// <summary>
	/// showChooseConfirm places the box panel at zeroPanelPosition; fullPanelPosition is converted
	/// in matchScreen like the other positions.
	/// </summary>
	private Vector3 zeroPanelPosition = new Vector3(0, 0, 0);
	private Vector3 fullPanelPosition = new Vector3(960, 640, 0);

	// buttons
	private UIButton background;

	// top
	private UIButton top;
	private UIButton titleFrame;
	private UIButton titleName;
	private UIButton backBt;
	private UIButton storeBt;

	// gold
	private UIButton goldBt;
	private SpriteText goldNum;

	// token
	private UIButton tokenBt;
	private SpriteText tokenNum;

	// select
	private UIButton selectBt;
	private UIButton buyCharactBt;

	// upgrade
	private UIButton upGradeBt;
	private SpriteText chooseDamageLevelLabel;

	// teachArrow
	private UIButton teachArrow;
	/// <summary>
	/// Tutorial arrow rect, converted in matchScreen. The two vectors below are where setTeachStep
	/// puts the arrow for step 3 (select button) and step 2 (buy button), both at a z of -430.5.
	/// </summary>
	private Rect teachArrowRt = new Rect(610, 370, 110, 115);
	private Vector3 teachArrowSelVt = new Vector3(854, 436, -430.5f);
	private Vector3 teachArrowBuyVt = new Vector3(640, 515, -430.5f);

	// main
	private UIButton ammoImg;
	private UIButton damageImg;
	private UIButton reloadImg;
	private UIProgressBar ammoPro;
	private UIProgressBar damagePro;
	private UIProgressBar reloadPro;

	/// <summary>
	/// Layout rects for the upgrade area. Like every Rect and position field here, matchScreen
	/// replaces them with their converted values before any control is sized.
	/// </summary>
	private Rect ammoImgRt = new Rect(326, 542, 40, 32);
	private Rect damageImgRt = new Rect(320, 501, 40, 32);
	private Rect reloadImgRt = new Rect(326, 575, 40, 32);

	private Rect ammoProRt = new Rect(379, 541, 363, 25);
	private Rect damageProRt = new Rect(379, 505, 363, 25);
	private Rect reloadProRt = new Rect(379, 578, 363, 25);

	private  UIButton upGradeFrame;
	private  UIButton star1;
	private  UIButton star2;
	private  UIButton star3;
	private  UIButton star4;
	private  UIButton star5;

	/// <summary>
	/// The star rects are 35 apart on x, so the five stars sit in a row; playerChange turns on a
	/// subset of them to rate each character.
	/// </summary>
	private  Rect upGradeFrameRt = new Rect(471.5f, 553, 573, 136);
	private  Rect starRt1 = new Rect(569, 451, 34, 33);
	private  Rect starRt2 = new Rect(604, 451, 34, 33);
	private  Rect starRt3 = new Rect(639, 451, 34, 33);
	private  Rect starRt4 = new Rect(674, 451, 34, 33);
	private  Rect starRt5 = new Rect(709, 451, 34, 33);

	/// <summary>
	/// One position shared by all six weapon models; setUnSelect and playerChange keep only the
	/// centred character's model active.
	/// </summary>
	private Vector3 wepVt = new Vector3(260, 535, -150);
	private GameObject rainWep;
	private GameObject theOneWep;
	private GameObject iceWep;
	private GameObject blizzardWep;
	private GameObject lightingWep;
	private GameObject therockWep;

	// scroll
	private GameObject rain;
	private SpriteText rainName;
	private UIButton rainProjectY;
	private UIButton rainProjectN;
	private UIButton rainLock;
	private SpriteText rainPrice;

	private GameObject theOne;
	private SpriteText theOneName;
	private UIButton theOneProjectY;
	private UIButton theOneProjectN;
	private UIButton theOneLock;
	private SpriteText theOnePrice;
	private UIButton theOneNew;

	private GameObject ice;
	private SpriteText iceName;
	private UIButton iceProjectY;
	private UIButton iceProjectN;
	private UIButton iceLock;
	private SpriteText icePrice;
	private UIButton iceNew;

	private GameObject blizzard;
	private SpriteText blizzardName;
	private UIButton blizzardProjectY;
	private UIButton blizzardProjectN;
	private UIButton blizzardLock;
	private SpriteText blizzardPrice;
	private UIButton blizzardNew;

	private GameObject lighting;
	private SpriteText lightingName;
	private UIButton lightingProjectY;
	private UIButton lightingProjectN;
	private UIButton lightingLock;
	private SpriteText lightingPrice;

	private GameObject therock;
	private SpriteText therockName;
	private UIButton therockProjectY;
	private UIButton therockProjectN;
	private UIButton therockLock;
	private SpriteText therockPrice;
	private UIButton therockNew;

	/// <summary>
	/// The x/y of this rect become the list's world position in getItems, and its width/height
	/// become the viewable area.
	/// </summary>
	private Rect chooseScrollListRt = new Rect(480, 300, 960, 400);
	private UIScrollList chooseScrollList;

	/// <summary>
	/// getPlayers fills these in list order, one entry per available character. listItem[i].Data
	/// holds the character key string that playerChange and chooseScrollListEvent compare against.
	/// </summary>
	private GameObject[] itemObj;
	private UIListItem[] listItem;
	/// <summary>
	/// Holds one fixed slot per character (0 Lighting, 1 Ice, 2 Blizzard, 3 Therock, 4 Rain, 5
	/// Theone), each storing that character's index in listItem. Slots of characters that are not
	/// unlocked stay at the default 0.
	/// </summary>
	private int[] playerIndex;

	// popBox
	private UIButton popBox;
	private UIButton buyBt;
	private UIButton closeBt;
	private UIButton coin;
	private UIButton okBt;
	private GameObject token_tyl;

	/// <summary>
	/// Pop-up rects. buyBtRt and okBtRt share a centre, so the buy and OK buttons overlap;
	/// showChooseConfirm decides which of them stays active for each box type.
	/// </summary>
	private Rect popBoxRt = new Rect(478.5f, 336.5f, 595, 303);
	private Rect buyBtRt = new Rect(481.5f, 467.5f, 211, 69);
	private Rect closeBtRt = new Rect(744.5f, 215, 57, 56);
	private Rect coinRt = new Rect(414, 463, 46, 40);
	private Rect okBtRt = new Rect(481.5f, 467.5f, 55, 26.5f);

	private UIButton blackBg;

	private SpriteText noticeText;
	private SpriteText spendText;

	/// <summary>
	/// Full-screen rect built from GameData's screen constants rather than from fixed numbers.
	/// </summary>
	private Rect backgroundRt = new Rect(0, 0, GameData.SCREENWIDTH, GameData.SCREENHEIGHT);

	private Rect topRt = new Rect(0, 0, 960, 47);
	private Rect titleFrameRt = new Rect(0, 0, 960, 112);
	private Rect titleNameRt = new Rect(80, 13, 234, 47);
	private Rect backBtRt = new Rect(802, 0, 159, 89);
	private Rect storeBtRt = new Rect(0, 434, 205, 207);

	private Rect goldBtRt = new Rect(534, 55, 195, 50);
	private Rect tokenBtRt = new Rect(727, 55, 195, 50);
	/// <summary>
	/// The counter label anchors reuse the x/y of the matching button rects. They go straight to
	/// resizeLabel and are not converted in matchScreen.
	/// </summary>
	private Vector2 goldNumVt = new Vector2(534, 55);
	private Vector2 tokenNumVt = new Vector2(727, 55);
	
	private Rect selectBtRt = new Rect(857.5f, 598, 201, 84);
	private Rect buyCharactBtRt = new Rect(857.5f, 598, 201, 84);

	/// <summary>
	/// Like the other Vector2 label anchors, this one is passed as is to resizeLabel.
	/// </summary>
	private Vector2 chooseDamageLevelLabelVt = new Vector2(736, 495);
	private Rect upGradeBtRt = new Rect(251.5f, 568.5f, 115, 75);

	private Rect blackBgRt = new Rect(0, 0, GameData.SCREENWIDTH, GameData.SCREENHEIGHT);

	private Vector2 noticeTextVt = new Vector2(200, 80);
	private Vector2 spendTextVt = new Vector2(-200, 80);

	/// <summary>
	/// Ratios of the actual screen size to GameData's screen size. matchScreen sets them, and they
	/// scale item offsets, character sizes and model scales throughout.
	/// </summary>
	private float widthRate;
	private float heightRate;

	/// <summary>
	/// Tutorial step: 1 at scene start, changed by setTeachStep. arrowShake loops only while
	/// teachStep keeps the value it started with.
	/// </summary>
	private int teachStep = 1;

	/// <summary>
	/// Depth shift of 400. getItems subtracts it from the scroll list's z, and setItemsInPosition
	/// adds it back to the local z of every item child.
	/// </summary>
	private int scrollListBefore = 400;
	/// <summary>
	/// Index of the list item nearest the scroll position. initCurPosition sets it at start, and
	/// calculateCurPosition recomputes it every FixedUpdate.
	/// </summary>
	private int curPosition;

	/// <summary>
	/// Alpha state shared by the badge flash. Each flashing tick negates deltaAlt and adds it to
	/// startAlt, so startAlt alternates 1, 0.5, 1.
	/// </summary>
	private float startAlt = 1f;
	private float deltaAlt = 0.5f;

	// initiation
	public virtual void matchScreen()
	{
		// Runs first in Awake. It computes the screen ratios, passes every position and rect field
		// through EZGUIHelper, and stores each result back in the same field, so a second call
		// would convert values that are already converted.
		widthRate = Screen.width / GameData.SCREENWIDTH;
		heightRate = Screen.height / GameData.SCREENHEIGHT;

		panelPosition = EZGUIHelper.matchScreen_PanelVector(panelPosition);

		backgroundPanelPosition = EZGUIHelper.matchScreen_PanelVector(backgroundPanelPosition);

		topPanelPosition = EZGUIHelper.matchScreen_PanelVector(topPanelPosition);
		titlePanelPosition = EZGUIHelper.matchScreen_PanelVector(titlePanelPosition);
		backPanelPosition = EZGUIHelper.matchScreen_PanelVector(backPanelPosition);
		storePanelPosition = EZGUIHelper.matchScreen_PanelVector(storePanelPosition);

		goldPanelPosition = EZGUIHelper.matchScreen_PanelVector(goldPanelPosition);

		mainPanelPosition = EZGUIHelper.matchScreen_PanelVector(mainPanelPosition);
		selectPanelPosition = EZGUIHelper.matchScreen_PanelVector(selectPanelPosition);

		boxPanelPosition = EZGUIHelper.matchScreen_PanelVector(boxPanelPosition);

		zeroPanelPosition = EZGUIHelper.matchScreen_PanelVector(zeroPanelPosition);
		fullPanelPosition = EZGUIHelper.matchScreen_PanelVector(fullPanelPosition);

		backgroundRt = EZGUIHelper.matchScreen_ControlRect(backgroundRt);

		topRt = EZGUIHelper.matchScreen_ControlRect(topRt);
		titleFrameRt = EZGUIHelper.matchScreen_ControlRect(titleFrameRt);
		titleNameRt = EZGUIHelper.matchScreen_ControlRect(titleNameRt);
		backBtRt = EZGUIHelper.matchScreen_ControlRect(backBtRt);
		storeBtRt = EZGUIHelper.matchScreen_ControlRect(storeBtRt);
		
		goldBtRt = EZGUIHelper.matchScreen_ControlRect(goldBtRt);
		tokenBtRt = EZGUIHelper.matchScreen_ControlRect(tokenBtRt);

		selectBtRt = EZGUIHelper.matchScreen_ControlRect(selectBtRt);
		upGradeBtRt = EZGUIHelper.matchScreen_ControlRect(upGradeBtRt);

		// The arrow's two step positions are full 3D points, so they go through
		// matchScreen_ControlPosition instead of the rect conversion.
		teachArrowRt = EZGUIHelper.matchScreen_ControlRect(teachArrowRt);
		teachArrowSelVt = EZGUIHelper.matchScreen_ControlPosition(teachArrowSelVt);
		teachArrowBuyVt = EZGUIHelper.matchScreen_ControlPosition(teachArrowBuyVt);

		upGradeFrameRt = EZGUIHelper.matchScreen_ControlRect(upGradeFrameRt);
		ammoImgRt = EZGUIHelper.matchScreen_ControlRect(ammoImgRt);
		damageImgRt = EZGUIHelper.matchScreen_ControlRect(damageImgRt);
		reloadImgRt = EZGUIHelper.matchScreen_ControlRect(reloadImgRt);
		ammoProRt = EZGUIHelper.matchScreen_ControlRect(ammoProRt);
		damageProRt = EZGUIHelper.matchScreen_ControlRect(damageProRt);
		reloadProRt = EZGUIHelper.matchScreen_ControlRect(reloadProRt);
		wepVt = EZGUIHelper.matchScreen_ControlPosition(wepVt);

		chooseScrollListRt = EZGUIHelper.matchScreen_ControlRect(chooseScrollListRt);

		popBoxRt = EZGUIHelper.matchScreen_ControlRect(popBoxRt);
		buyBtRt = EZGUIHelper.matchScreen_ControlRect(buyBtRt);
		closeBtRt = EZGUIHelper.matchScreen_ControlRect(closeBtRt);
		coinRt = EZGUIHelper.matchScreen_ControlRect(coinRt);
		okBtRt = EZGUIHelper.matchScreen_ControlRect(okBtRt);

		blackBgRt = EZGUIHelper.matchScreen_ControlRect(blackBgRt);

		starRt1 = EZGUIHelper.matchScreen_ControlRect(starRt1);
		starRt2 = EZGUIHelper.matchScreen_ControlRect(starRt2);
		starRt3 = EZGUIHelper.matchScreen_ControlRect(starRt3);
		starRt4 = EZGUIHelper.matchScreen_ControlRect(starRt4);
		starRt5 = EZGUIHelper.matchScreen_ControlRect(starRt5);
	}

	public virtual void getParent()
	{
		// Looks up each panel by its scene object name. GameObject.Find returns only active
		// objects, so each panel must exist and be active when Awake runs, or the GetComponent
		// call throws.
		backgroundPanel = (UIPanel)GameObject.Find("ChooseBackgroundPanel").GetComponent(typeof(UIPanel));

		topPanel = (UIPanel)GameObject.Find("ChooseTopPanel").GetComponent(typeof(UIPanel));
		titlePanel = (UIPanel)GameObject.Find("ChooseTitlePanel").GetComponent(typeof(UIPanel));
		backPanel = (UIPanel)GameObject.Find("ChooseBackPanel").GetComponent(typeof(UIPanel));
		storePanel = (UIPanel)GameObject.Find("ChooseStorePanel").GetComponent(typeof(UIPanel));

		goldPanel = (UIPanel)GameObject.Find("ChooseGoldPanel").GetComponent(typeof(UIPanel));

		mainPanel = (UIPanel)GameObject.Find("ChooseMainPanel").GetComponent(typeof(UIPanel));
		selectPanel = (UIPanel)GameObject.Find("ChooseSelectPanel").GetComponent(typeof(UIPanel));

		boxPanel = (UIPanel)GameObject.Find("ChooseMainBoxPanel").GetComponent(typeof(UIPanel));
	}

	public virtual void getItems()
	{
		// Uses the same lookup pattern for every control; each name must match an active scene
		// object at Awake.
		background = (UIButton)GameObject.Find("ChooseBackground").GetComponent(typeof(UIButton));

		top = (UIButton)GameObject.Find("ChooseTopImg").GetComponent(typeof(UIButton));
		titleFrame = (UIButton)GameObject.Find("ChooseTitleFrame").GetComponent(typeof(UIButton));
		titleName = (UIButton)GameObject.Find("ChooseTitleName").GetComponent(typeof(UIButton));
		backBt = (UIButton)GameObject.Find("ChooseBackBt").GetComponent(typeof(UIButton));
		storeBt = (UIButton)GameObject.Find("ChooseStoreBt").GetComponent(typeof(UIButton));
		
		goldBt = (UIButton)GameObject.Find("ChooseGoldBt").GetComponent(typeof(UIButton));
		goldNum = (SpriteText)GameObject.Find("ChooseGoldNumLb").GetComponent(typeof(SpriteText));
		tokenBt = (UIButton)GameObject.Find("ChooseTokenBt").GetComponent(typeof(UIButton));
		tokenNum = (SpriteText)GameObject.Find("ChooseTokenNumLb").GetComponent(typeof(SpriteText));
		
		selectBt = (UIButton)GameObject.Find("ChooseSelectBt").GetComponent(typeof(UIButton));
		buyCharactBt = (UIButton)GameObject.Find("ChooseBuyBt").GetComponent(typeof(UIButton));
		upGradeBt = (UIButton)GameObject.Find("ChooseUpGradeBt").GetComponent(typeof(UIButton));
		chooseDamageLevelLabel = (SpriteText)GameObject.Find("ChooseDamageLevelLabel").GetComponent(typeof(SpriteText));

		teachArrow = (UIButton)GameObject.Find("ChooseTeachArrow").GetComponent(typeof(UIButton));

		ammoImg = (UIButton)GameObject.Find("ChooseAmmoImg").GetComponent(typeof(UIButton));
		damageImg = (UIButton)GameObject.Find("ChooseDamageImg").GetComponent(typeof(UIButton));
		reloadImg = (UIButton)GameObject.Find("ChooseReloadImg").GetComponent(typeof(UIButton));
		ammoPro = (UIProgressBar)GameObject.Find("ChooseAmmoPro").GetComponent(typeof(UIProgressBar));
		damagePro = (UIProgressBar)GameObject.Find("ChooseDamagePro").GetComponent(typeof(UIProgressBar));
		reloadPro = (UIProgressBar)GameObject.Find("ChooseReloadPro").GetComponent(typeof(UIProgressBar));

		upGradeFrame = (UIButton)GameObject.Find("ChooseUpGradeFrame").GetComponent(typeof(UIButton));

		// The weapon models are kept as plain GameObjects. setItemsInPosition places them, and
		// setUnSelect and playerChange switch them on and off.
		rainWep = GameObject.Find("RainWeapon");
		theOneWep = GameObject.Find("TheoneWeapon");
		iceWep = GameObject.Find("IceWeapon");
		blizzardWep = GameObject.Find("BlizzardWeapon");
		lightingWep = GameObject.Find("LightingWeapon");
		therockWep = GameObject.Find("TherockWeapon");

		// Configures the character list: it snaps to items, uses spacing scaled by widthRate (130
		// units at a ratio of 1), adds 400 scaled units of extra end spacing, and takes its
		// viewable area from the converted rect.
		chooseScrollList = (UIScrollList)GameObject.Find("ChooseScrollList").GetComponent(typeof(UIScrollList));
		chooseScrollList.snap = true;
		chooseScrollList.itemSpacing = 130 * widthRate;
		chooseScrollList.spacingAtEnds = false;
		chooseScrollList.extraEndSpacing = 400 * widthRate;
		// Places the list scrollListBefore (400) units toward negative z from its parent;
		// setItemsInPosition adds the same 400 back to the item children.
		chooseScrollList.transform.position = new Vector3(chooseScrollListRt.x, chooseScrollListRt.y, chooseScrollList.transform.parent.position.z - scrollListBefore);
		chooseScrollList.viewableArea = new Vector2(chooseScrollListRt.width, chooseScrollListRt.height);
		// The list calls chooseScrollListEvent on this component by name when an item is selected,
		// so renaming that method breaks item taps.
		chooseScrollList.scriptWithMethodToInvoke = this;
		chooseScrollList.methodToInvokeOnSelect = "chooseScrollListEvent";

		popBox = (UIButton)GameObject.Find("ChoosePopBox").GetComponent(typeof(UIButton));
		buyBt = (UIButton)GameObject.Find("ChoosePopBuy").GetComponent(typeof(UIButton));
		closeBt = (UIButton)GameObject.Find("ChoosePopClose").GetComponent(typeof(UIButton));
		coin = (UIButton)GameObject.Find("ChoosePopCoin").GetComponent(typeof(UIButton));
		okBt = (UIButton)GameObject.Find("ChoosePopOk").GetComponent(typeof(UIButton));
		// The token object is found while it is active and then hidden; showChooseConfirm hides it
		// again every time the box opens.
		token_tyl = GameObject.Find("token_tyl");
		token_tyl.active = false;

		blackBg = (UIButton)GameObject.Find("ChooseBlackBg").GetComponent(typeof(UIButton));

		noticeText = (SpriteText)GameObject.Find("ChooseNotice").GetComponent(typeof(SpriteText));
		spendText = (SpriteText)GameObject.Find("ChooseSpend").GetComponent(typeof(SpriteText));

		star1 = (UIButton)GameObject.Find("ChooseStar1").GetComponent(typeof(UIButton));
		star2 = (UIButton)GameObject.Find("ChooseStar2").GetComponent(typeof(UIButton));
		star3 = (UIButton)GameObject.Find("ChooseStar3").GetComponent(typeof(UIButton));
		star4 = (UIButton)GameObject.Find("ChooseStar4").GetComponent(typeof(UIButton));
		star5 = (UIButton)GameObject.Find("ChooseStar5").GetComponent(typeof(UIButton));
	}

	public virtual void getPlayers()
	{
		// Counts the list items. Lighting and Rain always get one, so the count starts at 2 and
		// grows by one per unlocked optional character, giving 2 to 6.
		int itemCount = 2;
		if (ZPlayerPrefs.GetInt("IceUnlock") == 1)
		{
			itemCount++;
		}
		if (ZPlayerPrefs.GetInt("BlizzardUnlock") == 1)
		{
			itemCount++;
		}
		if (ZPlayerPrefs.GetInt("TherockUnlock") == 1)
		{
			itemCount++;
		}
		if (ZPlayerPrefs.GetInt("TheoneUnlock") == 1)
		{
			itemCount++;
		}
		
		// playerIndex always has six slots, while the item arrays are sized to the actual count.
		playerIndex = new int[6];
		itemObj = new GameObject[itemCount];
		listItem = new UIListItem[itemCount];

		// k is the next free list index. Items are created in a fixed order (Lighting, Ice,
		// Blizzard, Therock, Rain, Theone), skipping locked ones. With only Therock unlocked, the
		// list is Lighting 0, Therock 1, Rain 2, and playerIndex becomes [0,0,0,1,2,0].
		int k = 0;

		playerIndex[0] = k;
		itemObj[k] = (GameObject)Resources.Load("prefab/gui/ChoosePrefab/LightingItem");
		listItem[k] = chooseScrollList.CreateItem(itemObj[k]) as UIListItem;
		// playerChange and chooseScrollListEvent match against this Data key.
		listItem[k].Data = "Lighting";
		// Keeps the x/y that the list gave the item and forces its z to -1.
		listItem[k].transform.localPosition = new Vector3(listItem[k].transform.localPosition.x, listItem[k].transform.localPosition.y, -1);

		// The child lookups below depend on the prefab's hierarchy; renaming a child in the prefab
		// makes the matching line fail with a null reference.
		lighting = listItem[k].transform.FindChild("Lighting").gameObject;

		lightingName = (SpriteText)listItem[k].transform.FindChild("ChooseLightingName").GetComponent(typeof(SpriteText));
		lightingProjectY = (UIButton)listItem[k].transform.FindChild("ChooseLightingProjectionY").GetComponent(typeof(UIButton));
		lightingProjectN = (UIButton)listItem[k].transform.FindChild("ChooseLightingProjectionN").GetComponent(typeof(UIButton));
		lightingLock = (UIButton)listItem[k].transform.FindChild("ChooseLightingLockPanel").FindChild("ChooseLightingLock").GetComponent(typeof(UIButton));
		lightingPrice = (SpriteText)listItem[k].transform.FindChild("ChooseLightingLockPanel").FindChild("ChooseLightingLock").FindChild("ChooseLightingPrice").GetComponent(typeof(SpriteText));

		k++;

		// Optional characters go through the same steps inside an unlock guard, so their fields
		// stay null while locked. Every later use of those fields repeats the same unlock check.
		if (ZPlayerPrefs.GetInt("IceUnlock") == 1)
		{
			playerIndex[1] = k;
			itemObj[k] = (GameObject)Resources.Load("prefab/gui/ChoosePrefab/IceItem");
			listItem[k] = chooseScrollList.CreateItem(itemObj[k]) as UIListItem;
			listItem[k].Data = "Ice";
			listItem[k].transform.localPosition = new Vector3(listItem[k].transform.localPosition.x, listItem[k].transform.localPosition.y, -1);

			// Only the optional characters have a "new" badge; Lighting and Rain have none.
			iceNew = (UIButton)listItem[k].transform.FindChild("ChooseIceNew").GetComponent(typeof(UIButton));

			ice = listItem[k].transform.FindChild("Ice").gameObject;

			iceName = (SpriteText)listItem[k].transform.FindChild("ChooseIceName").GetComponent(typeof(SpriteText));
			iceProjectY = (UIButton)listItem[k].transform.FindChild("ChooseIceProjectionY").GetComponent(typeof(UIButton));
			iceProjectN = (UIButton)listItem[k].transform.FindChild("ChooseIceProjectionN").GetComponent(typeof(UIButton));
			iceLock = (UIButton)listItem[k].transform.FindChild("ChooseIceLockPanel").FindChild("ChooseIceLock").GetComponent(typeof(UIButton));
			icePrice = (SpriteText)listItem[k].transform.FindChild("ChooseIceLockPanel").FindChild("ChooseIceLock").FindChild("ChooseIcePrice").GetComponent(typeof(SpriteText));

			k++;
		}



		if (ZPlayerPrefs.GetInt("BlizzardUnlock") == 1)
		{
			playerIndex[2] = k;
			itemObj[k] = (GameObject)Resources.Load("prefab/gui/ChoosePrefab/BlizzardItem");
			listItem[k] = chooseScrollList.CreateItem(itemObj[k]) as UIListItem;
			listItem[k].Data = "Blizzard";
			listItem[k].transform.localPosition = new Vector3(listItem[k].transform.localPosition.x, listItem[k].transform.localPosition.y, -1);

			blizzardNew = (UIButton)listItem[k].transform.FindChild("ChooseBlizzardNew").GetComponent(typeof(UIButton));

			blizzard = listItem[k].transform.FindChild("Blizzard").gameObject;

			blizzardName = (SpriteText)listItem[k].transform.FindChild("ChooseBlizzardName").GetComponent(typeof(SpriteText));
			blizzardProjectY = (UIButton)listItem[k].transform.FindChild("ChooseBlizzardProjectionY").GetComponent(typeof(UIButton));
			blizzardProjectN = (UIButton)listItem[k].transform.FindChild("ChooseBlizzardProjectionN").GetComponent(typeof(UIButton));
			blizzardLock = (UIButton)listItem[k].transform.FindChild("ChooseBlizzardLockPanel").FindChild("ChooseBlizzardLock").GetComponent(typeof(UIButton));
			blizzardPrice = (SpriteText)listItem[k].transform.FindChild("ChooseBlizzardLockPanel").FindChild("ChooseBlizzardLock").FindChild("ChooseBlizzardPrice").GetComponent(typeof(SpriteText));

			k++;
		}

		if (ZPlayerPrefs.GetInt("TherockUnlock") == 1)
		{
			playerIndex[3] = k;
			itemObj[k] = (GameObject)Resources.Load("prefab/gui/ChoosePrefab/TherockItem");
			listItem[k] = chooseScrollList.CreateItem(itemObj[k]) as UIListItem;
			listItem[k].Data = "Therock";
			listItem[k].transform.localPosition = new Vector3(listItem[k].transform.localPosition.x, listItem[k].transform.localPosition.y, -1);

			therockNew = (UIButton)listItem[k].transform.FindChild("ChooseTherockNew").GetComponent(typeof(UIButton));

			therock = listItem[k].transform.FindChild("Therock").gameObject;

			therockName = (SpriteText)listItem[k].transform.FindChild("ChooseTherockName").GetComponent(typeof(SpriteText));
			therockProjectY = (UIButton)listItem[k].transform.FindChild("ChooseTherockProjectionY").GetComponent(typeof(UIButton));
			therockProjectN = (UIButton)listItem[k].transform.FindChild("ChooseTherockProjectionN").GetComponent(typeof(UIButton));
			therockLock = (UIButton)listItem[k].transform.FindChild("ChooseTherockLockPanel").FindChild("ChooseTherockLock").GetComponent(typeof(UIButton));
			therockPrice = (SpriteText)listItem[k].transform.FindChild("ChooseTherockLockPanel").FindChild("ChooseTherockLock").FindChild("ChooseTherockPrice").GetComponent(typeof(SpriteText));

			k++;
		}

		// Rain is always added and takes whatever index follows the unlocked optional characters.
		playerIndex[4] = k;
		itemObj[k] = (GameObject)Resources.Load("prefab/gui/ChoosePrefab/RainItem");
		listItem[k] = chooseScrollList.CreateItem(itemObj[k]) as UIListItem;
		listItem[k].Data = "Rain";
		listItem[k].transform.localPosition = new Vector3(listItem[k].transform.localPosition.x, listItem[k].transform.localPosition.y, -1);
		
		rain = listItem[k].transform.FindChild("Rain").gameObject;

		rainName = (SpriteText)listItem[k].transform.FindChild("ChooseRainName").GetComponent(typeof(SpriteText));
		rainProjectY = (UIButton)listItem[k].transform.FindChild("ChooseRainProjectionY").GetComponent(typeof(UIButton));
		rainProjectN = (UIButton)listItem[k].transform.FindChild("ChooseRainProjectionN").GetComponent(typeof(UIButton));
		rainLock = (UIButton)listItem[k].transform.FindChild("ChooseRainLockPanel").FindChild("ChooseRainLock").GetComponent(typeof(UIButton));
		rainPrice = (SpriteText)listItem[k].transform.FindChild("ChooseRainLockPanel").FindChild("ChooseRainLock").FindChild("ChooseRainPrice").GetComponent(typeof(SpriteText));

		k++;

		// When Theone is unlocked, it is always the last item.
		if (ZPlayerPrefs.GetInt("TheoneUnlock") == 1)
		{
			playerIndex[5] = k;
			itemObj[k] = (GameObject)Resources.Load("prefab/gui/ChoosePrefab/TheoneItem");
			listItem[k] = chooseScrollList.CreateItem(itemObj[k]) as UIListItem;
			listItem[k].Data = "Theone";
			listItem[k].transform.localPosition = new Vector3(listItem[k].transform.localPosition.x, listItem[k].transform.localPosition.y, -1);

			theOneNew = (UIButton)listItem[k].transform.FindChild("ChooseTheoneNew").GetComponent(typeof(UIButton));

			theOne = listItem[k].transform.FindChild("TheOne").gameObject;

			theOneName = (SpriteText)listItem[k].transform.FindChild("ChooseTheOneName").GetComponent(typeof(SpriteText));
			theOneProjectY = (UIButton)listItem[k].transform.FindChild("ChooseTheOneProjectionY").GetComponent(typeof(UIButton));
			theOneProjectN = (UIButton)listItem[k].transform.FindChild("ChooseTheOneProjectionN").GetComponent(typeof(UIButton));
			theOneLock = (UIButton)listItem[k].transform.FindChild("ChooseTheOneLockPanel").FindChild("ChooseTheOneLock").GetComponent(typeof(UIButton));
			theOnePrice = (SpriteText)listItem[k].transform.FindChild("ChooseTheOneLockPanel").FindChild("ChooseTheOneLock").FindChild("ChooseTheOnePrice").GetComponent(typeof(SpriteText));

			k++;
		}

	}

	public virtual void setParentPosition()
	{
		// Places each panel at its converted start offset. panelActions later animates the panels
		// from these offsets to panelPosition, so this must run first.
		backgroundPanel.transform.localPosition = backgroundPanelPosition;

		topPanel.transform.localPosition = topPanelPosition;
		titlePanel.transform.localPosition = titlePanelPosition;
		backPanel.transform.localPosition = backPanelPosition;
		storePanel.transform.localPosition = storePanelPosition;

		goldPanel.transform.localPosition = goldPanelPosition;

		mainPanel.transform.localPosition = mainPanelPosition;
		selectPanel.transform.localPosition = selectPanelPosition;
		
		boxPanel.transform.localPosition = boxPanelPosition;
	}

	public virtual void setItemsInPosition()
	{
		// Sizes the fixed controls from their converted rects. The last argument differs per
		// control, from 0 for the background up to the 430 range used for the pop-up.
		EZGUIHelper.resizeControl_Relative(backgroundRt, background, 0);

		EZGUIHelper.resizeControl_Relative(topRt, top, 0.1f);
		EZGUIHelper.resizeControl_Relative(titleFrameRt, titleFrame, 0.2f);
		EZGUIHelper.resizeControl_Relative(titleNameRt, titleName, 0.3f);
		EZGUIHelper.resizeControl_Relative(backBtRt, backBt, 0.3f);
		EZGUIHelper.resizeControl_Relative(storeBtRt, storeBt, 0.3f);
		
		EZGUIHelper.resizeControl_Relative(goldBtRt, goldBt, 0.4f);
		EZGUIHelper.resizeControl_Relative(tokenBtRt, tokenBt, 0.4f);
		// The gold and token labels use a character size of 28.
		EZGUIHelper.resizeLabel(goldNumVt, goldNum, 28, 0.5f);
		EZGUIHelper.resizeLabel(tokenNumVt, tokenNum, 28, 0.5f);
		
		// The select and buy buttons both use selectBtRt, so they share one spot; other methods
		// switch which of the two is active.
		EZGUIHelper.resizeControl_Absolutely(selectBtRt, selectBt, 0.3f);
		EZGUIHelper.resizeControl_Absolutely(selectBtRt, buyCharactBt, 0.3f);
		EZGUIHelper.resizeControl_Relative(upGradeBtRt, upGradeBt, 351);
		EZGUIHelper.resizeLabel(chooseDamageLevelLabelVt, chooseDamageLevelLabel, 25, 351);

		EZGUIHelper.resizeControl_Relative(teachArrowRt, teachArrow, 430.5f);

		EZGUIHelper.resizeControl_Relative(upGradeFrameRt, upGradeFrame,  0.1f);
		EZGUIHelper.resizeControl_Relative(ammoImgRt, ammoImg, 0.2f);
		EZGUIHelper.resizeControl_Relative(damageImgRt, damageImg, 0.2f);
		EZGUIHelper.resizeControl_Relative(reloadImgRt, reloadImg, 0.2f);
		EZGUIHelper.resizeControl_Relative(ammoProRt, ammoPro, 0.2f);
		EZGUIHelper.resizeControl_Relative(damageProRt, damagePro, 0.2f);
		EZGUIHelper.resizeControl_Relative(reloadProRt, reloadPro, 0.2f);

		// Sets the arrow's starting rotation; step 3 in setTeachStep turns it to 350.
		teachArrow.gameObject.transform.localEulerAngles = new Vector3(0, 0, 250);

		EZGUIHelper.resizeControl_Relative(starRt1, star1, 0.5f);
		EZGUIHelper.resizeControl_Relative(starRt2, star2, 0.5f);
		EZGUIHelper.resizeControl_Relative(starRt3, star3, 0.5f);
		EZGUIHelper.resizeControl_Relative(starRt4, star4, 0.5f);
		EZGUIHelper.resizeControl_Relative(starRt5, star5, 0.5f);

		// All weapon models share wepVt and a 330 degree y rotation. Only their scale differs,
		// from 120 to 200, with x and y multiplied by the screen ratios and z left unscaled.
		rainWep.transform.localPosition = wepVt;
		theOneWep.transform.localPosition = wepVt;
		iceWep.transform.localPosition = wepVt;
		blizzardWep.transform.localPosition = wepVt;
		lightingWep.transform.localPosition = wepVt;
		therockWep.transform.localPosition = wepVt;
		
		rainWep.transform.localScale = new Vector3(150 * widthRate, 150 * heightRate, 150);
		theOneWep.transform.localScale = new Vector3(130 * widthRate, 130 * heightRate, 130);
		iceWep.transform.localScale = new Vector3(130 * widthRate, 130 * heightRate, 130);
		blizzardWep.transform.localScale = new Vector3(120 * widthRate, 120 * heightRate, 120);
		lightingWep.transform.localScale = new Vector3(200 * widthRate, 200 * heightRate, 200);
		therockWep.transform.localScale = new Vector3(130 * widthRate, 130 * heightRate, 130);
		
		rainWep.transform.localEulerAngles = new Vector3(0, 330, 0);
		theOneWep.transform.localEulerAngles = new Vector3(0, 330, 0);
		iceWep.transform.localEulerAngles = new Vector3(0, 330, 0);
		blizzardWep.transform.localEulerAngles = new Vector3(0, 330, 0);
		lightingWep.transform.localEulerAngles = new Vector3(0, 330, 0);
		therockWep.transform.localEulerAngles = new Vector3(0, 330, 0);

		int k = 0;

		// Lays out each item the same way. The model sits 100 scaled units down at a local z of
		// -150 + 400 = 250, the name label sits 110 down, and the projection images and lock sit
		// in front. The +scrollListBefore term adds back the shift given to the list in getItems.
		lighting.transform.localPosition = new Vector3(0, 0 - 100 * heightRate, -150 + scrollListBefore);
		lighting.transform.localScale = new Vector3(150 * widthRate, 150 * heightRate, 150);
		// Rotate adds 180 degrees to the current rotation, so running setItemsInPosition twice
		// would turn the models back around.
		lighting.transform.Rotate(0, 180, 0);
		lightingName.transform.localPosition = new Vector3(0, 0 - 110 * heightRate, -0.4f + scrollListBefore);
		lightingName.SetCharacterSize(30 * widthRate);
		lightingProjectY.transform.localPosition = new Vector3(0, 0, -0.4f + scrollListBefore);
		lightingProjectY.SetSize(332 * widthRate, 266 * heightRate);
		lightingProjectN.transform.localPosition = new Vector3(0, 0, -0.4f + scrollListBefore);
		lightingProjectN.SetSize(228 * widthRate, 41 * heightRate);
		lightingLock.transform.localPosition = new Vector3(0, 0, -350 + scrollListBefore);
		// The lock icon is scaled to 0.6 and sized to 86x107 scaled units. Its price label is a
		// child of the lock, so the label's z offset is only -0.1.
		lightingLock.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
		lightingLock.SetSize(86 * widthRate, 107 * heightRate);
		// Lighting's price uses character size 20 and sits 65 scaled units below the lock. The
		// other prices use size 25 and sit at the lock's centre.
		lightingPrice.transform.localPosition = new Vector3(0, -65 * heightRate, -0.1f);
		lightingPrice.SetCharacterSize(20 * widthRate);
		// Lighting's price text is built from 5000 plus a G suffix; the optional characters use
		// 500, and Rain shows no price.
		lightingPrice.text = Helper.intToStringNormalize(5000) + "G";

		k++;

		if (ZPlayerPrefs.GetInt("IceUnlock") == 1)
		{
			ice.transform.localPosition = new Vector3(0, 0 - 100 * heightRate, -150 + scrollListBefore);
			ice.transform.localScale = new Vector3(150 * widthRate, 150 * heightRate, 150);
			ice.transform.Rotate(0, 180, 0);
			iceName.transform.localPosition = new Vector3(0, 0 - 110 * heightRate, -0.4f + scrollListBefore);
			iceName.SetCharacterSize(25 * widthRate);
			iceProjectY.transform.localPosition = new Vector3(0, 0, -0.4f + scrollListBefore);
			iceProjectY.SetSize(332 * widthRate, 266 * heightRate);
			iceProjectN.transform.localPosition = new Vector3(0, 0, -0.4f + scrollListBefore);
			iceProjectN.SetSize(228 * widthRate, 41 * heightRate);
			iceLock.transform.localPosition = new Vector3(0, 0, -350 + scrollListBefore);
			iceLock.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
			iceLock.SetSize(86 * widthRate, 107 * heightRate);
			icePrice.transform.localPosition = new Vector3(0, 0, -0.1f);
			icePrice.SetCharacterSize(25 * widthRate);
			icePrice.text = Helper.intToStringNormalize(500) + "G";

			// Ice's badge is shifted 24 scaled units left; the Blizzard, Therock and Theone badges
			// sit at x 0.
			iceNew.transform.localPosition = new Vector3(-24*widthRate, 0, -330 + scrollListBefore);
			iceNew.width = 62 * widthRate;
			iceNew.height = 28 * heightRate;
			iceNew.SetSize(62 * widthRate, 28 * heightRate);

			// The badge is drawn only while IceShowNew is 1; newIconFlash then controls its alpha.
			if(ZPlayerPrefs.GetInt("IceShowNew") == 1)
				iceNew.renderer.enabled = true;
			else
				iceNew.renderer.enabled = false;

			k++;
		}
	

		if (ZPlayerPrefs.GetInt("BlizzardUnlock") == 1)
		{
			blizzard.transform.localPosition = new Vector3(0, 0 - 100 * heightRate, -150 + scrollListBefore);
			blizzard.transform.localScale = new Vector3(150 * widthRate, 150 * heightRate, 150);
			blizzard.transform.Rotate(0, 180, 0);
			blizzardName.transform.localPosition = new Vector3(0, 0 - 110 * heightRate, -0.4f + scrollListBefore);
			blizzardName.SetCharacterSize(25 * widthRate);
			blizzardProjectY.transform.localPosition = new Vector3(0, 0, -0.4f + scrollListBefore);
			blizzardProjectY.SetSize(332 * widthRate, 266 * heightRate);
			blizzardProjectN.transform.localPosition = new Vector3(0, 0, -0.4f + scrollListBefore);
			blizzardProjectN.SetSize(228 * widthRate, 41 * heightRate);
			blizzardLock.transform.localPosition = new Vector3(0, 0, -350 + scrollListBefore);
			blizzardLock.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
			blizzardLock.SetSize(86 * widthRate, 107 * heightRate);
			blizzardPrice.transform.localPosition = new Vector3(0, 0, -0.1f);
			blizzardPrice.SetCharacterSize(25 * widthRate);
			blizzardPrice.text = Helper.intToStringNormalize(500) + "G";
			blizzardNew.transform.localPosition = new Vector3(0, 0, -330 + scrollListBefore);
			blizzardNew.SetSize(62 * widthRate, 28 * heightRate);

			if(ZPlayerPrefs.GetInt("BlizzardShowNew") == 1)
				blizzardNew.renderer.enabled = true;
			else
				blizzardNew.renderer.enabled = false;

			k++;
		}

		if (ZPlayerPrefs.GetInt("TherockUnlock") == 1)
		{
			therock.transform.localPosition = new Vector3(0, 0 - 100 * heightRate, -150 + scrollListBefore);
			therock.transform.localScale = new Vector3(150 * widthRate, 150 * heightRate, 150);
			therock.transform.Rotate(0, 180, 0);
			therockName.transform.localPosition = new Vector3(0, 0 - 110 * heightRate, -0.4f + scrollListBefore);
			therockName.SetCharacterSize(25 * widthRate);
			therockProjectY.transform.localPosition = new Vector3(0, 0, -0.4f + scrollListBefore);
			therockProjectY.SetSize(332 * widthRate, 266 * heightRate);
			therockProjectN.transform.localPosition = new Vector3(0, 0, -0.4f + scrollListBefore);
			therockProjectN.SetSize(228 * widthRate, 41 * heightRate);
			therockLock.transform.localPosition = new Vector3(0, 0, -350 + scrollListBefore);
			therockLock.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
			therockLock.SetSize(86 * widthRate, 107 * heightRate);
			therockPrice.transform.localPosition = new Vector3(0, 0, -0.1f);
			therockPrice.SetCharacterSize(25 * widthRate);
			therockPrice.text = Helper.intToStringNormalize(500) + "G";
			therockNew.transform.localPosition = new Vector3(0, 0, -330 + scrollListBefore);
			therockNew.width = 62 * widthRate;
			therockNew.height = 28 * heightRate;
			therockNew.SetSize(62 * widthRate, 28 * heightRate);

			if(ZPlayerPrefs.GetInt("TherockShowNew") == 1)
				therockNew.renderer.enabled = true;
			else
				therockNew.renderer.enabled = false;

			k++;
		}

		rain.transform.localPosition = new Vector3(0, 0 - 100 * heightRate, -150 + scrollListBefore);
		rain.transform.localScale = new Vector3(150 * widthRate, 150 * heightRate, 150);
		rain.transform.Rotate(0, 180, 0);
		rainName.transform.localPosition = new Vector3(0, 0 - 110 * heightRate, -0.4f + scrollListBefore);
		rainName.SetCharacterSize(25 * widthRate);
		rainProjectY.transform.localPosition = new Vector3(0, 0, -0.4f + scrollListBefore);
		rainProjectY.SetSize(332 * widthRate, 266 * heightRate);
		rainProjectN.transform.localPosition = new Vector3(0, 0, -0.4f + scrollListBefore);
		rainProjectN.SetSize(228 * widthRate, 41 * heightRate);
		rainLock.transform.localPosition = new Vector3(0, 0, -350 + scrollListBefore);
		rainLock.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
		rainLock.SetSize(86 * widthRate, 107 * heightRate);
		rainPrice.transform.localPosition = new Vector3(0, 0, -0.1f);
		rainPrice.SetCharacterSize(25 * widthRate);

		// Rain's price label is left empty, though setUnSelect still shows and hides it along with
		// the lock.
		rainPrice.text = string.Empty;

		k++;

		if (ZPlayerPrefs.GetInt("TheoneUnlock") == 1)
		{
			theOne.transform.localPosition = new Vector3(0, 0 - 100 * heightRate, -150 + scrollListBefore);
			theOne.transform.localScale = new Vector3(150 * widthRate, 150 * heightRate, 150);
			theOne.transform.Rotate(0, 180, 0);
			theOneName.transform.localPosition = new Vector3(0, 0 - 110 * heightRate, -0.4f + scrollListBefore);
			theOneName.SetCharacterSize(25 * widthRate);
			theOneProjectY.transform.localPosition = new Vector3(0, 0, -0.4f + scrollListBefore);
			theOneProjectY.SetSize(332 * widthRate, 266 * heightRate);
			theOneProjectN.transform.localPosition = new Vector3(0, 0, -0.4f + scrollListBefore);
			theOneProjectN.SetSize(228 * widthRate, 41 * heightRate);
			theOneLock.transform.localPosition = new Vector3(0, 0, -350 + scrollListBefore);
			theOneLock.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
			theOneLock.SetSize(86 * widthRate, 107 * heightRate);
			theOnePrice.transform.localPosition = new Vector3(0, 0, -0.1f);
			theOnePrice.SetCharacterSize(25 * widthRate);
			theOnePrice.text = Helper.intToStringNormalize(500) + "G";

			theOneNew.transform.localPosition = new Vector3(0, 0, -330 + scrollListBefore);
			theOneNew.SetSize(62 * widthRate, 28 * heightRate);

			if(ZPlayerPrefs.GetInt("TheoneShowNew") == 1)
				theOneNew.renderer.enabled = true;
			else
				theOneNew.renderer.enabled = false;

			k++;
		}

		// Sizes the pop-up controls. The black background gets the lowest of the 430-range values,
		// and the OK button and coin get the highest.
		EZGUIHelper.resizeControl_Relative(popBoxRt, popBox, 430.2f);
		EZGUIHelper.resizeControl_Relative(closeBtRt, closeBt, 430.3f);
		EZGUIHelper.resizeControl_Relative(buyBtRt, buyBt, 430.3f);
		EZGUIHelper.resizeControl_Relative(okBtRt, okBt, 430.4f);
		EZGUIHelper.resizeControl_Relative(coinRt, coin, 430.4f);

		EZGUIHelper.resizeControl_Relative(blackBgRt, blackBg, 430.1f);

		// spendTextVt has a negative x. showChooseConfirm repositions both labels with
		// resizeLabelAsChild whenever the box opens.
		EZGUIHelper.resizeLabel(noticeTextVt, noticeText, 25, 0.1f);
		EZGUIHelper.resizeLabel(spendTextVt, spendText, 30, 0.1f); 
	}

	public virtual void initCurPosition()
	{
		// Runs from Start after getPlayers has filled playerIndex. It maps the saved
		// SelectedPlayer through the PlayerName enum to a list index and scrolls there; if no
		// branch matches, nothing changes.
		PlayerName character = (PlayerName)ZPlayerPrefs.GetInt("SelectedPlayer");

		if(character == PlayerName.LIGHTING)
		{
			curPosition = playerIndex[0];
			// Scroll time grows with the index: index 3 scrolls over 1.5 s, and index 0 scrolls
			// instantly.
			chooseScrollList.ScrollToItem(curPosition, 0.5f * curPosition);
			// Lighting and Rain can be locked, so their unlock flag decides whether the select
			// button or the buy button stays visible. The optional branches always hide the buy
			// button.
			if(ZPlayerPrefs.GetInt("LightingUnlock") == 0)
				selectBt.gameObject.active = false;
			else
				buyCharactBt.gameObject.active = false;
		}
		else if(character == PlayerName.ICE)
		{
			// If the saved character is an optional one that is not unlocked, its playerIndex slot
			// is 0, so the list scrolls to Lighting.
			curPosition = playerIndex[1];
			chooseScrollList.ScrollToItem(curPosition, 0.5f * curPosition);
			buyCharactBt.gameObject.active = false;
		}
		else if(character == PlayerName.BLIZZARD)
		{
			curPosition = playerIndex[2];
			chooseScrollList.ScrollToItem(curPosition, 0.5f * curPosition);
			buyCharactBt.gameObject.active = false;
		}
		else if(character == PlayerName.THEROCK)
		{
			curPosition = playerIndex[3];
			chooseScrollList.ScrollToItem(curPosition, 0.5f * curPosition);
			buyCharactBt.gameObject.active = false;
		}
		else if(character == PlayerName.RAIN)
		{
			curPosition = playerIndex[4];
			chooseScrollList.ScrollToItem(curPosition, 0.5f * curPosition);
			if(ZPlayerPrefs.GetInt("RainUnlock") == 0)
				selectBt.gameObject.active = false;
			else
				buyCharactBt.gameObject.active = false;
		}
		else if(character == PlayerName.THEONE)
		{
			curPosition = playerIndex[5];
			chooseScrollList.ScrollToItem(curPosition, 0.5f * curPosition);
			buyCharactBt.gameObject.active = false;
		}
	}

	//awake
	public virtual void Awake()
	{
		// The order matters. matchScreen converts the values everything else reads, getItems needs
		// widthRate and the converted list rect, getPlayers needs chooseScrollList, and
		// setItemsInPosition needs the per-character references that getPlayers fills.
		matchScreen();
		getParent();
		getItems();
		setParentPosition();
		getPlayers();
		setItemsInPosition();
	}

	//teach
	public virtual int getTeachStep()
	{
		return teachStep;
	}

	public virtual System.Collections.IEnumerator setTeachStep(int step)
	{
		// Because this is an iterator, none of the body runs, not even this assignment, unless the
		// caller passes the result to StartCoroutine.
		teachStep = step;

		// Step 2: after 0.3 s the arrow moves to the buy-button position and a new shake loop
		// starts. The step-1 loop sees the change only after its current 0.3 s wait, and then
		// hides the arrow.
		if (teachStep == 2)
		{
			yield return new WaitForSeconds(0.3f);

			teachArrow.transform.localPosition = teachArrowBuyVt;

			teachArrow.gameObject.active = true;
			StartCoroutine_Auto(arrowShake());
		}
		else if (teachStep == 3)
		{
			// Step 3 switches to the select button immediately. After 0.3 s it hides the whole
			// Lighting lock, points the arrow at the select button turned to 350 degrees, and
			// starts another shake loop.
			buyCharactBt.gameObject.active = false;
			selectBt.gameObject.active = true;

			yield return new WaitForSeconds(0.3f);

			lightingLock.gameObject.SetActiveRecursively(false);

			teachArrow.transform.localPosition = teachArrowSelVt;
			teachArrow.gameObject.transform.localEulerAngles = new Vector3(0, 0, 350);

			teachArrow.gameObject.active = true;
			StartCoroutine_Auto(arrowShake());
		}
		else
		{
			// Any other step ends the tutorial: it hides the arrow, re-enables the scrolling that
			// Start disabled, and stores ChooseTeaching = 1 so later visits skip the tutorial.
			teachArrow.gameObject.active = false;
			chooseScrollList.controlIsEnabled = true;
			ZPlayerPrefs.SetInt("ChooseTeaching", 1);
		}
	}

	public virtual System.Collections.IEnumerator arrowShake()
	{
		// Picks the branch for the step that is current at start and bobs the arrow while that
		// step lasts; a teachStep outside 1 to 3 makes it return at once.
		Vector3 p = new Vector3();

		if (teachStep == 1)
		{
			while (teachStep == 1)
			{
				// p is re-read each cycle, so each bob is relative to where the arrow is now: it
				// moves 10 scaled units right and 20 down over 0.3 s, then back.
				p = teachArrow.transform.localPosition;

				EZGUIHelper.AddTransitions(teachArrow.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.3f,
					p, new Vector3(p.x + 10 * widthRate, p.y - 20 * heightRate, p.z));

				yield return new WaitForSeconds(0.3f);

				// Skips the return move once the step has changed, so the loop ends after one
				// half-cycle.
				if (teachStep == 1)
				{
					EZGUIHelper.AddTransitions(teachArrow.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.3f,
						new Vector3(p.x + 10 * widthRate, p.y - 20 * heightRate, p.z), p);

					yield return new WaitForSeconds(0.3f);
				}
			}

			// Hides the arrow when this step ends; setTeachStep shows it again for the next step.
			teachArrow.gameObject.active = false;
		}
		else if (teachStep == 2)
		{
			// Same loop as step 1; only the step value compared differs.
			while (teachStep == 2)
			{
				p = teachArrow.transform.localPosition;

				EZGUIHelper.AddTransitions(teachArrow.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.3f,
					p, new Vector3(p.x + 10 * widthRate, p.y - 20 * heightRate, p.z));

				yield return new WaitForSeconds(0.3f);

				if (teachStep == 2)
				{
					EZGUIHelper.AddTransitions(teachArrow.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.3f,
						new Vector3(p.x + 10 * widthRate, p.y - 20 * heightRate, p.z), p);

					yield return new WaitForSeconds(0.3f);
				}
			}

			teachArrow.gameObject.active = false;
		}
		else if (teachStep == 3)
		{
			// Same loop again for step 3.
			while (teachStep == 3)
			{
				p = teachArrow.transform.localPosition;

				EZGUIHelper.AddTransitions(teachArrow.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.3f,
					p, new Vector3(p.x + 10 * widthRate, p.y - 20 * heightRate, p.z));

				yield return new WaitForSeconds(0.3f);

				if (teachStep == 3)
				{
					EZGUIHelper.AddTransitions(teachArrow.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.3f,
						new Vector3(p.x + 10 * widthRate, p.y - 20 * heightRate, p.z), p);

					yield return new WaitForSeconds(0.3f);
				}
			}

			teachArrow.gameObject.active = false;
		}
	}

	public virtual void Start()
	{
		// Runs after every Awake has finished. The box panel and black background start hidden;
		// then the counters, the unselected look, the saved selection and the slide-ins are set
		// up.
		boxPanel.gameObject.SetActiveRecursively(false);
		blackBg.gameObject.SetActiveRecursively(false);
		setGold();		
		setUnSelect();
		initCurPosition();
		panelActions();
		// Runs for the object's lifetime; Unity stops it when the object is destroyed or
		// deactivated.
		StartCoroutine_Auto(beginNewIconFlash());

		// While ChooseTeaching is 0, the step-1 arrow shakes and the list cannot be scrolled until
		// setTeachStep ends the tutorial.
		if(ZPlayerPrefs.GetInt("ChooseTeaching") == 0)
		{
			StartCoroutine_Auto(arrowShake());
			chooseScrollList.controlIsEnabled = false;
		}
		else
			teachArrow.gameObject.active = false;
	}

	public virtual void panelActions()
	{
		// Each panel slides from its start offset to panelPosition. The third argument rises from
		// 0 for the top panel to 0.4 for the main panel.
		EZGUIHelper.AddTransitions(topPanel.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.3f, topPanelPosition, panelPosition);
		EZGUIHelper.AddTransitions(titlePanel.gameObject, EZAnimation.ANIM_TYPE.Translate, 0.1f, 0.3f, titlePanelPosition, panelPosition);
		EZGUIHelper.AddTransitions(backPanel.gameObject, EZAnimation.ANIM_TYPE.Translate, 0.1f, 0.3f, backPanelPosition, panelPosition);
		EZGUIHelper.AddTransitions(goldPanel.gameObject, EZAnimation.ANIM_TYPE.Translate, 0.2f, 0.2f, goldPanelPosition, panelPosition);
		EZGUIHelper.AddTransitions(storePanel.gameObject, EZAnimation.ANIM_TYPE.Translate, 0.1f, 0.3f, storePanelPosition, panelPosition);
		EZGUIHelper.AddTransitions(mainPanel.gameObject, EZAnimation.ANIM_TYPE.Translate, 0.4f, 0.3f, mainPanelPosition, panelPosition);
	}

	public virtual void setUnSelect()
	{
		// Resets every character to the unselected look: weapons and the upgrade button off, names
		// and Y projections hidden, N projections shown. playerChange then turns on the centred
		// character.
		lightingWep.gameObject.SetActiveRecursively(false);
		blizzardWep.gameObject.SetActiveRecursively(false);
		iceWep.gameObject.SetActiveRecursively(false);
		therockWep.gameObject.SetActiveRecursively(false);
		rainWep.gameObject.SetActiveRecursively(false);
		theOneWep.gameObject.SetActiveRecursively(false);
		upGradeBt.gameObject.SetActiveRecursively(false);

		lightingName.renderer.enabled = false;
		lightingProjectY.renderer.enabled = false;
		lightingProjectN.renderer.enabled = true;

		// Lighting and Rain show their lock and price only while their unlock flag is 0.
		if(ZPlayerPrefs.GetInt("LightingUnlock") == 1)
		{
			lightingLock.renderer.enabled = false;
			lightingPrice.renderer.enabled = false;
		}
		else
		{
			lightingLock.renderer.enabled = true;
			lightingPrice.renderer.enabled = true;
		}
		
		// Optional characters are touched only when unlocked, because their fields are null
		// otherwise; their lock and price are hidden whenever they are shown at all.
		if(ZPlayerPrefs.GetInt("BlizzardUnlock") == 1)
		{
			blizzardName.renderer.enabled = false;
			blizzardProjectY.renderer.enabled = false;
			blizzardProjectN.renderer.enabled = true;
			blizzardLock.renderer.enabled = false;
			blizzardPrice.renderer.enabled = false;
		}
		
		if(ZPlayerPrefs.GetInt("IceUnlock") == 1)
		{
			iceName.renderer.enabled = false;
			iceProjectY.renderer.enabled = false;
			iceProjectN.renderer.enabled = true;
			iceLock.renderer.enabled = false;
			icePrice.renderer.enabled = false;
		}
		
		if(ZPlayerPrefs.GetInt("TherockUnlock") == 1)
		{
			therockName.renderer.enabled = false;
			therockProjectY.renderer.enabled = false;
			therockProjectN.renderer.enabled = true;
			therockLock.renderer.enabled = false;
			therockPrice.renderer.enabled = false;
		}

		rainName.renderer.enabled = false;
		rainProjectY.renderer.enabled = false;
		rainProjectN.renderer.enabled = true;
		if(ZPlayerPrefs.GetInt("RainUnlock") == 1)
		{
			rainLock.renderer.enabled = false;
			rainPrice.renderer.enabled = false;
		}
		else
		{
			rainLock.renderer.enabled = true;
			rainPrice.renderer.enabled = true;
		}
			
		if(ZPlayerPrefs.GetInt("TheoneUnlock") == 1)
		{
			theOneName.renderer.enabled = false;
			theOneProjectY.renderer.enabled = false;
			theOneProjectN.renderer.enabled = true;
			theOneLock.renderer.enabled = false;
			theOnePrice.renderer.enabled = false;
		}
	}

	public virtual void playersAnimStop()
	{
		// Stops every model's animation before playerChange cross-fades the new one; optional
		// models are guarded as in setUnSelect.
		lighting.animation.Stop();
		if (ZPlayerPrefs.GetInt("BlizzardUnlock") == 1)
			blizzard.animation.Stop();
		if (ZPlayerPrefs.GetInt("IceUnlock") == 1)
			ice.animation.Stop();
		if (ZPlayerPrefs.GetInt("TherockUnlock") == 1)
			therock.animation.Stop();
		rain.animation.Stop();
		if (ZPlayerPrefs.GetInt("TheoneUnlock") == 1)
			theOne.animation.Stop();
	}

	public virtual void setBlackVisitable(bool b)
	{
		blackBg.gameObject.SetActiveRecursively(b);
	}

	public virtual void setLockInvisble(PlayerName player)
	{
		// Clears the lock and price for one character and turns on the upgrade button. Only the
		// Rain case also switches between the buy and select buttons based on RainUnlock.
		upGradeBt.gameObject.SetActiveRecursively(true);

		if(player == PlayerName.LIGHTING)
		{
			lightingLock.renderer.enabled = false;
			lightingPrice.renderer.enabled = false;
		}
		else if(player == PlayerName.BLIZZARD)
		{
			blizzardLock.renderer.enabled = false;
			blizzardPrice.renderer.enabled = false;
		}
		else if(player == PlayerName.ICE)
		{
			iceLock.renderer.enabled = false;
			icePrice.renderer.enabled = false;
		}
		else if(player == PlayerName.THEROCK)
		{
			therockLock.renderer.enabled = false;
			therockPrice.renderer.enabled = false;
		}
		else if(player == PlayerName.RAIN)
		{
			rainLock.renderer.enabled = false;
			rainPrice.renderer.enabled = false;

			if(ZPlayerPrefs.GetInt("RainUnlock") == 0)
			{
				buyCharactBt.gameObject.active = true;
				selectBt.gameObject.active = false;
			}
			else
			{
				buyCharactBt.gameObject.active = false;
				selectBt.gameObject.active = true;
			}
		}
		else if(player == PlayerName.THEONE)
		{
			theOneLock.renderer.enabled = false;
			theOnePrice.renderer.enabled = false;
		}
	}

	public virtual void newIconFlash()
	{
		// beginNewIconFlash calls this every 0.4 s. For each optional character whose badge is
		// enabled, the badge blinks if that character is the saved selection and stays opaque
		// otherwise. Because SelectedPlayer holds one value, at most one branch toggles the shared
		// alpha per call.
		if(ZPlayerPrefs.GetInt("TheoneUnlock") == 1)
			if(ZPlayerPrefs.GetInt("TheoneShowNew") == 1)
				if(ZPlayerPrefs.GetInt("SelectedPlayer") == 4)
				{
					deltaAlt = -1 * deltaAlt;
					startAlt += deltaAlt;
					theOneNew.SetColor(new Color(1f, 1f, 1f, startAlt));
				}
				else
					theOneNew.SetColor(new Color(1, 1, 1, 1));
		
		if(ZPlayerPrefs.GetInt("IceUnlock") == 1)
			if(ZPlayerPrefs.GetInt("IceShowNew") == 1)
				if(ZPlayerPrefs.GetInt("SelectedPlayer") == 2)
				{
					deltaAlt = -1 * deltaAlt;
					startAlt += deltaAlt;
					iceNew.SetColor(new Color(1f, 1f, 1f, startAlt));
				}
				else
					iceNew.SetColor(new Color(1, 1, 1, 1));
		
		if(ZPlayerPrefs.GetInt("BlizzardUnlock") == 1)
			if(ZPlayerPrefs.GetInt("BlizzardShowNew") == 1)
				if(ZPlayerPrefs.GetInt("SelectedPlayer") == 3)
				{
					deltaAlt = -1 * deltaAlt;
					startAlt += deltaAlt;
					blizzardNew.SetColor(new Color(1f, 1f, 1f, startAlt));
				}
				else
					blizzardNew.SetColor(new Color(1, 1, 1, 1));
		
		if(ZPlayerPrefs.GetInt("TherockUnlock") == 1)
			if(ZPlayerPrefs.GetInt("TherockShowNew") == 1)
				if(ZPlayerPrefs.GetInt("SelectedPlayer") == 5)
				{
					deltaAlt = -1 * deltaAlt;
					startAlt += deltaAlt;
					therockNew.SetColor(new Color(1f, 1f, 1f, startAlt));
				}
				else
					therockNew.SetColor(new Color(1, 1, 1, 1));
	}

	public virtual IEnumerator beginNewIconFlash()
	{
		while(true)
		{
			// Loops until Unity stops the coroutine; each pass is one flash tick.
			newIconFlash();
			yield return new WaitForSeconds(0.4f);
		}
	}

	/// <summary>
	/// Index shown by the last refresh in playerChange; -1 until the first refresh.
	/// </summary>
	private int tempPosition = -1;

	// fixed update
	public virtual void FixedUpdate()
	{
		// The order matters: curPosition is recomputed first, so playerChange and scaleAnim see
		// the same index in the same tick.
		calculateCurPosition();
		playerChange();
		scaleAnim();
	}

	public virtual void calculateCurPosition()
	{
		// Turns the scroll position into an item index by multiplying by the item count and
		// truncating, then clamps it to the valid range. With 4 items, 0.6 gives 2.4 and index 2,
		// while 1.0 gives 4 and is clamped to 3.
		int c = (int)(chooseScrollList.ScrollPosition * chooseScrollList.Count);

		if (c < 0)
			c = 0;
		else if (c > chooseScrollList.Count - 1)
			c = chooseScrollList.Count - 1;
			
		curPosition = c;
	}

	/// <summary>
	/// Starts true so the first FixedUpdate refreshes the screen even though curPosition has not
	/// changed.
	/// </summary>
	private bool isPlayerChange = true;

	public virtual void playerChange()
	{
		// Refreshes only when flagged. The check at the end sets the flag, so the refresh comes
		// one FixedUpdate after the index moves.
		if (isPlayerChange)
		{
			// All stars are hidden first and a subset re-enabled per character: Lighting one, Ice
			// two, Blizzard three, Therock four, counting down from star5.
			star1.gameObject.active = false;
			star2.gameObject.active = false;
			star3.gameObject.active = false;
			star4.gameObject.active = false;
			star5.gameObject.active = false;

			tempPosition = curPosition;

			isPlayerChange = false;
			// Resets the left neighbour to normal scale and enlarges the centred item to 1.5;
			// scaleAnim then adjusts these scales every tick.
			if (curPosition - 1 >= 0)
				listItem[curPosition - 1].transform.localScale = new Vector3(1, 1, 1);
			listItem[curPosition].transform.localScale = new Vector3(1.5f, 1.5f, 1);

			playersAnimStop();
			setUnSelect();

			// Each branch plays the model's pose1 clip with idle queued after it, shows its
			// weapon, name and Y projection, and saves the selection number: 1 Lighting, 2 Ice, 3
			// Blizzard, 4 Theone, 5 Therock, 6 Rain.
			if (listItem[curPosition].Data == "Lighting")
			{
				lighting.animation.CrossFade("pose1");
				lighting.animation.CrossFadeQueued("idle");
				lightingWep.gameObject.SetActiveRecursively(true);
				lightingName.renderer.enabled = true;
				lightingProjectY.renderer.enabled = true;
				lightingProjectN.renderer.enabled = false;
				star5.gameObject.active = true;

				// A locked Lighting shows the buy button instead of the select button and hides
				// the upgrade button.
				if (ZPlayerPrefs.GetInt("LightingUnlock") == 1)
				{
					upGradeBt.gameObject.SetActiveRecursively(true);
					buyCharactBt.gameObject.active = false;
					selectBt.gameObject.active = true;
				}
				else
				{
					upGradeBt.gameObject.SetActiveRecursively(false);
					buyCharactBt.gameObject.active = true;
					selectBt.gameObject.active = false;
				}
				
				ZPlayerPrefs.SetInt("SelectedPlayer", 1);
			}
			else if (listItem[curPosition].Data == "Blizzard")
			{
				buyCharactBt.gameObject.active = false;
				selectBt.gameObject.active = true;
				blizzard.animation.CrossFade("pose1");
				blizzard.animation.CrossFadeQueued("idle");
				blizzardWep.gameObject.SetActiveRecursively(true);
				blizzardName.renderer.enabled = true;
				blizzardProjectY.renderer.enabled = true;
				blizzardProjectN.renderer.enabled = false;
				upGradeBt.gameObject.SetActiveRecursively(true);
				star5.gameObject.active = true;
				star4.gameObject.active = true;
				star3.gameObject.active = true;
				ZPlayerPrefs.SetInt("SelectedPlayer", 3);
			}
			else if (listItem[curPosition].Data == "Ice")
			{
				buyCharactBt.gameObject.active = false;
				selectBt.gameObject.active = true;
				ice.animation.CrossFade("pose1");
				ice.animation.CrossFadeQueued("idle");
				iceWep.gameObject.SetActiveRecursively(true);
				iceName.renderer.enabled = true;
				iceProjectY.renderer.enabled = true;
				iceProjectN.renderer.enabled = false;
				upGradeBt.gameObject.SetActiveRecursively(true);
				star5.gameObject.active = true;
				star4.gameObject.active = true;
				ZPlayerPrefs.SetInt("SelectedPlayer", 2);
			}
			else if (listItem[curPosition].Data == "Therock")
			{
				buyCharactBt.gameObject.active = false;
				selectBt.gameObject.active = true;
				therock.animation.CrossFade("pose1");
				therock.animation.CrossFadeQueued("idle");
				therockWep.gameObject.SetActiveRecursively(true);
				therockName.renderer.enabled = true;
				therockProjectY.renderer.enabled = true;
				therockProjectN.renderer.enabled = false;
				upGradeBt.gameObject.SetActiveRecursively(true);
				star5.gameObject.active = true;
				star4.gameObject.active = true;
				star3.gameObject.active = true;
				star2.gameObject.active = true;
				ZPlayerPrefs.SetInt("SelectedPlayer", 5);
			}
			else if (listItem[curPosition].Data == "Rain")
			{
				rain.animation.CrossFade("pose1");
				rain.animation.CrossFadeQueued("idle");
				rainWep.gameObject.SetActiveRecursively(true);
				rainName.renderer.enabled = true;
				rainProjectY.renderer.enabled = true;
				rainProjectN.renderer.enabled = false;
				// Rain and Theone activate the whole star panel, found by name, instead of single
				// stars.
				GameObject.Find("ChooseStarPanel").SetActiveRecursively(true);
				
				if (ZPlayerPrefs.GetInt("RainUnlock") == 1)
				{
					upGradeBt.gameObject.SetActiveRecursively(true);
					buyCharactBt.gameObject.active = false;
					selectBt.gameObject.active = true;
				}
				else
				{
					upGradeBt.gameObject.SetActiveRecursively(false);
					buyCharactBt.gameObject.active = true;
					selectBt.gameObject.active = false;
				}
				
				// Rain is saved as 6 even though it sits between Therock and Theone in the list.
				ZPlayerPrefs.SetInt("SelectedPlayer", 6);
			}
			else if (listItem[curPosition].Data == "Theone")
			{
				buyCharactBt.gameObject.active = false;
				selectBt.gameObject.active = true;
				theOne.animation.CrossFade("pose1");
				theOne.animation.CrossFadeQueued("idle");
				theOneWep.gameObject.SetActiveRecursively(true);
				theOneName.renderer.enabled = true;
				theOneProjectY.renderer.enabled = true;
				theOneProjectN.renderer.enabled = false;
				upGradeBt.gameObject.SetActiveRecursively(true);
				GameObject.Find("ChooseStarPanel").SetActiveRecursively(true);
				ZPlayerPrefs.SetInt("SelectedPlayer", 4);
			}
			// Reads the SelectedPlayer value just saved to fill the upgrade bars.
			ArmControl();
			// Resets the right neighbour's scale when one exists.
			if (curPosition + 1 < chooseScrollList.Count)
				listItem[curPosition + 1].transform.localScale = new Vector3(1, 1, 1);
		}

		if (tempPosition != curPosition)
			isPlayerChange = true;
	}

	public virtual void scaleAnim()
	{
		// percent is the fractional part of the scroll position in item units. A value of 2.4 with
		// curPosition 2 gives 0.4, so left = 1.5 - 0.2 = 1.3 and right = 1 + 0.2 = 1.2, while the
		// centred item stays at 1.5.
		float percent = (chooseScrollList.ScrollPosition * chooseScrollList.Count) - curPosition;

		float left = 1.5f - percent * 0.5f;

		float mid = 1.5f;

		float right = 1 + percent * 0.5f;

		// Clamping keeps left and right within 1 to 1.5; mid is constant, so its clamp never
		// changes it.
		if (left < 1)
			left = 1;
		else if (left > 1.5f)
			left = 1.5f;

		if (mid < 1)
			mid = 1;
		else if (mid > 1.5f)
			mid = 1.5f;

		if (right < 1)
			right = 1;
		else if (right > 1.5f)
			right = 1.5f;

		// Each item is scaled only when GetItem returns one for that index, which covers the
		// missing neighbour at either end.
		if (!ReferenceEquals(chooseScrollList.GetItem(curPosition - 1), null))
			chooseScrollList.GetItem(curPosition - 1).transform.localScale = new Vector3(left, left, 1);

		if (!ReferenceEquals(chooseScrollList.GetItem(curPosition), null))
			chooseScrollList.GetItem(curPosition).transform.localScale = new Vector3(mid, mid, 1);

		if (!ReferenceEquals(chooseScrollList.GetItem(curPosition + 1), null))
			chooseScrollList.GetItem(curPosition + 1).transform.localScale = new Vector3(right, right, 1);
	}

	public virtual void showChooseConfirm(string nt, string type, int spend)
	{
		// Moves the box panel from its start offset to zeroPanelPosition and shows the overlay and
		// every box control, then hides the controls the type does not use.
		boxPanel.transform.localPosition = zeroPanelPosition;

		blackBg.gameObject.SetActiveRecursively(true);

		popBox.gameObject.SetActiveRecursively(true);

		closeBt.gameObject.active = true;
		okBt.gameObject.SetActiveRecursively(true);
		coin.gameObject.SetActiveRecursively(true);
		buyBt.gameObject.SetActiveRecursively(true);

		noticeText.text = nt;	

		// "Buy" shows a centred notice and the formatted spend and hides OK. "Locked" keeps only
		// the close button and a left-aligned notice. "Store" hides the coin. "Rain" hides the
		// coin and OK and shows a fixed spend text. Any other type keeps every control and the
		// previous label layout.
		if(type == "Buy")
		{
			okBt.gameObject.SetActiveRecursively(false);

			// The wrap width is the box width 599 minus a margin, both scaled: at a ratio of 1
			// that gives 519 for centred text and 497 for left-aligned text.
			noticeText.maxWidth = 599 * widthRate - 80 * widthRate;
			noticeText.anchor = SpriteText.Anchor_Pos.Middle_Center;
			noticeText.alignment = SpriteText.Alignment_Type.Center;
			EZGUIHelper.resizeLabelAsChild(new Vector2(0, - 20), noticeText, 35, 0.1f);

			spendText.text = Helper.intToStringNormalize(spend);
			EZGUIHelper.resizeLabelAsChild(new Vector2(25, -15), spendText, 30, 0.1f);
		}
		else if(type == "Locked")
		{
			okBt.gameObject.SetActiveRecursively(false);
			coin.gameObject.SetActiveRecursively(false);
			buyBt.gameObject.SetActiveRecursively(false);

			noticeText.anchor = SpriteText.Anchor_Pos.Upper_Left;
			noticeText.alignment = SpriteText.Alignment_Type.Left;
			noticeText.maxWidth = 599 * widthRate - 102 * widthRate;
			
			EZGUIHelper.resizeLabelAsChild(new Vector2(- 240, - 80), noticeText, 35, 0.1f);
		}
		else if (type == "Store")
		{
			coin.gameObject.SetActiveRecursively(false);

			noticeText.anchor = SpriteText.Anchor_Pos.Upper_Left;
			noticeText.alignment = SpriteText.Alignment_Type.Left;
			noticeText.maxWidth = 599 * widthRate - 102 * widthRate;
			
			EZGUIHelper.resizeLabelAsChild(new Vector2(-240, -80), noticeText, 35, 0.1f);
		}
		else if (type == "Rain")
		{
			coin.gameObject.SetActiveRecursively(false);
			okBt.gameObject.SetActiveRecursively(false);

			// spendText is reactivated for the Rain box.
			spendText.gameObject.SetActiveRecursively(true);

			noticeText.maxWidth = 599 * widthRate - 80 * widthRate;
			noticeText.anchor = SpriteText.Anchor_Pos.Middle_Center;
			noticeText.alignment = SpriteText.Alignment_Type.Center;
			EZGUIHelper.resizeLabelAsChild(new Vector2(0, - 20), noticeText, 40, 0.1f);

			spendText.text = "RMB 18";
			EZGUIHelper.resizeLabelAsChild(new Vector2(25, -15), spendText, 30, 0.1f);
		}

		// The box grows from scale 0 to 1 over 0.2 s.
		EZGUIHelper.AddTransitions(boxPanel.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.2f, new Vector3(0, 0, 0), new Vector3(1, 1, 1));
		// Hides the token object whenever the box opens.
		token_tyl.active = false;
	}

	//动画
	public virtual System.Collections.IEnumerator isGoStore()
	{
		// Same close sequence as dismissChooseConfirm: a 0.2 s pause, a shrink to 0 over 0.2 s,
		// then the overlay and box are hidden. Like every coroutine here, it needs StartCoroutine
		// to run.
		yield return new WaitForSeconds(0.2f);

		EZGUIHelper.AddTransitions(boxPanel.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.2f, new Vector3(1, 1, 1), new Vector3(0, 0, 0));

		yield return new WaitForSeconds(0.2f);

		blackBg.gameObject.SetActiveRecursively(false);
		boxPanel.gameObject.SetActiveRecursively(false);
	}

	public virtual System.Collections.IEnumerator dismissChooseConfirm()
	{
		// Hides the panel only after the 0.2 s shrink has run, so the panel is not deactivated
		// mid-animation.
		yield return new WaitForSeconds(0.2f);

		EZGUIHelper.AddTransitions(boxPanel.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.2f, new Vector3(1, 1, 1), new Vector3(0, 0, 0));

		yield return new WaitForSeconds(0.2f);

		blackBg.gameObject.SetActiveRecursively(false);
		boxPanel.gameObject.SetActiveRecursively(false);
	}

	public virtual void setWepLev(int damage, int ammo, int reload)
	{
		// The damage level carries a tier: below 10 the label is empty, 10 to 19 shows the
		// second-tier text, and 20 and above shows the third.
		if (damage < 10)
			chooseDamageLevelLabel.Text = string.Empty;
		else if (damage < 20)
			chooseDamageLevelLabel.Text = "\u7b49\u7ea72"; //等级2
		else
			chooseDamageLevelLabel.Text = "\u7b49\u7ea73"; //等级3

		// The bar then shows progress within the tier: 14 fills 0.4, 20 shows 0, and 30 is
		// special-cased to a full bar.
		if (damage == 30)
			damage = 10;
		else
			damage %= 10;

		// Each bar takes 0.1 per level. Values outside 0 to 10 leave the bar unchanged, as does a
		// negative damage, since % keeps the sign.
		if (ammo >= 0 && ammo <= 10)
			ammoPro.Value = ammo * 0.1f;

		if (damage >= 0 && damage <= 10)
			damagePro.Value = damage * 0.1f;

		if (reload >= 0 && reload <= 10)
			reloadPro.Value = reload * 0.1f;
	}

	public virtual void setGold()
	{
		// Balances are stored as floats and truncated for display, so 1234.9 shows as 1234.
		int gold = (int)ZPlayerPrefs.GetFloat("Gold");
		int token = (int)ZPlayerPrefs.GetFloat("Token");

		goldNum.Text = Helper.intToStringNormalize(gold);
		tokenNum.Text = Helper.intToStringNormalize(token);
	}

	public virtual void ArmControl()
	{
		// Reads the saved selection number, using the numbering playerChange writes, and loads
		// that character's three weapon levels. cap feeds the ammo bar and cbt feeds the reload
		// bar.
		int dmg = 0;
		int cap = 0;
		int cbt = 0;

		int player = ZPlayerPrefs.GetInt("SelectedPlayer");
		
		if (player == 1)
		{
			dmg = ZPlayerPrefs.GetInt("LightingWeaponDmgLev");
			cap = ZPlayerPrefs.GetInt("LightingWeaponCapLev");
			cbt =ZPlayerPrefs.GetInt("LightingWeaponCbtLev");
		}
		else if (player == 2)
		{
			dmg = ZPlayerPrefs.GetInt("IceWeaponDmgLev");
			cap = ZPlayerPrefs.GetInt("IceWeaponCapLev");
			cbt = ZPlayerPrefs.GetInt("IceWeaponCbtLev");
			
		}
		else if (player == 3)
		{
			dmg = ZPlayerPrefs.GetInt("BlizzardWeaponDmgLev");
			cap = ZPlayerPrefs.GetInt("BlizzardWeaponCapLev");
			cbt = ZPlayerPrefs.GetInt("BlizzardWeaponCbtLev");
		}
		else if (player == 4)
		{
			dmg = ZPlayerPrefs.GetInt("TheoneWeaponDmgLev");
			cap = ZPlayerPrefs.GetInt("TheoneWeaponCapLev");
			cbt = ZPlayerPrefs.GetInt("TheoneWeaponCbtLev");
		}
		else if (player == 5)
		{
			dmg = ZPlayerPrefs.GetInt("TherockWeaponDmgLev");
			cap = ZPlayerPrefs.GetInt("TherockWeaponCapLev");
			cbt = ZPlayerPrefs.GetInt("TherockWeaponCbtLev");
			
		}
		else if (player == 6)
		{	
			dmg = ZPlayerPrefs.GetInt("RainWeaponDmgLev");		
			cap = ZPlayerPrefs.GetInt("RainWeaponCapLev");	
			cbt = ZPlayerPrefs.GetInt("RainWeaponCbtLev");		
		}
		else
		{
			// An unknown selection number leaves the bars unchanged.
			return;
		}

		setWepLev(dmg, cap, cbt);
	}

	//scrollList事件
	public virtual void chooseScrollListEvent()
	{
		// Finds the tapped item's index by reference. A tap on the centred item can start Rain's
		// unlock, while a tap on any other item scrolls to it over 0.5 s.
		for (int i = 0; i < listItem.Length; i++)
		{
			if (ReferenceEquals(chooseScrollList.SelectedItem, listItem[i]))
			{
				if (i == curPosition)
				{
					// The action component is looked up by name only when the centred item is
					// tapped.
					PlayerSelectAction act = gameObject.GetComponent("PlayerSelectAction") as PlayerSelectAction;

					if (ReferenceEquals(chooseScrollList.SelectedItem.Data, "Rain"))
					{
						// UnlockCharacter is called only while RainUnlock is still 0.
						if(ZPlayerPrefs.GetInt("RainUnlock") == 0)
							act.UnlockCharacter();
					}
				}
				else
				{
					chooseScrollList.ScrollToItem(i, 0.5f);
				}

				Debug.Log(chooseScrollList.SelectedItem.Data + "=" + i);

				// Stops after the first match; if nothing matches, nothing happens.
				break;
			}
		}
	}
}
