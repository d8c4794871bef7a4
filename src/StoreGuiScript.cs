/*
 * Builds and drives a store screen made of EZGUI panels. It finds the scene's panels and controls
 * by name, converts a fixed design layout to the running screen, then sizes and animates
 * everything into place. Awake calls matchScreen, getPanel, getControl, setPanelPosition and
 * setControlSize in that order, so rectangles are converted and components found before anything
 * is placed or resized. Start then hides the overlays, the goods panels and the popup, and starts
 * the slide-in transitions. Item controls live in parallel six-slot arrays, where one index means
 * one grid slot in every array. setGoodsType, setItemBlack, setAllItemBlackFalse,
 * showStoreConfirmPanel and dismissStoreConfirmPanel are not called inside this class and change
 * that state afterwards.
 */
using System.Collections;
using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// Every layout field below starts with design-space values. matchScreen replaces each one in place
/// with its screen-space version, and the placing, sizing and popup code reads only the replaced
/// values.
/// </summary>
public class StoreGuiScript : MonoBehaviour {
    private GameObject token_tyl;
    private UIPanel backgroundPanel;
    private UIPanel topPanel;
    private UIPanel titlePanel;
    private UIPanel backPanel;
    private UIPanel goldPanel;
    private UIPanel bottomPanel;
    private UIPanel PersonPanel;
    private UIPanel ShopPanel;
    private UIPanel bloodGoodsPanel;
    private UIPanel goldGoodsPanel;
    private UIPanel tokenGoodsPanel;
    private UIPanel boxPanel;
    /// <summary>
    /// Target of every slide transition in panelActions: each panel starts at its own offset below
    /// and moves here.
    /// </summary>
    private Vector3 panelPosition = new Vector3(0, 0, 0);
    private Vector3 backgroundPanelPosition = new Vector3(0, 0, 0);
    /// <summary>
    /// The -47 equals the 47-unit height of topRt, so the top bar starts shifted by exactly its own
    /// height before sliding to panelPosition.
    /// </summary>
    private Vector3 topPanelPosition = new Vector3(0, -47, 0);
    /// <summary>
    /// The -112 equals the 112-unit height of titleFrameRt, the title frame this panel carries.
    /// </summary>
    private Vector3 titlePanelPosition = new Vector3(0, -112, 0);
    /// <summary>
    /// The -89 equals the 89-unit height of backBtRt.
    /// </summary>
    private Vector3 backPanelPosition = new Vector3(0, -89, 0);
    private Vector3 goldPanelPosition = new Vector3(0, -60, 0);
    /// <summary>
    /// Positive, unlike the top offsets: the 87 equals the 87-unit height of bottomRt, so the
    /// bottom bar starts offset the other way by its own height.
    /// </summary>
    private Vector3 bottomPanelPosition = new Vector3(0, 87, 0);
    /// <summary>
    /// The -363 equals the 363-unit width of PersonPlaneRect, so the person panel starts offset
    /// sideways by its own width.
    /// </summary>
    private Vector3 PersonPanelPosition = new Vector3(-363, 0, 0);
    /// <summary>
    /// setPanelPosition parks the popup panel here at design x 960, which is the full width of
    /// topRt and bottomRt. showStoreConfirmPanel moves it to zeroPanelPosition each time it opens.
    /// </summary>
    private Vector3 boxPanelPosition = new Vector3(960, 0, 0);
    private Vector3 ShopPanelPosition = new Vector3(704, 0, 0);
    /// <summary>
    /// Same design value as panelPosition but converted separately. Only the popup uses it.
    /// </summary>
    private Vector3 zeroPanelPosition = new Vector3(0, 0, 0);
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
    private UIButton PersonPlane;
    private UIButton BoundTop;
    private UIButton BoundBtm;
    private UIButton hostSell;
    /// <summary>
    /// UnityScript Arrays filled by getControl, holding boxed elements that must be cast back
    /// (UIButton, SpriteText, AutoSpriteControlBase) when read. Index 0 holds the control whose
    /// scene name ends in 1, and so on up to index 5.
    /// </summary>
    private Array BlackitemBt = new Array();
    private Array BlooditemBt = new Array();
    private Array BlooditemImg = new Array();
    private Array BlooditemPrice = new Array();
    private Array BlooditemGold = new Array();
    private Array GolditemBt = new Array();
    private Array GolditemImg = new Array();
    private Array GolditemPrice = new Array();
    private Array GolditemCoin = new Array();
    private Array TokenitemBt = new Array();
    private Array TokenitemImg = new Array();
    private Array TokenitemPrice = new Array();
    private Array TokenitemCoin = new Array();
    private UIPanel topOptionPanel;
    private UIButton BloodBt1;
    private UIButton BloodImg1;
    private UIButton GoldBt1;
    private UIButton GoldImg1;
    private UIButton TokenBt1;
    private UIButton TokenImg1;
    private UIButton BloodBt2;
    private UIButton GoldBt2;
    private UIButton TokenBt2;
    private UIButton popBox;
    private UIButton buyBt;
    private UIButton closeBt;
    private UIButton okBt;
    private UIButton money;
    private UIButton coin;
    private SpriteText moneySpendText;
    private SpriteText coinSpendText;
    private UIButton StoreConfirmBlackBg;
    private SpriteText NoticeText;
    private Rect hostSellRt = new Rect(693, 153, 92, 71);
    /// <summary>
    /// Spans the whole design screen, as StoreConfirmBlackBgRect does.
    /// </summary>
    private Rect backgroundRt = new Rect(0, 0, GameData.SCREENWIDTH, GameData.SCREENHEIGHT);
    private Rect topRt = new Rect(0, 0, 960, 47);
    private Rect titleFrameRt = new Rect(0, 0, 960, 112);
    private Rect titleNameRt = new Rect(120, 10, 141, 53);
    private Rect backBtRt = new Rect(802, 0, 159, 89);
    private Rect goldBtRt = new Rect(534, 55, 195, 50);
    private Rect tokenBtRt = new Rect(727, 55, 195, 50);
    /// <summary>
    /// Same x and y as the origin of goldBtRt, so the gold amount label starts at its button's
    /// corner.
    /// </summary>
    private Vector2 goldNumVt = new Vector2(534, 55);
    /// <summary>
    /// Same x and y as the origin of tokenBtRt.
    /// </summary>
    private Vector2 tokenNumVt = new Vector2(727, 55);
    private Rect bottomRt = new Rect(0, 554, 960, 87);
    private Rect PersonPlaneRect = new Rect(0, 135, 363, 505);
    private Rect BoundTopRect = new Rect(0, 117, 960, 69);
    private Rect BoundBtmRect = new Rect(551, 509, 408, 53);
    /// <summary>
    /// Six item slots in three columns and two rows. The top row is at y 159 and the bottom row at
    /// y 358, the columns are near x 321, 513 and 706, and each slot is 178 by 192. The blood, gold
    /// and token button lists repeat these rects, so the Black overlay for a slot covers the item
    /// in that same slot.
    /// </summary>
    private Array BlackitemBtRect = new Array(new object[] {
        new Rect(321, 159, 178, 192), new Rect(513, 159, 178, 192), new Rect(706, 159, 178, 192),
        new Rect(320, 358, 178, 192), new Rect(514, 358, 178, 192), new Rect(706, 358, 178, 192) });
    private Array BlooditemBtRect = new Array(new object[] {
        new Rect(321, 159, 178, 192), new Rect(513, 159, 178, 192), new Rect(706, 159, 178, 192),
        new Rect(320, 358, 178, 192), new Rect(514, 358, 178, 192), new Rect(706, 358, 178, 192) });
    /// <summary>
    /// Offsets inside an item button, the same for all six slots. matchScreen converts them with
    /// matchScreen_ChildRect, not matchScreen_ControlRect.
    /// </summary>
    private Array BlooditemImgRect = new Array(new object[] {
        new Rect(13, 15, 148, 140), new Rect(13, 15, 148, 140), new Rect(13, 15, 148, 140),
        new Rect(13, 15, 148, 140), new Rect(13, 15, 148, 140), new Rect(13, 15, 148, 140) });
    /// <summary>
    /// Label offsets inside each item. The top row uses x 60 and the bottom row x 50 here; the gold
    /// and token lists use 55 for their bottom row.
    /// </summary>
    private Array BlooditemPricePosition = new Array(new object[] {
        new Vector2(60, 155), new Vector2(60, 155), new Vector2(60, 155),
        new Vector2(50, 155), new Vector2(50, 155), new Vector2(50, 155) });
    private Array BlooditemGoldRect = new Array(new object[] {
        new Rect(5, 150, 39, 39), new Rect(5, 150, 39, 39), new Rect(5, 150, 39, 39),
        new Rect(5, 150, 39, 39), new Rect(5, 150, 39, 39), new Rect(5, 150, 39, 39) });
    private Array GolditemBtRect = new Array(new object[] {
        new Rect(321, 159, 178, 192), new Rect(513, 159, 178, 192), new Rect(706, 159, 178, 192),
        new Rect(320, 358, 178, 192), new Rect(514, 358, 178, 192), new Rect(706, 358, 178, 192) });
    private Array GolditemImgRect = new Array(new object[] {
        new Rect(13, 15, 148, 140), new Rect(13, 15, 148, 140), new Rect(13, 15, 148, 140),
        new Rect(13, 15, 148, 140), new Rect(13, 15, 148, 140), new Rect(13, 15, 148, 140) });
    private Array GolditemPricePosition = new Array(new object[] {
        new Vector2(60, 155), new Vector2(60, 155), new Vector2(60, 155),
        new Vector2(55, 155), new Vector2(55, 155), new Vector2(55, 155) });
    private Array GolditemCoinRect = new Array(new object[] {
        new Rect(5, 150, 46, 36), new Rect(5, 150, 46, 36), new Rect(5, 150, 46, 36),
        new Rect(5, 150, 46, 36), new Rect(5, 150, 46, 36), new Rect(5, 150, 46, 36) });
    private Array TokenitemBtRect = new Array(new object[] {
        new Rect(321, 159, 178, 192), new Rect(513, 159, 178, 192), new Rect(706, 159, 178, 192),
        new Rect(320, 358, 178, 192), new Rect(514, 358, 178, 192), new Rect(706, 358, 178, 192) });
    private Array TokenitemImgRect = new Array(new object[] {
        new Rect(13, 15, 148, 140), new Rect(13, 15, 148, 140), new Rect(13, 15, 148, 140),
        new Rect(13, 15, 148, 140), new Rect(13, 15, 148, 140), new Rect(13, 15, 148, 140) });
    private Array TokenitemPricePosition = new Array(new object[] {
        new Vector2(60, 155), new Vector2(60, 155), new Vector2(60, 155),
        new Vector2(55, 155), new Vector2(55, 155), new Vector2(55, 155) });
    private Array TokenitemCoinRect = new Array(new object[] {
        new Rect(5, 150, 46, 36), new Rect(5, 150, 46, 36), new Rect(5, 150, 46, 36),
        new Rect(5, 150, 46, 36), new Rect(5, 150, 46, 36), new Rect(5, 150, 46, 36) });
    private Vector2 NoticeTextPosition = new Vector2(100, -80);
    private Rect topOptionRect = new Rect(0, 0, 0, 0);
    /// <summary>
    /// Each Img1 rect lies inside its Bt1 rect. For example, GoldImg1 spans x 728 to 773 inside
    /// GoldBt1's 696 to 809, and TokenImg1 spans 854 to 905 inside 812 to 925.
    /// </summary>
    private Rect GoldBt1Rect = new Rect(696, 88, 113, 60);
    private Rect GoldImg1Rect = new Rect(728, 80, 45, 43);
    private Rect TokenBt1Rect = new Rect(812, 88, 113, 60);
    private Rect TokenImg1Rect = new Rect(854, 82, 51, 42);
    private Rect BloodBt1Rect = new Rect(580, 88, 113, 60);
    private Rect BloodImg1Rect = new Rect(615, 80, 74, 43);
    /// <summary>
    /// Each Bt2 rect starts 22 units left of and 20 units above its Bt1 rect (674 against 696, 68
    /// against 88) and is 150 by 92 instead of 113 by 60.
    /// </summary>
    private Rect GoldBt2Rect = new Rect(674, 68, 150, 92);
    private Rect TokenBt2Rect = new Rect(790, 68, 150, 92);
    private Rect BloodBt2Rect = new Rect(558, 68, 150, 92);
    private Rect popBoxRt = new Rect(478.5f, 336.5f, 595, 303);
    private Rect buyBtRt = new Rect(481.5f, 467.5f, 211, 69);
    private Rect closeBtRt = new Rect(744.5f, 215, 57, 56);
    private Rect okBtRt = new Rect(481.5f, 465, 80, 33);
    private Rect coinRt = new Rect(440, 463, 46, 40);
    private Rect moneyRt = new Rect(450, 463, 46, 36);
    private Vector2 coinSpendTextVt = new Vector2(-200, 80);
    private Vector2 moneySpendTextVt = new Vector2(-200, 80);
    private Rect StoreConfirmBlackBgRect = new Rect(0, 0, GameData.SCREENWIDTH, GameData.SCREENHEIGHT);
    /// <summary>
    /// Live screen width divided by design width, set in matchScreen. showStoreConfirmPanel reads
    /// it to size NoticeText.
    /// </summary>
    private float widthRate;
    private float heightRate;

