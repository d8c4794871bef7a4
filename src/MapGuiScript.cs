/*
 * Drives a touch-screen map chooser. Awake converts hard-coded layout rects to the current screen,
 * finds the panels and controls by scene object name, sizes them, and lets init show lock, name,
 * cage, help and new icons from ZPlayerPrefs flags. While isActive is true, each Update scrolls
 * two tip labels and starts ButtonAction, which raycasts the first touch. Began marks a map in
 * pressMap, Moved off it cancels, and Ended on the same map sets selectMap, relights its bound and
 * sends showPopBox after 0.1 s. Coroutines bounce icons and fade bounds until shared flags change,
 * and FixedUpdate rechecks the sheep timer.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MapGuiScript : MonoBehaviour 
{
	//Panel.
	private UIPanel mainPanel;
	private UIPanel backPanel;	
	
	/// <summary>
	/// Both start at the origin; matchScreen replaces them with screen-matched values, and
	/// setPanelPosition writes them onto the two panels' transforms.
	/// </summary>
	private Vector3 mainPanelPosition = new Vector3(0f, 0f ,0f);
	private Vector3 backPanelPosition = new Vector3(0f, 0f ,0f);
	
	/// <summary>
	/// Filled by getPanel. Of these, only sheepPanel is used later: init hides it and all its
	/// children when ShowSheepPanel is 0.
	/// </summary>
	private UIPanel beachPanel;
	private UIPanel desertPanel;
	private UIPanel grassPanel;
	private UIPanel moonPanel;
	private UIPanel snowPanel;
	private UIPanel volcanoPanel;
	private UIPanel sheepPanel;
	
	/// <summary>
	/// Filled by getPanel from the scene objects whose names end in ImgPanel.
	/// </summary>
	private UIPanel beachImgPanel;
	private UIPanel desertImgPanel;
	private UIPanel grassImgPanel;
	private UIPanel moonImgPanel;
	private UIPanel snowImgPanel;
	private UIPanel volcanoImgPanel;
	private UIPanel sheepImgPanel;
	
	//UI Component.
	private UIButton background;
	private UIButton mapTitle;
	private UIButton backBt;
	
	//Map button.
	private UIButton beachBound;
	private UIButton beachImg;
	private UIButton beachLock;
	private UIButton beachName;
	private UIButton beachCage;
	private UIButton beachHelp;
	
	private UIButton desertBound;
	private UIButton desertImg;
	private UIButton desertLock;
	private UIButton desertName;
	private UIButton desertCage;
	private UIButton desertHelp;
	private UIButton desertNew;
	
	private UIButton grassBound;
	private UIButton grassImg;
	private UIButton grassLock;
	private UIButton grassName;
	private UIButton grassCage;
	private UIButton grassHelp;
	private UIButton grassNew;
	
	private UIButton moonBound;
	private UIButton moonImg;
	private UIButton moonLock;
	private UIButton moonName;
	private UIButton moonNew;

	
	private UIButton snowBound;
	private UIButton snowImg;
	private UIButton snowLock;
	private UIButton snowName;
	private UIButton snowNew;
	
	private UIButton volcanoBound;
	private UIButton volcanoImg;
	private UIButton volcanoLock;
	private UIButton volcanoName;
	private UIButton volcanoCage;
	private UIButton volcanoHelp;
	private UIButton volcanoNew;
	
	/// <summary>
	/// setSheepState shows either sheepAlarm or sheepMark, depending on KillSheepFreePlay;
	/// ButtonAction treats all five sheep controls as one map.
	/// </summary>
	private UIButton sheepBound;
	private UIButton sheepImg;
	private UIButton sheepAlarm;
	private UIButton sheepMark;
	private UIButton sheepName;
	
	private UIButton storeBt;
	
	private UIButton tipsFrame;
	private SpriteText tips1;
	private SpriteText tips2;
	
	//Size & position.
	private Rect backgroundRt = new Rect(0f,0f,960f,640f);
	private Rect mapTitleRt = new Rect(475f, 25f, 261f, 47f);
	private Rect backBtRt = new Rect(802f, 0f, 159f, 89f);

	/// <summary>
	/// For each map the Bound and Img rects are identical, so the frame lies exactly over the
	/// picture.
	/// </summary>
	private Rect beachBoundRt = new Rect(387f,90f,423f,266f);
	private Rect beachImgRt = new Rect(387f,90f,423f,266f);
	private Rect beachLockRt = new Rect(560f,130f,86f,107f);
	private Rect beachNameRt = new Rect(612f, 215f, 182f, 60f);
	private Rect beachCageRt = new Rect(606f, 133f, 128f, 122f); 
	private Rect beachHelpRt = new Rect(627f, 71f, 122f, 76f);
	
	private Rect desertBoundRt = new Rect(0f,185f,322f,292f);
	private Rect desertImgRt = new Rect(0f,185f,322f,292f);
	private Rect desertLockRt = new Rect(70f,250f,86f,107f);
	private Rect desertNameRt = new Rect(136f,325f,196f,60f);
	private Rect desertCageRt = new Rect(132f,244f,128f,122f);
	private Rect desertHelpRt = new Rect(167f,183f,122f,76f);
	private Rect desertNewRt = new Rect(191f,278f,62f,28f);
	
	private Rect grassBoundRt = new Rect(0f,371f,531f,269f);
	private Rect grassImgRt = new Rect(0f,371f,531f,269f);
	private Rect grassLockRt = new Rect(210f,500f,86f,107f);
	private Rect grassNameRt = new Rect(248f,563f,172f,60f);
	private Rect grassCageRt = new Rect(246f,483f,128f,122f);
	private Rect grassHelpRt = new Rect(268f,422f,122f,76f);
	private Rect grassNewRt = new Rect(230f, 520f, 62f, 28f);
	
	private Rect moonBoundRt = new Rect(687,0f,273,208f);
	private Rect moonImgRt = new Rect(687,0f,273,208f);
	private Rect moonLockRt = new Rect(780,20f,86,107f);
	private Rect moonNameRt = new Rect(840f, 100f, 182f, 60f);
	private Rect moonNewRt = new Rect(893, 95f, 62, 28f);
	
	private Rect snowBoundRt = new Rect(479f,384f,427f,256f);
	private Rect snowImgRt = new Rect(479f,384f,427f,256f);
	private Rect snowLockRt = new Rect(660f,490f,86f,107f);
	private Rect snowNameRt = new Rect(680f, 550f, 172f, 60f);
	private Rect snowNewRt = new Rect(727f, 506f, 62f, 28f);
	
	private Rect volcanoBoundRt = new Rect(0f,51f,439f,197f);
	private Rect volcanoImgRt = new Rect(0f,51f,439f,197f);
	private Rect volcanoLockRt = new Rect(150f,80f,86f,107f);
	private Rect volcanoNameRt = new Rect(226f,165f,168f,60f);
	private Rect volcanoCageRt = new Rect(220f,86f,128f,122f);
	private Rect volcanoHelpRt = new Rect(248f,35f,122f,76f);
	private Rect volcanoNewRt = new Rect(264f,117f,62f,28f);
	
	private Rect sheepBoundRt = new Rect(415f,302f,118f,133f);
	private Rect sheepImgRt = new Rect(415f,302f,118f,133f);
	private Rect sheepAlarmRt = new Rect(477f,264f,56f,53f);
	private Rect sheepMarkRt = new Rect(477f,264f,30f,48f);
	private Rect sheepNameRt = new Rect(477f,420f,142f,60f);
	
	/// <summary>
	/// The store button has its own rect and is one of the touch targets ButtonAction checks.
	/// </summary>
	private Rect storeBtRt = new Rect(756f,434f,205f,207f);
	
	/// <summary>
	/// The tip strip spans the full 960 width along the bottom 56 units; its rect is scaled in
	/// matchScreen like the others.
	/// </summary>
	private Rect tipsFrameRt = new Rect(0f,584f,960f,56f);
	/// <summary>
	/// Only tipsStartVt is read, by setControlSize. scrolltips resets labels with the same 785, 600
	/// written as literals.
	/// </summary>
	private Vector2 tipsStartVt = new Vector2(785f, 600f);
	private Vector2 tipsEndVt = new Vector2(0f, 600f);

	//Size match.
	private float widthRate = 0;
	private float heightRate = 0;
	
	/// <summary>
	/// Gates both Update and FixedUpdate. ButtonAction clears it after a completed map selection,
	/// and only setActive sets it back.
	/// </summary>
	private bool isActive = true;
	/// <summary>
	/// alarmShake loops while this is true and markShake loops while it is false, so flipping it
	/// ends one of the two loops at its next check.
	/// </summary>
	private bool isShake = false;
	/// <summary>
	/// init sets this when any unlocked map still has its Cage and Help shown. All four helpShake
	/// coroutines read the same flag, so either all of them loop or all of them end at once.
	/// </summary>
	private bool isHelpShake = false;
	private bool isBoundLighting = false;
	/// <summary>
	/// Example: the first boundLighting call takes number 1 and a later call takes 2. When the
	/// first loop next checks, 1 is not 2, so it exits.
	/// </summary>
	private int boundLightingNum = 0;
	
	/// <summary>
	/// Holds 20 tips. setControlSize puts entries 0 and 1 on the two labels, and scrolltips
	/// continues from tipsIndex, wrapping at the literal 20, so a changed count must also change
	/// that literal.
	/// </summary>
	private ArrayList tipsArr = new ArrayList(new object[]{"杀掉大羊你将获得一堆金条。","被大羊碰一下就会结束游戏，要当心。","看到头像下的图标了吗？那是你解救同伴的条件。","每个角色的武器都有三种级别和外形。","杰西卡的武器能够穿透敌人进行攻击。",
															"每打败十波敌人，你都能得到一个奖励宝箱。","撒旦背上的翅膀可不仅仅是装饰。","战斗中经常注意补充自己的生命。","幽灵的速度很快！",
															"不要靠近金甲虫，否则你会被它们炸伤！","克拉克可以打飞一排的敌人！","使用技能可以让你更快速的消灭敌人。","阿尔洛伊是个很厉害的司令官！",
															"有些敌人会因为惧怕你而逃跑，追上去消灭它们！","有时候故意受伤也是一种强力反击的手段。","注意那些魔法骷髅！就算离它再远也会受伤！",
															"打死敌人会掉落金币和各种各样的道具。","跑起来，不要被包围了！","时时刻刻注意武器的升级，你将消灭更多的敌人！","打败足够的敌人你就可以开启新的地图。"
															});
	
	/// <summary>
	/// Starts true so the first setSheepState starts one shake coroutine. It is then cleared and is
	/// only set again when detectSheepTime grants free play, so each state change starts one
	/// coroutine instead of one per FixedUpdate.
	/// </summary>
	private bool beginShake = true;
	
	//Tips show.
	private int tipsIndex = 2;
	/// <summary>
	/// Which label leads the scroll: 1 means tips1 and 2 means tips2. It flips each time the
	/// leading label is refilled.
	/// </summary>
	private int curTipLabel = 1;
	
	/// <summary>
	/// Name of the map a touch began on, or empty when no press is pending. A Began touch only
	/// records a map when this is empty, so at most one press is pending at a time.
	/// </summary>
	private string pressMap = string.Empty;

	/// <summary>
	/// Set when a touch begins on the store button. It is cleared when the touch moves onto another
	/// collider, and Ended opens the store only while it is still set.
	/// </summary>
	private bool isStorePressed = false;
	
	/// <summary>
	/// The map whose bound is lit. init sets it to the most advanced unlocked map, Ended sets it to
	/// the chosen map, and pressMapAction reads it.
	/// </summary>
	private string selectMap = string.Empty;
		
	//Set the screen size matching size.
	public virtual void matchScreen()
	{		
		// Example: with a reference width of 960 and a 1920-pixel screen, widthRate is 2, so
		// scrolltips' left limit becomes -960.
		widthRate = Screen.width/GameData.SCREENWIDTH;	
		heightRate = Screen.height/GameData.SCREENHEIGHT;

		//Panel.
		mainPanelPosition = EZGUIHelper.matchScreen_PanelVector(mainPanelPosition);
		backPanelPosition = EZGUIHelper.matchScreen_PanelVector(backPanelPosition);

		// Each rect is read and written in place. Calling matchScreen again would feed already
		// converted rects back in, so Awake calls it once, before setControlSize uses them.
		backgroundRt = EZGUIHelper.matchScreen_ControlRect(backgroundRt);
		mapTitleRt = EZGUIHelper.matchScreen_ControlRect(mapTitleRt);
		backBtRt = EZGUIHelper.matchScreen_ControlRect(backBtRt);
		
		beachBoundRt = EZGUIHelper.matchScreen_ControlRect(beachBoundRt);
		beachImgRt = EZGUIHelper.matchScreen_ControlRect(beachImgRt);
		beachLockRt = EZGUIHelper.matchScreen_ControlRect(beachLockRt);
		beachNameRt = EZGUIHelper.matchScreen_ControlRect(beachNameRt);
		beachCageRt = EZGUIHelper.matchScreen_ControlRect(beachCageRt);
		beachHelpRt = EZGUIHelper.matchScreen_ControlRect(beachHelpRt);
		
		grassBoundRt = EZGUIHelper.matchScreen_ControlRect(grassBoundRt);
		grassImgRt = EZGUIHelper.matchScreen_ControlRect(grassImgRt);
		grassLockRt = EZGUIHelper.matchScreen_ControlRect(grassLockRt);
		grassNameRt = EZGUIHelper.matchScreen_ControlRect(grassNameRt);
		grassCageRt = EZGUIHelper.matchScreen_ControlRect(grassCageRt);
		grassHelpRt = EZGUIHelper.matchScreen_ControlRect(grassHelpRt);
		grassNewRt = EZGUIHelper.matchScreen_ControlRect(grassNewRt);
		
		moonBoundRt = EZGUIHelper.matchScreen_ControlRect(moonBoundRt);
		moonImgRt = EZGUIHelper.matchScreen_ControlRect(moonImgRt);
		moonLockRt = EZGUIHelper.matchScreen_ControlRect(moonLockRt);
		moonNameRt = EZGUIHelper.matchScreen_ControlRect(moonNameRt);
		moonNewRt = EZGUIHelper.matchScreen_ControlRect(moonNewRt);
		
		snowBoundRt = EZGUIHelper.matchScreen_ControlRect(snowBoundRt);
		snowImgRt = EZGUIHelper.matchScreen_ControlRect(snowImgRt);
		snowLockRt = EZGUIHelper.matchScreen_ControlRect(snowLockRt);
		snowNameRt = EZGUIHelper.matchScreen_ControlRect(snowNameRt);
		snowNewRt = EZGUIHelper.matchScreen_ControlRect(snowNewRt);
		
		volcanoBoundRt = EZGUIHelper.matchScreen_ControlRect(volcanoBoundRt);
		volcanoImgRt = EZGUIHelper.matchScreen_ControlRect(volcanoImgRt);
		volcanoLockRt = EZGUIHelper.matchScreen_ControlRect(volcanoLockRt);
		volcanoNameRt = EZGUIHelper.matchScreen_ControlRect(volcanoNameRt);
		volcanoCageRt = EZGUIHelper.matchScreen_ControlRect(volcanoCageRt);
		volcanoHelpRt = EZGUIHelper.matchScreen_ControlRect(volcanoHelpRt);
		volcanoNewRt = EZGUIHelper.matchScreen_ControlRect(volcanoNewRt);

		desertBoundRt = EZGUIHelper.matchScreen_ControlRect(desertBoundRt);
		desertImgRt = EZGUIHelper.matchScreen_ControlRect(desertImgRt);
		desertLockRt = EZGUIHelper.matchScreen_ControlRect(desertLockRt);
		desertNameRt = EZGUIHelper.matchScreen_ControlRect(desertNameRt);
		desertCageRt = EZGUIHelper.matchScreen_ControlRect(desertCageRt);
		desertHelpRt = EZGUIHelper.matchScreen_ControlRect(desertHelpRt);
		desertNewRt = EZGUIHelper.matchScreen_ControlRect(desertNewRt);
		
		sheepBoundRt = EZGUIHelper.matchScreen_ControlRect(sheepBoundRt);
		sheepImgRt = EZGUIHelper.matchScreen_ControlRect(sheepImgRt);
		sheepAlarmRt = EZGUIHelper.matchScreen_ControlRect(sheepAlarmRt);
		sheepMarkRt = EZGUIHelper.matchScreen_ControlRect(sheepMarkRt);
		sheepNameRt = EZGUIHelper.matchScreen_ControlRect(sheepNameRt);
		
		storeBtRt = EZGUIHelper.matchScreen_ControlRect(storeBtRt);
		
		tipsFrameRt = EZGUIHelper.matchScreen_ControlRect(tipsFrameRt);
	
	}
	
	//Get the panel component on the scene.
	public virtual void getPanel()
	{
		// GameObject.Find returns only active objects, and a missing one makes the chained
		// GetComponent throw a NullReferenceException. Each of these names must therefore exist
		// and be active in the scene when Awake runs, before init hides anything.
		mainPanel = (UIPanel)GameObject.Find("MapMain").GetComponent(typeof(UIPanel));
		backPanel = (UIPanel)GameObject.Find("MapBackPanel").GetComponent(typeof(UIPanel));
		beachPanel = (UIPanel)GameObject.Find("BeachPanel").GetComponent(typeof(UIPanel));
		desertPanel = (UIPanel)GameObject.Find("DesertPanel").GetComponent(typeof(UIPanel));
		grassPanel = (UIPanel)GameObject.Find("GrasslandPanel").GetComponent(typeof(UIPanel));
		moonPanel = (UIPanel)GameObject.Find("MoonPanel").GetComponent(typeof(UIPanel));
		snowPanel = (UIPanel)GameObject.Find("SnowPanel").GetComponent(typeof(UIPanel));
		volcanoPanel = (UIPanel)GameObject.Find("VolcanoPanel").GetComponent(typeof(UIPanel));
		sheepPanel = (UIPanel)GameObject.Find("SheepPanel").GetComponent(typeof(UIPanel));
		
		beachImgPanel = (UIPanel)GameObject.Find("BeachImgPanel").GetComponent(typeof(UIPanel));
		desertImgPanel = (UIPanel)GameObject.Find("DesertImgPanel").GetComponent(typeof(UIPanel));
		grassImgPanel = (UIPanel)GameObject.Find("GrasslandImgPanel").GetComponent(typeof(UIPanel));
		moonImgPanel = (UIPanel)GameObject.Find("MoonImgPanel").GetComponent(typeof(UIPanel));
		snowImgPanel = (UIPanel)GameObject.Find("SnowImgPanel").GetComponent(typeof(UIPanel));
		volcanoImgPanel = (UIPanel)GameObject.Find("VolcanoImgPanel").GetComponent(typeof(UIPanel));
		sheepImgPanel = (UIPanel)GameObject.Find("SheepImgPanel").GetComponent(typeof(UIPanel));
	}
	
	//Ge the UI component which put on EZGUI.
	public virtual void getControl()
	{
		// Every control is looked up by its exact scene name and cast to UIButton, or to
		// SpriteText for the two tip labels. The name strings must match the scene.
		background = (UIButton)GameObject.Find("MapBackground").GetComponent(typeof(UIButton));	
		mapTitle = (UIButton)GameObject.Find("MapTitle").GetComponent(typeof(UIButton));
		backBt = (UIButton)GameObject.Find("MapBackButton").GetComponent(typeof(UIButton));	
		
		beachBound = (UIButton)GameObject.Find("BeachBound").GetComponent(typeof(UIButton));	
		beachImg = (UIButton)GameObject.Find("BeachImg").GetComponent(typeof(UIButton));	
		beachLock = (UIButton)GameObject.Find("BeachLock").GetComponent(typeof(UIButton));	
		beachName = (UIButton)GameObject.Find("BeachName").GetComponent(typeof(UIButton));
		beachCage = (UIButton)GameObject.Find("BeachCage").GetComponent(typeof(UIButton));
		beachHelp = (UIButton)GameObject.Find("BeachHelp").GetComponent(typeof(UIButton));
		// grassNew is fetched here with the beach group, and setControlSize sizes it in the beach
		// block as well.
		grassNew = (UIButton)GameObject.Find("GrasslandNew").GetComponent(typeof(UIButton));
		
		desertBound = (UIButton)GameObject.Find("DesertBound").GetComponent(typeof(UIButton));	
		desertImg = (UIButton)GameObject.Find("DesertImg").GetComponent(typeof(UIButton));	
		desertLock = (UIButton)GameObject.Find("DesertLock").GetComponent(typeof(UIButton));	
		desertName = (UIButton)GameObject.Find("DesertName").GetComponent(typeof(UIButton));
		desertCage = (UIButton)GameObject.Find("DesertCage").GetComponent(typeof(UIButton));
		desertHelp = (UIButton)GameObject.Find("DesertHelp").GetComponent(typeof(UIButton));
		desertNew = (UIButton)GameObject.Find("DesertNew").GetComponent(typeof(UIButton));

		grassBound = (UIButton)GameObject.Find("GrasslandBound").GetComponent(typeof(UIButton));	
		grassImg = (UIButton)GameObject.Find("GrasslandImg").GetComponent(typeof(UIButton));	
		grassLock = (UIButton)GameObject.Find("GrasslandLock").GetComponent(typeof(UIButton));	
		grassName = (UIButton)GameObject.Find("GrasslandName").GetComponent(typeof(UIButton));	
		grassCage = (UIButton)GameObject.Find("GrassCage").GetComponent(typeof(UIButton));	
		grassHelp = (UIButton)GameObject.Find("GrassHelp").GetComponent(typeof(UIButton));		

		moonBound = (UIButton)GameObject.Find("MoonBound").GetComponent(typeof(UIButton));	
		moonImg = (UIButton)GameObject.Find("MoonImg").GetComponent(typeof(UIButton));	
		moonLock = (UIButton)GameObject.Find("MoonLock").GetComponent(typeof(UIButton));	
		moonName = (UIButton)GameObject.Find("MoonName").GetComponent(typeof(UIButton));
		moonNew = (UIButton)GameObject.Find("MoonNew").GetComponent(typeof(UIButton));
		
		snowBound = (UIButton)GameObject.Find("SnowBound").GetComponent(typeof(UIButton));	
		snowImg = (UIButton)GameObject.Find("SnowImg").GetComponent(typeof(UIButton));	
		snowLock = (UIButton)GameObject.Find("SnowLock").GetComponent(typeof(UIButton));	
		snowName = (UIButton)GameObject.Find("SnowName").GetComponent(typeof(UIButton));
		snowNew = (UIButton)GameObject.Find("SnowNew").GetComponent(typeof(UIButton));
		
		volcanoBound = (UIButton)GameObject.Find("VolcanoBound").GetComponent(typeof(UIButton));	
		volcanoImg = (UIButton)GameObject.Find("VolcanoImg").GetComponent(typeof(UIButton));	
		volcanoLock = (UIButton)GameObject.Find("VolcanoLock").GetComponent(typeof(UIButton));	
		volcanoName = (UIButton)GameObject.Find("VolcanoName").GetComponent(typeof(UIButton));
		volcanoCage = (UIButton)GameObject.Find("VolcanoCage").GetComponent(typeof(UIButton));
		volcanoHelp = (UIButton)GameObject.Find("VolcanoHelp").GetComponent(typeof(UIButton));
		volcanoNew = (UIButton)GameObject.Find("VolcanoNew").GetComponent(typeof(UIButton));
		
		sheepBound = (UIButton)GameObject.Find("SheepBound").GetComponent(typeof(UIButton));	
		sheepImg = (UIButton)GameObject.Find("SheepImg").GetComponent(typeof(UIButton));	
		sheepAlarm = (UIButton)GameObject.Find("SheepAlarm").GetComponent(typeof(UIButton));	
		sheepMark = (UIButton)GameObject.Find("SheepMark").GetComponent(typeof(UIButton));	
		sheepName = (UIButton)GameObject.Find("SheepName").GetComponent(typeof(UIButton));	
		storeBt = (UIButton)GameObject.Find("MapStoreBt").GetComponent(typeof(UIButton));
		
		tipsFrame = (UIButton)GameObject.Find("MapTips").GetComponent(typeof(UIButton));
		tips1 = (SpriteText)GameObject.Find("MapTipsConent1").GetComponent(typeof(SpriteText));
		tips2 = (SpriteText)GameObject.Find("MapTipsConent2").GetComponent(typeof(SpriteText));
	}

	//Set the panel position matching the current screen.
	public virtual void setPanelPosition()
	{
		// Needs getPanel to have filled the panels and matchScreen to have converted the
		// positions; Awake calls them in that order.
		mainPanel.transform.localPosition = mainPanelPosition;
		backPanel.transform.localPosition = backPanelPosition;
	}
	
	//Set the control size matching the current screen.
	public virtual void setControlSize()
	{
		// Each control gets its screen-matched rect. The third argument differs per control, and
		// within each map it rises from Img to Bound to Lock and Name, then Cage, Help and New.
		// For beach that is 1.4, 1.5, 1.6, 1.6, 1.61 and 1.7.
		EZGUIHelper.resizeControl_Relative(backgroundRt, background, 0f);
		EZGUIHelper.resizeControl_Relative(mapTitleRt, mapTitle, 0.1f);
		EZGUIHelper.resizeControl_Relative(backBtRt, backBt, 2.3f);
		
		EZGUIHelper.resizeControl_Relative(beachBoundRt, beachBound, 1.5f);
		EZGUIHelper.resizeControl_Relative(beachImgRt, beachImg, 1.4f);
		EZGUIHelper.resizeControl_Relative(beachLockRt, beachLock, 1.6f);
		EZGUIHelper.resizeControl_Relative(beachNameRt, beachName, 1.6f);
		EZGUIHelper.resizeControl_Relative(beachCageRt, beachCage, 1.61f);
		EZGUIHelper.resizeControl_Relative(beachHelpRt, beachHelp, 1.7f);
		EZGUIHelper.resizeControl_Relative(grassNewRt, grassNew, 1.8f);
		// After the rect is applied, each Lock's transform is scaled to 0.7 in all three axes; the
		// five map blocks below do the same.
		beachLock.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
		
		EZGUIHelper.resizeControl_Relative(desertBoundRt, desertBound, 1.5f);
		EZGUIHelper.resizeControl_Relative(desertImgRt, desertImg, 1.4f);
		EZGUIHelper.resizeControl_Relative(desertLockRt, desertLock, 1.6f);
		EZGUIHelper.resizeControl_Relative(desertNameRt, desertName, 1.6f);
		EZGUIHelper.resizeControl_Relative(desertCageRt, desertCage, 1.61f);
		EZGUIHelper.resizeControl_Relative(desertHelpRt, desertHelp, 1.7f);
		EZGUIHelper.resizeControl_Relative(desertNewRt, desertNew, 1.8f);
		desertLock.transform.localScale = new Vector3(0.7f,0.7f,0.7f);

		// The grass block uses lower third arguments, from 0.5 to 0.71, except grassHelp at 1.8.
		EZGUIHelper.resizeControl_Relative(grassBoundRt, grassBound, 0.6f);
		EZGUIHelper.resizeControl_Relative(grassImgRt, grassImg, 0.5f);
		EZGUIHelper.resizeControl_Relative(grassLockRt, grassLock, 0.7f);
		EZGUIHelper.resizeControl_Relative(grassNameRt, grassName, 0.7f);
		EZGUIHelper.resizeControl_Relative(grassCageRt, grassCage, 0.71f);
		EZGUIHelper.resizeControl_Relative(grassHelpRt, grassHelp, 1.8f);
		grassLock.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
		
		EZGUIHelper.resizeControl_Relative(moonBoundRt, moonBound, 2f);
		EZGUIHelper.resizeControl_Relative(moonImgRt, moonImg, 1.9f);
		EZGUIHelper.resizeControl_Relative(moonLockRt, moonLock, 2.1f);
		EZGUIHelper.resizeControl_Relative(moonNameRt, moonName, 2.1f);
		EZGUIHelper.resizeControl_Relative(moonNewRt, moonNew, 2.2f);
		moonLock.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
		
		// Snow uses the lowest values in this method, from 0.1 to 0.4.
		EZGUIHelper.resizeControl_Relative(snowBoundRt, snowBound, 0.2f);
		EZGUIHelper.resizeControl_Relative(snowImgRt, snowImg, 0.1f);
		EZGUIHelper.resizeControl_Relative(snowLockRt, snowLock, 0.3f);
		EZGUIHelper.resizeControl_Relative(snowNameRt, snowName, 0.3f);
		EZGUIHelper.resizeControl_Relative(snowNewRt, snowNew, 0.4f);
		snowLock.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
		
		EZGUIHelper.resizeControl_Relative(volcanoBoundRt, volcanoBound, 1f);
		EZGUIHelper.resizeControl_Relative(volcanoImgRt, volcanoImg, 0.9f);
		EZGUIHelper.resizeControl_Relative(volcanoLockRt, volcanoLock, 1.1f);
		EZGUIHelper.resizeControl_Relative(volcanoNameRt, volcanoName, 1.1f);
		EZGUIHelper.resizeControl_Relative(volcanoCageRt, volcanoCage, 1.11f);
		EZGUIHelper.resizeControl_Relative(volcanoHelpRt, volcanoHelp, 1.2f);
		EZGUIHelper.resizeControl_Relative(volcanoNewRt, volcanoNew, 1.3f);
		volcanoLock.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
		
		// tipsFrame is sized in the sheep block with the same 2.1 as the sheep lock, name and
		// mark.
		EZGUIHelper.resizeControl_Relative(sheepBoundRt, sheepBound, 2f);
		EZGUIHelper.resizeControl_Relative(sheepImgRt, sheepImg, 1.9f);
		EZGUIHelper.resizeControl_Relative(sheepAlarmRt, sheepAlarm, 2.1f);
		EZGUIHelper.resizeControl_Relative(sheepMarkRt, sheepMark, 2.1f);
		EZGUIHelper.resizeControl_Relative(sheepNameRt, sheepName, 2.1f);
		EZGUIHelper.resizeControl_Relative(tipsFrameRt, tipsFrame, 2.1f);
		
		EZGUIHelper.resizeControl_Relative(storeBtRt, storeBt, 2.3f);

		// Both labels start at the same point with the same size arguments, holding tips 0 and 1.
		// scrolltips moves only the leading label until it has moved far enough.
		EZGUIHelper.resizeLabel(tipsStartVt, tips1, 35, 2.2f);
		tips1.text = tipsArr[0] as string;
		
		EZGUIHelper.resizeLabel(tipsStartVt, tips2, 35, 2.2f);
		tips2.text = tipsArr[1] as string;
	}
	
	public virtual void Awake()
	{
		// Order matters. Rects must be converted before they are applied, panels and controls must
		// be found before they are positioned or sized, and init must run last because it reads
		// and hides those controls.
		matchScreen();
		getPanel();
		getControl();
		setPanelPosition();
		setControlSize();
		
		init();
	}
	
	public virtual void Start()
	{
	}
	
	//Set the initial state of the UI components.
	public virtual void init()
	{

		// All bounds start hidden. The bound picked at the end of init is shown again by
		// boundLighting, which activates it.
		beachBound.gameObject.active = false;
		desertBound.gameObject.active = false;
		grassBound.gameObject.active = false;
		moonBound.gameObject.active = false;
		snowBound.gameObject.active = false;
		volcanoBound.gameObject.active = false;
		sheepBound.gameObject.active = false;
		
		// A key value of 0 means locked. Locked grassland shows only its lock and a darkened
		// image. Unlocked grassland shows its name, and also its cage and help while IceUnlock is
		// 0.
		if(ZPlayerPrefs.GetInt("GrasslandUnlock") == 0)
		{
			grassLock.gameObject.active = true;
			grassName.gameObject.active = false;
			grassCage.gameObject.active = false;
			grassHelp.gameObject.active = false;
			grassImg.SetColor(new Color(0f,0f,0f,0.5f));
		}
		else
		{
			grassLock.gameObject.active = false;
			grassName.gameObject.active = true;

			if(ZPlayerPrefs.GetInt("IceUnlock") == 0)
			{
				grassCage.gameObject.active = true;
				grassHelp.gameObject.active = true;
				// Any map reaching this state turns on the shared help bounce for all four help
				// icons.
				isHelpShake = true;
			}
			else
			{
				grassCage.gameObject.active = false;
				grassHelp.gameObject.active = false;
			}
		}
		
		// Same rule for volcano, with TherockUnlock deciding whether the cage and help show once
		// it is unlocked.
		if(ZPlayerPrefs.GetInt("VolcanoUnlock") == 0)
		{
			volcanoLock.gameObject.active = true;
			volcanoName.gameObject.active = false;
			volcanoCage.gameObject.active = false;
			volcanoHelp.gameObject.active = false;
			volcanoImg.SetColor(new Color(0f,0f,0f,0.5f));
		}
		else
		{
			volcanoLock.gameObject.active = false;
			volcanoName.gameObject.active = true;

			if(ZPlayerPrefs.GetInt("TherockUnlock") == 0)
			{
				volcanoCage.gameObject.active = true;
				volcanoHelp.gameObject.active = true;
				isHelpShake = true;
			}
			else
			{
				volcanoCage.gameObject.active = false;
				volcanoHelp.gameObject.active = false;
			}
		}
		
		// Same rule for beach, with BlizzardUnlock as the second key.
		if(ZPlayerPrefs.GetInt("BeachUnlock") == 0)
		{
			beachLock.gameObject.active = true;
			beachName.gameObject.active = false;
			beachCage.gameObject.active = false;
			beachHelp.gameObject.active = false;
			beachImg.SetColor(new Color(0f,0f,0f,0.5f));
		}
		else
		{
			beachLock.gameObject.active = false;
			beachName.gameObject.active = true;

			if(ZPlayerPrefs.GetInt("BlizzardUnlock") == 0)
			{
				beachCage.gameObject.active = true;
				beachHelp.gameObject.active = true;
				isHelpShake = true;
			}
			else
			{
				beachCage.gameObject.active = false;
				beachHelp.gameObject.active = false;
			}
		}
		
		// Same rule for desert, with TheoneUnlock as the second key.
		if(ZPlayerPrefs.GetInt("DesertUnlock") == 0)
		{
			desertLock.gameObject.active = true;
			desertName.gameObject.active = false;
			desertCage.gameObject.active = false;
			desertHelp.gameObject.active = false;
			desertImg.SetColor(new Color(0f,0f,0f,0.5f));
		}
		else
		{
			desertLock.gameObject.active = false;
			desertName.gameObject.active = true;

			if(ZPlayerPrefs.GetInt("TheoneUnlock") == 0)
			{
				desertCage.gameObject.active = true;
				desertHelp.gameObject.active = true;
				isHelpShake = true;
			}
			else
			{
				desertCage.gameObject.active = false;
				desertHelp.gameObject.active = false;
			}
		}
		
		// Snow and moon only switch between lock and name, because they have no cage or help.
		if(ZPlayerPrefs.GetInt("SnowbergUnlock") == 0)
		{
			snowLock.gameObject.active = true;
			snowName.gameObject.active = false;
			snowImg.SetColor(new Color(0f,0f,0f,0.5f));
		}
		else
		{
			snowLock.gameObject.active = false;
			snowName.gameObject.active = true;
		}
		
		if(ZPlayerPrefs.GetInt("MoonUnlock") == 0)
		{
			moonLock.gameObject.active = true;
			moonName.gameObject.active = false;
			moonImg.SetColor(new Color(0f,0f,0f,0.5f));
		}
		else
		{
			moonLock.gameObject.active = false;
			moonName.gameObject.active = true;
		}
		
		// Every New badge is hidden first and shown only where its ShowNew key is exactly 1. Beach
		// has no badge.
		grassNew.gameObject.active = false;
		desertNew.gameObject.active = false;
		moonNew.gameObject.active = false;
		snowNew.gameObject.active = false;
		volcanoNew.gameObject.active = false;
		if(ZPlayerPrefs.GetInt("GrasslandShowNew") == 1)
			grassNew.gameObject.active = true;
		if(ZPlayerPrefs.GetInt("VolcanoShowNew") == 1)
			volcanoNew.gameObject.active = true;
		if(ZPlayerPrefs.GetInt("DesertShowNew") == 1)
			desertNew.gameObject.active = true;
		if(ZPlayerPrefs.GetInt("SnowbergShowNew") == 1)
			snowNew.gameObject.active = true;
		if(ZPlayerPrefs.GetInt("MoonShowNew") == 1)
			moonNew.gameObject.active = true;
		
		// Also sets up the sheep alarm or mark for the first time; FixedUpdate repeats this check
		// later.
		detectSheepTime();
		
		//Set shake control.
		StartCoroutine(helpShake(grassHelp));
		StartCoroutine(helpShake(volcanoHelp));
		StartCoroutine(helpShake(beachHelp));
		StartCoroutine(helpShake(desertHelp));

		//Bound lighting control.			
		if(ZPlayerPrefs.GetInt("MoonUnlock") == 1)
		{
			selectMap = "Moon";
			isBoundLighting = true;
			StartCoroutine(boundLighting(moonBound));
		}
		else if(ZPlayerPrefs.GetInt("SnowbergUnlock") == 1)
		{
			selectMap = "Snow";
			isBoundLighting = true;
			StartCoroutine(boundLighting(snowBound));
		}
		else if(ZPlayerPrefs.GetInt("DesertUnlock") == 1)
		{
			selectMap = "Desert";
			isBoundLighting = true;
			StartCoroutine(boundLighting(desertBound));
		}
		else if(ZPlayerPrefs.GetInt("VolcanoUnlock") == 1)
		{
			selectMap = "Volcano";
			isBoundLighting = true;
			StartCoroutine(boundLighting(volcanoBound));
		}
		else if(ZPlayerPrefs.GetInt("BeachUnlock") == 1)
		{
			selectMap = "Beach";
			isBoundLighting = true;
			StartCoroutine(boundLighting(beachBound));
		}
		else if(ZPlayerPrefs.GetInt("GrasslandUnlock") == 1)
		{
			selectMap = "Grassland";
			isBoundLighting = true;
			StartCoroutine(boundLighting(grassBound));
		}
		
		// setSheepState checks the same key, so with 0 neither the panel nor its alarm or mark is
		// handled.
		if(ZPlayerPrefs.GetInt("ShowSheepPanel") == 0)
			sheepPanel.gameObject.SetActiveRecursively(false);
	}
	
	//Check the time to change the sheep alarm icon and mark icon.
	public virtual void detectSheepTime()
	{
		// The stored value is read as a DateTime binary value. Before the first hunt it is "0"
		// (PersistentData), so the elapsed time is huge and the free play is granted.
		long lastSysTime = System.Convert.ToInt64(ZPlayerPrefs.GetString("KillSheepSysTime"));
		// System.Convert.ToInt64 throws a FormatException if the stored string is not a number.
		System.DateTime lastDt = System.DateTime.FromBinary(lastSysTime);
		System.TimeSpan ts = System.DateTime.Now.Subtract(lastDt);
		// Example: if the last hunt was 3 hours ago, TotalHours is 3, which is at least 2, so free
		// play is granted if it is not already set. This method only ever sets the flag to 1.
		if(ts.TotalHours >= 2)
		{
			if(ZPlayerPrefs.GetInt("KillSheepFreePlay") == 0)
			{
				ZPlayerPrefs.SetInt("KillSheepFreePlay", 1);
				// Lets the next setSheepState call start markShake once for the new state.
				beginShake = true;
			}
		}
		// Runs on every call, so the sheep icons follow the stored flags every FixedUpdate while
		// active.
		setSheepState();
	}
	
	//Set whether show the alarm of sheep state.
	public virtual void setSheepState()
	{
		// Example: at Awake free play is 0, so the alarm shows, alarmShake starts and beginShake
		// clears. Later detectSheepTime grants free play, so this method hides the alarm, clears
		// isShake and starts markShake.
		if(ZPlayerPrefs.GetInt("ShowSheepPanel") == 1)
		{
			if(ZPlayerPrefs.GetInt("KillSheepFreePlay") == 1)
			{
				// Clearing isShake below ends alarmShake's loop at its next check, and the same
				// value keeps markShake looping.
				sheepAlarm.gameObject.active = false;
				sheepMark.gameObject.active = true;
				isShake = false;//Stop shake.
				if(beginShake)
				{
					StartCoroutine(markShake());
					beginShake = false;
				}

			}
			else
			{
				sheepAlarm.gameObject.active = true;
				sheepMark.gameObject.active = false;
				// Setting isShake ends any running markShake at its next check and keeps
				// alarmShake running.
				isShake = true;
				if(beginShake)
				{
					StartCoroutine(alarmShake());
					beginShake = false;
				}
			}
		}
	}
	
	//Control the map bound lighting.
	public virtual void pressMapAction()
	{
		// Every bound is hidden and only the one for selectMap is shown. Starting boundLighting
		// takes a new number, which ends any older fade loop. An unmatched or empty selectMap
		// leaves all bounds hidden.
		beachBound.gameObject.active = false;
		desertBound.gameObject.active = false;
		grassBound.gameObject.active = false;
		moonBound.gameObject.active = false;
		snowBound.gameObject.active = false;
		volcanoBound.gameObject.active = false;
		sheepBound.gameObject.active = false;
		
		if(selectMap == "Grassland")
		{
			grassBound.gameObject.active = true;
			StartCoroutine(boundLighting(grassBound));
		}
		else if(selectMap == "Beach")
		{
			beachBound.gameObject.active = true;
			StartCoroutine(boundLighting(beachBound));
		}
		else if(selectMap == "Volcano")
		{
			volcanoBound.gameObject.active = true;
			StartCoroutine(boundLighting(volcanoBound));
		}
		else if(selectMap == "Desert")
		{
			desertBound.gameObject.active = true;
			StartCoroutine(boundLighting(desertBound));
		}
		else if(selectMap == "Snow")
		{
			snowBound.gameObject.active = true;
			StartCoroutine(boundLighting(snowBound));
		}
		else if(selectMap == "Moon")
		{
			moonBound.gameObject.active = true;
			StartCoroutine(boundLighting(moonBound));
		}
		else if(selectMap == "Sheep")
		{
			sheepBound.gameObject.active = true;
			StartCoroutine(boundLighting(sheepBound));
		}
		
	}
	
	public virtual void setActive(bool b)
	{
		// ButtonAction clears this after a map selection completes. Scrolling, touch handling and
		// the sheep recheck resume only after a call here with true.
		isActive = b;
	}
	
	public virtual void scrolltips()
	{
		// Positions are read before this frame's moves, so both threshold checks below use the
		// same starting state.
		float t1X = tips1.gameObject.transform.localPosition.x;
		float t2X = tips2.gameObject.transform.localPosition.x;
		
		//Label length.
		float t1w = tips1.GetScreenWidth(tips1.text);
		float t2w = tips2.GetScreenWidth(tips2.text);
		
		//Left critical value.
		float lt = -480 * widthRate;
		
		//Right critical value.
		float rt = 50 * widthRate;

		// Example with widthRate 1: lt is -480 and rt is 50. The leading label's right end is x
		// plus width, and it slides 2 units per Update until that end drops below -480. The
		// trailing label only starts moving once the leading label's right end has passed 50.
		if(curTipLabel == 1)
		{
			// When the leading label is fully past the left limit, it gets the next tip and is
			// reset to the start point. tipsIndex then advances and the other label becomes the
			// leader.
			if(t1X + t1w >= lt)
				tips1.gameObject.transform.Translate(new Vector3(-2,0,0));//The 2 is the move speed .						
			else
			{
				//Change to new tips.
				tips1.text = tipsArr[tipsIndex]  as string;
				
				// Same start point and size arguments as tipsStartVt in setControlSize.
				EZGUIHelper.resizeLabel(new Vector2(785f, 600f), tips1, 35, 2.2f);
				
				// Example: at tipsIndex 19, 19 plus 1 equals 20, so it wraps to 0.
				tipsIndex = tipsIndex + 1 != 20 ? tipsIndex + 1 : 0;
				curTipLabel = 2;
			}
			
			// The trailing label moves only after the leader's right end is left of rt, and only
			// while its own right end is still right of lt.
			if(t1X + t1w <= rt && t2X + t2w >= lt)
			   tips2.gameObject.transform.Translate(new Vector3(-2,0,0));//The 2 is the move speed .
		}
		else
		{
			// Same steps with the roles of the two labels swapped.
			if(t2X + t2w >= lt)
				tips2.gameObject.transform.Translate(new Vector3(-2,0,0));//The 2 is the move speed .						
			else
			{
				//Change to new tips.
				tips2.text = tipsArr[tipsIndex]  as string;
				
				
				// Resets tips2 to the shared start point after loading its new text.
				EZGUIHelper.resizeLabel(new Vector2(785f, 600f), tips2, 35, 2.2f);
				
				// Same wrap as for tips1, so both labels share one pass through all 20 tips.
				tipsIndex = tipsIndex + 1 != 20 ? tipsIndex + 1 : 0;
				curTipLabel = 1;
			}
			
			// tips1 trails here and follows the same spacing rule.
			if(t2X + t2w <= rt && t1X + t1w >= lt)
				tips1.gameObject.transform.Translate(new Vector3(-2,0,0));//The 2 is the move speed .
			
		}
		
	}
	
	public virtual void Update()
	{
		// Speed is counted per frame, since each Update moves a label by 2. Each frame also starts
		// a fresh ButtonAction coroutine. It finishes in that same call unless a selection reaches
		// its 0.1 s wait.
		if(isActive == true)
		{
			scrolltips();
			StartCoroutine(ButtonAction());
		}
	}
	
	public virtual void FixedUpdate()
	{
		if(isActive == true)
		{
			// Rereads the stored sheep time and flags on every physics step while the screen is
			// active.
			detectSheepTime();
		}
	}
	
	public virtual void setIsShake(bool b)
	{
		// Setting true ends markShake at its next check, and setting false ends alarmShake.
		isShake = b;
	}
	
	//Sheep alrm control.
	public virtual IEnumerator alarmShake()
	{
		// Each pass makes two bounces down by 5 times heightRate and back, in four 0.6 s steps,
		// which is 2.4 s in all. isShake is only checked between passes, so stopping can take up
		// to 2.4 s.
		while(isShake == true)
		{
			// The position is read again at the start of every pass.
			Vector3 originalPolit = sheepAlarm.transform.localPosition;
			EZGUIHelper.AddTransitions(sheepAlarm.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.6f, originalPolit, new Vector3(originalPolit.x, originalPolit.y - 5 * heightRate, originalPolit.z));
			yield return new WaitForSeconds(0.6f);
			EZGUIHelper.AddTransitions(sheepAlarm.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.6f, new Vector3(originalPolit.x, originalPolit.y - 5 * heightRate, originalPolit.z), originalPolit);
			yield return new WaitForSeconds(0.6f);

			EZGUIHelper.AddTransitions(sheepAlarm.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.6f, originalPolit, new Vector3(originalPolit.x, originalPolit.y - 5 * heightRate, originalPolit.z));
			yield return new WaitForSeconds(0.6f);
			EZGUIHelper.AddTransitions(sheepAlarm.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.6f, new Vector3(originalPolit.x, originalPolit.y - 5 * heightRate, originalPolit.z), originalPolit);
			yield return new WaitForSeconds(0.6f);
		}

		// When the loop ends, the alarm is hidden.
		sheepAlarm.gameObject.active = false;
	}
	
	public virtual IEnumerator markShake()
	{	
		// Mirror of alarmShake: it loops while isShake is false and hides the mark when it ends.
		while(isShake == false)
		{
			Vector3 originalPolit = sheepMark.transform.localPosition;
			EZGUIHelper.AddTransitions(sheepMark.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.6f, originalPolit, new Vector3(originalPolit.x, originalPolit.y - 5 * heightRate, originalPolit.z));
			yield return new WaitForSeconds(0.6f);
			EZGUIHelper.AddTransitions(sheepMark.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.6f, new Vector3(originalPolit.x, originalPolit.y - 5 * heightRate, originalPolit.z), originalPolit);
			yield return new WaitForSeconds(0.6f);

			EZGUIHelper.AddTransitions(sheepMark.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.6f, originalPolit, new Vector3(originalPolit.x, originalPolit.y - 5 * heightRate, originalPolit.z));
			yield return new WaitForSeconds(0.6f);
			EZGUIHelper.AddTransitions(sheepMark.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.6f, new Vector3(originalPolit.x, originalPolit.y - 5 * heightRate, originalPolit.z), originalPolit);
			yield return new WaitForSeconds(0.6f);
		}
		sheepMark.gameObject.active = false;
	}
	
	//Help control.
	public virtual IEnumerator helpShake(UIButton help)
	{
		// The position is captured once, before the loop, so every bounce returns to the same
		// point. Each pass makes two rises of 8 times heightRate in 0.5 s steps, 2 s per pass. The
		// icon stays visible when the loop ends.
		Vector3 originalPolit = help.transform.localPosition;
		while(isHelpShake == true)
		{
			EZGUIHelper.AddTransitions(help.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.5f, originalPolit, new Vector3(originalPolit.x, originalPolit.y + 8 * heightRate, originalPolit.z));
			yield return new WaitForSeconds(0.5f);
			EZGUIHelper.AddTransitions(help.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.5f, new Vector3(originalPolit.x, originalPolit.y + 8 * heightRate, originalPolit.z), originalPolit);
			yield return new WaitForSeconds(0.5f);

			EZGUIHelper.AddTransitions(help.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.5f, originalPolit, new Vector3(originalPolit.x, originalPolit.y + 8 * heightRate, originalPolit.z));
			yield return new WaitForSeconds(0.5f);
			EZGUIHelper.AddTransitions(help.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.5f, new Vector3(originalPolit.x, originalPolit.y + 8 * heightRate, originalPolit.z), originalPolit);
			yield return new WaitForSeconds(0.5f);
		}
	}

	public virtual IEnumerator boundLighting(UIButton bound)
	{	
		// Activating here is what shows the bound init picks, because init hides every bound
		// first.
		bound.gameObject.active = true;
		// isBoundLighting is a single flag shared by every bound. Clearing it stops all running
		// fade loops at their next 0.4 s check. Starting any new one sets it again, and its number
		// ends the older loops at their next check.
		isBoundLighting = true;
		int num = ++boundLightingNum;
		
		while(isBoundLighting == true && num == boundLightingNum)
		{
			// One cycle fades from full to half alpha and back over 0.8 s. The loop condition is
			// checked only after the fade back, so a stopped loop leaves the bound at full alpha.
			EZGUIHelper.AddFade(bound.gameObject, EZAnimation.ANIM_TYPE.FadeSprite, 0, 0.4f, new Color(1f,1f,1f,1f), new Color(1f,1f,1f,0.5f));
			yield return new WaitForSeconds(0.4f);
			EZGUIHelper.AddFade(bound.gameObject, EZAnimation.ANIM_TYPE.FadeSprite, 0, 0.4f, new Color(1f,1f,1f,0.5f), new Color(1f,1f,1f,1f));
			yield return new WaitForSeconds(0.4f);
		}
	}
	
	//Button action.
	public virtual IEnumerator ButtonAction()
	{
		// Only the first touch is handled, through the GUI camera, and only the nearest collider
		// within 800 units counts.
		Ray ray = new Ray();
		RaycastHit hit = new RaycastHit();	
		GameObject temObj = null;
		
		if(Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);			
			// Rebuilt on each call from the GUI camera, which the camera manager looks up by name.
			Camera guiCamera = (Camera)EVVERIACameraManager.getCamera(CameraName.GUICAMERA).GetComponent(typeof(Camera));
									
			ray = guiCamera.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 0));
			
			if(touch.phase == TouchPhase.Began)
			{
				// A Began touch that hits nothing does nothing.
				if(Physics.Raycast(ray, out hit, 800))
				{						
					temObj = hit.collider.gameObject;//the Map gameObject.
					
					//When press the similar part, only show the bound and write the name of the map.
					if(temObj == beachImg.gameObject || temObj == beachLock.gameObject || temObj == beachName.gameObject
						|| temObj == beachBound.gameObject || temObj == beachCage.gameObject || temObj == beachHelp.gameObject)
					{
						// Records this map only if no press is pending. It clears the dark tint,
						// shows only this map's bound, and stops every fade loop through
						// isBoundLighting, so the frame stays still while pressed.
						if(pressMap == string.Empty)
						{
							beachImg.SetColor(new Color(1f,1f,1f,1f));
							pressMap = "Beach";
							
							beachBound.gameObject.active = true;
							
							desertBound.gameObject.active = false;
							grassBound.gameObject.active = false;
							moonBound.gameObject.active = false;
							snowBound.gameObject.active = false;
							volcanoBound.gameObject.active = false;
							sheepBound.gameObject.active = false;
							
							isBoundLighting = false;
						}
					}
					else if (temObj == desertImg.gameObject || temObj == desertLock.gameObject || temObj == desertName.gameObject
						|| temObj == desertBound.gameObject || temObj == desertCage.gameObject || temObj == desertHelp.gameObject)
					{
						// Same as beach, for the desert controls.
						if(pressMap == string.Empty)
						{
							desertImg.SetColor(new Color(1f,1f,1f,1f));
							pressMap = "Desert";
							
							beachBound.gameObject.active = false;
							
							desertBound.gameObject.active = true;
							grassBound.gameObject.active = false;
							moonBound.gameObject.active = false;
							snowBound.gameObject.active = false;
							volcanoBound.gameObject.active = false;
							sheepBound.gameObject.active = false;
							
							isBoundLighting = false;
						}
					}
					else if (temObj == grassImg.gameObject || temObj == grassLock.gameObject|| temObj == grassName.gameObject 
						|| temObj == grassBound.gameObject || temObj == grassCage.gameObject || temObj == grassHelp.gameObject)
					{
						// Same as beach, for the grassland controls.
						if(pressMap == string.Empty)
						{
							grassImg.SetColor(new Color(1f,1f,1f,1f));
							pressMap = "Grassland";
							
							beachBound.gameObject.active = false;
							desertBound.gameObject.active = false;
							
							grassBound.gameObject.active = true;
							moonBound.gameObject.active = false;
							snowBound.gameObject.active = false;
							volcanoBound.gameObject.active = false;
							sheepBound.gameObject.active = false;
							
							isBoundLighting = false;
						}
					}
					else if (temObj == moonImg.gameObject || temObj == moonLock.gameObject || temObj == moonName.gameObject
						|| temObj == moonBound.gameObject)
					{
						// Moon is matched without cage or help, because it has none.
						if(pressMap == string.Empty)
						{
							moonImg.SetColor(new Color(1f,1f,1f,1f));
							pressMap = "Moon";
							
							beachBound.gameObject.active = false;
							desertBound.gameObject.active = false;
							grassBound.gameObject.active = false;
							
							moonBound.gameObject.active = true;
							snowBound.gameObject.active = false;
							volcanoBound.gameObject.active = false;
							sheepBound.gameObject.active = false;
							
							isBoundLighting = false;
						}
					}
					else if (temObj == snowImg.gameObject || temObj == snowLock.gameObject|| temObj == snowName.gameObject
						|| temObj == snowBound.gameObject)
					{
						// Snow is also matched only by image, lock, name and bound.
						if(pressMap == string.Empty)
						{
							snowImg.SetColor(new Color(1f,1f,1f,1f));
							pressMap = "Snow";
							
							beachBound.gameObject.active = false;
							desertBound.gameObject.active = false;
							grassBound.gameObject.active = false;
							moonBound.gameObject.active = false;
							
							snowBound.gameObject.active = true;
							volcanoBound.gameObject.active = false;
							sheepBound.gameObject.active = false;
							
							isBoundLighting = false;
						}
					}
					else if (temObj == volcanoImg.gameObject || temObj == volcanoName.gameObject || temObj == volcanoLock.gameObject
						|| temObj == volcanoBound.gameObject || temObj == volcanoCage.gameObject || temObj == volcanoHelp.gameObject)
					{
						// Same as beach, for the volcano controls.
						if(pressMap == string.Empty)
						{
							volcanoImg.SetColor(new Color(1f,1f,1f,1f));
							pressMap = "Volcano";
							
							beachBound.gameObject.active = false;
							desertBound.gameObject.active = false;
							grassBound.gameObject.active = false;
							moonBound.gameObject.active = false;
							snowBound.gameObject.active = false;

							volcanoBound.gameObject.active = true;
							sheepBound.gameObject.active = false;
							
							isBoundLighting = false;
						}
					}
					else if (temObj == sheepImg.gameObject || temObj == sheepBound.gameObject || temObj == sheepName.gameObject
						|| temObj == sheepMark.gameObject || temObj == sheepAlarm.gameObject)
					{
						// Sheep has no image tint to change, so only pressMap and the bounds are
						// set.
						if(pressMap == string.Empty)
						{
							pressMap = "Sheep";
							
							beachBound.gameObject.active = false;
							desertBound.gameObject.active = false;
							grassBound.gameObject.active = false;
							moonBound.gameObject.active = false;
							snowBound.gameObject.active = false;
							volcanoBound.gameObject.active = false;
							
							sheepBound.gameObject.active = true;
							
							isBoundLighting = false;
						}
					}
					
					else if(temObj == storeBt.gameObject)
					{
						// Pressing the store only raises the flag; the store opens on Ended.
						if(!isStorePressed)
						{
							isStorePressed = true;
						}
					}
				}
			}
			//The user's finger moving on the screen.
			else if(touch.phase == TouchPhase.Moved)
			{
				// A move onto empty space, where the ray hits no collider, cancels nothing.
				if(Physics.Raycast(ray, out hit, 800))
				{						
					temObj = hit.collider.gameObject;//The Map gameObject.
					
					//The active set to false.
					if(temObj != storeBt.gameObject && isStorePressed == true)
					{
						isStorePressed = false;
					}
					else if(temObj != beachImg.gameObject && temObj != beachLock.gameObject && temObj != beachName.gameObject
						&& temObj != beachBound.gameObject && temObj != beachCage.gameObject && temObj != beachHelp.gameObject && pressMap == "Beach")
					{
						// Leaving the pressed map puts back the dark tint only if the map is still
						// locked, and hides its bound. No fade loop is restarted, so no bound
						// stays lit after a cancelled press.
						if(ZPlayerPrefs.GetInt("BeachUnlock") == 0)
							beachImg.SetColor(new Color(0f,0f,0f,0.5f));
						
						beachBound.gameObject.active = false;
						
						pressMap = string.Empty;
					}
					else if (temObj != desertImg.gameObject && temObj != desertLock.gameObject && temObj != desertName.gameObject
						&& temObj != desertBound.gameObject && temObj != desertCage.gameObject && temObj != desertHelp.gameObject && pressMap == "Desert")
					{
						// Same cancel for desert. pressMap is cleared before the bound is hidden,
						// but within one call the order has no effect.
						if(ZPlayerPrefs.GetInt("DesertUnlock") == 0)
							desertImg.SetColor(new Color(0f,0f,0f,0.5f));
						pressMap = string.Empty;

						desertBound.gameObject.active = false;
					}
					else if(temObj != grassImg.gameObject && temObj != grassLock.gameObject&& temObj != grassName.gameObject 
						&& temObj != grassBound.gameObject && temObj != grassCage.gameObject && temObj != grassHelp.gameObject && pressMap == "Grassland")
					{
						// Same cancel for grassland.
						if(ZPlayerPrefs.GetInt("GrasslandUnlock") == 0)
							grassImg.SetColor(new Color(0f,0f,0f,0.5f));
						
						grassBound.gameObject.active = false;
						
						pressMap = string.Empty;
					}
					else if (temObj != moonImg.gameObject && temObj != moonLock.gameObject && temObj != moonName.gameObject
						&& temObj != moonBound.gameObject && pressMap == "Moon")
					{
						// Same cancel for moon, over its four controls.
						if(ZPlayerPrefs.GetInt("MoonUnlock") == 0)
							moonImg.SetColor(new Color(0f,0f,0f,0.5f));
						
						pressMap = string.Empty;
						
						moonBound.gameObject.active = false;
					}
					else if (temObj != snowImg.gameObject && temObj != snowLock.gameObject && temObj != snowName.gameObject
						&& temObj != snowBound.gameObject && pressMap == "Snow")
					{
						// Same cancel for snow.
						if(ZPlayerPrefs.GetInt("SnowbergUnlock") == 0)
							snowImg.SetColor(new Color(0f,0f,0f,0.5f));
						
						pressMap = string.Empty;
						
						snowBound.gameObject.active = false;
					}
					else if (temObj != volcanoImg.gameObject && temObj != volcanoName.gameObject && temObj != volcanoLock.gameObject
						&& temObj != volcanoBound.gameObject && temObj != volcanoCage.gameObject && temObj != volcanoHelp.gameObject && pressMap == "Volcano")
					{
						// Same cancel for volcano.
						if(ZPlayerPrefs.GetInt("VolcanoUnlock") == 0)
							volcanoImg.SetColor(new Color(0f,0f,0f,0.5f));
						
						pressMap = string.Empty;
						
						volcanoBound.gameObject.active = false;
					}
					
					else if (temObj != sheepImg.gameObject && temObj != sheepBound.gameObject && temObj != sheepName.gameObject
						&& temObj != sheepMark.gameObject && temObj != sheepAlarm.gameObject && pressMap == "Sheep")
					{
						// Same cancel for sheep, which has no tint to restore.
						pressMap = string.Empty;
						
						sheepBound.gameObject.active = false;
					}
				}
			}
			//The user's finger moved off the screen.
			else if(touch.phase == TouchPhase.Ended)
			{
				if(Physics.Raycast(ray, out hit, 800))
				{		
					temObj = hit.collider.gameObject;//the Map gameObject.
					// The back button acts on release whatever pressMap holds. It plays the click
					// clip and asks the current flow to go to the choose flow.
					if(temObj == backBt.gameObject)
					{							
						//Play the sound effect.
						EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playMetalBtnClip");
											
						EVVERIAFlowManager.getCurFlow().SendMessage("goChooseFlow");
					}
					else if(temObj == storeBt.gameObject && isStorePressed == true)
					{
						isStorePressed = false;
						EVVERIAFlowManager.getCurFlow().SendMessage("createStoreGui", 1);
					}
					else if(temObj == beachImg.gameObject || temObj == beachLock.gameObject || temObj == beachName.gameObject
						|| temObj == beachBound.gameObject || temObj == beachCage.gameObject || temObj == beachHelp.gameObject)
					{
						// Completes only if the touch began on this same map and was not cancelled
						// by a move. It restores the tint if locked, moves the lit bound to this
						// map, waits 0.1 s and then asks this GameObject to show the pop box for
						// the scene. Locked maps go through the same path.
						if(pressMap == "Beach")
						{
							if(ZPlayerPrefs.GetInt("BeachUnlock") == 0)
								beachImg.SetColor(new Color(0f,0f,0f,0.5f));
							pressMap = string.Empty;
							
							selectMap = "Beach";
							
							pressMapAction();
							yield return new WaitForSeconds(0.1f);
							
							SendMessage("showPopBox", SceneName.BEACH);
							// Clearing isActive stops further scrolling, touch handling and sheep
							// checks until setActive(true) is called.
							isActive = false;
						}
					}
					else if (temObj == desertImg.gameObject || temObj == desertLock.gameObject || temObj == desertName.gameObject
						|| temObj == desertBound.gameObject || temObj == desertCage.gameObject || temObj == desertHelp.gameObject)
					{
						// Same completion for desert, with the desert scene name.
						if(pressMap == "Desert")
						{
							if(ZPlayerPrefs.GetInt("DesertUnlock") == 0)
								desertImg.SetColor(new Color(0f,0f,0f,0.5f));
							pressMap = string.Empty;

							selectMap = "Desert";
							
							pressMapAction();
							yield return new WaitForSeconds(0.1f);
							
							SendMessage("showPopBox", SceneName.DESERT);
							isActive = false;
						}
					}
					else if (temObj == grassImg.gameObject || temObj == grassLock.gameObject || temObj == grassName.gameObject
						|| temObj == grassBound.gameObject || temObj == grassCage.gameObject || temObj == grassHelp.gameObject)
					{
						// Same completion for grassland.
						if(pressMap == "Grassland")
						{
							if(ZPlayerPrefs.GetInt("GrasslandUnlock") == 0)
								grassImg.SetColor(new Color(0f,0f,0f,0.5f));
							pressMap = string.Empty;
							
							selectMap = "Grassland";
							
							pressMapAction();
							yield return new WaitForSeconds(0.1f);
							
							SendMessage("showPopBox", SceneName.GRASSLAND);
							isActive = false;
						}
					}
					else if (temObj == moonImg.gameObject || temObj == moonLock.gameObject || temObj == moonName.gameObject
						|| temObj == moonBound.gameObject)
					{
						// Same completion for moon.
						if(pressMap == "Moon")
						{
							if(ZPlayerPrefs.GetInt("MoonUnlock") == 0)
								moonImg.SetColor(new Color(0f,0f,0f,0.5f));
							pressMap = string.Empty;
							
							selectMap = "Moon";
							
							pressMapAction();
							yield return new WaitForSeconds(0.1f);
							
							SendMessage("showPopBox", SceneName.MOON);
							isActive = false;
						}
					}
					else if (temObj == snowImg.gameObject || temObj == snowLock.gameObject || temObj == snowName.gameObject
						|| temObj == snowBound.gameObject)
					{
						// Same completion for snow, which sends the snowberg scene name.
						if(pressMap == "Snow")
						{
							if(ZPlayerPrefs.GetInt("SnowbergUnlock") == 0)
								snowImg.SetColor(new Color(0f,0f,0f,0.5f));
							pressMap = string.Empty;
							
							selectMap = "Snow";
							
							pressMapAction();
							yield return new WaitForSeconds(0.1f);
							
							SendMessage("showPopBox", SceneName.SNOWBERG);
							isActive = false;
						}
					}
					else if (temObj == volcanoImg.gameObject || temObj == volcanoName.gameObject || temObj == volcanoLock.gameObject
						|| temObj == volcanoBound.gameObject || temObj == volcanoCage.gameObject || temObj == volcanoHelp.gameObject)
					{
						// Same completion for volcano.
						if(pressMap == "Volcano")
						{
							if(ZPlayerPrefs.GetInt("VolcanoUnlock") == 0)
								volcanoImg.SetColor(new Color(0f,0f,0f,0.5f));
							pressMap = string.Empty;
							
							selectMap = "Volcano";
							
							pressMapAction();
							yield return new WaitForSeconds(0.1f);
							
							SendMessage("showPopBox", SceneName.VOLCANO);
							isActive = false;
							
							print("volcano");
						}
					}
					else if (temObj == sheepImg.gameObject || temObj == sheepBound.gameObject || temObj == sheepName.gameObject
						|| temObj == sheepMark.gameObject || temObj == sheepAlarm.gameObject)
					{
						// Same completion for sheep, sending the sheepfold scene name; sheep has
						// no tint to restore.
						if(pressMap == "Sheep")
						{
							pressMap = string.Empty;
							
							selectMap = "Sheep";
							
							pressMapAction();
							yield return new WaitForSeconds(0.1f);
							
							SendMessage("showPopBox", SceneName.SHEEPFOLD);
							isActive = false;
							
							print("sheep");
						}
					}
				}

			}
		}
	}	
	
	public virtual void Main()
	{
	}
}
