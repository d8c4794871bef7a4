/*
 * Runs the end-of-round result screen. On Awake it converts fixed layout coordinates to the
 * current screen, finds every panel, button and label by scene object name, and places them. On
 * Start it reads the round mode from BattleGuiScript, shows either the battle results or the sheep
 * results using figures from the current flow, and animates the panels in. Input is ignored until
 * that 0.2 s intro finishes and isResult becomes true. Each frame, Update starts buttonAction,
 * which follows the first touch through its Began, Moved and Ended phases, with pressName carrying
 * the held button between phases; a release over that same button sends the current flow a
 * navigation message and destroys this object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ResultGuiScript : MonoBehaviour
	{
	private UIPanel mainPanel;
	private UIPanel storePanel;
	private UIPanel blackPanel;


	/// <summary>
	/// These positions and the Rect fields are written in design-screen units; matchScreen replaces
	/// each one with its converted value before anything reads it.
	/// </summary>
	private Vector3 blackPanelPosition = new Vector3(0,0,-4);
	private Vector3 mainPanelPosition = new Vector3(0,0,-4);
	/// <summary>
	/// The store panel is placed here first, and panelShow then slides it to panelPosition. With
	/// the design values, it moves from (-205,207) to (0,0) after scaling.
	/// </summary>
	private Vector3 storePanelPosition = new Vector3(-205,207,-4);
	private Vector3 panelPosition = new Vector3(0,0,-4); 
	private Vector3 mainPanelEndPosition = new Vector3(-786,0,-4);

	private UIPanel playerPanel;
	private UIPanel icePanel;
	private UIPanel rainPanel;
	private UIPanel theOnePanel;
	private UIPanel blizzardPanel;
	private UIPanel lightingPanel;
	private UIPanel therockPanel;

	private UIPanel changeCharactPanel;
	private UIPanel worldMapPanel;
	private UIPanel upGradePanel;
	private UIPanel continuePanel;

	private UIPanel battlePanel;
	private UIPanel sheepPanel;

	private UIButton titleImgBattle;

	private UIButton storeBt;

	private UIButton changeCharactBt;
	private UIButton changeCharactImg;

	private UIButton worldMapBt;
	private UIButton worldMapImg;

	private UIButton upGradeBt;
	private UIButton upGradeImg;

	private UIButton continueBt;
	private UIButton continueImg;

	private UIButton inforFrame;
	private UIButton frame;
	private UIButton bound;
	private SpriteText waveLabel;
	private SpriteText scoreLabel;
	private SpriteText killsLabel;

	private SpriteText waveNum;
	private SpriteText scoreNum;
	private SpriteText killsNum;

	private UIButton icePlayer;
	private UIButton iceWep;

	private UIButton rainPlayer;
	private UIButton rainWep;

	private UIButton theOnePlayer;
	private UIButton theOneWep;

	private UIButton blizzardPlayer;
	private UIButton blizzardWep;

	private UIButton lightingPlayer;
	private UIButton lightingWep;

	private UIButton therockPlayer;
	private UIButton therockWep;

	private UIButton blackBg;

	private UIButton bigSheepImg;
	private UIButton smallSheepImg;
	private UIButton coinImg;

	private SpriteText bigKillsNum;
	private SpriteText smallKillsNum;

	/// <summary>
	/// Layout rectangles for the matching controls. The first two values are a position and the
	/// last two are a size, all in design units.
	/// </summary>
	private Rect titleImgBattleRt = new Rect(0,-211,110,40);
	
	private Rect storeBtRt = new Rect(0,434,205,207);

	private Rect changeCharactBtRt = new Rect(212,166,211,69);
	private Rect changeCharactImgRt = new Rect(212,163,150,33);

	private Rect worldMapBtRt = new Rect(-212,166,211,69);
	private Rect worldMapImgRt = new Rect(-212,163,148,32);

	private Rect upGradeBtRt = new Rect(0,166,211,69);
	private Rect upGradeImgRt = new Rect(0,163,150,33);

	private Rect continueBtRt = new Rect(0,166,211,69);
	private Rect continueImgRt = new Rect(0,163,80,33);

	private Rect inforFrameRt = new Rect(213,199,514,129);
	private Rect frameRt = new Rect(480,320,595,372);
	private Rect boundRt = new Rect(-256,4,137,113);

	/// <summary>
	/// Covers the whole design screen, so after conversion the black backdrop spans the full
	/// display.
	/// </summary>
	private Rect blackBgRt = new Rect(0,0,GameData.SCREENWIDTH,GameData.SCREENHEIGHT);

	private Rect icePlayerRt = new Rect(-256,4,92,107);
	private Rect iceWepRt = new Rect(-256,4,170,122);

	private Rect rainPlayerRt = new Rect(-256,4,113,109);
	private Rect rainWepRt = new Rect(-256,4,170,133);

	private Rect theOnePlayerRt = new Rect(-256,4,112,108);
	private Rect theOneWepRt = new Rect(-256,4,183,127);

	private Rect blizzardPlayerRt = new Rect(-256,4,120,107);
	private Rect blizzardWepRt = new Rect(-256,4,165,127);

	private Rect lightingPlayerRt = new Rect(-256,4,99,108);
	private Rect lightingWepRt = new Rect(-256,4,141,130);

	private Rect therockPlayerRt = new Rect(-256,4,112,109);
	private Rect therockWepRt = new Rect(-256,4,168,132);

	private Rect bigSheepImgRt = new Rect(-130,80,64,61);
	private Rect smallSheepImgRt = new Rect(-130,0,50,45);
	private Rect coinImgRt = new Rect(-130,-80,45,43);

	private float widthRate;
	private float heightRate;

	/// <summary>
	/// Becomes true only after the intro animation has run. buttonAction ignores all touches while
	/// it is false, and panelDismiss clears it again.
	/// </summary>
	private bool isResult;
	
	/// <summary>
	/// Round type read from BattleGuiScript in setMode. The value 1 selects the battle layout;
	/// setResult treats every other value as the sheep layout.
	/// </summary>
	private int mode = 1;
	/// <summary>
	/// Holds the button whose touch began on it ("WorldMap", "ChangeCharact", "Continue",
	/// "UpGrade"), or empty when none. Ended acts only if the finger lifts over the same button.
	/// </summary>
	private string pressName = string.Empty;

	/// <summary>
	/// Replaces each layout field with the helper's converted value. A second call would therefore
	/// convert values that were already converted, so this runs once, from Awake. blackBg, storeBt
	/// and frame go through matchScreen_ControlRect, and the rest go through matchScreen_ChildRect.
	/// </summary>
	public void matchScreen()
		{
		widthRate = Screen.width / GameData.SCREENWIDTH;
		heightRate = Screen.height / GameData.SCREENHEIGHT;

		mainPanelPosition = EZGUIHelper.matchScreen_PanelVector(mainPanelPosition);
		storePanelPosition = EZGUIHelper.matchScreen_PanelVector(storePanelPosition);

		panelPosition = EZGUIHelper.matchScreen_PanelVector(panelPosition);
		mainPanelEndPosition = EZGUIHelper.matchScreen_PanelVector(mainPanelEndPosition);
		blackPanelPosition = EZGUIHelper.matchScreen_PanelVector(blackPanelPosition);

		blackBgRt = EZGUIHelper.matchScreen_ControlRect(blackBgRt);

		titleImgBattleRt = EZGUIHelper.matchScreen_ChildRect(titleImgBattleRt);

		storeBtRt = EZGUIHelper.matchScreen_ControlRect(storeBtRt);

		changeCharactBtRt = EZGUIHelper.matchScreen_ChildRect(changeCharactBtRt);
		changeCharactImgRt = EZGUIHelper.matchScreen_ChildRect(changeCharactImgRt);

		worldMapBtRt = EZGUIHelper.matchScreen_ChildRect(worldMapBtRt);
		worldMapImgRt = EZGUIHelper.matchScreen_ChildRect(worldMapImgRt);

		upGradeBtRt = EZGUIHelper.matchScreen_ChildRect(upGradeBtRt);
		upGradeImgRt = EZGUIHelper.matchScreen_ChildRect(upGradeImgRt);

		continueBtRt = EZGUIHelper.matchScreen_ChildRect(continueBtRt);
		continueImgRt = EZGUIHelper.matchScreen_ChildRect(continueImgRt);

		inforFrameRt = EZGUIHelper.matchScreen_ChildRect(inforFrameRt);
		frameRt = EZGUIHelper.matchScreen_ControlRect(frameRt);
		boundRt = EZGUIHelper.matchScreen_ChildRect(boundRt);

		icePlayerRt = EZGUIHelper.matchScreen_ChildRect(icePlayerRt);
		iceWepRt = EZGUIHelper.matchScreen_ChildRect(iceWepRt);

		rainPlayerRt = EZGUIHelper.matchScreen_ChildRect(rainPlayerRt);
		rainWepRt = EZGUIHelper.matchScreen_ChildRect(rainWepRt);

		theOnePlayerRt = EZGUIHelper.matchScreen_ChildRect(theOnePlayerRt);
		theOneWepRt =EZGUIHelper.matchScreen_ChildRect(theOneWepRt);

		blizzardPlayerRt = EZGUIHelper.matchScreen_ChildRect(blizzardPlayerRt);
		blizzardWepRt = EZGUIHelper.matchScreen_ChildRect(blizzardWepRt);

		lightingPlayerRt = EZGUIHelper.matchScreen_ChildRect(lightingPlayerRt);
		lightingWepRt = EZGUIHelper.matchScreen_ChildRect(lightingWepRt);

		therockPlayerRt = EZGUIHelper.matchScreen_ChildRect(therockPlayerRt);
		therockWepRt = EZGUIHelper.matchScreen_ChildRect(therockWepRt);

		bigSheepImgRt = EZGUIHelper.matchScreen_ChildRect(bigSheepImgRt);
		smallSheepImgRt = EZGUIHelper.matchScreen_ChildRect(smallSheepImgRt);
		coinImgRt = EZGUIHelper.matchScreen_ChildRect(coinImgRt);
		}
	/// <summary>
	/// Looks up the three top-level panels by exact object name. A missing or renamed object makes
	/// Find return null, and the GetComponent call then throws.
	/// </summary>
	public void getParent()
		{
		this.mainPanel = GameObject.Find("ResultMainPanel").GetComponent(typeof(UIPanel)) as UIPanel;
		this.storePanel = GameObject.Find("ResultStorePanel").GetComponent(typeof(UIPanel)) as UIPanel;
		this.blackPanel = GameObject.Find("ResultBlackPanel").GetComponent(typeof(UIPanel)) as UIPanel;
		}
	/// <summary>
	/// Looks up every child panel, button and label by its exact scene name, with the same null
	/// behaviour as getParent. The objects must be active when this runs, because GameObject.Find
	/// does not return inactive objects.
	/// </summary>
	public void getItems()
		{
		this.playerPanel = GameObject.Find("ResultPlayerPanel").GetComponent(typeof(UIPanel)) as UIPanel;
		this.icePanel = GameObject.Find("ResultIcePanel").GetComponent(typeof(UIPanel)) as UIPanel;
		this.rainPanel = GameObject.Find("ResultRainPanel").GetComponent(typeof(UIPanel)) as UIPanel;
		this.theOnePanel = GameObject.Find("ResultTheOnePanel").GetComponent(typeof(UIPanel)) as UIPanel;
		this.blizzardPanel = GameObject.Find("ResultBlizzardPanel").GetComponent(typeof(UIPanel)) as UIPanel;
		this.lightingPanel = GameObject.Find("ResultLightingPanel").GetComponent(typeof(UIPanel)) as UIPanel;
		this.therockPanel = GameObject.Find("ResultTherockPanel").GetComponent(typeof(UIPanel)) as UIPanel;

		this.changeCharactPanel = GameObject.Find("ResultChangeCharactPanel").GetComponent(typeof(UIPanel)) as UIPanel;
		this.worldMapPanel = GameObject.Find("ResultWorldMapPanel").GetComponent(typeof(UIPanel)) as UIPanel;
		this.upGradePanel = GameObject.Find("ResultUpGradePanel").GetComponent(typeof(UIPanel)) as UIPanel;
		this.continuePanel = GameObject.Find("ResultContinuePanel").GetComponent(typeof(UIPanel)) as UIPanel;
		
		this.sheepPanel = GameObject.Find("ResultSheepPanel").GetComponent(typeof(UIPanel)) as UIPanel;
		this.battlePanel = GameObject.Find("ResultBattlePanel").GetComponent(typeof(UIPanel)) as UIPanel;
		this.bound = GameObject.Find("ResultBound").GetComponent(typeof(UIButton)) as UIButton;
		
		this.icePlayer = GameObject.Find("ResultIcePlayer").GetComponent(typeof(UIButton)) as UIButton;
		this.iceWep = GameObject.Find("ResultWeaponIconIce").GetComponent(typeof(UIButton)) as UIButton;

		this.rainPlayer = GameObject.Find("ResultRainPlayer").GetComponent(typeof(UIButton)) as UIButton;
		this.rainWep = GameObject.Find("ResultWeaponIconRain").GetComponent(typeof(UIButton)) as UIButton;

		this.theOnePlayer = GameObject.Find("ResultTheOnePlayer").GetComponent(typeof(UIButton)) as UIButton;
		this.theOneWep = GameObject.Find("ResultWeaponIconTheone").GetComponent(typeof(UIButton)) as UIButton;

		this.blizzardPlayer = GameObject.Find("ResultBlizzardPlayer").GetComponent(typeof(UIButton)) as UIButton;
		this.blizzardWep = GameObject.Find("ResultWeaponIconBlizzard").GetComponent(typeof(UIButton)) as UIButton;

		this.lightingPlayer = GameObject.Find("ResultLightingPlayer").GetComponent(typeof(UIButton)) as UIButton;
		this.lightingWep = GameObject.Find("ResultWeaponIconLighting").GetComponent(typeof(UIButton)) as UIButton;

		this.therockPlayer = GameObject.Find("ResultTherockPlayer").GetComponent(typeof(UIButton)) as UIButton;
		this.therockWep = GameObject.Find("ResultWeaponIconTherock").GetComponent(typeof(UIButton)) as UIButton;

		this.titleImgBattle = GameObject.Find("ResultTitleImgBattle").GetComponent(typeof(UIButton)) as UIButton;

		this.storeBt = GameObject.Find("ResultStoreBt").GetComponent(typeof(UIButton)) as UIButton;

		this.changeCharactBt = GameObject.Find("ResultChangeCharactBt").GetComponent(typeof(UIButton)) as UIButton;
		this.changeCharactImg = GameObject.Find("ResultChangeCharactImg").GetComponent(typeof(UIButton)) as UIButton;

		this.worldMapBt = GameObject.Find("ResultWorldMapBt").GetComponent(typeof(UIButton)) as UIButton;
		this.worldMapImg = GameObject.Find("ResultWorldMapImg").GetComponent(typeof(UIButton)) as UIButton;

		this.upGradeBt = GameObject.Find("ResultUpGradeBt").GetComponent(typeof(UIButton)) as UIButton;
		this.upGradeImg = GameObject.Find("ResultUpGradeImg").GetComponent(typeof(UIButton)) as UIButton;

		this.continueBt = GameObject.Find("ResultContinueBt").GetComponent(typeof(UIButton)) as UIButton;
		this.continueImg = GameObject.Find("ResultContinueImg").GetComponent(typeof(UIButton)) as UIButton;

		this.inforFrame = GameObject.Find("ResultInforFrame").GetComponent(typeof(UIButton)) as UIButton;
		this.frame = GameObject.Find("ResultFrame").GetComponent(typeof(UIButton)) as UIButton;
		this.blackBg = GameObject.Find("ResultBlackBg").GetComponent(typeof(UIButton)) as UIButton;
		this.waveLabel = GameObject.Find("ResultWave").GetComponent(typeof(SpriteText)) as SpriteText;
		this.scoreLabel = GameObject.Find("ResultScore").GetComponent(typeof(SpriteText)) as SpriteText;
		this.killsLabel = GameObject.Find("ResultKills").GetComponent(typeof(SpriteText)) as SpriteText;
		this.waveNum = GameObject.Find("ResultWaveNum").GetComponent(typeof(SpriteText)) as SpriteText;
		this.scoreNum = GameObject.Find("ResultScoreNum").GetComponent(typeof(SpriteText)) as SpriteText;
		this.killsNum = GameObject.Find("ResultKillsNum").GetComponent(typeof(SpriteText)) as SpriteText;

		this.bigSheepImg = GameObject.Find("ResultBigSheepImg").GetComponent(typeof(UIButton)) as UIButton;
		this.smallSheepImg = GameObject.Find("ResultSmallSheepImg").GetComponent(typeof(UIButton)) as UIButton;
		this.coinImg = GameObject.Find("ResultCoinImg").GetComponent(typeof(UIButton)) as UIButton;

		this.bigKillsNum = GameObject.Find("ResultBigKillsNum").GetComponent(typeof(SpriteText)) as SpriteText;
		this.smallKillsNum = GameObject.Find("ResultSmallKillsNum").GetComponent(typeof(SpriteText)) as SpriteText;
		}
	/// <summary>
	/// Must run after matchScreen and getParent, since it reads the converted vectors and the panel
	/// references.
	/// </summary>
	public void setParentPosition()
		{
		mainPanel.transform.localPosition = mainPanelPosition;
		storePanel.transform.localPosition = storePanelPosition;
		blackPanel.transform.localPosition = blackPanelPosition;
		}
	/// <summary>
	/// Sizes and places each control from its converted Rect. The last argument rises from 0 for
	/// the backdrop, to 0.2 for buttons, 0.3 for the images on those buttons, and 0.4 for weapon
	/// icons, so each image gets a higher value than the control it sits on.
	/// </summary>
	public void setItemsInPosition()
		{

		EZGUIHelper.resizeControl_Relative(blackBgRt,blackBg,0);
		EZGUIHelper.resizeControl_Relative(titleImgBattleRt,titleImgBattle,0.1f);
		EZGUIHelper.resizeControl_Relative(storeBtRt,storeBt,0.1f);

		EZGUIHelper.resizeControl_Relative(changeCharactBtRt,changeCharactBt,0.2f);
		EZGUIHelper.resizeControl_Relative(changeCharactImgRt,changeCharactImg,0.3f);

		EZGUIHelper.resizeControl_Relative(worldMapBtRt,worldMapBt,0.2f);
		EZGUIHelper.resizeControl_Relative(worldMapImgRt,worldMapImg,0.3f);

		EZGUIHelper.resizeControl_Relative(continueBtRt,continueBt,0.2f);
		EZGUIHelper.resizeControl_Relative(continueImgRt,continueImg,0.3f);

		EZGUIHelper.resizeControl_Relative(upGradeBtRt,upGradeBt,0.2f);
		EZGUIHelper.resizeControl_Relative(upGradeImgRt,upGradeImg,0.3f);

		EZGUIHelper.resizeControl_Relative(frameRt,frame,0.1f);
		EZGUIHelper.resizeControl_Relative(boundRt,bound,0.2f);

		EZGUIHelper.resizeControl_Relative(icePlayerRt,icePlayer,0.3f);
		EZGUIHelper.resizeControl_Relative(iceWepRt,iceWep,0.4f);

		EZGUIHelper.resizeControl_Relative(rainPlayerRt,rainPlayer,0.3f);
		EZGUIHelper.resizeControl_Relative(rainWepRt,rainWep,0.4f);

		EZGUIHelper.resizeControl_Relative(theOnePlayerRt,theOnePlayer,0.3f);
		EZGUIHelper.resizeControl_Relative(theOneWepRt,theOneWep,0.4f);

		EZGUIHelper.resizeControl_Relative(blizzardPlayerRt,blizzardPlayer,0.3f);
		EZGUIHelper.resizeControl_Relative(blizzardWepRt,blizzardWep,0.4f);

		EZGUIHelper.resizeControl_Relative(lightingPlayerRt,lightingPlayer,0.3f);
		EZGUIHelper.resizeControl_Relative(lightingWepRt,lightingWep,0.4f);

		EZGUIHelper.resizeControl_Relative(therockPlayerRt,therockPlayer,0.3f);
		EZGUIHelper.resizeControl_Relative(therockWepRt,therockWep,0.4f);

		// Lays out the captions and numbers at size 25. setResult lays them out again at size 30
		// once it knows the mode.
		EZGUIHelper.resizeLabelAsChild(new Vector2(-227,-130),waveLabel,25,0.3f);
		EZGUIHelper.resizeLabelAsChild(new Vector2(-227,-86),scoreLabel,25,0.3f);
		EZGUIHelper.resizeLabelAsChild(new Vector2(-227,-42),killsLabel,25,0.3f);

		EZGUIHelper.resizeLabelAsChild(new Vector2(15,-130),waveNum,25,0.3f);
		EZGUIHelper.resizeLabelAsChild(new Vector2(15,-86),scoreNum,25,0.3f);
		EZGUIHelper.resizeLabelAsChild(new Vector2(15,-42),killsNum,25,0.3f);

		EZGUIHelper.resizeControl_Relative(bigSheepImgRt,bigSheepImg,0.2f);
		EZGUIHelper.resizeControl_Relative(smallSheepImgRt,smallSheepImg,0.2f);
		EZGUIHelper.resizeControl_Relative(coinImgRt,coinImg,0.2f);

		// Both sheep counters start at the same spot. In the sheep layout, setResult moves them
		// apart to (15,60) and (15,-20); in the battle layout they stay here.
		EZGUIHelper.resizeLabelAsChild(new Vector2(15,-42),bigKillsNum,25,0.3f);
		EZGUIHelper.resizeLabelAsChild(new Vector2(15,-42),smallKillsNum,25,0.3f);
		}
	/// <summary>
	/// The order matters: converted coordinates and found references must both exist before either
	/// positioning step reads them.
	/// </summary>
	public void Awake()
		{
		matchScreen();
		getParent();
		getItems();
		setParentPosition();
		setItemsInPosition();
		}
	/// <summary>
	/// setMode runs before setResult because setResult branches on mode. panelShow then starts the
	/// intro, which eventually enables input.
	/// </summary>
	public void Start ()
		{
		setMode();
		setResult();
		StartCoroutine(panelShow());
		Resources.UnloadUnusedAssets();
		}
	/// <summary>
	/// BattleGuiScript must exist in the scene with that name, or this throws. Mode 1 shows the
	/// battle panel and the selected character. Mode 2 shows the sheep panel and deactivates the
	/// store button, so raycasts can no longer reach its collider. Any other mode changes neither
	/// panel.
	/// </summary>
	public void setMode()
		{
		mode = ((GameObject.Find("BattleGuiScript").GetComponent("BattleGuiScript")) as BattleGuiScript).getMode();
		if(mode == 1)
			{
			sheepPanel.gameObject.SetActiveRecursively(false);
			battlePanel.gameObject.SetActiveRecursively(true);
			setPlayer();
			}
		else if(mode == 2)
			{
			sheepPanel.gameObject.SetActiveRecursively(true);
			battlePanel.gameObject.SetActiveRecursively(false);
			storeBt.gameObject.active = false;
			}
		}
	/// <summary>
	/// The battle branch reads wave, score and kills from a BtlClgFlow on the current flow object.
	/// The sheep branch reads big kills, small kills and score from a KillSheepFlow. If the flow
	/// lacks the expected component, the cast yields null and the getter call throws.
	/// </summary>
	public void setResult()
		{
		if(mode == 1)
			{
			// Captions are set to fixed text and then laid out again at size 30, replacing the
			// size-25 layout from Awake.
			waveLabel.text = "波数";
			scoreLabel.text = "得分";
			killsLabel.text = "杀敌数";
			EZGUIHelper.resizeLabelAsChild(new Vector2(-227,-130),waveLabel,30,0.3f);
			EZGUIHelper.resizeLabelAsChild(new Vector2(-227,-86),scoreLabel,30,0.3f);
			EZGUIHelper.resizeLabelAsChild(new Vector2(-227,-42),killsLabel,30,0.3f);
			// Concatenating with an empty string turns the number into plain text with no
			// formatting.
			waveNum.text = string.Empty + (EVVERIAFlowManager.getCurFlow().GetComponent(typeof(BtlClgFlow)) as BtlClgFlow).getWave();
			scoreNum.text = string.Empty + (EVVERIAFlowManager.getCurFlow().GetComponent(typeof(BtlClgFlow)) as BtlClgFlow).getScore();
			killsNum.text = string.Empty + (EVVERIAFlowManager.getCurFlow().GetComponent(typeof(BtlClgFlow)) as BtlClgFlow).getKillsNum();

			EZGUIHelper.resizeLabelAsChild(new Vector2(15,-130),waveNum,30,0.3f);
			EZGUIHelper.resizeLabelAsChild(new Vector2(15,-86),scoreNum,30,0.3f);
			EZGUIHelper.resizeLabelAsChild(new Vector2(15,-42),killsNum,30,0.3f);
			}
		else
			{
			int bigNum = (EVVERIAFlowManager.getCurFlow().GetComponent(typeof(KillSheepFlow)) as KillSheepFlow).getKillBigNum();
			int smallNum = (EVVERIAFlowManager.getCurFlow().GetComponent(typeof(KillSheepFlow)) as KillSheepFlow).getKillSmallNum();
			// The flow's score is cast to int, which drops any fractional part, before formatting.
			int score = (int)(EVVERIAFlowManager.getCurFlow().GetComponent(typeof(KillSheepFlow)) as KillSheepFlow).getScore();
			bigKillsNum.text = Helper.intToStringNormalize(bigNum);
			scoreNum.text = Helper.intToStringNormalize(score);
			smallKillsNum.text = Helper.intToStringNormalize(smallNum);

			// The sheep layout places the big count at 60, the small count at -20 and the score at
			// -95 on the vertical axis, reusing scoreNum from the battle layout.
			EZGUIHelper.resizeLabelAsChild(new Vector2(15,60),bigKillsNum,30,0.3f);
			EZGUIHelper.resizeLabelAsChild(new Vector2(15,-95),scoreNum,30,0.3f);
			EZGUIHelper.resizeLabelAsChild(new Vector2(15,-20),smallKillsNum,30,0.3f);
			}


		}
	/// <summary>
	/// Hides the whole player panel tree, then re-activates only the panel for the stored
	/// SelectedPlayer value 1 to 6. For any other value, including a missing key, nothing is
	/// re-activated.
	/// </summary>
	public void setPlayer()
		{
		int selectedPlayer = ZPlayerPrefs.GetInt("SelectedPlayer");
		playerPanel.gameObject.SetActiveRecursively(false);
		if( selectedPlayer == 1)lightingPanel.gameObject.SetActiveRecursively(true);
		else if( selectedPlayer == 2)icePanel.gameObject.SetActiveRecursively(true);
		else if( selectedPlayer == 3)blizzardPanel.gameObject.SetActiveRecursively(true);
		else if( selectedPlayer == 4)theOnePanel.gameObject.SetActiveRecursively(true);
		else if( selectedPlayer == 5)therockPanel.gameObject.SetActiveRecursively(true);
		else if( selectedPlayer == 6)rainPanel.gameObject.SetActiveRecursively(true);
		}

	/// <summary>
	/// Scales the main panel from 0 to full size and slides the store panel in, both over 0.2 s.
	/// The coroutine waits out that same 0.2 s before enabling input, so taps during the animation
	/// are ignored.
	/// </summary>
	public IEnumerator panelShow()
		{
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playWinOpenClip");
		EZGUIHelper.AddTransitions(mainPanel.gameObject,EZAnimation.ANIM_TYPE.Scale,0,0.2f,
			new Vector3(0,0,0),new Vector3(1,1,1));

		EZGUIHelper.AddTransitions(storePanel.gameObject,EZAnimation.ANIM_TYPE.Translate,0,0.2f,
			storePanelPosition,panelPosition);
		yield return new WaitForSeconds(0.2f);
		isResult = true;
		}
	/// <summary>
	/// Runs panelShow in reverse: input is disabled first, then both panels animate out over 0.2 s
	/// before the object is destroyed.
	/// </summary>
	public IEnumerator panelDismiss()
		{
		isResult = false;
		EZGUIHelper.AddTransitions(mainPanel.gameObject,EZAnimation.ANIM_TYPE.Scale,0,0.2f,
			new Vector3(1,1,1),new Vector3(0,0,0));

		EZGUIHelper.AddTransitions(storePanel.gameObject,EZAnimation.ANIM_TYPE.Translate,0,0.2f,
			panelPosition,storePanelPosition);

		yield return new WaitForSeconds(0.2f);
		Destroy(this.gameObject);
		}
	/// <summary>
	/// Visual pressed state: the panel fades from white to half grey, and every sprite control and
	/// text under it grows from 1.0 to 1.2 in x and y over 0.1 s. Texts also get the grey colour
	/// directly.
	/// </summary>
	public void buttonPress(UIPanel p)
		{
		EZPanelAction.AddFade(p,0f,0.1f,
			new Color(1,1,1,1),new Color(0.5f,0.5f,0.5f,1));
		Component[] controls = p.gameObject.GetComponentsInChildren(typeof(AutoSpriteControlBase));
		foreach(AutoSpriteControlBase control in controls)
			{
			EZGUIHelper.AddTransitions(control.gameObject,EZAnimation.ANIM_TYPE.Scale,0,0.1f,
				new Vector3(1.0f,1.0f,1.0f),new Vector3(1.2f,1.2f,1.0f));
			}

		Component[] spriteTexts = p.gameObject.GetComponentsInChildren(typeof(SpriteText));
		foreach(SpriteText spriteText in spriteTexts)
			{
			spriteText.SetColor(new Color(0.5f,0.5f,0.5f,1));
			EZGUIHelper.AddTransitions(spriteText.gameObject,EZAnimation.ANIM_TYPE.Scale,0,0.1f,
				new Vector3(1.0f,1.0f,1.0f),new Vector3(1.2f,1.2f,1.0f));
			}
		}
	/// <summary>
	/// Exact reverse of buttonPress. Its animations always start from 1.2 and grey, so calling it
	/// without a matching press would briefly snap the controls up to that state.
	/// </summary>
	public void buttonRelease(UIPanel p)
		{
		EZPanelAction.AddFade(p,0f,0.1f,
			new Color(0.5f,0.5f,0.5f,1),new Color(1,1,1,1));

		Component[] controls = p.gameObject.GetComponentsInChildren(typeof(AutoSpriteControlBase));
		foreach(AutoSpriteControlBase control in controls)
			{
			EZGUIHelper.AddTransitions(control.gameObject,EZAnimation.ANIM_TYPE.Scale,0,0.1f,
				new Vector3(1.2f,1.2f,1.0f),new Vector3(1.0f,1.0f,1.0f));
			}

		Component[] spriteTexts = p.gameObject.GetComponentsInChildren(typeof(SpriteText));
		foreach(SpriteText spriteText in spriteTexts)
			{
			spriteText.SetColor(new Color(1,1,1,1));
			EZGUIHelper.AddTransitions(spriteText.gameObject,EZAnimation.ANIM_TYPE.Scale,0,0.1f,
				new Vector3(1.2f,1.2f,1.0f),new Vector3(1.0f,1.0f,1.0f));
			}
		}
	/// <summary>
	/// A new buttonAction coroutine starts every frame. Each one inspects that frame's touch once,
	/// and only runs past its first frame when a button release makes it wait.
	/// </summary>
	public void Update()
		{
		StartCoroutine(buttonAction());
		}
		
	/// <summary>
	/// Only the first touch is read. Its screen point is cast through the GUI camera up to 800
	/// units, and the collider hit picks the button. Each button counts through both its frame
	/// object and its image object.
	/// </summary>
	public IEnumerator buttonAction()
		{
		if(isResult == true)
			{
			Ray ray = new Ray();
			RaycastHit hit = new RaycastHit();		
			GameObject temp = null;
			if(Input.touchCount > 0)
				{
				Touch touch = Input.GetTouch(0);
				Camera guiCamera = EVVERIACameraManager.getCamera(CameraName.GUICAMERA).GetComponent(typeof(Camera)) as Camera;
				ray = guiCamera.ScreenPointToRay(new Vector3(touch.position.x,touch.position.y,0));
				// On press, the matching panel darkens and its name is recorded. Hitting any other
				// collider clears pressName, and missing everything leaves it unchanged.
				if(touch.phase == TouchPhase.Began)
					{
					if(Physics.Raycast(ray,out hit,800))
						{
						temp = hit.collider.gameObject;
						if(temp == this.worldMapBt.gameObject || temp == this.worldMapImg.gameObject)
							{
							buttonPress(this.worldMapPanel);
							pressName = "WorldMap";
							}
						else if(temp == this.changeCharactBt.gameObject || temp == this.changeCharactImg.gameObject)
							{
							buttonPress(this.changeCharactPanel);
							pressName = "ChangeCharact";
							}
						else if(temp == this.continueBt.gameObject || temp == this.continueImg.gameObject)
							{
							buttonPress(this.continuePanel);
							pressName = "Continue";
							}
						else if(temp == this.upGradeBt.gameObject || temp == this.upGradeImg.gameObject)
							{
							buttonPress(this.upGradePanel);
							pressName = "UpGrade";
							}
						else 
							{
							pressName = string.Empty;
							}
						}
					}
				else if(touch.phase == TouchPhase.Moved)
					{
					if(Physics.Raycast(ray,out hit,800))
						{
						temp = hit.collider.gameObject;
						if((temp != this.worldMapBt.gameObject && temp != this.worldMapImg.gameObject) && pressName == "WorldMap")
							{
							buttonRelease(this.worldMapPanel);
							pressName = string.Empty;
							}
						else if((temp != this.changeCharactBt.gameObject && temp != this.changeCharactImg.gameObject) && pressName == "ChangeCharact")
							{
							buttonRelease(this.changeCharactPanel);
							pressName = string.Empty;
							}
						else if((temp != this.continueBt.gameObject && temp != this.continueImg.gameObject) && pressName == "Continue")
							{
							buttonRelease(this.continuePanel);
							pressName = string.Empty;
							}
						else if((temp != this.upGradeBt.gameObject && temp != this.upGradeImg.gameObject) && pressName == "UpGrade")
							{
							buttonRelease(this.upGradePanel);
							pressName = string.Empty;
							}
						}	
					}
				else if(touch.phase == TouchPhase.Ended)
					{
					if(Physics.Raycast(ray,out hit,800))
						{
						temp = hit.collider.gameObject;
						if(temp == this.worldMapBt.gameObject || temp == this.worldMapImg.gameObject)
							{
							if(pressName == "WorldMap")
								{
								buttonRelease(this.worldMapPanel);
								EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playPlaticBtnClip");
								// The wait lets the 0.1 s release animation and the click sound
								// play before the flow changes and this screen is destroyed.
								yield return new WaitForSeconds(0.2f);
								EVVERIAFlowManager.getCurFlow().SendMessage("goMapFlow");
								Destroy(this.gameObject);
								}
							}
						else if(temp == this.changeCharactBt.gameObject || temp == this.changeCharactImg.gameObject)
							{
							if(pressName == "ChangeCharact")
								{
								buttonRelease(this.changeCharactPanel);
								EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playPlaticBtnClip");
								yield return new WaitForSeconds(0.2f);
								EVVERIAFlowManager.getCurFlow().SendMessage("goChooseFlow");
								Destroy(this.gameObject);
								}
							}
						else if(temp == this.continueBt.gameObject || temp == this.continueImg.gameObject)
							{
							if(pressName == "Continue")
								{
								buttonRelease(this.continuePanel);
								EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playPlaticBtnClip");
								yield return new WaitForSeconds(0.2f);
								// Continue sends the same map message as World Map.
								EVVERIAFlowManager.getCurFlow().SendMessage("goMapFlow");
								Destroy(this.gameObject);
								}
							}
						else if(temp == this.upGradeBt.gameObject || temp == this.upGradeImg.gameObject)
							{
							if(pressName == "UpGrade")
								{
								buttonRelease(this.upGradePanel);
								EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playPlaticBtnClip");
								yield return new WaitForSeconds(0.2f);
								EVVERIAFlowManager.getCurFlow().SendMessage("goWeaponFlow");
								Destroy(this.gameObject);
								}
							}
						else if(temp == this.storeBt.gameObject)
							{
							EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playPlaticBtnClip");
							EVVERIAFlowManager.getCurFlow().SendMessage("createStoreGui",1);
							
							}
						}
					}
				}		
			}
		}
	public void Main(){}
}