    /// <summary>
    /// Unity's GameObject.Find returns null for a missing or inactive object, and GetComponent on
    /// that null throws. These lookups run from Awake, before Start deactivates the goods panels
    /// and the popup panel.
    /// </summary>
    public virtual void getPanel () {
		//背景
        backgroundPanel = GameObject.Find("StoreBackgroundPanel").GetComponent<UIPanel>();
		//顶部按钮（血币，金币设置）
        topPanel = GameObject.Find("StoreTopPanel").GetComponent<UIPanel>();
		//标题（包括标题背景和文字）
		titlePanel = GameObject.Find("StoreTitlePanel").GetComponent<UIPanel>();
		//backBt设置
		backPanel = GameObject.Find("StoreBackPanel").GetComponent<UIPanel>();
		//设置界面金币贝壳
		goldPanel = GameObject.Find("StoreGoldPanel").GetComponent<UIPanel>();
		//底部 首页
		bottomPanel = GameObject.Find("StoreBottomPanel").GetComponent<UIPanel>();
		//人物panel（包括人物立绘和立绘背景）
		PersonPanel = GameObject.Find("StorePersonPanel").GetComponent<UIPanel>();
		//商店panel（商品及商品背景）
		ShopPanel = GameObject.Find("ShopPanel").GetComponent<UIPanel>();
		//商品（血币、金币、银币）
		bloodGoodsPanel = GameObject.Find("StoreBloodGoodsPanel").GetComponent<UIPanel>();
		// goldGoodsPanel and tokenGoodsPanel are found here but are only ever deactivated in this
		// class.
		goldGoodsPanel = GameObject.Find("StoreGoldGoodsPanel").GetComponent<UIPanel>();
		tokenGoodsPanel = GameObject.Find("StoreTokenGoodsPanel").GetComponent<UIPanel>();
		//购买弹框
		boxPanel = GameObject.Find("StoreMainBoxPanel").GetComponent<UIPanel>();
    }
	//设置按钮
    public virtual void getControl () {
		//最顶边
		hostSell = GameObject.Find("HostSell").GetComponent<UIButton>();
		//最底层背景
        background = GameObject.Find("StoreBackground").GetComponent<UIButton>();
		//上层背景
		top = GameObject.Find("StoreTopImg").GetComponent<UIButton>();
		//设置标题帧
		titleFrame = GameObject.Find("StoreTitleFrame").GetComponent<UIButton>();
		//设置标题文字
		titleName = GameObject.Find("StoreTitleName").GetComponent<UIButton>();
		//backBt按钮
		backBt = GameObject.Find("StoreBackBt").GetComponent<UIButton>();
		//金币
		goldBt = GameObject.Find("StoreGoldBt").GetComponent<UIButton>();
		//货币
		tokenBt = GameObject.Find("StoreTokenBt").GetComponent<UIButton>();
		//金币数量文字
		goldNum = GameObject.Find("StoreGoldNumLb").GetComponent<SpriteText>();
		//货币数量文字
		tokenNum = GameObject.Find("StoreTokenNumLb").GetComponent<SpriteText>();
		//底部 首页
		bottom = GameObject.Find("StoreBtm").GetComponent<UIButton>();
		//人物立绘bg和边框
		PersonPlane = GameObject.Find("StorePersonPlane").GetComponent<UIButton>();
		// Border images. setControlSize sizes them from BoundTopRect and BoundBtmRect.
		BoundTop = GameObject.Find("BoundTop").GetComponent<UIButton>();
		BoundBtm = GameObject.Find("BoundBtm").GetComponent<UIButton>();
		
		//商品按钮
		string itemBt = "itemBt";
		//图标
		string itemImg = "itemImg";		
		// Scene names are built from the slot number i+1. For i = 0 the loop looks up
		// BlackitemBt1, BlooditemBt1, Blooditem1price, Golditem1coin, Tokenitem1coin and so on.
		// Each pass adds exactly one entry to every array, which keeps the indices aligned.
		// Entries are appended, not reset, so a second call would put six more after the first
		// six.
		for(int i = 0; i < 6 ; i++){
	  		BlackitemBt.Add(GameObject.Find("Black" + itemBt + (i+1)).GetComponent<UIButton>());
			BlooditemBt.Add(GameObject.Find("Blood" + itemBt + (i+1)).GetComponent<UIButton>());
			BlooditemImg.Add(GameObject.Find("Blood" + itemImg + (i+1)).GetComponent<UIButton>());
			BlooditemPrice.Add(GameObject.Find("Blood" + "item" + (i+1) + "price").GetComponent<SpriteText>());
			BlooditemGold.Add(GameObject.Find("Blood" + "item" + (i+1) + "gold").GetComponent<UIButton>());			
			GolditemBt.Add(GameObject.Find("Gold" + itemBt + (i+1)).GetComponent<UIButton>()); 
			GolditemImg.Add(GameObject.Find("Gold" + itemImg + (i+1)).GetComponent<UIButton>());
			GolditemPrice.Add(GameObject.Find("Gold" + "item" + (i+1) + "price").GetComponent<SpriteText>());
			GolditemCoin.Add(GameObject.Find("Golditem" + (i+1) + "coin").GetComponent<UIButton>());			
			TokenitemBt.Add(GameObject.Find("Token" + itemBt + (i+1)).GetComponent<UIButton>()); 
			TokenitemImg.Add(GameObject.Find("Token" + itemImg + (i+1)).GetComponent<UIButton>());
			TokenitemPrice.Add(GameObject.Find("Token" + "item" + (i+1) + "price").GetComponent<SpriteText>());
			TokenitemCoin.Add(GameObject.Find("Tokenitem" + (i+1) + "coin").GetComponent<UIButton>());
		}
		// These controls are sized in setControlSize and switched off by setGoodsType.
		BloodBt1 = GameObject.Find("StoreBloodBt1").GetComponent<UIButton>();
	  	BloodImg1 = GameObject.Find("StoreBloodImg1").GetComponent<UIButton>();
	  	GoldBt1 = GameObject.Find("StoreGoldBt1").GetComponent<UIButton>();
	  	GoldImg1 = GameObject.Find("StoreGoldImg1").GetComponent<UIButton>();
	  	TokenBt1 = GameObject.Find("StoreTokenBt1").GetComponent<UIButton>();
	  	TokenImg1 = GameObject.Find("StoreTokenImg1").GetComponent<UIButton>();
		BloodBt2 = GameObject.Find("StoreBloodBt2").GetComponent<UIButton>();
	  	GoldBt2 = GameObject.Find("StoreGoldBt2").GetComponent<UIButton>();
		TokenBt2 = GameObject.Find("StoreTokenBt2").GetComponent<UIButton>();
		//弹框
		popBox = GameObject.Find("StorePopBox").GetComponent<UIButton>();
		//弹框买按钮
	  	buyBt = GameObject.Find("StorePopBuy").GetComponent<UIButton>();
		//弹框取消按钮
		closeBt = GameObject.Find("StorePopClose").GetComponent<UIButton>();
		//弹框确定按钮
	  	okBt = GameObject.Find("StorePopOk").GetComponent<UIButton>();
		//弹框类型金币
		coin = GameObject.Find("StorePopCoin").GetComponent<UIButton>();
		//弹框类型货币
		money = GameObject.Find("StorePopMoney").GetComponent<UIButton>();
		//弹框数值类型金币
		coinSpendText = GameObject.Find("StoreSpend").GetComponent<SpriteText>();
		//弹框数值类型货币
		moneySpendText =GameObject.Find("StoreMoneySpend").GetComponent<SpriteText>();
		
		//黑屏
	  	StoreConfirmBlackBg = GameObject.Find("StoreConfirmBlackBg").GetComponent<UIButton>();
		//弹框文字
		NoticeText = GameObject.Find("StoreNotice").GetComponent<SpriteText>();
	}
	//屏幕适配
	public virtual void matchScreen () { 
	   	// Computed from the live Screen size. It does not depend on the rect conversions below, so
	   	// its position inside matchScreen is free.
	   	widthRate = Screen.width / GameData.SCREENWIDTH;
		heightRate = Screen.height / GameData.SCREENHEIGHT;
		
		//UIPanel绝对位置匹配 设置界面
		panelPosition = EZGUIHelper.matchScreen_PanelVector(panelPosition);
		backgroundPanelPosition = EZGUIHelper.matchScreen_PanelVector(backgroundPanelPosition);
		topPanelPosition = EZGUIHelper.matchScreen_PanelVector(topPanelPosition);
		titlePanelPosition = EZGUIHelper.matchScreen_PanelVector(titlePanelPosition);
		backPanelPosition = EZGUIHelper.matchScreen_PanelVector(backPanelPosition);
		goldPanelPosition = EZGUIHelper.matchScreen_PanelVector(goldPanelPosition);
		bottomPanelPosition = EZGUIHelper.matchScreen_PanelVector(bottomPanelPosition);
		PersonPanelPosition = EZGUIHelper.matchScreen_PanelVector(PersonPanelPosition);
		ShopPanelPosition = EZGUIHelper.matchScreen_PanelVector(ShopPanelPosition);
		zeroPanelPosition =  EZGUIHelper.matchScreen_PanelVector(zeroPanelPosition);
		//弹框
		boxPanelPosition =  EZGUIHelper.matchScreen_PanelVector(boxPanelPosition);
	   	                   
		//UIControl绝对位置匹配 
		backgroundRt = EZGUIHelper.matchScreen_ControlRect(backgroundRt);
		topRt = EZGUIHelper.matchScreen_ControlRect(topRt);
		titleFrameRt = EZGUIHelper.matchScreen_ControlRect(titleFrameRt);
		titleNameRt = EZGUIHelper.matchScreen_ControlRect(titleNameRt);
		backBtRt = EZGUIHelper.matchScreen_ControlRect(backBtRt);
		goldBtRt = EZGUIHelper.matchScreen_ControlRect(goldBtRt);
		tokenBtRt = EZGUIHelper.matchScreen_ControlRect(tokenBtRt);
		bottomRt = EZGUIHelper.matchScreen_ControlRect(bottomRt);
		PersonPlaneRect = EZGUIHelper.matchScreen_ControlRect(PersonPlaneRect);
		BoundTopRect = EZGUIHelper.matchScreen_ControlRect(BoundTopRect);
		BoundBtmRect = EZGUIHelper.matchScreen_ControlRect(BoundBtmRect);		
		BloodBt1Rect = EZGUIHelper.matchScreen_ControlRect(BloodBt1Rect);
		BloodImg1Rect = EZGUIHelper.matchScreen_ControlRect(BloodImg1Rect);
		GoldBt1Rect = EZGUIHelper.matchScreen_ControlRect(GoldBt1Rect);
		GoldImg1Rect = EZGUIHelper.matchScreen_ControlRect(GoldImg1Rect);
		TokenBt1Rect = EZGUIHelper.matchScreen_ControlRect(TokenBt1Rect);
		TokenImg1Rect = EZGUIHelper.matchScreen_ControlRect(TokenImg1Rect);
		BloodBt2Rect = EZGUIHelper.matchScreen_ControlRect(BloodBt2Rect);
		GoldBt2Rect = EZGUIHelper.matchScreen_ControlRect(GoldBt2Rect);
		TokenBt2Rect = EZGUIHelper.matchScreen_ControlRect(TokenBt2Rect);
		hostSellRt = EZGUIHelper.matchScreen_ControlRect(hostSellRt);
		// Each Rect comes out of its Array boxed, is cast back, converted and stored at the same
		// index. Item button rects use matchScreen_ControlRect, while image, gold and coin rects
		// use matchScreen_ChildRect because they are offsets inside their item. The price
		// positions are not converted here and reach resizeLabelAsChild as written.
		for(int i= 0;i<6;i++){
			BlackitemBtRect[i] = EZGUIHelper.matchScreen_ControlRect((Rect)BlackitemBtRect[i]);
			BlooditemBtRect[i] = EZGUIHelper.matchScreen_ControlRect((Rect)BlooditemBtRect[i]);		
			BlooditemImgRect[i] = EZGUIHelper.matchScreen_ChildRect((Rect)BlooditemImgRect[i]);
			BlooditemGoldRect[i] = EZGUIHelper.matchScreen_ChildRect((Rect)BlooditemGoldRect[i]);
			GolditemBtRect[i] = EZGUIHelper.matchScreen_ControlRect((Rect)GolditemBtRect[i]);		
			GolditemImgRect[i] = EZGUIHelper.matchScreen_ChildRect((Rect)GolditemImgRect[i]);
			GolditemCoinRect[i] = EZGUIHelper.matchScreen_ChildRect((Rect)GolditemCoinRect[i]);
			TokenitemBtRect[i] = EZGUIHelper.matchScreen_ControlRect((Rect)TokenitemBtRect[i]);		
			TokenitemImgRect[i] = EZGUIHelper.matchScreen_ChildRect((Rect)TokenitemImgRect[i]);
			TokenitemCoinRect[i] = EZGUIHelper.matchScreen_ChildRect((Rect)TokenitemCoinRect[i]);
		}
		// Popup parts use the same control conversion as the fixed screen controls.
		popBoxRt = EZGUIHelper.matchScreen_ControlRect(popBoxRt);
		buyBtRt =EZGUIHelper.matchScreen_ControlRect(buyBtRt);
		closeBtRt = EZGUIHelper.matchScreen_ControlRect(closeBtRt);
		okBtRt = EZGUIHelper.matchScreen_ControlRect(okBtRt);
		coinRt = EZGUIHelper.matchScreen_ControlRect(coinRt);
		moneyRt = EZGUIHelper.matchScreen_ControlRect(moneyRt);
		StoreConfirmBlackBgRect = EZGUIHelper.matchScreen_ControlRect(StoreConfirmBlackBgRect);
		
		
	}
	//设置panel位置
    public virtual void setPanelPosition () {
        //设置背景panel
		backgroundPanel.transform.localPosition = backgroundPanelPosition;
		//设置顶部panel
		topPanel.transform.localPosition = topPanelPosition;
		//设置顶部panel
		titlePanel.transform.localPosition = titlePanelPosition;
		//设置人物交谈的panel
		PersonPanel.transform.localPosition = PersonPanelPosition;
		//设置商店panel
		ShopPanel.transform.localPosition = ShopPanelPosition;
		//设置顶部panel
		backPanel.transform.localPosition = backPanelPosition;		
		//设置底部panel
		bottomPanel.transform.localPosition = bottomPanelPosition;
		//设置金币贝壳panel
		goldPanel.transform.localPosition = goldPanelPosition;
		// The popup panel stays at boxPanelPosition until showStoreConfirmPanel moves it to
		// zeroPanelPosition.
		boxPanel.transform.localPosition = boxPanelPosition; 
    }
	//设置按钮大小
    public virtual void setControlSize () {
		// //调整最底层
	    EZGUIHelper.resizeControl_Relative(backgroundRt,background,0);
		//调整顶部
	    EZGUIHelper.resizeControl_Relative(topRt,top,0.1f);
		//调整标题帧
		EZGUIHelper.resizeControl_Relative(titleFrameRt,titleFrame,0.2f);
		//调整标题文字
		EZGUIHelper.resizeControl_Relative(titleNameRt,titleName,0.3f);
   		//调整backBt大小
	    EZGUIHelper.resizeControl_Relative(backBtRt,backBt,0.3f); 
   		//调整金币按钮大小
		EZGUIHelper.resizeControl_Relative(goldBtRt,goldBt,0.4f); 
   		//调整货币按钮大小
		EZGUIHelper.resizeControl_Relative(tokenBtRt,tokenBt,0.4f); 
   		//调整金币数量文字大小
		EZGUIHelper.resizeLabel(goldNumVt,goldNum,28,0.5f); 
   		//调整货币数量文字大小
		EZGUIHelper.resizeLabel(tokenNumVt,tokenNum,28,0.5f);
   		//调整底部按钮大小
		EZGUIHelper.resizeControl_Relative(bottomRt,bottom,0.3f); 
   		//调整人物立绘大小
		EZGUIHelper.resizeControl_Relative(PersonPlaneRect,PersonPlane,0.3f); 
   		//调整顶部边框按钮大小
		EZGUIHelper.resizeControl_Relative(BoundTopRect,BoundTop,0.2f);
   		//调整底部边框按钮大小
		EZGUIHelper.resizeControl_Relative(BoundBtmRect,BoundBtm,0.2f);
	   	//调整隐藏按钮大小
		EZGUIHelper.resizeControl_Relative(BloodBt1Rect,BloodBt1,0.3f); 
	    EZGUIHelper.resizeControl_Relative(BloodImg1Rect,BloodImg1,0.5f); 
	    // GoldImg1Rect lies inside GoldBt1Rect, as BloodImg1Rect and TokenImg1Rect do for their
	    // buttons.
	    EZGUIHelper.resizeControl_Relative(GoldBt1Rect,GoldBt1,0.3f); 
   		EZGUIHelper.resizeControl_Relative(GoldImg1Rect,GoldImg1,0.5f); 
	   	EZGUIHelper.resizeControl_Relative(TokenBt1Rect,TokenBt1,0.3f); 
	    EZGUIHelper.resizeControl_Relative(TokenImg1Rect,TokenImg1,0.5f); 
	    // The Bt2 rects are the larger variants described at their declarations.
	    EZGUIHelper.resizeControl_Relative(BloodBt2Rect,BloodBt2,0.4f); 
   		EZGUIHelper.resizeControl_Relative(GoldBt2Rect,GoldBt2,0.4f); 
	   	EZGUIHelper.resizeControl_Relative(TokenBt2Rect,TokenBt2,0.4f);
		//hostSell设置
		EZGUIHelper.resizeControl_Relative(hostSellRt,hostSell,-10);
		
		//价格置换
		setPrice();
		// setPrice runs just above, so every price label already has its text when
		// resizeLabelAsChild lays it out. For slot i, the overlay, the button, the image, the
		// currency icon and the price label at index i are sized together. The Black overlays are
		// given 0.2 where the item controls are given 0.1.
		for(int i = 0;i<6;i++){
  			EZGUIHelper.resizeControl_Relative((Rect)BlackitemBtRect[i],(AutoSpriteControlBase)BlackitemBt[i],0.2f); 
  			EZGUIHelper.resizeControl_Relative((Rect)BlooditemBtRect[i],(AutoSpriteControlBase)BlooditemBt[i],0.1f); 
	   		EZGUIHelper.resizeControl_Relative((Rect)BlooditemImgRect[i],(AutoSpriteControlBase)BlooditemImg[i],0.1f);
			EZGUIHelper.resizeControl_Relative((Rect)BlooditemGoldRect[i],(AutoSpriteControlBase)BlooditemGold[i],0.1f);
			EZGUIHelper.resizeLabelAsChild((Vector2)BlooditemPricePosition[i],(SpriteText)BlooditemPrice[i],28,0.1f); 
   			EZGUIHelper.resizeControl_Relative((Rect)GolditemBtRect[i],(AutoSpriteControlBase)GolditemBt[i],0.1f); 
	    	EZGUIHelper.resizeControl_Relative((Rect)GolditemImgRect[i],(AutoSpriteControlBase)GolditemImg[i],0.1f); 
	    	EZGUIHelper.resizeControl_Relative((Rect)GolditemCoinRect[i],(AutoSpriteControlBase)GolditemCoin[i],0.1f); 
	    	EZGUIHelper.resizeLabelAsChild((Vector2)GolditemPricePosition[i],(SpriteText)GolditemPrice[i],28,0.1f); 
   			EZGUIHelper.resizeControl_Relative((Rect)TokenitemBtRect[i],(AutoSpriteControlBase)TokenitemBt[i],0.1f); 
	    	EZGUIHelper.resizeControl_Relative((Rect)TokenitemImgRect[i],(AutoSpriteControlBase)TokenitemImg[i],0.1f); 
	    	EZGUIHelper.resizeControl_Relative((Rect)TokenitemCoinRect[i],(AutoSpriteControlBase)TokenitemCoin[i],0.1f); 
	    	EZGUIHelper.resizeLabelAsChild((Vector2)TokenitemPricePosition[i],(SpriteText)TokenitemPrice[i],28,0.1f); 
		}
		//弹框大小
		EZGUIHelper.resizeControl_Relative(popBoxRt,popBox,0.8f);
		//关闭弹框
		EZGUIHelper.resizeControl_Relative(closeBtRt,closeBt,0.9f);
		//买按钮大小
		EZGUIHelper.resizeControl_Relative(buyBtRt,buyBt,0.9f);
		//ok按钮大小
		EZGUIHelper.resizeControl_Relative(okBtRt,okBt,1);
		//coin按钮大小
		EZGUIHelper.resizeControl_Relative(coinRt,coin,1);
		//money按钮大小
		EZGUIHelper.resizeControl_Relative(moneyRt,money,1);
		//金币价格大小
		EZGUIHelper.resizeLabel(coinSpendTextVt,coinSpendText,30,0.1f);
		//货币价格大小
		EZGUIHelper.resizeLabel(moneySpendTextVt,moneySpendText,30,0.1f);
		//黑屏(弹框)内容
		EZGUIHelper.resizeControl_Relative(StoreConfirmBlackBgRect,StoreConfirmBlackBg,0.7f); 
    }
	//价格
	public virtual void setPrice() {
	  (BlooditemPrice[0] as SpriteText).Text = Color.white + Helper.intToStringNormalize(500); 
	  (BlooditemPrice[1] as SpriteText).Text = Color.white + Helper.intToStringNormalize(2);
	  (BlooditemPrice[2] as SpriteText).Text = Color.white + Helper.intToStringNormalize(2);
	  (BlooditemPrice[3] as SpriteText).Text = Color.white + Helper.intToStringNormalize(12500);
	  (BlooditemPrice[4] as SpriteText).Text = Color.white + Helper.intToStringNormalize(25000);				
	  (BlooditemPrice[5] as SpriteText).Text = Color.white + Helper.intToStringNormalize(50000);
	  (GolditemPrice[0] as SpriteText).Text = Color.white + ""+30; 
	  (GolditemPrice[1] as SpriteText).Text = Color.white + ""+55;
	  (GolditemPrice[2] as SpriteText).Text = Color.white + ""+120;
	  (GolditemPrice[3] as SpriteText).Text = Color.white +""+260;
	  (GolditemPrice[4] as SpriteText).Text = Color.white + ""+700;				
	  (GolditemPrice[5] as SpriteText).Text = Color.white + ""+1500;
	  (TokenitemPrice[0] as SpriteText).Text = Color.white + ""+1; 
	  (TokenitemPrice[1] as SpriteText).Text = Color.white + ""+2;
	  (TokenitemPrice[2] as SpriteText).Text = Color.white + ""+4;
	  (TokenitemPrice[3] as SpriteText).Text = Color.white + ""+8;		
	  (TokenitemPrice[4] as SpriteText).Text = Color.white + ""+10;				
	  (TokenitemPrice[5] as SpriteText).Text = "";
	}
	//panel动作
	public virtual void panelActions(){
		// Each transition slides a panel from its converted offset to panelPosition. Start delays
		// and durations stagger the panels: top and bottom start at once, title and back after 0.1
		// s, gold after 0.2 s, and person and shop after 0.4 s, so the shop arrives last at 0.7 s.
		// The background panel and the popup are not animated here.
		EZGUIHelper.AddTransitions(topPanel.gameObject,EZAnimation.ANIM_TYPE.Translate,0,0.3f,topPanelPosition,panelPosition); 
		EZGUIHelper.AddTransitions(titlePanel.gameObject,EZAnimation.ANIM_TYPE.Translate,0.1f,0.3f,titlePanelPosition,panelPosition);
		EZGUIHelper.AddTransitions(backPanel.gameObject,EZAnimation.ANIM_TYPE.Translate,0.1f,0.3f,backPanelPosition,panelPosition); 	
		EZGUIHelper.AddTransitions(goldPanel.gameObject,EZAnimation.ANIM_TYPE.Translate,0.2f,0.2f,goldPanelPosition,panelPosition);	
		EZGUIHelper.AddTransitions(bottomPanel.gameObject,EZAnimation.ANIM_TYPE.Translate,0.0f,0.3f,bottomPanelPosition,panelPosition);	
		EZGUIHelper.AddTransitions(PersonPanel.gameObject,EZAnimation.ANIM_TYPE.Translate,0.4f,0.2f,PersonPanelPosition,panelPosition);	
		EZGUIHelper.AddTransitions(ShopPanel.gameObject,EZAnimation.ANIM_TYPE.Translate,0.4f,0.3f,ShopPanelPosition,panelPosition);						
	}
	//弹框
	public virtual void showStoreConfirmPanel(string nt,bool showSpend,float spend,string type){
		// This is always true, so the test below amounts to testing showSpend.
		bool truecondition = true;
		// The black background and the popup are switched on first, then moved from the parked
		// offset to zeroPanelPosition and filled in.
		StoreConfirmBlackBg.gameObject.SetActiveRecursively(true);
		boxPanel.gameObject.SetActiveRecursively(true);		
		//敲定框回到原点
		boxPanel.transform.localPosition = zeroPanelPosition; 	
		NoticeText.text = nt;       
		// With showSpend set, "Money" shows the money icon and the amount, "Coin" shows the coin
		// icon and the amount, and any other type hides coin, money, okBt and buyBt so only the
		// notice remains. With showSpend clear, only okBt is shown among these.
		if(showSpend == truecondition){
			if(type == "Money"){
				okBt.gameObject.SetActiveRecursively(false);
				money.gameObject.SetActiveRecursively(true);
				coin.gameObject.SetActiveRecursively(false);
				// This works out to 519 times widthRate. With widthRate 1.5 the notice wraps at
				// 778.5 units.
				NoticeText.maxWidth = 599* widthRate - 80 * widthRate;	
				NoticeText.anchor = SpriteText.Anchor_Pos.Middle_Center;	
				NoticeText.alignment = SpriteText.Alignment_Type.Center;
				EZGUIHelper.resizeLabelAsChild(new Vector2(0,-20),NoticeText,35,0.1f);
				// Uses the float's default formatting, so a spend of 10 shows as 10 and 2.5 shows
				// as 2.5.
				moneySpendText.text = "" + spend;
				moneySpendText.anchor = SpriteText.Anchor_Pos.Upper_Left;	
				moneySpendText.alignment = SpriteText.Alignment_Type.Left;
				EZGUIHelper.resizeLabelAsChild(new Vector2(25,-15),moneySpendText,25,0.1f); 
			}else if(type == "Coin"){
				okBt.gameObject.SetActiveRecursively(false);
				coin.gameObject.SetActiveRecursively(true);
				money.gameObject.SetActiveRecursively(false);
				NoticeText.maxWidth = 599* widthRate - 80 * widthRate;	
				NoticeText.anchor = SpriteText.Anchor_Pos.Middle_Center;	
				NoticeText.alignment = SpriteText.Alignment_Type.Center;
				EZGUIHelper.resizeLabelAsChild(new Vector2(0,-20),NoticeText,35,0.1f);
				// The cast truncates toward zero before formatting, so a spend of 12.9 is shown
				// through intToStringNormalize as 12.
				coinSpendText.text = Helper.intToStringNormalize((int)spend); 
				coinSpendText.anchor = SpriteText.Anchor_Pos.Upper_Left;	
				coinSpendText.alignment = SpriteText.Alignment_Type.Left;
				EZGUIHelper.resizeLabelAsChild(new Vector2(16,-15),coinSpendText,30,0.1f); 				
			}else{
				// buyBt is hidden as well, so this branch leaves the popup with its text only.
				coin.gameObject.SetActiveRecursively(false);
				money.gameObject.SetActiveRecursively(false);
				okBt.gameObject.SetActiveRecursively(false);
				buyBt.gameObject.SetActiveRecursively(false);
				NoticeText.maxWidth = 599* widthRate - 80 * widthRate;	
				NoticeText.anchor = SpriteText.Anchor_Pos.Middle_Center;	
				NoticeText.alignment = SpriteText.Alignment_Type.Center;
				EZGUIHelper.resizeLabelAsChild(new Vector2(0,-20),NoticeText,35,0.1f);
			}
		}else{
			coin.gameObject.SetActiveRecursively(false);
			money.gameObject.SetActiveRecursively(false);
			// The plain notice case: the OK button is the only one of these shown.
			okBt.gameObject.SetActiveRecursively(true);
			NoticeText.maxWidth = 599* widthRate - 80 * widthRate;	
			NoticeText.anchor = SpriteText.Anchor_Pos.Middle_Center;	
			NoticeText.alignment = SpriteText.Alignment_Type.Center;
			EZGUIHelper.resizeLabelAsChild(new Vector2(0,-20),NoticeText,35,0.1f);	
		}
		// The popup grows from scale zero to one over 0.2 s, starting immediately.
		EZGUIHelper.AddTransitions(boxPanel.gameObject,EZAnimation.ANIM_TYPE.Scale,0,0.2f,new Vector3(0,0,0),new Vector3(1,1,1));
	}

