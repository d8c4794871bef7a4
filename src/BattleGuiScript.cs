/*
 * Runs the in-battle display: it converts fixed design coordinates to the current screen, finds
 * the scene's panels and controls by name, and keeps the health, potion, gold, wave and
 * sheep-timer readouts up to date. Awake runs the setup in a fixed order, and Start fills in the
 * first values and slides the side panels in. Each frame, Update starts buttonAction, which turns
 * touches on the skill, potion, clip, upgrade, pause and revive buttons into press visuals and
 * then into messages to the player, flow and sound managers. Shared flags such as isPause,
 * canBePress, isStory and lastTouchId decide which touches count, and ZPlayerPrefs stores potions,
 * gold and finished tutorials.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BattleGuiScript : MonoBehaviour
{
    //three average panel
    UIPanel PlayerPanel;
    /// <summary>
    /// The player, wave/score and right panels start offset by the three position fields below, and
    /// panelAcition slides them to panelPosition.
    /// </summary>
    UIPanel WaveAndScorePanel;
    UIPanel RightPanel;

    //battlemainpanel
    UIPanel BattleMainPanel;

    /// <summary>
    /// The yellow and blue light panels hold the two wave-banner bars that showLight sweeps apart.
    /// beantenRedPanel is the red hit overlay that beatenPanelShow fades.
    /// </summary>
    UIPanel YelloLightPanel;
    UIPanel BlueLightPanel;
    UIPanel beantenRedPanel;
    UIPanel BloodBottlePanel;
    UIPanel skillPanel;
    UIPanel bulletClipPanel;
    UIPanel upGradePanel;
    UIPanel sheepTeachPanel;
    /// <summary>
    /// resurrectPanel is hidden with zero scale instead of being deactivated. showResurrect and
    /// showFirstConfirm scale it up to 1, and dismissResurrect scales it back to 0.
    /// </summary>
    UIPanel resurrectPanel;
    UIPanel cagedPlayerPanel;
    UIPanel messagePanel;
    UIPanel warningPanel;
    //panel's originalsPosition
    Vector3 PlayerPanelPosition = new Vector3(-170, 0, 0);
    Vector3 WaveAndScorePanelPosition = new Vector3(0, -51, 0);
    Vector3 RightPanelPosition = new Vector3(80, 0, 0);
    /// <summary>
    /// These offsets are the three stops of the wave banner. The yellow bar moves right and the
    /// blue bar left, first to 450, then to 600, then to 1500 design units from the centre.
    /// </summary>
    Vector3 blueLight_Pause = new Vector3(-450, 0, 0);
    Vector3 yellowLight_Pause = new Vector3(450, 0, 0);
    Vector3 blueLight_Pause1 = new Vector3(-600, 0, 0);
    Vector3 yellowLight_Pause1 = new Vector3(600, 0, 0);
    Vector3 blueLight_End = new Vector3(-1500, 0, 0);
    Vector3 yellowLight_End = new Vector3(1500, 0, 0);
    /// <summary>
    /// panelPosition is the zero vector. Every sliding panel comes to rest there, and resetLight
    /// snaps both light bars back to it.
    /// </summary>
    Vector3 BattleMainPanelPosition = new Vector3(0, 0, 0);
    Vector3 panelPosition = new Vector3(0, 0, 0);

    // controls
    UIPanel resurrectbuttonPanel;
    /// <summary>
    /// Each hero has its own panel. init activates only the one matching the stored hero id.
    /// </summary>
    UIPanel IcePanel;
    UIPanel RainPanel;
    UIPanel TheOnePanel;
    UIPanel BlizzardPanel;
    UIPanel LightingPanel;
    UIPanel TherockPanel;
    /// <summary>
    /// BloodProgress shows current health over maximum health. setBlood sets it directly and
    /// bloodAdd animates it.
    /// </summary>
    UIProgressBar BloodProgress;
    UIButton BloodFrame;
    UIButton PlayerFrame;
    UIButton PlayerBound;
    UIButton IcePlayer;
    UIButton WeaponIconIce;
    UIButton RainPlayer;
    UIButton WeaponIconRain;
    UIButton TheOnePlayer;
    UIButton WeaponIconTheone;
    UIButton BlizzardPlayer;
    UIButton WeaponIconBlizzard;
    UIButton LightingPlayer;
    UIButton WeaponIconLighting;
    UIButton TherockPlayer;
    UIButton WeaponIconTherock;
    UIButton PauseButton;
    UIButton WaveAndScore;
    /// <summary>
    /// The wave, coin and token labels are written as plain number text by setWave, setCoin and
    /// setToken.
    /// </summary>
    SpriteText battleWave;
    SpriteText battleCoin;
    SpriteText battleToken;
    /// <summary>
    /// Awake hides this countdown label, and only setMode(2) shows it again. setSheepTime writes
    /// its text and colour.
    /// </summary>
    SpriteText sheepTimeLabel;
    UIButton Battlered;
    UIButton BattleBlackBg;

    /// <summary>
    /// These are the parts of the revive dialog. Pressing resurrectBtn or resurrectImg runs the
    /// revive action, and resurrectClose opens the result screen.
    /// </summary>
    UIButton resurrectBg;
    UIButton resurrectBtn;
    UIButton resurrectImg;
    UIButton resurrectClose;
    UIButton resurrectGold;
    SpriteText resurrectContentLabel1;
    SpriteText resurrectContentLabel2;
    UIButton resurrectBlackBg;

    /// <summary>
    /// The four caged-hero icons share one identical rectangle, so showCagedPlayer keeps just one
    /// of them switched on.
    /// </summary>
    UIButton cagedBlizzardBtn;
    UIButton cagedIceBtn;
    UIButton cagedTheOneBtn;
    UIButton cagedTheRockBtn;
   

    SpriteText cagedPlayerText;

    UIButton messageBg;
    SpriteText messageContentLabel;

    /// <summary>
    /// Each bottom button sits on its own panel (skillPanel, BloodBottlePanel, bulletClipPanel,
    /// upGradePanel). buttonAction moves that whole panel down when the button is pressed and back
    /// up when it is released.
    /// </summary>
    UIButton bottomFrame;
    UIButton BloodBottle;
    UIProgressBar BloodBottleProgress;
    SpriteText bloodNum;

    UIButton BulletClip;
    SpriteText bulletNum;

    UIButton skill;
    UIProgressBar skillProgress;

    UIButton upGradeWepBt;
    UIButton YelloLight;
    UIButton BlueLight;
    SpriteText HurdleNotice;

    //sheep
    UIButton sheepFrame;
    /// <summary>
    /// sheepTime is a toggle with several states of different widths, so sheepTeachAction resizes
    /// it each time it changes the state.
    /// </summary>
    UIStateToggleBtn sheepTime;

    //teach
    UIButton teachArrowWep;
    /// <summary>
    /// The tutorial widgets start hidden in Awake. beginWeaponTeach, beginBloodTeach and beginTeach
    /// show them.
    /// </summary>
    UIButton teachArrowBlood;
    UIButton teachModeHand;
    UIButton teachModePerson;
    UIButton teachModeBImg;

    UIButton warningImg;

    //control-coordinate
    Rect teachArrowWepRt = new Rect(265, 430, 110, 115);
    /// <summary>
    /// Rects are (x, y, width, height) in design-screen units, and matchScreen converts them once.
    /// The Vector2 and Vector3 fields are positions in the same units.
    /// </summary>
    Rect teachArrowBloodRt = new Rect(630, 430, 110, 115);
    Rect teachModeBImgRt = new Rect(0, 260, 960, 293);
    Rect teachModeHandRt = new Rect(431, 198, 110, 115);
    Rect teachModePersonRt=new Rect(292,197,331,211);
    /// <summary>
    /// The tutorial hand rests at y 198 and is moved to y 240 at _Start. It then crosses 154 units
    /// (x 431 to 585) to _End and returns to the rest point, which makes one swipe in beginTeach.
    /// </summary>
    Vector3 teachModeHandVt = new Vector3(431, 198, -0.9f);
    Vector3 teachModeHandVt_Start = new Vector3(431, 240, -0.9f);
    Vector3 teachModeHandVt_End = new Vector3(585, 240, -0.9f);
    Rect BloodProgressRect = new Rect(11, 101, 134, 33);
    /// <summary>
    /// The health bar and its frame use the same rectangle, so both cover the same area.
    /// </summary>
    Rect BloodFrameRect = new Rect(11, 101, 134, 33);
    Rect PlayerFrameRect = new Rect(0, 0, 137, 113);
    Rect PlayerBoundRect = new Rect(25, 20, 59, 74);
    Rect IcePlayerRect=new Rect(0,0,92,107);
    Rect RainPlayerRect=new Rect(0,0,113,109);
    Rect TheOnePlayerRect=new Rect(0,0,112,108);
    Rect BlizzardPlayerRect=new Rect(0,0,120,107);
    Rect LightingPlayerRect=new Rect(0,0,99,108);
    Rect TherockPlayerRect=new Rect(0,0,112,109);
    Rect WeaponIconBlizzardRect = new Rect(0, 0, 165, 127);
    Rect WeaponIconIceRect = new Rect(0, 0, 170, 122);
    Rect WeaponIconLightingRect = new Rect(0, 0, 141, 130);
    Rect WeaponIconRainRect = new Rect(0, 0, 170, 133);
    Rect WeaponIconTheoneRect = new Rect(0, 0, 183, 127);
    Rect WeaponIconTherockRect = new Rect(0, 0, 168, 132);
    /// <summary>
    /// The pause button's rectangle uses a fractional y (45.5). Like every other rect, it is
    /// converted by matchScreen before use.
    /// </summary>
    Rect PauseButtonRect = new Rect(912, 45.5f, 64, 63);
    Rect WaveAndScoreRect = new Rect(219, 20, 595, 26);
    Vector2 battleCoinVt = new Vector2(121, 12);
    Vector2 battleWaveVt = new Vector2(307, 12);
    Vector2 battleTokenVt = new Vector2(500, 12);
    Vector2 sheepTimeLabelVt = new Vector2(480, 60);
    /// <summary>
    /// Both black backdrops span the whole design screen taken from GameData. setControlsPosition
    /// also sizes the red overlay Battlered with BattleBlackBgRect.
    /// </summary>
    Rect BattleBlackBgRect = new Rect(0, 0, GameData.SCREENWIDTH, GameData.SCREENHEIGHT);

    Rect resurrectBgRect = new Rect(181, 185, 595, 303);
    Rect resurrectBtnRect = new Rect(481.5f, 467.5f, 211, 69);
    /// <summary>
    /// The revive image sits almost exactly on the revive button (same x, 2.5 units higher), and a
    /// touch on either one counts as the revive press.
    /// </summary>
    Rect resurrectImgRect = new Rect(481.5f, 465, 78, 33);
    Rect resurrectCloseRect = new Rect(716, 187, 57, 56);
    Rect resurrectGoldRect = new Rect(425, 463, 46, 40);
    /// <summary>
    /// These two field vectors are used only in setControlsPosition. showResurrect and
    /// showFirstConfirm declare locals with the same names, which hide these fields and lay the
    /// text out at y 290.
    /// </summary>
    Vector2 resurrectContentLabel1Vt = new Vector2(480, 320);
    Vector2 resurrectContentLabel2Vt = new Vector2(500, 320);
    Rect resurrectBlackBgRect = new Rect(0, 0, GameData.SCREENWIDTH, GameData.SCREENHEIGHT);

    Rect cagedBlizzardBtnRect = new Rect(3, 137, 51, 49);
    /// <summary>
    /// The four caged icons have identical rectangles, so at most one should be visible at a time.
    /// </summary>
    Rect cagedIceBtnRect = new Rect(3, 137, 51, 49);
    Rect cagedTheOneBtnRect = new Rect(3, 137, 51, 49);
    Rect cagedTheRockBtnRect = new Rect(3, 137,51, 49);
    Vector2 cagedPlayerTextVt = new Vector2(55, 169);

    Rect messageBgRect = new Rect(480, 320, 811, 52);
    Vector2 messageContentLabelVt = new Vector2(480,315);

    Rect bottomFrameRect = new Rect(164, 612, 616, 27);
    /// <summary>
    /// The potion button and its progress bar share a rectangle, as do the skill button and its
    /// bar, so a touch on either one counts as the same button.
    /// </summary>
    Rect BloodBottleRect = new Rect(620, 561, 76, 76);
    Rect BloodBottleProgressRect = new Rect(620, 561, 76, 76);
    Vector2 bloodNumVt = new Vector2(50, 45);
    Rect BulletClipRect = new Rect(501, 555, 86, 86);
    Vector2 bulletNumVt = new Vector2(60, 55);
    Rect skillRect = new Rect(381, 561, 66, 68);
    Rect skillProgressRect = new Rect(381, 561, 66, 68);
    Rect upGradeWepBtRect = new Rect(263, 563, 74, 67);
    /// <summary>
    /// The yellow bar starts at x −594, exactly its own width left of 0, and the blue bar starts at
    /// x 960. The bars are moved through their panels in showLight.
    /// </summary>
    Rect YelloLightRect = new Rect(-594, 220, 594, 46);
    Rect BlueLightRect = new Rect(960, 260, 594, 46);
    Vector2 HurdleNoticePosition = new Vector2(400, 240);

    //sheep
    Rect sheepFrameRect = new Rect(183, 178, 640, 362);
    /// <summary>
    /// The four sheepTime rects pair with toggle states 0, 1, 2 and 3 in sheepTeachAction. State 3
    /// is the widest at 255 units.
    /// </summary>
    Rect sheepTime1Rect = new Rect(465, 138, 47, 117);
    Rect sheepTime2Rect = new Rect(465, 138, 84, 117);
    Rect sheepTime3Rect = new Rect(465, 138, 84, 115);
    Rect sheepTime4Rect = new Rect(400, 138, 255, 119);

    Rect warningImgRect = new Rect(480, 320, 378, 86);

    //control state
    int player = 3;
    /// <summary>
    /// player holds a hero id from 1 to 6, mapped as in isWepMaxLever and init (1 Lighting, 2 Ice,
    /// 3 Blizzard, 4 Theone, 5 Therock, 6 Rain). The default 3 is overwritten by init in Awake.
    /// </summary>
    bool isBlizzardUnlock;
    bool isIceUnlock;
    bool isLightingUnlock;
    bool isRainUnlock;
    bool isTheoneUnlock;
    bool isTherockUnlock;
    bool isBlizzardDeath;
    bool isIceDeath;
    bool isLightingDeath;
    bool isRainDeath;
    bool isTheoneDeath;
    bool isTherockDeath;
    /// <summary>
    /// Mode 1 is the normal battle. Mode 2 runs sheepTeachAction, hides the skill and potion
    /// controls and shows the countdown, as set by setMode.
    /// </summary>
    int mode = 1;
    //indicate
    GameObject EnemyAIndicatePic;
    GameObject EnemyBIndicatePic;
    EvveriaTimer EnemyIndicateTimer;
    //rate
    float widthRate;
    /// <summary>
    /// These are the screen-to-design ratios. They scale label widths and the fixed 5-unit press
    /// nudge and 20-unit arrow bob.
    /// </summary>
    float heightRate;
    /// <summary>
    /// isPause starts true so the pause button ignores touches until panelAcition has finished
    /// sliding the panels in.
    /// </summary>
    bool isPause = true;
    /// <summary>
    /// These two flags are set while a potion refill or skill cooldown runs. While set, the potion
    /// button or skill button cannot be pressed.
    /// </summary>
    bool isBloodAdd = false;
    bool isSkillAdd = false;
    /// <summary>
    /// skillTime keeps the last cooldown length given to skillAdd, truncated to whole seconds.
    /// </summary>
    int skillTime = 10;
    /// <summary>
    /// These fields hold the overlays this script instantiates. The pause and result paths check
    /// them for null, so a second copy is not opened while one exists.
    /// </summary>
    GameObject pauseGui=null;
    GameObject resultGui=null;
    GameObject storyGui=null;
    object storeGui=null;
    /// <summary>
    /// While canBePress is false, buttonAction starts no new button presses. beginTeach clears it
    /// until the tutorial is dismissed, and setButtonActive sets it from outside.
    /// </summary>
    bool canBePress = true;
    int teachType = 1;
    /// <summary>
    /// isTeached false means a control tutorial is on screen and waiting for the touch that
    /// dismisses it in buttonAction.
    /// </summary>
    bool isTeached = true;
    bool isTeachingWep = false;
    bool isTeachingBlood = false;
    int resurrectGoldNum = 0;
    bool isStory = false;
    string pressName = string.Empty;
    /// <summary>
    /// These flags make sure each tutorial arrow's shake coroutine is started only once during this
    /// object's life.
    /// </summary>
    bool isFirstTeachWep = true;
    bool isFirstTeachBlood = true;
    /// <summary>
    /// Each press flag marks one button held by the finger in lastTouchId. A press moves that
    /// button's panel down and a release moves it up by the same amount, so each set flag must be
    /// cleared exactly once.
    /// </summary>
    bool isSkillPress=false;
    bool isBulletPress=false;
    bool isBloodPress=false;
    bool isUpGradePress=false;
    bool isResurrectPress=false;
    bool isPausePress=false;
    bool isClosePress=false;
    /// <summary>
    /// lastTouchId is −1 when no button is held. Otherwise it is the fingerId that owns the press,
    /// and only that finger can move off, release or complete it.
    /// </summary>
    int lastTouchId=-1;
    /// <summary>
    /// finishResurrect is false while a revive purchase is being handled, which blocks repeated
    /// revive taps during its waits.
    /// </summary>
    bool finishResurrect = true;

    /// <summary>
    /// Converts every stored design-space position and rectangle through EZGUIHelper and overwrites
    /// each field with the result. It must therefore run once, before getControls reads widthRate
    /// and before setControlsPosition reads the rects; Awake calls it first. Label vectors such as
    /// battleCoinVt are not converted here.
    /// </summary>
    public virtual void  matchScreen()
    {
        // The rates compare the real screen size with the design size in GameData, and they are
        // used wherever a fixed design distance is applied at run time.
        widthRate = Screen.width/GameData.SCREENWIDTH;
        heightRate = Screen.height / GameData.SCREENHEIGHT;
        PlayerPanelPosition = EZGUIHelper.matchScreen_PanelVector(PlayerPanelPosition);
        WaveAndScorePanelPosition = EZGUIHelper.matchScreen_PanelVector(WaveAndScorePanelPosition);
        RightPanelPosition = EZGUIHelper.matchScreen_PanelVector(RightPanelPosition);
        BattleMainPanelPosition = EZGUIHelper.matchScreen_PanelVector(BattleMainPanelPosition);
        panelPosition = EZGUIHelper.matchScreen_PanelVector(panelPosition);
        blueLight_Pause = EZGUIHelper.matchScreen_PanelVector(blueLight_Pause);
        yellowLight_Pause = EZGUIHelper.matchScreen_PanelVector(yellowLight_Pause);
        blueLight_Pause1 = EZGUIHelper.matchScreen_PanelVector(blueLight_Pause1);
        yellowLight_Pause1 = EZGUIHelper.matchScreen_PanelVector(yellowLight_Pause1);
        blueLight_End = EZGUIHelper.matchScreen_PanelVector(blueLight_End);
        yellowLight_End = EZGUIHelper.matchScreen_PanelVector(yellowLight_End);
        resurrectBgRect = EZGUIHelper.matchScreen_ControlRect(resurrectBgRect);
        resurrectBtnRect = EZGUIHelper.matchScreen_ControlRect(resurrectBtnRect);
        resurrectImgRect = EZGUIHelper.matchScreen_ControlRect(resurrectImgRect);
        resurrectCloseRect = EZGUIHelper.matchScreen_ControlRect(resurrectCloseRect);
        resurrectGoldRect = EZGUIHelper.matchScreen_ControlRect(resurrectGoldRect);
        resurrectBlackBgRect = EZGUIHelper.matchScreen_ControlRect(resurrectBlackBgRect);
        cagedBlizzardBtnRect = EZGUIHelper.matchScreen_ControlRect(cagedBlizzardBtnRect); 
        cagedIceBtnRect = EZGUIHelper.matchScreen_ControlRect(cagedIceBtnRect);
        cagedTheOneBtnRect = EZGUIHelper.matchScreen_ControlRect(cagedTheOneBtnRect);
        cagedTheRockBtnRect = EZGUIHelper.matchScreen_ControlRect(cagedTheRockBtnRect);
        messageBgRect = EZGUIHelper.matchScreen_ControlRect(messageBgRect);
        teachArrowWepRt = EZGUIHelper.matchScreen_ControlRect(teachArrowWepRt);
        teachArrowBloodRt = EZGUIHelper.matchScreen_ControlRect(teachArrowBloodRt);
        teachModeBImgRt = EZGUIHelper.matchScreen_ControlRect(teachModeBImgRt);
        teachModeHandRt = EZGUIHelper.matchScreen_ControlRect(teachModeHandRt);
        teachModeHandVt = EZGUIHelper.matchScreen_ControlPosition(teachModeHandVt);
        teachModeHandVt_Start = EZGUIHelper.matchScreen_ControlPosition(teachModeHandVt_Start);
        teachModeHandVt_End = EZGUIHelper.matchScreen_ControlPosition(teachModeHandVt_End);
        teachModePersonRt = EZGUIHelper.matchScreen_ControlRect(teachModePersonRt);
        BloodProgressRect = EZGUIHelper.matchScreen_ControlRect(BloodProgressRect);
        BloodFrameRect = EZGUIHelper.matchScreen_ControlRect(BloodFrameRect);
        PlayerFrameRect = EZGUIHelper.matchScreen_ControlRect(PlayerFrameRect);
        PlayerBoundRect = EZGUIHelper.matchScreen_ControlRect(PlayerBoundRect);
        IcePlayerRect = EZGUIHelper.matchScreen_ControlRect(IcePlayerRect); 
        RainPlayerRect = EZGUIHelper.matchScreen_ControlRect(RainPlayerRect);
        TheOnePlayerRect = EZGUIHelper.matchScreen_ControlRect(TheOnePlayerRect);
        BlizzardPlayerRect = EZGUIHelper.matchScreen_ControlRect(BlizzardPlayerRect);
        LightingPlayerRect = EZGUIHelper.matchScreen_ControlRect(LightingPlayerRect);
        TherockPlayerRect = EZGUIHelper.matchScreen_ControlRect(TherockPlayerRect);
        WeaponIconBlizzardRect = EZGUIHelper.matchScreen_ControlRect(WeaponIconBlizzardRect);
        WeaponIconIceRect = EZGUIHelper.matchScreen_ControlRect(WeaponIconIceRect);
        WeaponIconLightingRect = EZGUIHelper.matchScreen_ControlRect(WeaponIconLightingRect);
        WeaponIconRainRect = EZGUIHelper.matchScreen_ControlRect(WeaponIconRainRect);
        WeaponIconTheoneRect = EZGUIHelper.matchScreen_ControlRect(WeaponIconTheoneRect);
        WeaponIconTherockRect = EZGUIHelper.matchScreen_ControlRect(WeaponIconTherockRect);
        PauseButtonRect = EZGUIHelper.matchScreen_ControlRect(PauseButtonRect);
        WaveAndScoreRect = EZGUIHelper.matchScreen_ControlRect(WaveAndScoreRect);
        BattleBlackBgRect = EZGUIHelper.matchScreen_ControlRect(BattleBlackBgRect);
        skillRect = EZGUIHelper.matchScreen_ControlRect(skillRect);
        skillProgressRect = EZGUIHelper.matchScreen_ControlRect(skillProgressRect);
        BloodBottleRect = EZGUIHelper.matchScreen_ControlRect(BloodBottleRect);
        BloodBottleProgressRect = EZGUIHelper.matchScreen_ControlRect(BloodBottleProgressRect);
        BulletClipRect = EZGUIHelper.matchScreen_ControlRect(BulletClipRect);
        bottomFrameRect = EZGUIHelper.matchScreen_ControlRect(bottomFrameRect);
        upGradeWepBtRect = EZGUIHelper.matchScreen_ControlRect(upGradeWepBtRect);
        YelloLightRect = EZGUIHelper.matchScreen_ControlRect(YelloLightRect);
        BlueLightRect = EZGUIHelper.matchScreen_ControlRect(BlueLightRect);
        sheepFrameRect = EZGUIHelper.matchScreen_ControlRect(sheepFrameRect);
        sheepTime1Rect = EZGUIHelper.matchScreen_ControlRect(sheepTime1Rect);
        sheepTime2Rect = EZGUIHelper.matchScreen_ControlRect(sheepTime2Rect);
        sheepTime3Rect = EZGUIHelper.matchScreen_ControlRect(sheepTime3Rect);
        sheepTime4Rect = EZGUIHelper.matchScreen_ControlRect(sheepTime4Rect);
        warningImgRect = EZGUIHelper.matchScreen_ControlRect(warningImgRect);
    }
    public virtual void getPanel()
    {
        // Looks up each panel by its GameObject name and casts its UIPanel component.
        // GameObject.Find only returns active objects, so this must run before setPanelPosition
        // and Awake deactivate any panels. A renamed object leaves Find returning null, and
        // GetComponent then throws.
        PlayerPanel = (UIPanel)GameObject.Find("PlayerPanel").GetComponent(typeof(UIPanel));
        WaveAndScorePanel = (UIPanel)GameObject.Find("WaveAndScorePanel").GetComponent(typeof(UIPanel));
        RightPanel = (UIPanel)GameObject.Find("RightPanel").GetComponent(typeof(UIPanel));
        BattleMainPanel = (UIPanel)GameObject.Find("BattleMainPanel").GetComponent(typeof(UIPanel));
        YelloLightPanel = (UIPanel)GameObject.Find("YelloLightPanel").GetComponent(typeof(UIPanel));
        BlueLightPanel = (UIPanel)GameObject.Find("BlueLightPanel").GetComponent(typeof(UIPanel));
        IcePanel = (UIPanel)GameObject.Find("IcePanel").GetComponent(typeof(UIPanel));
        RainPanel = (UIPanel)GameObject.Find("RainPanel").GetComponent(typeof(UIPanel));
        TheOnePanel = (UIPanel)GameObject.Find("TheOnePanel").GetComponent(typeof(UIPanel));
        BlizzardPanel = (UIPanel)GameObject.Find("BlizzardPanel").GetComponent(typeof(UIPanel));
        LightingPanel = (UIPanel)GameObject.Find("LightingPanel").GetComponent(typeof(UIPanel));
        TherockPanel = (UIPanel)GameObject.Find("TherockPanel").GetComponent(typeof(UIPanel));
        BloodBottlePanel = (UIPanel)GameObject.Find("BloodBottlePanel").GetComponent(typeof(UIPanel));
        skillPanel = (UIPanel)GameObject.Find("SkillPanel").GetComponent(typeof(UIPanel));
        bulletClipPanel = (UIPanel)GameObject.Find("BulletClipPanel").GetComponent(typeof(UIPanel));
        upGradePanel = (UIPanel)GameObject.Find("BattleUpGradePanel").GetComponent(typeof(UIPanel));
        beantenRedPanel = (UIPanel)GameObject.Find("BeatenRedPanel").GetComponent(typeof(UIPanel));
        sheepTeachPanel = (UIPanel)GameObject.Find("SheepTeachPanel").GetComponent(typeof(UIPanel));
        resurrectPanel = (UIPanel)GameObject.Find("ResurrectPanel").GetComponent(typeof(UIPanel));
        cagedPlayerPanel = (UIPanel)GameObject.Find("CagedPlayerPanel").GetComponent(typeof(UIPanel));
        messagePanel = (UIPanel)GameObject.Find("MessagePanel").GetComponent(typeof(UIPanel));
        resurrectbuttonPanel = (UIPanel)GameObject.Find("ResurrectButtonPanel").GetComponent(typeof(UIPanel));
        warningPanel = (UIPanel)GameObject.Find("WarningPanel").GetComponent(typeof(UIPanel));
    }
    public virtual void getControls()
    {
        // Finds every control and label by name, in the same way getPanel finds panels. It depends
        // on matchScreen having run first, because the revive labels' maxWidth uses widthRate.
        BloodProgress = (UIProgressBar)GameObject.Find("BloodProgress").GetComponent(typeof(UIProgressBar));
        BloodFrame = (UIButton)GameObject.Find("BloodFrame").GetComponent(typeof(UIButton));
        PlayerFrame = (UIButton)GameObject.Find("PlayerFrame").GetComponent(typeof(UIButton));
        PlayerBound = (UIButton)GameObject.Find("PlayerBound").GetComponent(typeof(UIButton));
        IcePlayer = (UIButton)GameObject.Find("IcePlayer").GetComponent(typeof(UIButton));
        RainPlayer = (UIButton)GameObject.Find("RainPlayer").GetComponent(typeof(UIButton));
        TheOnePlayer = (UIButton)GameObject.Find("TheOnePlayer").GetComponent(typeof(UIButton));
        BlizzardPlayer = (UIButton)GameObject.Find("BlizzardPlayer").GetComponent(typeof(UIButton));
        LightingPlayer = (UIButton)GameObject.Find("LightingPlayer").GetComponent(typeof(UIButton));
        TherockPlayer = (UIButton)GameObject.Find("TherockPlayer").GetComponent(typeof(UIButton));
        teachArrowWep = (UIButton)GameObject.Find("TeachArrowWep").GetComponent(typeof(UIButton));
        teachArrowBlood = (UIButton)GameObject.Find("TeachArrowBlood").GetComponent(typeof(UIButton));
        teachModeHand = (UIButton)GameObject.Find("TeachModeHand").GetComponent(typeof(UIButton));
        teachModePerson=(UIButton)GameObject.Find("TeachModePerson").GetComponent(typeof(UIButton));
        teachModeBImg = (UIButton)GameObject.Find("TeachModeBImg").GetComponent(typeof(UIButton));
        WeaponIconBlizzard = (UIButton)GameObject.Find("WeaponIconBlizzard").GetComponent(typeof(UIButton));
        WeaponIconIce = (UIButton)GameObject.Find("WeaponIconIce").GetComponent(typeof(UIButton));
        WeaponIconLighting = (UIButton)GameObject.Find("WeaponIconLighting").GetComponent(typeof(UIButton));
        WeaponIconRain = (UIButton)GameObject.Find("WeaponIconRain").GetComponent(typeof(UIButton));
        WeaponIconTheone = (UIButton)GameObject.Find("WeaponIconTheone").GetComponent(typeof(UIButton));
        WeaponIconTherock = (UIButton)GameObject.Find("WeaponIconTherock").GetComponent(typeof(UIButton));
        PauseButton = (UIButton)GameObject.Find("PauseButton").GetComponent(typeof(UIButton));
        WaveAndScore = (UIButton)GameObject.Find("WaveAndScore").GetComponent(typeof(UIButton));
        BattleBlackBg = (UIButton)GameObject.Find("BattleBlackBg").GetComponent(typeof(UIButton));
        Battlered = (UIButton)GameObject.Find("BattleRed").GetComponent(typeof(UIButton));
        battleCoin = (SpriteText)GameObject.Find("BattleCoin").GetComponent(typeof(SpriteText));
        battleWave = (SpriteText)GameObject.Find("BattleWave").GetComponent(typeof(SpriteText));
        battleToken = (SpriteText)GameObject.Find("BattleToken").GetComponent(typeof(SpriteText));
        sheepTimeLabel = (SpriteText)GameObject.Find("SheepTimeLabel").GetComponent(typeof(SpriteText));
        // Starts the countdown label in yellow showing "00:60.0", the same "00:seconds.tenth"
        // format that setSheepTime writes.
        sheepTimeLabel.SetColor(Color.yellow);
        sheepTimeLabel.Text = "00:60.0";

        resurrectBg = (UIButton)GameObject.Find("ResurrectBg").GetComponent(typeof(UIButton));
        resurrectBtn = (UIButton)GameObject.Find("ResurrectBtn").GetComponent(typeof(UIButton));
        resurrectImg = (UIButton)GameObject.Find("ResurrectImg").GetComponent(typeof(UIButton));
        resurrectClose = (UIButton)GameObject.Find("ResurrectClose").GetComponent(typeof(UIButton));
        resurrectGold = (UIButton)GameObject.Find("ResurrectGold").GetComponent(typeof(UIButton));
        resurrectContentLabel1 = (SpriteText)GameObject.Find("ResurrectContentLabel1").GetComponent(typeof(SpriteText));
        // maxWidth is given in screen units: 450 design units times widthRate. showResurrect sets
        // it again before each use.
        resurrectContentLabel1.maxWidth =450*widthRate;
        resurrectContentLabel2 = (SpriteText)GameObject.Find("ResurrectContentLabel2").GetComponent(typeof(SpriteText));
        resurrectContentLabel2.maxWidth =450*widthRate;
        resurrectBlackBg = (UIButton)GameObject.Find("ResurrectBlackBg").GetComponent(typeof(UIButton));
        // The dim backdrop behind the revive dialog stays off until showResurrect or
        // showFirstConfirm turns it on.
        resurrectBlackBg.gameObject.active = false;

        cagedBlizzardBtn = (UIButton)GameObject.Find("CagedBlizzardBtn").GetComponent(typeof(UIButton));
        cagedIceBtn = (UIButton)GameObject.Find("CagedIceBtn").GetComponent(typeof(UIButton));
        cagedTheOneBtn = (UIButton)GameObject.Find("CagedTheOneBtn").GetComponent(typeof(UIButton));
        cagedTheRockBtn = (UIButton)GameObject.Find("CagedTheRockBtn").GetComponent(typeof(UIButton));
        cagedPlayerText = (SpriteText)GameObject.Find("CagedPlayerText").GetComponent(typeof(SpriteText));

        messageBg = (UIButton)GameObject.Find("MessageBg").GetComponent(typeof(UIButton));
        messageContentLabel = (SpriteText)GameObject.Find("MessageContentLabel").GetComponent(typeof(SpriteText));

        bottomFrame = (UIButton)GameObject.Find("BattleBottomFrame").GetComponent(typeof(UIButton));
        BloodBottle = (UIButton)GameObject.Find("BloodBottle").GetComponent(typeof(UIButton));
        BloodBottleProgress = (UIProgressBar)GameObject.Find("BloodBottleProgress").GetComponent(typeof(UIProgressBar));
        bloodNum = (SpriteText)GameObject.Find("BloodBottleNum").GetComponent(typeof(SpriteText));
        BulletClip = (UIButton)GameObject.Find("BulletClip").GetComponent(typeof(UIButton));
        bulletNum = (SpriteText)GameObject.Find("BulletNum").GetComponent(typeof(SpriteText));
        skill = (UIButton)GameObject.Find("Skill").GetComponent(typeof(UIButton));
        skillProgress = (UIProgressBar)GameObject.Find("SkillProgress").GetComponent(typeof(UIProgressBar));

        upGradeWepBt = (UIButton)GameObject.Find("BattleUpGradeBt").GetComponent(typeof(UIButton));
        YelloLight = (UIButton)GameObject.Find("YelloLight").GetComponent(typeof(UIButton));
        BlueLight = (UIButton)GameObject.Find("BlueLight").GetComponent(typeof(UIButton));
        HurdleNotice = (SpriteText)GameObject.Find("BattleHurdleNotice").GetComponent(typeof(SpriteText));

        sheepFrame = (UIButton)GameObject.Find("sheepTeachFrame").GetComponent(typeof(UIButton));
        sheepTime = (UIStateToggleBtn)GameObject.Find("sheepTime").GetComponent(typeof(UIStateToggleBtn));

        warningImg = (UIButton)GameObject.Find("WarningImg").GetComponent(typeof(UIButton));
    }
    public virtual void setPanelPosition()
    {
        // Puts the main panel at rest and the side panels at their offsets, ready for panelAcition
        // to slide them in. The revive dialog is hidden with zero scale, and the caged-hero and
        // message panels are deactivated.
        BattleMainPanel.transform.localPosition = BattleMainPanelPosition;
        PlayerPanel.transform.localPosition = PlayerPanelPosition;
        WaveAndScorePanel.transform.localPosition = WaveAndScorePanelPosition;
        RightPanel.transform.localPosition = RightPanelPosition;
        resurrectPanel.transform.localScale = new Vector3(0, 0, 0);
        cagedPlayerPanel.gameObject.SetActiveRecursively(false);
        messagePanel.gameObject.SetActiveRecursively(false);
    }
    /// <summary>
    /// Tints the potion button and its bar from white to a red tint and back, three times. Each
    /// fade lasts 0.2 s with a 0.2 s wait after all but the last, so the flicker takes about 1.2 s
    /// and ends white.
    /// </summary>
    public virtual IEnumerator bloodBottleFlicker()
    {
        EZGUIHelper.AddFade(BloodBottle.gameObject, EZAnimation.ANIM_TYPE.FadeSprite, 0, 0.2f, new Color(1, 1, 1, 1), new Color(1, 0.3f, 0.3f, 1));
        EZGUIHelper.AddFade(BloodBottleProgress.gameObject, EZAnimation.ANIM_TYPE.FadeSprite, 0, 0.2f, new Color(1, 1, 1, 1), new Color(1, 0.3f, 0.3f, 1));
        yield return new WaitForSeconds(0.2f);
        EZGUIHelper.AddFade(BloodBottle.gameObject, EZAnimation.ANIM_TYPE.FadeSprite, 0, 0.2f, new Color(1, 0.3f, 0.3f, 1), new Color(1, 1, 1, 1));
        EZGUIHelper.AddFade(BloodBottleProgress.gameObject, EZAnimation.ANIM_TYPE.FadeSprite, 0, 0.2f, new Color(1, 0.3f, 0.3f, 1), new Color(1, 1, 1, 1));
        yield return new WaitForSeconds(0.2f);
        EZGUIHelper.AddFade(BloodBottle.gameObject, EZAnimation.ANIM_TYPE.FadeSprite, 0, 0.2f, new Color(1, 1, 1, 1), new Color(1, 0.3f, 0.3f, 1));
        EZGUIHelper.AddFade(BloodBottleProgress.gameObject, EZAnimation.ANIM_TYPE.FadeSprite, 0, 0.2f, new Color(1, 1, 1, 1), new Color(1, 0.3f, 0.3f, 1));
        yield return new WaitForSeconds(0.2f);
        EZGUIHelper.AddFade(BloodBottle.gameObject, EZAnimation.ANIM_TYPE.FadeSprite, 0, 0.2f, new Color(1, 0.3f, 0.3f, 1), new Color(1, 1, 1, 1));
        EZGUIHelper.AddFade(BloodBottleProgress.gameObject, EZAnimation.ANIM_TYPE.FadeSprite, 0, 0.2f, new Color(1, 0.3f, 0.3f, 1), new Color(1, 1, 1, 1));
        yield return new WaitForSeconds(0.2f);
        EZGUIHelper.AddFade(BloodBottle.gameObject, EZAnimation.ANIM_TYPE.FadeSprite, 0, 0.2f, new Color(1, 1, 1, 1), new Color(1, 0.3f, 0.3f, 1));
        EZGUIHelper.AddFade(BloodBottleProgress.gameObject, EZAnimation.ANIM_TYPE.FadeSprite, 0, 0.2f, new Color(1, 1, 1, 1), new Color(1, 0.3f, 0.3f, 1));
        yield return new WaitForSeconds(0.2f);
        EZGUIHelper.AddFade(BloodBottle.gameObject, EZAnimation.ANIM_TYPE.FadeSprite, 0, 0.2f, new Color(1, 0.3f, 0.3f, 1), new Color(1, 1, 1, 1));
        EZGUIHelper.AddFade(BloodBottleProgress.gameObject, EZAnimation.ANIM_TYPE.FadeSprite, 0, 0.2f, new Color(1, 0.3f, 0.3f, 1), new Color(1, 1, 1, 1));
       
    }
    /// <summary>
    /// Returns true when the current hero's weapon has its Dmg level at 30 and its Cap and Cbt
    /// levels at 10, read from prefs keys named after the hero. For example, Ice (player 2) with
    /// levels 30, 10, 9 returns false. An id outside 1 to 6 also returns false.
    /// </summary>
    public virtual bool isWepMaxLever()
    {
        if (player == 1)
        {
            if (ZPlayerPrefs.GetInt("LightingWeaponDmgLev") == 30 && ZPlayerPrefs.GetInt("LightingWeaponCapLev") == 10 && ZPlayerPrefs.GetInt("LightingWeaponCbtLev") == 10)
                return true;
        }
        else if (player == 2)
        {
            if (ZPlayerPrefs.GetInt("IceWeaponDmgLev") == 30 && ZPlayerPrefs.GetInt("IceWeaponCapLev") == 10 && ZPlayerPrefs.GetInt("IceWeaponCbtLev") == 10)
                return true;
        }
        else if (player == 3)
        {
            if (ZPlayerPrefs.GetInt("BlizzardWeaponDmgLev") == 30 && ZPlayerPrefs.GetInt("BlizzardWeaponCapLev") == 10 && ZPlayerPrefs.GetInt("BlizzardWeaponCbtLev") == 10)
                return true;
        }
        else if (player == 4)
        {
            if (ZPlayerPrefs.GetInt("TheoneWeaponDmgLev") == 30 && ZPlayerPrefs.GetInt("TheoneWeaponCapLev") == 10 && ZPlayerPrefs.GetInt("TheoneWeaponCbtLev") == 10)
                return true;
        }
        else if (player == 5)
        {
            if (ZPlayerPrefs.GetInt("TherockWeaponDmgLev") == 30 && ZPlayerPrefs.GetInt("TherockWeaponCapLev") == 10 && ZPlayerPrefs.GetInt("TherockWeaponCbtLev") == 10)
                return true;
        }
        else if (player == 6)
        {
            if (ZPlayerPrefs.GetInt("RainWeaponDmgLev") == 30 && ZPlayerPrefs.GetInt("RainWeaponCapLev") == 10 && ZPlayerPrefs.GetInt("RainWeaponCbtLev") == 10)
                return true;
        }
        return false;
    }
    public virtual void beginWeaponTeach()
    {
        // The weapon tutorial only starts in mode 1, and only while the weapon can still be
        // upgraded.
        if (mode == 1 && !isWepMaxLever())
        {
            teachArrowWep.gameObject.active = true;
            isTeachingWep = true;
            // Only the first call launches arrowShakeWep. Later calls show the arrow and set the
            // flag without starting a new coroutine.
            if (isFirstTeachWep)
            {
                StartCoroutine(arrowShakeWep());
                isFirstTeachWep = false;
            }
        }
    }
    public virtual void stopWeaponTeach()
    {
        // Acts only while the tutorial is running. It stores WeaponTeaching as 1 in prefs, and
        // arrowShakeWep sees the cleared flag at the end of its current cycle and exits.
        if (isTeachingWep)
        {
            isTeachingWep = false;
            teachArrowWep.gameObject.active = false;
            ZPlayerPrefs.SetInt("WeaponTeaching", 1);
        }
    }
    public virtual void beginBloodTeach()
    {
        // The potion tutorial has the same mode-1 condition as the weapon tutorial, without the
        // max-level check.
        if (mode == 1)
        {
            teachArrowBlood.gameObject.active = true;
            isTeachingBlood = true;
            if(isFirstTeachBlood)
            {
                 StartCoroutine(arrowShakeBlood());
                 isFirstTeachBlood=false;
            }
        }
    }
    public virtual void stopBloodTeach()
    {
        // Acts only while the potion tutorial runs. It hides the arrow and stores BloodPotTeaching
        // as 1 in prefs.
        if (isTeachingBlood)
        {
            isTeachingBlood = false;
            teachArrowBlood.gameObject.active = false;
            ZPlayerPrefs.SetInt("BloodPotTeaching", 1);
        }
    }
    public virtual void stopAllTeaching()
    {
        // Each stop call does nothing unless its tutorial is active, so this is harmless to call
        // at any time.
        stopBloodTeach();
        stopWeaponTeach();
    }
    public virtual void setControlsPosition()
    {
        // Applies the converted rects and vectors to the found controls and labels. The last float
        // argument is passed to EZGUIHelper for each control. The coin, wave, token, potion-count
        // and bullet-count labels go through resizeLabelAsChild, and the other labels through
        // resizeLabel.
        EZGUIHelper.resizeControl_Relative(PlayerFrameRect,PlayerFrame,0.1f);
        EZGUIHelper.resizeControl_Relative(PlayerBoundRect,PlayerBound,0.2f);
        EZGUIHelper.resizeControl_Relative(BloodFrameRect, BloodFrame, 0.5f);
        EZGUIHelper.resizeControl_Relative(BloodProgressRect, BloodProgress, 0.6f);
        EZGUIHelper.resizeControl_Relative(teachArrowWepRt, teachArrowWep, 0.5f);
        EZGUIHelper.resizeControl_Relative(teachArrowBloodRt, teachArrowBlood, 0.5f);
        EZGUIHelper.resizeControl_Relative(teachModeHandRt, teachModeHand, 0.9f);
        EZGUIHelper.resizeControl_Relative(teachModePersonRt, teachModePerson, 0.8f);
        EZGUIHelper.resizeControl_Relative(teachModeBImgRt, teachModeBImg, 0.8f);
        EZGUIHelper.resizeControl_Relative(IcePlayerRect, IcePlayer, 0.3f);
        EZGUIHelper.resizeControl_Relative(RainPlayerRect, RainPlayer, 0.3f);
        EZGUIHelper.resizeControl_Relative(TheOnePlayerRect, TheOnePlayer, 0.3f);
        EZGUIHelper.resizeControl_Relative(BlizzardPlayerRect, BlizzardPlayer, 0.3f);
        EZGUIHelper.resizeControl_Relative(LightingPlayerRect, LightingPlayer, 0.3f);
        EZGUIHelper.resizeControl_Relative(TherockPlayerRect, TherockPlayer, 0.3f);
        EZGUIHelper.resizeControl_Relative(WeaponIconBlizzardRect, WeaponIconBlizzard, 0.4f);
        EZGUIHelper.resizeControl_Relative(WeaponIconIceRect, WeaponIconIce, 0.4f);
        EZGUIHelper.resizeControl_Relative(WeaponIconLightingRect, WeaponIconLighting, 0.4f);
        EZGUIHelper.resizeControl_Relative(WeaponIconRainRect, WeaponIconRain, 0.4f);
        EZGUIHelper.resizeControl_Relative(WeaponIconTheoneRect, WeaponIconTheone, 0.4f);
        EZGUIHelper.resizeControl_Relative(WeaponIconTherockRect, WeaponIconTherock, 0.4f);
        EZGUIHelper.resizeControl_Relative(PauseButtonRect, PauseButton, 0.6f);
        EZGUIHelper.resizeControl_Relative(WaveAndScoreRect, WaveAndScore, 0.3f);
        EZGUIHelper.resizeLabelAsChild(battleCoinVt, battleCoin,35,0.1f);
        EZGUIHelper.resizeLabelAsChild(battleWaveVt, battleWave, 35, 0.1f);
        EZGUIHelper.resizeLabelAsChild(battleTokenVt, battleToken, 35, 0.1f);
        EZGUIHelper.resizeLabel(sheepTimeLabelVt, sheepTimeLabel, 40, 0.1f);
        EZGUIHelper.resizeControl_Relative(BattleBlackBgRect,BattleBlackBg, 0.6f);
        // The red overlay reuses the full-screen black backdrop rectangle.
        EZGUIHelper.resizeControl_Relative(BattleBlackBgRect, Battlered, 0.1f);
        EZGUIHelper.resizeControl_Relative(resurrectBgRect, resurrectBg, 1.1f);
        EZGUIHelper.resizeControl_Relative(resurrectBtnRect, resurrectBtn, 1.2f);
        EZGUIHelper.resizeControl_Relative(resurrectImgRect, resurrectImg, 1.3f);
        EZGUIHelper.resizeControl_Relative(resurrectCloseRect, resurrectClose, 1.2f);
        EZGUIHelper.resizeControl_Relative(resurrectGoldRect, resurrectGold, 1.3f);
        EZGUIHelper.resizeLabel(resurrectContentLabel1Vt, resurrectContentLabel1,30,1.2f);
        EZGUIHelper.resizeLabel(resurrectContentLabel2Vt, resurrectContentLabel2, 30,1.2f);
        EZGUIHelper.resizeControl_Relative(resurrectBlackBgRect, resurrectBlackBg, 1);
        EZGUIHelper.resizeControl_Relative(cagedBlizzardBtnRect, cagedBlizzardBtn, 0.3f);
        EZGUIHelper.resizeControl_Relative(cagedIceBtnRect, cagedIceBtn, 0.3f);
        EZGUIHelper.resizeControl_Relative(cagedTheOneBtnRect, cagedTheOneBtn, 0.3f);
        EZGUIHelper.resizeControl_Relative(cagedTheRockBtnRect, cagedTheRockBtn, 0.3f);
        EZGUIHelper.resizeLabel(cagedPlayerTextVt, cagedPlayerText, 35, 0.3f);
        EZGUIHelper.resizeControl_Relative(messageBgRect, messageBg, 1.8f);
        EZGUIHelper.resizeLabel(messageContentLabelVt, messageContentLabel, 30, 1.9f);
        EZGUIHelper.resizeControl_Relative(bottomFrameRect, bottomFrame, 0.3f);
        EZGUIHelper.resizeControl_Relative(skillRect, skill, 0.4f);
        EZGUIHelper.resizeControl_Relative(skillProgressRect, skillProgress, 0.5f);
        EZGUIHelper.resizeControl_Relative(BloodBottleRect, BloodBottle, 0.4f);
        EZGUIHelper.resizeControl_Relative(BloodBottleProgressRect, BloodBottleProgress, 0.5f);
        EZGUIHelper.resizeLabelAsChild(bloodNumVt, bloodNum, 30, 0.3f);
        EZGUIHelper.resizeControl_Relative(BulletClipRect, BulletClip, 0.4f);
        EZGUIHelper.resizeLabelAsChild(bulletNumVt, bulletNum, 30, 0.1f);
        EZGUIHelper.resizeControl_Relative(upGradeWepBtRect, upGradeWepBt, 0.4f);
        EZGUIHelper.resizeControl_Relative(YelloLightRect, YelloLight, 0.7f);
        EZGUIHelper.resizeControl_Relative(BlueLightRect, BlueLight, 0.7f);
        EZGUIHelper.resizeLabel(HurdleNoticePosition, HurdleNotice, 25, 0.8f);
        EZGUIHelper.resizeControl_Relative(sheepFrameRect, sheepFrame, 0.8f);
        // sheepTime starts with sheepTime3Rect, the rect that sheepTeachAction pairs with toggle
        // state 2.
        EZGUIHelper.resizeControl_Relative(sheepTime3Rect, sheepTime, 0.9f);
        EZGUIHelper.resizeControl_Relative(warningImgRect, warningImg, 0.5f);
    }
    /// <summary>
    /// Bobs the weapon tutorial arrow. The start position is recorded once, and while isTeachingWep
    /// stays true the arrow moves 20×heightRate down over 0.3 s and back over 0.3 s. Each 0.6 s
    /// cycle ends at the recorded spot. Once the flag drops, the loop exits at a cycle boundary and
    /// hides the arrow.
    /// </summary>
    public virtual IEnumerator arrowShakeWep()
    {
        bool b = true;
        

        Vector3 p = teachArrowWep.transform.localPosition;
        while (isTeachingWep == b)
        {
            EZGUIHelper.AddTransitions(teachArrowWep.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.3f, p, new Vector3(p.x, p.y - 20*heightRate, p.z));
            yield return new WaitForSeconds(0.3f);
            EZGUIHelper.AddTransitions(teachArrowWep.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.3f, new Vector3(p.x, p.y - 20*heightRate, p.z), p);
            yield return new WaitForSeconds(0.3f);
        }
        teachArrowWep.gameObject.active = false;
    }
    /// <summary>
    /// Bobs the potion tutorial arrow in the same way as arrowShakeWep, driven by isTeachingBlood.
    /// </summary>
    public virtual IEnumerator arrowShakeBlood()
    {

        bool b = true;
        Vector3 p = teachArrowBlood.transform.localPosition;
        while (isTeachingBlood == b)
        {
            EZGUIHelper.AddTransitions(teachArrowBlood.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.3f, p, new Vector3(p.x, p.y - 20*heightRate, p.z));
            yield return new WaitForSeconds(0.3f);
            EZGUIHelper.AddTransitions(teachArrowBlood.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.3f, new Vector3(p.x, p.y - 20*heightRate, p.z), p);
            yield return new WaitForSeconds(0.3f);
        }
        teachArrowBlood.gameObject.active = false;
    }
    public virtual void setBulletNum(int n)
    {
        // The count is written as plain decimal text with no padding.
        bulletNum.Text = ""+n;
    }
    public virtual void setCoin(float n)
    {
        // Uses the default float text, so 120f shows as "120" and 120.5f as "120.5".
        battleCoin.Text = ""+n;
    }
    public virtual void setWave(int n)
    {
        battleWave.Text = ""+n;
    }
    public virtual void setToken(int n)
    {
        battleToken.Text = ""+n;
    }
    /// <summary>
    /// Takes the remaining time in tenths of a second and splits it into seconds (deciSec/10) and a
    /// tenths digit (deciSec%10). It writes "00:" + seconds + "." + digit and picks yellow or red
    /// by range. For example, 235 gives "00:23.5" in steady yellow. Seconds are not zero-padded, so
    /// 85 shows "00:8.5", and a negative value changes nothing.
    /// </summary>
    public virtual void setSheepTime(int deciSec)
    {
        int sec;
        int deciSec_single;
        sec = deciSec/10;
        deciSec_single = deciSec % 10;
        // Above 100 (more than 10 s) the label stays yellow. Exactly 100 falls through to the next
        // branch and shows "00:10.0" in red.
        if (deciSec > 100)
        {
            sheepTimeLabel.SetColor(Color.yellow);
            sheepTimeLabel.Text = ""+"00"+":"+sec+"."+deciSec_single;
        }
        else if (deciSec <= 100 && deciSec > 50)
        {
            // From 51 to 100, tenths digits 1 to 5 are yellow and digits 0 and 6 to 9 are red, so
            // part of each second is red. For example, 80 shows "00:8.0" in red and 75 shows
            // "00:7.5" in yellow.
            if (deciSec_single <= 5 && deciSec_single!=0)
                sheepTimeLabel.SetColor(Color.yellow);
            else
                sheepTimeLabel.SetColor(new Color(1, 0.2f, 0.2f, 1));
            sheepTimeLabel.Text = "" + "00" + ":" + sec + "." + deciSec_single;
        }
        else if (deciSec <= 50 && deciSec > 20)
        {
            // From 21 to 50, digits 0, 4, 5, 8 and 9 are red and digits 1, 2, 3, 6 and 7 are
            // yellow, giving two red spans per second. For example, 48 is red and 46 is yellow.
            if (deciSec_single > 7 || (deciSec_single<=5 &&deciSec_single>3)|| deciSec_single==0)
            {
                sheepTimeLabel.SetColor(new Color(1, 0.2f, 0.2f, 1));
            }
            else
                sheepTimeLabel.SetColor(Color.yellow);
            sheepTimeLabel.Text = "" + "00" + ":" + sec + "." + deciSec_single;
        }
        else if (deciSec <= 20 && deciSec >= 0)
        {
            // From 0 to 20 the colour alternates every tenth: an even digit is red and an odd
            // digit is yellow. For example, 13 shows "00:1.3" in yellow and 12 shows "00:1.2" in
            // red.
            if (deciSec_single % 2 == 0)
                sheepTimeLabel.SetColor(new Color(1, 0.2f, 0.2f, 1));
            else
                sheepTimeLabel.SetColor(Color.yellow);
            sheepTimeLabel.Text = "" + "00" + ":" + sec + "." + deciSec_single;
        }  
    }
    /// <summary>
    /// Shows the black backdrop and the sheep tutorial panel, then steps the sheepTime toggle
    /// through states 2, 1, 0 and 3 with rects 3, 2, 1 and 4. At each step it fades the time panel
    /// from 30% to full alpha over 0.3 s. Each state stays 1 s, so the sequence lasts 4 s before
    /// both overlays are hidden.
    /// </summary>
    public virtual IEnumerator sheepTeachAction()
    {
        BattleBlackBg.gameObject.active = true;
        sheepTeachPanel.gameObject.SetActiveRecursively(true);
        sheepTime.SetToggleState(2);
        EZGUIHelper.resizeControl_Relative(sheepTime3Rect, sheepTime, 0.9f);
        // SheepTeachTimePanel is looked up by name at every step rather than kept in a field, so
        // it must still be findable (active) here.
        EZPanelAction.AddFade((UIPanel)GameObject.Find("SheepTeachTimePanel").GetComponent(typeof(UIPanel)), 0, 0.3f, new Color(1, 1, 1, 0.3f), new Color(1, 1, 1, 1));
        yield return new WaitForSeconds(1f);
        sheepTime.SetToggleState(1);
        EZGUIHelper.resizeControl_Relative(sheepTime2Rect, sheepTime, 0.9f);
        EZPanelAction.AddFade((UIPanel)GameObject.Find("SheepTeachTimePanel").GetComponent(typeof(UIPanel)), 0, 0.3f, new Color(1, 1, 1, 0.3f), new Color(1, 1, 1, 1));
        yield return new WaitForSeconds(1f);
        sheepTime.SetToggleState(0);
        EZGUIHelper.resizeControl_Relative(sheepTime1Rect, sheepTime, 0.9f);
        EZPanelAction.AddFade((UIPanel)GameObject.Find("SheepTeachTimePanel").GetComponent(typeof(UIPanel)), 0, 0.3f, new Color(1, 1, 1, 0.3f), new Color(1, 1, 1, 1));
        yield return new WaitForSeconds(1f);
        sheepTime.SetToggleState(3);
        EZGUIHelper.resizeControl_Relative(sheepTime4Rect, sheepTime, 0.9f);
        EZPanelAction.AddFade((UIPanel)GameObject.Find("SheepTeachTimePanel").GetComponent(typeof(UIPanel)), 0, 0.3f, new Color(1, 1, 1, 0.3f), new Color(1, 1, 1, 1));
        yield return new WaitForSeconds(1f);
        BattleBlackBg.gameObject.active = false;
        sheepTeachPanel.gameObject.SetActiveRecursively(false);
    }
    public virtual void setPlayer(PlayerName p)
    {
        // Stores the enum's integer value. The numbering must match the 1-to-6 ids that
        // isWepMaxLever and init test.
        player = (int)p;
    }
    public virtual void setMode(int m)
    {
        // Mode 2 starts the sheep tutorial and clears isStory so touches keep being polled. It
        // also hides the skill, wave/score and potion controls, shows the countdown and moves the
        // upgrade button right by 115×widthRate. That move is relative, so each call with 2 shifts
        // the button again. Mode 1 only reactivates the skill button and bar.
        mode = m;
        if (m == 2)
        {
            StartCoroutine(sheepTeachAction());
            isStory = false;
            skill.gameObject.SetActiveRecursively(false);
            skillProgress.gameObject.SetActiveRecursively(false);
            WaveAndScorePanel.gameObject.SetActiveRecursively(false);
            BloodBottlePanel.gameObject.SetActiveRecursively(false);
            sheepTimeLabel.gameObject.active = true;
            upGradeWepBt.gameObject.transform.Translate(new Vector3(115*widthRate, 0, 0));
        }
        else if (m == 1)
        {
            skill.gameObject.SetActiveRecursively(true);
            skillProgress.gameObject.SetActiveRecursively(true);
        }
    }
    public virtual void reset()
    {
        // Hides all six hero panels so that init can switch on only one.
        BlizzardPanel.gameObject.SetActiveRecursively(false);
        IcePanel.gameObject.SetActiveRecursively(false);
        LightingPanel.gameObject.SetActiveRecursively(false);
        RainPanel.gameObject.SetActiveRecursively(false);
        TheOnePanel.gameObject.SetActiveRecursively(false);
        TherockPanel.gameObject.SetActiveRecursively(false);
    }
    public virtual void init()
    {
        reset();
        // The hero id comes from the SelectedPlayer pref. An id outside 1 to 6 leaves every hero
        // panel hidden.
        player = ZPlayerPrefs.GetInt("SelectedPlayer");
        if (player == 3)
            BlizzardPanel.gameObject.SetActiveRecursively(true);
        else if (player == 2)
            IcePanel.gameObject.SetActiveRecursively(true);
        else if (player == 1)
            LightingPanel.gameObject.SetActiveRecursively(true);
        else if (player == 6)
            RainPanel.gameObject.SetActiveRecursively(true);
        else if (player == 4)
            TheOnePanel.gameObject.SetActiveRecursively(true);
        else if (player == 5)
            TherockPanel.gameObject.SetActiveRecursively(true);
    }
    public virtual void  Awake(){
        // The order matters. The rates and converted rects must exist before controls are sized,
        // and the Find lookups must run while objects are still active. Only after the controls
        // are placed do the lines below hide overlays and tutorial widgets.
        matchScreen();
        getPanel();
        getControls();
        setPanelPosition();
        setControlsPosition();
        init();
        BattleBlackBg.gameObject.SetActiveRecursively(false);
        beantenRedPanel.gameObject.SetActiveRecursively(false);
        // Both bars truncate from the right and start full, which is the value bloodAdd and
        // skillAdd refill toward.
        BloodBottleProgress.TruncateType = UIProgressBar.TruncationType.RightToLeft;
        BloodBottleProgress.Value = 1;
        skillProgress.TruncateType = UIProgressBar.TruncationType.RightToLeft;
        skillProgress.Value = 1;
        teachModeHand.gameObject.active=false;
        teachModePerson.gameObject.active=false;
        teachModeBImg.gameObject.active = false;
        teachArrowWep.gameObject.active = false;
        teachArrowBlood.gameObject.active = false;
        sheepTeachPanel.gameObject.SetActiveRecursively(false);
        sheepTimeLabel.gameObject.active = false;
        cagedBlizzardBtn.gameObject.active = false;
        cagedIceBtn.gameObject.active = false;
        cagedTheOneBtn.gameObject.active = false;
        cagedTheRockBtn.gameObject.active = false;
        cagedPlayerText.gameObject.active = false;
        warningPanel.gameObject.SetActiveRecursively(false);
    }
    public virtual IEnumerator beatenPanelShow()
    {
        // Activates the red overlay and fades its alpha from 0 to 1 in 0.1 s. After a 0.1 s wait
        // it starts a 1 s fade back to 0 with a 0.1 s delay. The panel is left active at zero
        // alpha.
        beantenRedPanel.gameObject.SetActiveRecursively(true);
        EZPanelAction.AddFade(beantenRedPanel,0,0.1f,new Color(1,1,1,0),new Color(1,1,1,1f));
        yield return new WaitForSeconds(0.1f);
        EZPanelAction.AddFade(beantenRedPanel,0.1f,1f,new Color(1,1,1,1f),new Color(1,1,1,0));
    }
    public virtual void Start()
    {
        // Runs after Awake, once the controls are found.
        setBlood();
        setBloodBottle();
        // The wave shown is selectBatchNum − 1 when that is positive, and 1 otherwise. For
        // example, batch 5 shows 4, and batch 1 or 0 shows 1.
        if (GlobalVar.selectBatchNum - 1 > 0)
            setWave(GlobalVar.selectBatchNum - 1);
        else
            setWave(1);
        setCoin(ZPlayerPrefs.GetFloat("Gold"));
        // The token pref is a float cast to int, which truncates, so 7.9 shows 7.
        setToken((int)ZPlayerPrefs.GetFloat("Token"));
        StartCoroutine(panelAcition());
    }
    public virtual IEnumerator beginTeach()
    {
        // ManipulateMode 0 runs the hand tutorial unless ManipulateOnTeaching is already 1.
        // ManipulateMode 1 runs the image tutorial unless ManipulateOffTeaching is already 1. Both
        // block presses until buttonAction dismisses them, and any other mode does nothing.
        if (ZPlayerPrefs.GetInt("ManipulateMode") == 0)
        {
             if(ZPlayerPrefs.GetInt("ManipulateOnTeaching")==0)
             {
                canBePress = false;
                isTeached = false;
                teachModePerson.gameObject.active = true;
                teachModeHand.gameObject.active = true;
                // The loop runs until a Moved touch in buttonAction sets isTeached. Each pass
                // waits 0.5 s, then queues three moves starting at 0, 0.1 and 0.4 s and lasting
                // 0.1, 0.3 and 0.1 s. One swipe therefore fills the 0.5 s before the next pass.
                while (!isTeached)
                {
                     yield return new WaitForSeconds(0.5f);
                     EZGUIHelper.AddTransitions(teachModeHand.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.1f, teachModeHandVt, teachModeHandVt_Start);
                     EZGUIHelper.AddTransitions(teachModeHand.gameObject, EZAnimation.ANIM_TYPE.Translate, 0.1f, 0.3f, teachModeHandVt_Start, teachModeHandVt_End);
                     EZGUIHelper.AddTransitions(teachModeHand.gameObject, EZAnimation.ANIM_TYPE.Translate, 0.4f, 0.1f, teachModeHandVt_End,teachModeHandVt);
                }
                teachModePerson.gameObject.active=false;
                teachModeHand.gameObject.active = false;
             }
        }
        else if (ZPlayerPrefs.GetInt("ManipulateMode") == 1)
        {
            // Writes the stored ManipulateOffTeaching flag to the console, prefixed with "B".
            print("B"+ZPlayerPrefs.GetInt("ManipulateOffTeaching")); 
            if(ZPlayerPrefs.GetInt("ManipulateOffTeaching")==0)
            {
                // There is no loop here. A Began touch in buttonAction hides the image, saves the
                // flag and re-enables presses.
                canBePress=false;
                isTeached = false;
                teachModeBImg.gameObject.active = true;
            }
        }
        
    }
    public virtual IEnumerator panelAcition()
    {
        // Slides the player and right panels to rest over 0.2 s. After 0.3 s it slides the
        // wave/score panel over 0.2 s, and after another 0.2 s it clears isPause, so pause works
        // about 0.5 s after Start.
        EZGUIHelper.AddTransitions(PlayerPanel.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.2f, PlayerPanelPosition, panelPosition);
        EZGUIHelper.AddTransitions(RightPanel.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.2f, RightPanelPosition, panelPosition);
       
        yield return new WaitForSeconds(0.3f);
        EZGUIHelper.AddTransitions(WaveAndScorePanel.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.2f, WaveAndScorePanelPosition, panelPosition);
        
        
        yield return new WaitForSeconds(0.2f);
        isPause = false;
    }
    public virtual void resetLight()
    {
        // Snaps both light bars back to the centre. The pause path calls this so a banner caught
        // mid-sweep does not stay frozen on screen.
        YelloLightPanel.gameObject.transform.localPosition = panelPosition;
        BlueLightPanel.gameObject.transform.localPosition = panelPosition;
    }
    public virtual IEnumerator showLight(int w)
    {
        // Plays the wave sound, then opens the bars to ±450 while fading the caption in over 0.2 s
        // (alpha 0, 0.2, 0.6, 1). It moves the bars to ±600 and holds for 0.2 s, then sends them
        // to ±1500 while fading the caption out (0.6, 0.2, 0) over 0.2 s. The whole banner lasts
        // about 0.6 s, and the wave counter is updated at the end.
        EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playGameWaveClip");
        EZGUIHelper.AddTransitions(YelloLightPanel.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.2f, panelPosition, yellowLight_Pause);
        EZGUIHelper.AddTransitions(BlueLightPanel.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.2f, panelPosition, blueLight_Pause);

        HurdleNotice.color = new Color(1, 1, 1, 0);
        // The caption is built from w between two fixed characters. It is rewritten and re-laid
        // out at the fixed design point (400, 240) at every alpha step.
        HurdleNotice.text = "第" + w + "波";
        EZGUIHelper.resizeLabel(new Vector2(400,240), HurdleNotice,35, 1);
        yield return new WaitForSeconds(0.03f);
        HurdleNotice.color = new Color(1, 1, 1, 0.2f);
        HurdleNotice.text = "第" + w + "波";
        EZGUIHelper.resizeLabel(new Vector2(400, 240), HurdleNotice, 35, 1);
        yield return new WaitForSeconds(0.07f);
        HurdleNotice.color = new Color(1, 1, 1, 0.6f);
        HurdleNotice.text = "第" + w + "波";
        EZGUIHelper.resizeLabel(new Vector2(400, 240), HurdleNotice, 35, 1);
        yield return new WaitForSeconds(0.1f);
        HurdleNotice.color = new Color(1, 1, 1, 1);
        HurdleNotice.text = "第" + w + "波";
        EZGUIHelper.resizeLabel(new Vector2(400, 240), HurdleNotice, 35, 1);

        EZGUIHelper.AddTransitions(YelloLightPanel.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.2f, yellowLight_Pause, yellowLight_Pause1);
        EZGUIHelper.AddTransitions(BlueLightPanel.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.2f, blueLight_Pause, blueLight_Pause1);
        yield return new WaitForSeconds(0.2f);

        EZGUIHelper.AddTransitions(YelloLightPanel.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.2f, yellowLight_Pause1, yellowLight_End);
        EZGUIHelper.AddTransitions(BlueLightPanel.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.2f, blueLight_Pause1, blueLight_End);

        HurdleNotice.color = new Color(1, 1, 1, 0.6f);
        HurdleNotice.text = "第" + w + "波";
        EZGUIHelper.resizeLabel(new Vector2(400, 240), HurdleNotice, 35, 1);

        yield return new WaitForSeconds(0.1f);

        HurdleNotice.color = new Color(1, 1, 1, 0.2f);
        HurdleNotice.text = "第" + w + "波";
        EZGUIHelper.resizeLabel(new Vector2(400, 240), HurdleNotice, 35, 1);
        yield return new WaitForSeconds(0.1f);
        HurdleNotice.color = new Color(1, 1, 1, 0);
        HurdleNotice.text = "第" + w + "波";
        EZGUIHelper.resizeLabel(new Vector2(400, 240), HurdleNotice, 35, 1);
        setWave(w);
    }
    public virtual void showResurrect(int gold)
    {
        // Stores the price for the revive action, then fills and lays out the two-line dialog. The
        // gold icon and the second line follow the first line using a fixed 17 units per
        // character. Finally it shows the backdrop and scales the dialog from 0 to 1 over 0.2 s.
        resurrectGoldNum = gold;
        Vector3 resurrectGoldLabelVt = new Vector3(485, 290, (float)-1.3);
        Vector2 resurrectContentLabel1Vt = new Vector2(280, 290);
        Vector2 resurrectContentLabel2Vt = new Vector2(525, 290);
        float gold1LabelOffsetX;
        
        resurrectContentLabel1.maxWidth = 450*widthRate;
        resurrectContentLabel1.Text = "你要花费  "+Helper.intToStringNormalize(resurrectGoldNum);
        EZGUIHelper.resizeLabel(resurrectContentLabel1Vt,resurrectContentLabel1,35,1.2f);
        // The icon x is (text length + 1) × 17 + 280. For example, a 9-character first line gives
        // (9 + 1) × 17 + 280 = 450, and the second line then starts 50 units later at 500. Length
        // counts characters, not rendered width.
        gold1LabelOffsetX = (resurrectContentLabel1.Text.Length+1)*17 + resurrectContentLabel1Vt.x;
        resurrectGoldLabelVt = new Vector3(gold1LabelOffsetX, 290, (float)-1.3);
        resurrectContentLabel2Vt = new Vector2(resurrectGoldLabelVt.x+50, 290);
        // Only the icon position is converted to screen space here. The label vectors are passed
        // to resizeLabel in design units.
        resurrectGoldLabelVt = EZGUIHelper.matchScreen_ControlPosition(resurrectGoldLabelVt);
        resurrectGold.transform.localPosition = resurrectGoldLabelVt;
        // The gold icon is shown here, and showFirstConfirm hides it.
        resurrectGold.transform.active = true;
        resurrectContentLabel2.maxWidth = 450*widthRate;
        resurrectContentLabel2.Text = " 立即复活吗？" ;
        EZGUIHelper.resizeLabel(resurrectContentLabel2Vt,resurrectContentLabel2,35,1.2f);
        resurrectBlackBg.gameObject.active = true;
        EZGUIHelper.AddTransitions(resurrectPanel.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.2f, new Vector3(0, 0, 0), new Vector3(1, 1, 1));
    }
    public virtual void showFirstConfirm(float spend)
    {
        // Reuses the revive dialog to show a purchase result. spend 0 writes one fixed message,
        // spend 1 writes another, and any other value keeps the previous text. It sets
        // resurrectGoldNum to 0 and lays out the icon as showResurrect does, but hides the icon
        // and leaves the second line's text as it was.
        resurrectGoldNum = 0;
        Vector3 resurrectGoldLabelVt = new Vector3(485, 290, (float)-1.3);
        Vector2 resurrectContentLabel1Vt = new Vector2(280, 290);
        Vector2 resurrectContentLabel2Vt = new Vector2(525, 290);
        float gold1LabelOffsetX;

        resurrectContentLabel1.maxWidth = 450*widthRate;
        if (spend == 0)
            resurrectContentLabel1.Text = "购买成功";
        else if (spend == 1)
            resurrectContentLabel1.Text = "购买失败";
        EZGUIHelper.resizeLabel(resurrectContentLabel1Vt, resurrectContentLabel1,35,1.2f);
        gold1LabelOffsetX = (resurrectContentLabel1.Text.Length + 1) * 17 + resurrectContentLabel1Vt.x;
        resurrectGoldLabelVt = new Vector3(gold1LabelOffsetX, 290, (float)-1.3);
        resurrectContentLabel2Vt = new Vector2(resurrectGoldLabelVt.x + 50, 290);
        resurrectGoldLabelVt = EZGUIHelper.matchScreen_ControlPosition(resurrectGoldLabelVt);
        resurrectGold.transform.localPosition = resurrectGoldLabelVt;
        resurrectGold.transform.active = false;
        resurrectBlackBg.gameObject.active = true;
        EZGUIHelper.AddTransitions(resurrectPanel.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.2f, new Vector3(0, 0, 0), new Vector3(1, 1, 1));
    }
    public virtual IEnumerator dismissResurrect()
    {
        // Shrinks the dialog from 1 to 0 over 0.2 s and removes the backdrop only after that
        // animation has had time to run.
        EZGUIHelper.AddTransitions(resurrectPanel.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.2f, new Vector3(1, 1, 1), new Vector3(0, 0, 0));
        yield return new WaitForSeconds(0.2f);
        resurrectBlackBg.gameObject.active = false;
    }
    public virtual void showCagedPlayer(PlayerName pName)
    {
        // Activating the panel recursively switches on all its children, including all four icons.
        // Each branch below therefore turns on the matching icon and turns the other three off
        // again.
        cagedPlayerPanel.gameObject.SetActiveRecursively(true);
        cagedPlayerText.gameObject.active=true;
        if (pName == PlayerName.BLIZZARD)
        {
            cagedBlizzardBtn.gameObject.active = true;
            cagedIceBtn.gameObject.active = false;
            cagedTheOneBtn.gameObject.active = false;
            cagedTheRockBtn.gameObject.active = false;
        }
        else if (pName == PlayerName.ICE)
        {
            cagedIceBtn.gameObject.active = true;
            cagedBlizzardBtn.gameObject.active = false;
            cagedTheOneBtn.gameObject.active = false;
            cagedTheRockBtn.gameObject.active = false;
        }
        else if (pName == PlayerName.THEONE)
        {
            cagedTheOneBtn.gameObject.active = true;
            cagedBlizzardBtn.gameObject.active = false;
            cagedIceBtn.gameObject.active = false;
            cagedTheRockBtn.gameObject.active = false;
        }
        else if (pName == PlayerName.THEROCK)
        {
            cagedTheRockBtn.gameObject.active = true;
            cagedBlizzardBtn.gameObject.active = false;
            cagedIceBtn.gameObject.active = false;
            cagedTheOneBtn.gameObject.active = false;
        }
    }
    public virtual void setCagedPlayerText(string str)
    {
        cagedPlayerText.Text= str;
    }
    public virtual void dismissCagedPlayer()
    {
        // Hides the panel, the four icons and the text, which is the state Awake and
        // setPanelPosition leave them in.
        cagedPlayerPanel.gameObject.SetActiveRecursively(false);
        cagedBlizzardBtn.gameObject.active=false;
        cagedIceBtn.gameObject.active = false;
        cagedTheOneBtn.gameObject.active = false;
        cagedTheRockBtn.gameObject.active = false;
        cagedPlayerText.gameObject.active = false;
    }
    public virtual IEnumerator showMessage(string str)
    {
        // Sets the text and shows the panel, then fades the background sprite and the text in over
        // 0.5 s. It holds until 4.5 s after the start, fades out over 0.5 s and deactivates the
        // panel, about 5 s in all.
        messageContentLabel.Text = str;
        messagePanel.gameObject.SetActiveRecursively(true);
        EZGUIHelper.AddFade(messageBg.gameObject, EZAnimation.ANIM_TYPE.FadeSprite, 0, 0.5f, new Color(1, 1, 1, 0), new Color(1, 1, 1, 1));
        EZGUIHelper.AddFade(messageContentLabel.gameObject, EZAnimation.ANIM_TYPE.FadeText, 0, 0.5f, new Color(1, 1, 1, 0), new Color(1, 1, 1, 1));
        yield return new WaitForSeconds(4.5f);
        EZGUIHelper.AddFade(messageBg.gameObject, EZAnimation.ANIM_TYPE.FadeSprite, 0, 0.5f, new Color(1, 1, 1, 1), new Color(1, 1, 1, 0));
        EZGUIHelper.AddFade(messageContentLabel.gameObject, EZAnimation.ANIM_TYPE.FadeText, 0, 0.5f, new Color(1, 1, 1, 1), new Color(1, 1, 1, 0));
        yield return new WaitForSeconds(0.5f);
        messagePanel.gameObject.SetActiveRecursively(false);
    }
    public virtual int getMode()
    {
        return mode;
    }
    public virtual void setButtonActive(bool b)
    {
        // When this is false, buttonAction starts no new presses and the pause release is ignored.
        // Other releases that are already held still complete.
        canBePress = b;
    }
    public virtual void Update()
    {
        // Each frame, unless a story overlay is up, a new buttonAction coroutine is started. Most
        // branches finish within that frame. Branches that yield resume later, while coroutines
        // from newer frames keep running alongside them.
        if (!isStory)
            StartCoroutine(buttonAction());
    }
    public virtual void buttonPressResurrect(UIPanel p)
    {
        // Fades the panel to 50% grey over 0.1 s. It scales every sprite control and text under
        // the panel up to 1.2 in x and y, and sets the text to grey at once.
        // buttonReleaseResurrect reverses each of these steps.
        EZPanelAction.AddFade(p, 0, 0.1f, new Color(1, 1, 1, 1f), new Color(0.5f, 0.5f, 0.5f, 1f));
        foreach (AutoSpriteControlBase s in p.gameObject.GetComponentsInChildren(typeof(AutoSpriteControlBase)))
            EZGUIHelper.AddTransitions(s.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.1f, new Vector3(1, 1, 1), new Vector3(1.2f, 1.2f, 1));
        foreach (SpriteText s in p.gameObject.GetComponentsInChildren(typeof(SpriteText)))
        {
            s.SetColor(new Color(0.5f, 0.5f, 0.5f, 1f));
            EZGUIHelper.AddTransitions(s.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.1f, new Vector3(1, 1, 1), new Vector3(1.2f, 1.2f, 1));
        }
    }
    public virtual void buttonReleaseResurrect(UIPanel p)
    {
        EZPanelAction.AddFade(p, 0, 0.1f, new Color(0.5f, 0.5f, 0.5f, 1), new Color(1, 1, 1, 1f));
        foreach (AutoSpriteControlBase s in p.gameObject.GetComponentsInChildren(typeof(AutoSpriteControlBase)))
            EZGUIHelper.AddTransitions(s.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.1f, new Vector3(1.2f, 1.2f, 1), new Vector3(1, 1, 1));
        foreach (SpriteText s in p.gameObject.GetComponentsInChildren(typeof(SpriteText)))
        {
            s.SetColor(new Color(1, 1, 1, 1));
            EZGUIHelper.AddTransitions(s.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.1f, new Vector3(1.2f, 1.2f, 1), new Vector3(1, 1, 1));
        }
    }
    public virtual IEnumerator buttonAction()
    {
        // b is a constant true, so "flag == b" simply tests that the flag is set.
        bool b = true;
        Ray ray = new Ray();
        RaycastHit hit = new RaycastHit();
        GameObject hitObject = null;
        
        // With no touches at all, the else at the end clears any held button, so a press never
        // stays stuck once every finger lifts.
        if (Input.touchCount > 0)
        {
            
            for (int i = 0; i < Input.touchCount; ++i)
            {
                
                Touch touch = Input.GetTouch(i);
                // The ray for each touch comes from the GUI camera and hits colliders within 800
                // units.
                Camera guiCamera = (Camera)EVVERIACameraManager.getCamera(CameraName.GUICAMERA).GetComponent(typeof(Camera)); ;
                ray = guiCamera.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 0));
                if (touch.phase == TouchPhase.Began)
                {
                    if (!isTeached)
                    {
                        // In ManipulateMode 1, any new touch dismisses the image tutorial, saves
                        // ManipulateOffTeaching as 1 and re-enables presses. The mode-0 hand
                        // tutorial is dismissed only by a Moved touch.
                        if (ZPlayerPrefs.GetInt("ManipulateMode") == 1)
                        {
                            teachModeBImg.gameObject.active = false;
                            canBePress = true;
                            isTeached = true;
                            ZPlayerPrefs.SetInt("ManipulateOffTeaching", 1);
                        }

                    }
                    // A new press needs presses to be allowed and no button already held. Every
                    // release path sets lastTouchId back to −1.
                    if (canBePress == b && lastTouchId == -1)
                        if (Physics.Raycast(ray, out hit, 800))
                        {
                            hitObject = hit.collider.gameObject;

                            // The skill button cannot be pressed during its cooldown (isSkillAdd),
                            // and the potion button cannot be pressed during a refill
                            // (isBloodAdd).
                            if (hitObject == skill.gameObject || hitObject == skillProgress.gameObject)
                            {
                                if (!isSkillPress && !isSkillAdd)
                                {
                                    // The press visual moves the button's panel down by
                                    // 5×heightRate and tints it 50% grey. Every release path moves
                                    // it up by the same amount, so the two stay paired.
                                    skillPanel.gameObject.transform.Translate(new Vector3(0, -5*heightRate, 0));
                                    skill.SetColor(new Color(0.5f, 0.5f, 0.5f, 1f));
                                    skillProgress.SetColor(new Color(0.5f, 0.5f, 0.5f, 1f));
                                    isSkillPress = true;
                                    lastTouchId = touch.fingerId;
                                }
                            }
                            else if (hitObject == BloodBottle.gameObject || hitObject == BloodBottleProgress.gameObject)
                            {
                                if (!isBloodPress && !isBloodAdd)
                                {
                                    BloodBottlePanel.gameObject.transform.Translate(new Vector3(0, -5*heightRate, 0));
                                    BloodBottle.SetColor(new Color(0.5f, 0.5f, 0.5f, 1f));
                                    BloodBottleProgress.SetColor(new Color(0.5f, 0.5f, 0.5f, 1f));
                                    isBloodPress = true;
                                    lastTouchId = touch.fingerId;
                                }

                            }
                            else if (hitObject == BulletClip.gameObject)
                            {
                                if (!isBulletPress)
                                {
                                    bulletClipPanel.gameObject.transform.Translate(new Vector3(0, -5*heightRate, 0));
                                    BulletClip.SetColor(new Color(0.5f, 0.5f, 0.5f, 1f));
                                    isBulletPress = true;
                                    lastTouchId = touch.fingerId;
                                }
                            }
                            else if (hitObject == upGradeWepBt.gameObject)
                            {
                                if (!isUpGradePress)
                                {
                                    upGradePanel.gameObject.transform.Translate(new Vector3(0, -5*heightRate, 0));
                                    upGradeWepBt.SetColor(new Color(0.5f, 0.5f, 0.5f, 1f));
                                    isUpGradePress = true;
                                    lastTouchId = touch.fingerId;
                                }
                            }
                            else if (hitObject == resurrectBtn.gameObject || hitObject == resurrectImg.gameObject)
                            {
                                // Revive taps are ignored while a previous revive is still being
                                // handled (finishResurrect false).
                                if (!isResurrectPress && finishResurrect == b)
                                {
                                    lastTouchId = touch.fingerId;
                                    buttonPressResurrect(resurrectbuttonPanel);
                                    isResurrectPress = true;
                                }
                            }
                            else if (hitObject == PauseButton.gameObject)
                            {
                                // Pause can only be pressed after panelAcition clears isPause. A
                                // press here only sets the flag; the menu opens on Ended.
                                if (!isPausePress && !isPause)
                                {
                                    lastTouchId = touch.fingerId;
                                    isPausePress = true;
                                }
                            }
                            else if (hitObject == resurrectClose.gameObject)
                            {
                                if (!isClosePress)
                                {
                                    lastTouchId = touch.fingerId;
                                    isClosePress = true;
                                }
                            }
                        }
                }
                else if (touch.phase == TouchPhase.Moved)
                {
                    // A Moved touch while the hand tutorial is up dismisses it, saves
                    // ManipulateOnTeaching as 1 and re-enables presses.
                    if (!isTeached)
                    {
                        if (ZPlayerPrefs.GetInt("ManipulateMode") == 0)
                        {
                            teachModeHand.gameObject.active = false;
                            teachModePerson.gameObject.active = false;
                            canBePress = true;
                            isTeached = true;
                            ZPlayerPrefs.SetInt("ManipulateOnTeaching", 1);
                        }
                    }
                    // Only the finger that pressed can cancel the press. The else-if chain clears
                    // at most one flag: the first one whose button the ray has left. If the ray
                    // hits nothing, everything held is reset.
                    if (lastTouchId == touch.fingerId)
                        if (Physics.Raycast(ray, out hit, 800))
                        {
                            hitObject = hit.collider.gameObject;
                            // A skill press whose cooldown began mid-press is not released here,
                            // because of the !isSkillAdd test.
                            if (hitObject != skill.gameObject && hitObject != skillProgress.gameObject && isSkillPress == b && !isSkillAdd)
                            {
                                skillPanel.gameObject.transform.Translate(new Vector3(0, 5*heightRate, 0));
                                skill.SetColor(new Color(1f, 1f, 1f, 1f));
                                skillProgress.SetColor(new Color(1f, 1f, 1f, 1f));
                                isSkillPress = false;
                                lastTouchId = -1;
                            }
                            else if (hitObject != BloodBottle.gameObject && hitObject != BloodBottleProgress.gameObject && isBloodPress == b)
                            {
                                BloodBottlePanel.gameObject.transform.Translate(new Vector3(0, 5*heightRate, 0));
                                BloodBottle.SetColor(new Color(1f, 1f, 1f, 1f));
                                BloodBottleProgress.SetColor(new Color(1f, 1f, 1f, 1f));
                                isBloodPress = false;
                                lastTouchId = -1;
                            }
                            else if (hitObject != BulletClip.gameObject && isBulletPress == b)
                            {
                                bulletClipPanel.gameObject.transform.Translate(new Vector3(0, 5*heightRate, 0));
                                BulletClip.SetColor(new Color(1f, 1f, 1f, 1f));
                                isBulletPress = false;
                                lastTouchId = -1;
                            }
                            else if (hitObject != upGradeWepBt.gameObject && isUpGradePress == b)
                            {
                                upGradePanel.gameObject.transform.Translate(new Vector3(0, 5*heightRate, 0));
                                upGradeWepBt.SetColor(new Color(1f, 1f, 1f, 1f));
                                isUpGradePress = false;
                                lastTouchId = -1;
                            }
                            else if (hitObject != resurrectBtn.gameObject && hitObject != resurrectImg.gameObject && isResurrectPress == b && finishResurrect == b)
                            {
                                buttonReleaseResurrect(resurrectbuttonPanel);
                                isResurrectPress = false;
                                lastTouchId = -1;
                            }
                            else if (hitObject != PauseButton.gameObject && isPausePress == b && !isPause)
                            {
                                lastTouchId = -1;
                                isPausePress = false;
                            }
                            else if (hitObject != resurrectClose.gameObject && isClosePress == b)
                            {
                                lastTouchId = -1;
                                isClosePress = false;
                            }
                        }
                        else
                            allButtonFromActiveToNormal();
                }
                else if (touch.phase == TouchPhase.Stationary)
                {
                    // Applies the same release rules as Moved, without dismissing the tutorial.
                    if (lastTouchId == touch.fingerId)
                        if (Physics.Raycast(ray, out hit, 800))
                        {

                            hitObject = hit.collider.gameObject;
                            if (hitObject != skill.gameObject && hitObject != skillProgress.gameObject && isSkillPress == b && !isSkillAdd)
                            {
                                skillPanel.gameObject.transform.Translate(new Vector3(0, 5*heightRate, 0));
                                skill.SetColor(new Color(1f, 1f, 1f, 1f));
                                skillProgress.SetColor(new Color(1f, 1f, 1f, 1f));
                                isSkillPress = false;
                                lastTouchId = -1;
                            }
                            else if (hitObject != BloodBottle.gameObject && hitObject != BloodBottleProgress.gameObject && isBloodPress == b)
                            {
                                BloodBottlePanel.gameObject.transform.Translate(new Vector3(0, 5*heightRate, 0));
                                BloodBottle.SetColor(new Color(1f, 1f, 1f, 1f));
                                BloodBottleProgress.SetColor(new Color(1f, 1f, 1f, 1f));
                                isBloodPress = false;
                                lastTouchId = -1;
                            }
                            else if (hitObject != BulletClip.gameObject && isBulletPress == b)
                            {
                                bulletClipPanel.gameObject.transform.Translate(new Vector3(0, 5*heightRate, 0));
                                BulletClip.SetColor(new Color(1f, 1f, 1f, 1f));
                                isBulletPress = false;
                                lastTouchId = -1;
                            }
                            else if (hitObject != upGradeWepBt.gameObject && isUpGradePress == b)
                            {
                                upGradePanel.gameObject.transform.Translate(new Vector3(0, 5*heightRate, 0));
                                upGradeWepBt.SetColor(new Color(1f, 1f, 1f, 1f));
                                isUpGradePress = false;
                                lastTouchId = -1;
                            }
                            else if (hitObject != resurrectBtn.gameObject && hitObject != resurrectImg.gameObject && isResurrectPress == b && finishResurrect == b)
                            {
                                buttonReleaseResurrect(resurrectbuttonPanel);
                                isResurrectPress = false;
                                lastTouchId = -1;
                            }
                            else if (hitObject != PauseButton.gameObject && isPausePress == b && !isPause)
                            {
                                lastTouchId = -1;
                                isPausePress = false;
                            }
                            else if (hitObject != resurrectClose.gameObject && isClosePress == b)
                            {
                                lastTouchId = -1;
                                isClosePress = false;
                            }
                        }
                        else
                            allButtonFromActiveToNormal();
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    // The action runs only if the finger that pressed ends over the same button.
                    // Otherwise the press is undone without acting.
                    if (lastTouchId == touch.fingerId)
                        if (Physics.Raycast(ray, out hit, 800))
                        {
                            hitObject = hit.collider.gameObject;
                            // Of all the actions, only pause also requires canBePress.
                            if (canBePress == b && (hitObject == PauseButton.gameObject && isPausePress == b && !isPause))
                            {
                                // Unity's overloaded equality treats a destroyed object as null. A
                                // new pause menu can therefore open once the old one is destroyed,
                                // but not while one exists.
                                if (pauseGui == null)
                                {
                                    // This yield makes the rest finish on a later frame inside
                                    // this coroutine. lastTouchId stays set until then, so no
                                    // other press can start in between.
                                    yield return new WaitForSeconds(0.1f);
                                    lastTouchId = -1;
                                    isPausePress = false;
                                    EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playPlaticBtnClip");
                                    resetLight();
                                    // The flow is paused before the pause prefab is created. The
                                    // new menu receives the current mode and is placed at z −400.
                                    EVVERIAFlowManager.getCurFlow().SendMessage("battlePause");
                                    pauseGui = (GameObject)Instantiate(Resources.Load("prefab/gui/other/PauseGui"));
                                    ((PauseGuiScript)(pauseGui.GetComponent("PauseGuiScript"))).setMode(mode);
                                    pauseGui.transform.position = new Vector3(0, 0, -400);
                                }
                            }
                            else if ((hitObject == skill.gameObject || hitObject == skillProgress.gameObject) && isSkillPress == b)
                            {
                                skillPanel.gameObject.transform.Translate(new Vector3(0, 5*heightRate, 0));
                                skill.SetColor(new Color(1f, 1f, 1f, 1f));
                                skillProgress.SetColor(new Color(1f, 1f, 1f, 1f));
                                isSkillPress = false;
                                lastTouchId = -1;
                                // After the press visual is undone, the player receives
                                // activeSkill. The cooldown bar starts only when something calls
                                // skillAdd.
                                EVVERIAPlayerManager.getCurPlayer().SendMessage("activeSkill");
                            }
                            else if ((hitObject == BloodBottle.gameObject || hitObject == BloodBottleProgress.gameObject) && isBloodPress == b)
                            {
                                BloodBottlePanel.gameObject.transform.Translate(new Vector3(0, 5*heightRate, 0));
                                BloodBottle.SetColor(new Color(1f, 1f, 1f, 1f));
                                BloodBottleProgress.SetColor(new Color(1f, 1f, 1f, 1f));
                                isBloodPress = false;
                                lastTouchId = -1;
                                EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playPlaticBtnClip");
                                // The stock is read before acting, and the potion tutorial ends
                                // either way. With stock, bloodAdd runs and rechecks health
                                // itself. With none, the battle pauses and the store opens with
                                // argument 1.
                                int BloodPots = ZPlayerPrefs.GetInt("BloodPots");
                                if(isTeachingBlood==b)
                                    stopBloodTeach();
                                if (BloodPots > 0)
                                    StartCoroutine(bloodAdd());
                                else
                                {
                                    yield return new WaitForSeconds(0.1f);
                                    EVVERIAFlowManager.getCurFlow().SendMessage("battlePause");
                                    EVVERIAFlowManager.getCurFlow().SendMessage("createStoreGui", 1);
                                }
                            }
                            else if (hitObject == BulletClip.gameObject && isBulletPress == b)
                            {
                                bulletClipPanel.gameObject.transform.Translate(new Vector3(0, 5*heightRate, 0));
                                BulletClip.SetColor(new Color(1f, 1f, 1f, 1f));
                                isBulletPress = false;
                                lastTouchId = -1;
                                GameObject curPlayer = EVVERIAPlayerManager.getCurPlayer();
                                Player playerScript = (Player)curPlayer.GetComponent("Player");
                                // changeBullet runs on the player's own component, so that
                                // coroutine belongs to the player object rather than this one.
                                playerScript.StartCoroutine(playerScript.changeBullet());
                            }
                            else if (hitObject == upGradeWepBt.gameObject && isUpGradePress == b)
                            {
                                upGradePanel.gameObject.transform.Translate(new Vector3(0, 5*heightRate, 0));
                                upGradeWepBt.SetColor(new Color(1f, 1f, 1f, 1f));
                                isUpGradePress = false;
                                lastTouchId = -1;
                                EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playPlaticBtnClip");
                                yield return new WaitForSeconds(0.1f);

                                // After a 0.1 s wait both branches pause and open the weapon
                                // screen. The tutorial branch ends the weapon tutorial first.
                                if (isTeachingWep == b)
                                {
                                    stopWeaponTeach();
                                    EVVERIAFlowManager.getCurFlow().SendMessage("battlePause");
                                    EVVERIAFlowManager.getCurFlow().SendMessage("createWeaponGui");
                                }
                                else
                                {
                                    EVVERIAFlowManager.getCurFlow().SendMessage("battlePause");
                                    EVVERIAFlowManager.getCurFlow().SendMessage("createWeaponGui");
                                }
                            }
                            else if ((hitObject == resurrectBtn.gameObject || hitObject == resurrectImg.gameObject) && isResurrectPress == b && finishResurrect == b)
                            {
                                buttonReleaseResurrect(resurrectbuttonPanel);
                                isResurrectPress = false;
                                // finishResurrect is cleared at once so that another revive tap
                                // during the 0.2 s wait is ignored.
                                finishResurrect = false;
                                lastTouchId = -1;
                                // With gold at or above the price, the player recovers and the
                                // health bar and saved gold are updated. For example, 500 gold and
                                // a price of 200 leaves 300. The dialog then closes, Yanzheng is
                                // set to 1 if it was 0, and the battle resumes. Without enough
                                // gold the store opens with argument 2 and the dialog stays.
                                if (ZPlayerPrefs.GetFloat("Gold") >= resurrectGoldNum)
                                {
                                    yield return new WaitForSeconds(0.2f);
                                    EVVERIAPlayerManager.getCurPlayer().SendMessage("recover");
                                    setBlood();
                                    ZPlayerPrefs.SetFloat("Gold", ZPlayerPrefs.GetFloat("Gold") - resurrectGoldNum);
                                    setCoin(ZPlayerPrefs.GetFloat("Gold"));
                                   
                                    StartCoroutine(dismissResurrect());
                                    if(ZPlayerPrefs.GetInt("Yanzheng")==0)
                                        ZPlayerPrefs.SetInt("Yanzheng", 1);
                                    EVVERIAFlowManager.getCurFlow().SendMessage("battleResume");
                                }
                                else
                                {
                                    yield return new WaitForSeconds(0.2f);
                                    EVVERIAFlowManager.getCurFlow().SendMessage("createStoreGui", 2);
                                }
                                // Both outcomes end the tutorials and allow revive presses again.
                                stopAllTeaching();
                                finishResurrect = true;
                            }
                            else if (hitObject == resurrectClose.gameObject && isClosePress == b)
                            {
                                isClosePress = false;
                                lastTouchId = -1;
                                stopAllTeaching();
                                // The result screen is created only if none exists yet. The dialog
                                // shrinks 0.1 s after release, and ResultGui appears 0.1 s after
                                // that at z −400.
                                if (resultGui == null)
                                {
                                    yield return new WaitForSeconds(0.1f);
                                    StartCoroutine(dismissResurrect());
                                    yield return new WaitForSeconds(0.1f);
                                    resultGui = (GameObject)Instantiate(Resources.Load("prefab/gui/other/ResultGui"));
                                    resultGui.transform.position = new Vector3(0, 0, -400);
                                }
                            }
                            else
                                allButtonFromActiveToNormal();
                        }
                        else
                            allButtonFromActiveToNormal();
                }
            }

        }
        else
            allButtonFromActiveToNormal();
    }
    public virtual void allButtonFromActiveToNormal()
    {
        // Undoes the first held flag in the order skill, potion, clip, upgrade, revive, pause,
        // close. It moves that panel back up and restores its colour, and frees lastTouchId.
        bool b = true;
        if (isSkillPress == b)
        {
            skillPanel.gameObject.transform.Translate(new Vector3(0, 5*heightRate, 0));
            skill.SetColor(new Color(1f, 1f, 1f, 1f));
            skillProgress.SetColor(new Color(1f, 1f, 1f, 1f));
            isSkillPress = false;
            lastTouchId = -1;
        }
        else if (isBloodPress == b)
        {
            BloodBottlePanel.gameObject.transform.Translate(new Vector3(0, 5*heightRate, 0));
            BloodBottle.SetColor(new Color(1f, 1f, 1f, 1f));
            BloodBottleProgress.SetColor(new Color(1f, 1f, 1f, 1f));
            isBloodPress = false;
            lastTouchId = -1;
        }
        else if (isBulletPress == b)
        {
            bulletClipPanel.gameObject.transform.Translate(new Vector3(0, 5*heightRate, 0));
            BulletClip.SetColor(new Color(1f, 1f, 1f, 1f));
            isBulletPress = false;
            lastTouchId = -1;
        }
        else if (isUpGradePress == b)
        {
            upGradePanel.gameObject.transform.Translate(new Vector3(0, 5*heightRate, 0));
            upGradeWepBt.SetColor(new Color(1f, 1f, 1f, 1f));
            isUpGradePress = false;
            lastTouchId = -1;
        }
        else if (isResurrectPress == b)
        {
            buttonReleaseResurrect(resurrectbuttonPanel);
            isResurrectPress = false;
            lastTouchId = -1;
        }
        else if (isPausePress == b)
        {
            lastTouchId = -1;
            isPausePress = false;
        }
        else if (isClosePress == b)
        {
            lastTouchId = -1;
            isClosePress = false;
        }
    }
    public virtual void setBlood()
    {
        // Sets the bar to current over maximum health, so 30 of 120 gives 0.25. It does nothing if
        // there is no current player.
        GameObject curPlayer = EVVERIAPlayerManager.getCurPlayer();

        if (curPlayer != null)
        {
            Player playerScript = (Player)curPlayer.GetComponent("Player");
            int nowHp = playerScript.getCurHealth();
            int totalHp = playerScript.getHealth();
            // Multiplying by 1.0f forces float division. Integer division would give 0 for any
            // health below the maximum.
            BloodProgress.Value = nowHp * 1.0f / (totalHp * 1.0f);

        }
    }
    public virtual void setBloodBottle()
    {
        int BloodPots = ZPlayerPrefs.GetInt("BloodPots");
        // The count label is only refreshed in mode 1, since mode 2 hides the potion panel.
        if (mode == 1)
            bloodNum.Text = Helper.intToStringNormalize(BloodPots);

    }
    public virtual IEnumerator bloodAdd()
    {
        // A potion is used only if a player exists, health is above zero and below the maximum,
        // and the stock is positive. With no player both values stay 0, the test fails, and the
        // null script is never used.
        int BloodPots = ZPlayerPrefs.GetInt("BloodPots");
        GameObject curPlayer = EVVERIAPlayerManager.getCurPlayer();
        Player playerScript = null;
        int health = 0;
        int curHealth = 0;
        if (curPlayer != null)
        {
            playerScript = (Player)curPlayer.GetComponent("Player");
            health = playerScript.getHealth();
            curHealth = playerScript.getCurHealth();
        }
        if (curHealth < health && BloodPots > 0 && curHealth > 0)
        {
            isBloodAdd = true;

            // The stock is saved one lower and health is restored to full at once. The bars below
            // only animate that result.
            ZPlayerPrefs.SetInt("BloodPots", BloodPots - 1);
            playerScript.setCurHealth(health);
            BloodBottleProgress.Value = 0;

            // Each of the 11 steps, 0.05 s apart (about 0.55 s in all), raises the potion bar by
            // 0.1 and the health bar by a tenth of the missing fraction. For example, a bar at 0.4
            // gains 0.06 per step.
            float outBlood = 1 - BloodProgress.Value;
            // The label shows the lowered stock immediately, matching the value just saved.
            bloodNum.Text = Helper.intToStringNormalize(BloodPots - 1);
            for (int i = 0; i <= 10; i++)
            {
                BloodBottleProgress.Value = BloodBottleProgress.Value + 1 * 0.1f;
                BloodProgress.Value = BloodProgress.Value + outBlood / 10;
                yield return new WaitForSeconds(0.05f);
            }
           
            stopBloodTeach();

            isBloodAdd = false;



            // The potion tutorial ends and the refill flag clears before the count is re-read from
            // prefs.
            setBloodBottle();
        }

    }
    public virtual void bulletAdd(float tm)
    {
        // SendMessage calls beginReload with the duration on this same GameObject's components.
        SendMessage("beginReload", tm);
    }
    public virtual void resumeSkill()
    {
        // Ends a cooldown early by clearing the flag and filling the bar. A running skillAdd sees
        // the cleared flag after its next step, breaks out, and sets the bar to 1 again.
        isSkillAdd = false;
        skillProgress.Value = 1f;
    }
    public virtual IEnumerator skillAdd(float time)
    {
        // The cooldown length is truncated to whole seconds, so 9.8 runs for 9 s.
        skillTime = (int)time;
        isSkillAdd = true;
        skillProgress.Value = 0f;
        // There are 19 waits of skillTime/19 s, each adding 0.05, which reaches 0.95. The bar is
        // then set to 1. With 10 s, each step lasts about 0.53 s.
        for (int t = 0; t < 19; t++)
        {
            yield return new WaitForSeconds(skillTime / 19f);
            skillProgress.Value += 0.05f;
            if (!isSkillAdd)
            {
                break;
            }
        }
        skillProgress.Value = 1.0f;
        isSkillAdd = false;
    }
    public virtual void OnApplicationPause()
    {
        // Reads the current flow's name and asks that flow whether enemy creation is enabled. Only
        // the two flow names checked here can return true.
        FlowName flowName = ((Flow)EVVERIAFlowManager.getCurFlow().GetComponent(typeof(Flow))).getFlowName();
        bool isEnemyCreateEnable = false;
        if (flowName == FlowName.BTLCLGFLOW)
            isEnemyCreateEnable = ((BtlClgFlow)EVVERIAFlowManager.getCurFlow().GetComponent(typeof(BtlClgFlow))).getCreateEnemyEnable();
        else if (flowName == FlowName.KILLSHEEPFLOW)
            isEnemyCreateEnable = ((KillSheepFlow)EVVERIAFlowManager.getCurFlow().GetComponent(typeof(KillSheepFlow))).getCreateEnemyEnable();
        // When enemies are being created and no Android confirmation is showing, the battle pauses
        // and a pause menu opens, the same way as the pause button.
        if (isEnemyCreateEnable && !AndroidMessage.isConfirming)
        {
            EVVERIAFlowManager.getCurFlow().SendMessage("battlePause");
            pauseGui = (GameObject)Instantiate(Resources.Load("prefab/gui/other/PauseGui"));
            ((PauseGuiScript)(pauseGui.GetComponent("PauseGuiScript"))).setMode(mode);
            pauseGui.transform.position = new Vector3(0, 0, -400);
        }

    }
    public virtual void setIsStory(bool b)
    {
        // Setting this back to false lets Update resume touch handling after a story ends.
        isStory = b;
    }
        
    public virtual void showBeachStory1()
    {
        // Every story method follows one pattern. It pauses the flow, sets isStory so touch
        // polling stops, creates the story prefab and calls the matching show method. It then
        // places the result at z −400; the methods differ only in which story they show.
        EVVERIAFlowManager.getCurFlow().SendMessage("battlePause");
        isStory = true;
        storyGui = (GameObject)Instantiate(Resources.Load("prefab/gui/other/BattleStoryGui"));
        ((BattleStoryScript)(storyGui.GetComponent("BattleStoryScript"))).showBeachStory1();
        storyGui.transform.position = new Vector3(0, 0, -400);
    }
    public virtual void showBeachStory2()
    {
        EVVERIAFlowManager.getCurFlow().SendMessage("battlePause");
        isStory = true;
        storyGui = (GameObject)Instantiate(Resources.Load("prefab/gui/other/BattleStoryGui"));
        ((BattleStoryScript)(storyGui.GetComponent("BattleStoryScript"))).showBeachStory2();
        storyGui.transform.position = new Vector3(0, 0, -400);
    }
    public virtual void showGrassLandStory1()
    {
        EVVERIAFlowManager.getCurFlow().SendMessage("battlePause");
        isStory = true;
        storyGui = (GameObject)Instantiate(Resources.Load("prefab/gui/other/BattleStoryGui"));
        ((BattleStoryScript)(storyGui.GetComponent("BattleStoryScript"))).showGrassLandStory1();
        storyGui.transform.position = new Vector3(0, 0, -400);
    }
    public virtual void showGrassLandStory2()
    {
        EVVERIAFlowManager.getCurFlow().SendMessage("battlePause");
        isStory = true;
        storyGui = (GameObject)Instantiate(Resources.Load("prefab/gui/other/BattleStoryGui"));
        ((BattleStoryScript)(storyGui.GetComponent("BattleStoryScript"))).showGrassLandStory2();
        storyGui.transform.position = new Vector3(0, 0, -400);
    }
    public virtual void showVolcanoStory1()
    {
        EVVERIAFlowManager.getCurFlow().SendMessage("battlePause");
        isStory = true;
        storyGui = (GameObject)Instantiate(Resources.Load("prefab/gui/other/BattleStoryGui"));
        ((BattleStoryScript)(storyGui.GetComponent("BattleStoryScript"))).showVolcanoStory1();
        storyGui.transform.position = new Vector3(0, 0, -400);
    }
    public virtual void showVolcanoStory2()
    {
        EVVERIAFlowManager.getCurFlow().SendMessage("battlePause");
        isStory = true;
        storyGui = (GameObject)Instantiate(Resources.Load("prefab/gui/other/BattleStoryGui"));
        ((BattleStoryScript)(storyGui.GetComponent("BattleStoryScript"))).showVolcanoStory2();
        storyGui.transform.position = new Vector3(0, 0, -400);
    }
    public virtual void showDesertStory1()
    {
        EVVERIAFlowManager.getCurFlow().SendMessage("battlePause");
        isStory = true;
        storyGui = (GameObject)Instantiate(Resources.Load("prefab/gui/other/BattleStoryGui"));
        ((BattleStoryScript)(storyGui.GetComponent("BattleStoryScript"))).showDesertStory1();
        storyGui.transform.position = new Vector3(0, 0, -400);
    }
    public virtual void showDesertStory2()
    {
        EVVERIAFlowManager.getCurFlow().SendMessage("battlePause");
        isStory = true;
        storyGui = (GameObject)Instantiate(Resources.Load("prefab/gui/other/BattleStoryGui"));
        ((BattleStoryScript)(storyGui.GetComponent("BattleStoryScript"))).showDesertStory2();
        storyGui.transform.position = new Vector3(0, 0, -400);
    }
    public virtual void showSnowbergStory1()
    {
        EVVERIAFlowManager.getCurFlow().SendMessage("battlePause");
        isStory = true;
        storyGui = (GameObject)Instantiate(Resources.Load("prefab/gui/other/BattleStoryGui"));
        ((BattleStoryScript)(storyGui.GetComponent("BattleStoryScript"))).showSnowbergStory1();
        storyGui.transform.position = new Vector3(0, 0, -400);
    }
    public virtual void showSnowbergStory2()
    {
        EVVERIAFlowManager.getCurFlow().SendMessage("battlePause");
        isStory = true;
        storyGui = (GameObject)Instantiate(Resources.Load("prefab/gui/other/BattleStoryGui"));
        ((BattleStoryScript)(storyGui.GetComponent("BattleStoryScript"))).showSnowbergStory2();
        storyGui.transform.position = new Vector3(0, 0, -400);
    }
    public virtual void showMoonStory1()
    {
        EVVERIAFlowManager.getCurFlow().SendMessage("battlePause");
        isStory = true;
        storyGui = (GameObject)Instantiate(Resources.Load("prefab/gui/other/BattleStoryGui"));
        ((BattleStoryScript)(storyGui.GetComponent("BattleStoryScript"))).showMoonStory1();
        storyGui.transform.position = new Vector3(0, 0, -400);
    }
    public virtual void showMoonStory2()
    {
        EVVERIAFlowManager.getCurFlow().SendMessage("battlePause");
        isStory = true;
        storyGui = (GameObject)Instantiate(Resources.Load("prefab/gui/other/BattleStoryGui"));
        ((BattleStoryScript)(storyGui.GetComponent("BattleStoryScript"))).showMoonStory2();
        storyGui.transform.position = new Vector3(0, 0, -400);
    }


    public virtual IEnumerator showWarnig()
    {
        // Toggles the warning panel every 0.2 s for four flashes, about 1.6 s in all, and ends
        // with it hidden.
        warningPanel.gameObject.SetActiveRecursively(true);
        yield return new WaitForSeconds(0.2f);
        warningPanel.gameObject.SetActiveRecursively(false);
        yield return new WaitForSeconds(0.2f);
        warningPanel.gameObject.SetActiveRecursively(true);
        yield return new WaitForSeconds(0.2f);
        warningPanel.gameObject.SetActiveRecursively(false);
        yield return new WaitForSeconds(0.2f);
        warningPanel.gameObject.SetActiveRecursively(true);
        yield return new WaitForSeconds(0.2f);
        warningPanel.gameObject.SetActiveRecursively(false);
        yield return new WaitForSeconds(0.2f);
        warningPanel.gameObject.SetActiveRecursively(true);
        yield return new WaitForSeconds(0.2f);
        warningPanel.gameObject.SetActiveRecursively(false);
    }

    public virtual IEnumerator CancelConfirm()
    {
        // Shows the second fixed message through showFirstConfirm(1). If no result screen exists,
        // it waits 0.1 s and sends showResult to the object registered as BATTLEGUI.
        showFirstConfirm(1);
        if (resultGui == null)
        {
            GameObject btlGui = null;
            btlGui = EVVERIAGuiManager.getGui(GuiName.BATTLEGUI);
            yield return new WaitForSeconds(0.1f);
            btlGui.SendMessage("showResult");
        }
    }
    public virtual IEnumerator SureConfirm()
    {
        // Shows the first fixed message, then follows the same gold check, recovery, gold
        // deduction, label refresh, Yanzheng flag and resume as the revive button's release.
        // Without enough gold it opens the store with argument 2.
        showFirstConfirm(0);
        if (ZPlayerPrefs.GetFloat("Gold") >= resurrectGoldNum)
        {
            Debug.Log("SureConfirm!");
            yield return new WaitForSeconds(0.2f);
            EVVERIAPlayerManager.getCurPlayer().SendMessage("recover");
            setBlood();
            ZPlayerPrefs.SetFloat("Gold", ZPlayerPrefs.GetFloat("Gold") - resurrectGoldNum);
            setCoin(ZPlayerPrefs.GetFloat("Gold"));
            if(ZPlayerPrefs.GetInt("Yanzheng")==0)
                ZPlayerPrefs.SetInt("Yanzheng", 1);
            EVVERIAFlowManager.getCurFlow().SendMessage("battleResume");
        }
        else
        {
            yield return new WaitForSeconds(0.2f);
            EVVERIAFlowManager.getCurFlow().SendMessage("createStoreGui", 2);
        }
    }

    public virtual void Main(){}
}