	//取消弹框
	public virtual IEnumerator dismissStoreConfirmPanel () {
		// Plays the reverse scale, then waits 0.2 s, the same length, before deactivating, so the
		// shrink can be seen. Being an IEnumerator, this only runs when started with
		// StartCoroutine.
		EZGUIHelper.AddTransitions(boxPanel.gameObject,EZAnimation.ANIM_TYPE.Scale,0,0.2f,new Vector3(1,1,1),new Vector3(0,0,0));
		yield return new WaitForSeconds(0.2f);		
		StoreConfirmBlackBg.gameObject.SetActiveRecursively(false);
		boxPanel.gameObject.SetActiveRecursively(false);
	}
    /// <summary>
    /// matchScreen comes first so every rect is in screen space. getPanel and getControl then find
    /// components while all panels are still active.
    /// </summary>
    public virtual void Awake () {
      	//屏幕适配
		matchScreen();
		//设置panel
		getPanel();
		//设置按钮
		getControl();
		
		// Both steps need the converted values and the found components, so they must come after
		// the three calls above.
		setPanelPosition ();
        setControlSize ();
    }
    /// <summary>
    /// Unity calls Start after Awake, so every control has been placed and sized before the panels
    /// below are hidden.
    /// </summary>
    public virtual void Start () {
		init();
		//三个商品界面
		bloodGoodsPanel.gameObject.SetActiveRecursively(false);
		goldGoodsPanel.gameObject.SetActiveRecursively(false);
		tokenGoodsPanel.gameObject.SetActiveRecursively(false);
		//弹框panel
		boxPanel.gameObject.SetActiveRecursively(false);
		//panel动作
		panelActions();		
    }	
 	/// <summary>
 	/// Hides the black background and all six Black overlays. setAllItemBlackFalse repeats the
 	/// overlay loop without touching the background.
 	/// </summary>
 	public virtual void init(){
		//黑屏
	  	StoreConfirmBlackBg.gameObject.SetActiveRecursively(false);
		for(int i = 0;i<6;i++){
			(BlackitemBt[i] as UIButton).gameObject.SetActiveRecursively(false);
		}    
 	}
	//置黑按钮
	public virtual void setItemBlack(int i,bool b){
	  
	  	// i is a one-based slot number: i = 1 toggles index 0 and i = 6 toggles index 5. Values
	  	// above 6 are ignored.
	  	if(i<=6)
	  		(BlackitemBt[i-1] as UIButton).gameObject.SetActiveRecursively(b);
	}
	//全部置黑按钮
	public virtual void setAllItemBlackFalse(){
		// Same loop as in init, for the overlays only.
		for(int i = 0;i<6;i++){
			(BlackitemBt[i] as UIButton).gameObject.SetActiveRecursively(false);
		}
	}
	
	//选择商品类型
	public virtual void setGoodsType(string typeName) {
		  //商品刷新
		  if(typeName == "Blood"||typeName == "Gold"||typeName == "Token"){
			//血币商品类
			bloodGoodsPanel.gameObject.SetActiveRecursively(true);
	    	//金币商品类
			goldGoodsPanel.gameObject.SetActiveRecursively(false);
			//银币商品类
			tokenGoodsPanel.gameObject.SetActiveRecursively(false);
	  		// gameObject.active switches only that object itself, unlike the SetActiveRecursively
	  		// calls used elsewhere in this class.
	  		BloodBt1.gameObject.active = false;
		  	BloodBt2.gameObject.active = false;
		  	// Puts BloodImg1 back at design (615, 80), the origin of BloodImg1Rect, with z -0.5,
		  	// converted through matchScreen_ControlPosition before it is hidden.
		  	BloodImg1.transform.localPosition = EZGUIHelper.matchScreen_ControlPosition(new Vector3(615, 80, -0.5f));
		  	BloodImg1.gameObject.active = false;
	  		GoldBt1.gameObject.active = false;
		  	GoldBt2.gameObject.active = false;
		  	GoldImg1.gameObject.active = false;
	  		TokenBt1.gameObject.active = false;
		  	TokenBt2.gameObject.active = false;
		  	TokenImg1.gameObject.active = false;
		}

	}

    public virtual void Main () {
    }
}
