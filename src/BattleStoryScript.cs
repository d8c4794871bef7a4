using UnityEngine;
using System;

[Serializable]
public class BattleStoryScript : MonoBehaviour {

	private UIPanel mainPanel;
	private UIPanel playerPanel;
	
	private SpriteText playerName;
	private SpriteText storyText;
	
	/// <summary>
	/// Portrait buttons, one per character; the show methods turn on only the one matching the
	/// speaker.
	/// </summary>
	private UIButton blizzard;
	private UIButton ice;
	private UIButton lighting;
	private UIButton rain;
	private UIButton theOne;
	private UIButton therock;
	
	private UIButton frame;
	
	/// <summary>
	/// Panel offset in design units; matchScreen replaces it with the screen-matched value before
	/// applying it.
	/// </summary>
	private Vector3 mainPanelVt = new Vector3(0,0,-1.5f);

	
	/// <summary>
	/// Design-resolution rects (x, y, width, height) for the dialog frame and each portrait. For
	/// example, the frame starts at (0, 440) and is 960 by 200; matchScreen overwrites each rect
	/// with its screen-matched form.
	/// </summary>
	private Rect frameRt = new Rect(0,440,960,200);
	private Rect blizzardRt = new Rect(0,298,473,341);
	private Rect iceRt = new Rect(0,325,279,315);
	
	private Rect lightingRt = new Rect(4,352,259,288);
	private Rect rainRt = new Rect(0,375,414,265);
	private Rect theOneRt = new Rect(0,297,374,343);
	private Rect therockRt = new Rect(0,307,308,331);
	
	/// <summary>
	/// Design position of the speaker name label, passed to resizeLabel with size 40.
	/// </summary>
	private Vector2 playerNameVt = new Vector2(875,465);
	
	
	private string plname = string.Empty;
	
	/// <summary>
	/// Ratio of actual to design screen width; it scales the story text wrap width in matchScreen
	/// and in every flow method.
	/// </summary>
	private float widthRate = 1;
	private float heightRate = 1;
	/// <summary>
	/// 用于记录当前故事的种类
	/// </summary>
	private string storyType = string.Empty;
	/// <summary>
	/// 1-based index of the next line to show, shared by all story types. It starts at 1, and each
	/// show or tap passes it and then increments it. It is never reset, because the object is
	/// destroyed when the story ends.
	/// </summary>
	private int step = 1;
	
	/// <summary>
	/// Finds each control by its scene object name. If a name is missing from the scene, the Find
	/// call returns null, and the GetComponent on it fails here.
	/// </summary>
	public void getController()
	{
		// 获得控制器
		mainPanel = (UIPanel)GameObject.Find("BattleStoryPanel").GetComponent(typeof(UIPanel));
		playerPanel = (UIPanel)GameObject.Find("BattleStoryPlayers").GetComponent(typeof(UIPanel));
		
		blizzard = (UIButton)GameObject.Find("BattleStoryBlizzard").GetComponent(typeof(UIButton));
		ice = (UIButton)GameObject.Find("BattleStoryIce").GetComponent(typeof(UIButton));
		lighting = (UIButton)GameObject.Find("BattleStoryLighting").GetComponent(typeof(UIButton));
		rain = (UIButton)GameObject.Find("BattleStoryRain").GetComponent(typeof(UIButton));
		theOne = (UIButton)GameObject.Find("BattleStoryTheOne").GetComponent(typeof(UIButton));
		therock = (UIButton)GameObject.Find("BattleStoryTherock").GetComponent(typeof(UIButton));
		frame = (UIButton)GameObject.Find("BattleStoryFrame").GetComponent(typeof(UIButton));
		
		playerName = (SpriteText)GameObject.Find("BattleStoryPlayerName").GetComponent(typeof(SpriteText));
		storyText = (SpriteText)GameObject.Find("BattleStoryText").GetComponent(typeof(SpriteText));
		
		
	}
	
	/// <summary>
	/// Converts every design-space position and rect to the current screen, then applies them. It
	/// reads the fields that getController fills, so it must run after it.
	/// </summary>
	public void matchScreen()
	{
		// 适配屏幕
		widthRate = Screen.width / GameData.SCREENWIDTH;
		heightRate = Screen.height / GameData.SCREENHEIGHT;
		
		// The rects and vectors are reassigned with their matched values, so calling this method
		// twice would match them twice.
		mainPanelVt = EZGUIHelper.matchScreen_PanelVector(mainPanelVt);
		frameRt = EZGUIHelper.matchScreen_ControlRect(frameRt);
		blizzardRt = EZGUIHelper.matchScreen_ControlRect(blizzardRt);
		iceRt = EZGUIHelper.matchScreen_ControlRect(iceRt);
		lightingRt = EZGUIHelper.matchScreen_ControlRect(lightingRt);
		rainRt = EZGUIHelper.matchScreen_ControlRect(rainRt);
		theOneRt = EZGUIHelper.matchScreen_ControlRect(theOneRt);
		therockRt = EZGUIHelper.matchScreen_ControlRect(therockRt);
	
		mainPanel.transform.localPosition = mainPanelVt;
		
		// The frame and the portraits get different third arguments (0.1 and 0.2) in the same
		// helper call.
		EZGUIHelper.resizeControl_Relative(frameRt, frame,0.1f);
		EZGUIHelper.resizeControl_Relative(blizzardRt,blizzard,0.2f);
		EZGUIHelper.resizeControl_Relative(iceRt,ice,0.2f);
		EZGUIHelper.resizeControl_Relative(lightingRt,lighting,0.2f);
		EZGUIHelper.resizeControl_Relative(rainRt,rain,0.2f);
		EZGUIHelper.resizeControl_Relative(theOneRt,theOne,0.2f);
		EZGUIHelper.resizeControl_Relative(therockRt,therock,0.2f);
		
		// Both labels are laid out here once, and the story label is laid out again on every line
		// change in the flow methods.
		EZGUIHelper.resizeLabel(playerNameVt,playerName,40,0.2f);
		EZGUIHelper.resizeLabel(new Vector2(440,509),storyText,35,0.2f);
		// Wrap width for the story text: 500 design units scaled by width, so at a widthRate of
		// 1.5 it becomes 750.
		storyText.maxWidth = 500*widthRate;
	}

	// Use this for initialization
	void Awake () {
		// Order matters: matchScreen uses the controls that getController finds.
		getController();
		matchScreen();
		// Hides the portrait panel and all its children, so no portrait shows until a show method
		// turns one on.
		playerPanel.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// 显示海滩剧情一
	/// </summary>
	public void showBeachStory1()
	{
		getCurPlayer();
		storyType = "BeachStory1";
		beachStory1Flow(this.step);
		this.step++;	
	}
	
	/// <summary>
	/// 显示海滩剧情二
	/// </summary>
	public void showBeachStory2()
	{
		// Story-two variants for beach, grassland, volcano and desert use a fixed speaker portrait
		// and name instead of the selected player.
		blizzard.gameObject.active = true;
		playerName.text = "塞尔瓦托";
		storyType = "BeachStory2";
		beachStory2Flow(this.step);
		this.step++;
	}
	
	/// <summary>
	/// 显示草原剧情一
	/// </summary>
	public void showGrassLandStory1()
	{
		getCurPlayer();
		storyType = "GrassLandStory1";
		grassLandStory1Flow(this.step);
		this.step++;
	}
	
	
	/// <summary>
	/// 显示草原剧情二
	/// </summary>
	public void showGrassLandStory2()
	{
		ice.gameObject.active = true;
		playerName.text = "杰西卡";
		storyType = "GrassLandStory2";
		grassLandStory2Flow(this.step);
		this.step++;
	}
	
	
	/// <summary>
	/// 显示火山剧情一
	/// </summary>
	public void showVolcanoStory1()
	{
		getCurPlayer();
		storyType = "VolcanoStory1";
		volcanoStory1Flow(this.step);
		this.step++;
	}
	
	
	/// <summary>
	/// 显示火山剧情二
	/// </summary>
	public void showVolcanoStory2()
	{
		therock.gameObject.active = true;
		playerName.text = "纳琼斯";
		storyType = "VolcanoStory2";
		volcanoStory2Flow(this.step);
		this.step++;
	}
	
	/// <summary>
	/// 显示沙漠剧情一
	/// </summary>
	public void showDesertStory1()
	{
		getCurPlayer();
		storyType = "DesertStory1";
		desertStory1Flow(this.step);
		this.step++;
		
	}
	
	/// <summary>
	/// 显示沙漠剧情二
	/// </summary>
	public void showDesertStory2()
	{
		theOne.gameObject.active = true;
		playerName.text = "阿尔洛伊";
		storyType = "DesertStory2";
		desertStory2Flow(this.step);
		this.step++;
		
	}
	
	/// <summary>
	/// 显示冰原剧情一
	/// </summary>
	public void showSnowbergStory1()
	{
		getCurPlayer();
		storyType = "SnowbergStory1";
		snowbergStory1Flow(this.step);
		this.step++;
	}
	
	/// <summary>
	/// 显示冰原剧情二
	/// </summary>
	public void showSnowbergStory2()
	{
		// Unlike the other story-two methods, the snowberg and moon ones still speak as the
		// selected player.
		getCurPlayer();
		storyType = "SnowbergStory2";
		snowbergStory2Flow(this.step);
		this.step++;
	}
	
	
	
	
	/// <summary>
	/// 显示月球剧情一
	/// </summary>
	public void showMoonStory1()
	{
		getCurPlayer();
		storyType = "MoonStory1";
		moonStory1Flow(this.step);
		this.step++;
	}
	
	/// <summary>
	/// 显示月球剧情二
	/// </summary>
	public void showMoonStory2()
	{
		getCurPlayer();
		storyType = "MoonStory2";
		moonStory2Flow(this.step);
		this.step++;
	}
	
	
	
	/// <summary>
	/// 获取当前Player
	/// </summary>
	public void getCurPlayer()
	{
		// Reads the saved selection as an int and casts it to PlayerName. It turns on that
		// character's portrait and sets the name label.
		PlayerName plType = (PlayerName)ZPlayerPrefs.GetInt("SelectedPlayer");
		switch(plType)
		{
			case PlayerName.LIGHTING:
				lighting.gameObject.active = true;
				playerName.text = "伊本";
				break;
			case PlayerName.ICE:
				ice.gameObject.active = true;
				playerName.text = "杰西卡";
				break;
			case PlayerName.BLIZZARD:
				blizzard.gameObject.active = true;
				playerName.text = "塞尔瓦托";
				break;
			case PlayerName.THEONE:
				theOne.gameObject.active = true;
				playerName.text = "阿尔洛伊";
				break;
			case PlayerName.THEROCK:
				therock.gameObject.active = true;
				playerName.text = "纳琼斯";
				break;
			case PlayerName.RAIN:
				rain.gameObject.active = true;
				playerName.text = "克拉克";
				break;
			// An unmatched value activates no portrait and leaves the name label unchanged.
			default:
				break;
		}
		
	}
	

	
	
	
	
	
	/// <summary>
	/// Two-line flow: step 1 and step 2 set text, and any other step ends the story. A trace: show
	/// passes 1, the first tap passes 2, and the second tap passes 3 and ends it.
	/// </summary>
	public void beachStory1Flow(int s)
	{
		if(s == 1)
		{
			storyText.text = "我们的船在海中心遇到了暴风雨，当我醒来时，已经在这片海岸了。";
			// Re-applies the same label layout as matchScreen after the text changes, so each line
			// is placed identically.
			EZGUIHelper.resizeLabel(new Vector2(440,509),storyText,35,0.2f);
			storyText.maxWidth = 500*widthRate;
		}
		else if(s == 2)
		{
			storyText.text = "必须搜查一下附近的区域，寻找失散的队员，顺便查清敌人的位置。";
			EZGUIHelper.resizeLabel(new Vector2(440,509),storyText,35,0.2f);
			storyText.maxWidth = 500*widthRate;
		}
		else
		{
			((BattleGuiScript)GameObject.Find("BattleGuiScript").GetComponent("BattleGuiScript")).setIsStory(false);
			EVVERIAFlowManager.getCurFlow().SendMessage("battleResume");
			((BattleGuiScript)GameObject.Find("BattleGuiScript").GetComponent("BattleGuiScript")).StartCoroutine(((BattleGuiScript)GameObject.Find("BattleGuiScript").GetComponent("BattleGuiScript")).beginTeach());			
			// Destroying the object also stops Update, so no further taps reach a flow method.
			Destroy(this.gameObject);
		}
	}
	
	
	public void beachStory2Flow(int s)
	{
		if(s == 1)
		{
			storyText.text = "老家伙，这是你第二次救我了，总有一天我会还你这个人情的。";
			EZGUIHelper.resizeLabel(new Vector2(440,509),storyText,35,0.2f);
			storyText.maxWidth = 500*widthRate;
		}
		else if(s == 2)
		{
			storyText.text = "继续搜索附近吧，再坚持一会，可能会有新的发现。";
			EZGUIHelper.resizeLabel(new Vector2(440,509),storyText,35,0.2f);
			storyText.maxWidth = 500*widthRate;
		}
		else
		{
			((BattleGuiScript)GameObject.Find("BattleGuiScript").GetComponent("BattleGuiScript")).setIsStory(false);
			EVVERIAFlowManager.getCurFlow().SendMessage("battleResume");
			Destroy(this.gameObject);
		}
	}

	public void grassLandStory1Flow(int s)
	{
		if(s == 1)
		{
			storyText.text = "阻击手杰西卡居然没升级武器就来与这些敌人战斗，初步估计已被敌人俘虏！";
			EZGUIHelper.resizeLabel(new Vector2(440,509),storyText,35,0.2f);
			storyText.maxWidth = 500*widthRate;
		}
		else if(s == 2)
		{
			storyText.text = "看来我先要升级武器，消灭附近的敌人后，再找机会把杰西卡救出来！";
			EZGUIHelper.resizeLabel(new Vector2(440,509),storyText,35,0.2f);
			storyText.maxWidth = 500*widthRate;
		}
		else
		{
			((BattleGuiScript)GameObject.Find("BattleGuiScript").GetComponent("BattleGuiScript")).setIsStory(false);
			EVVERIAFlowManager.getCurFlow().SendMessage("battleResume");
			Destroy(this.gameObject);
		}
	}
	
	public void grassLandStory2Flow(int s)
	{
		if(s == 1)
		{
			storyText.text = "警告你！不许把我被抓的事告诉其他队员！";
			EZGUIHelper.resizeLabel(new Vector2(440,509),storyText,35,0.2f);
			storyText.maxWidth = 500*widthRate;
		}
		else if(s == 2)
		{
			storyText.text = "不然......我会让你死的很难看。听清楚了吗？";
			EZGUIHelper.resizeLabel(new Vector2(440,509),storyText,35,0.2f);
			storyText.maxWidth = 500*widthRate;
		}
		else
		{
			((BattleGuiScript)GameObject.Find("BattleGuiScript").GetComponent("BattleGuiScript")).setIsStory(false);
			EVVERIAFlowManager.getCurFlow().SendMessage("battleResume");
			Destroy(this.gameObject);
		}
	}
	
	public void volcanoStory1Flow(int s)
	{
		if(s == 1)
		{
			storyText.text = "火力手纳琼斯居然被关在这么热的地方，同样是被俘，这待遇也太差了！";
			EZGUIHelper.resizeLabel(new Vector2(440,509),storyText,35,0.2f);
			storyText.maxWidth = 500*widthRate;
		}
		else if(s == 2)
		{
			storyText.text = "祝愿他被救出前，不会变成牛肉干。";
			EZGUIHelper.resizeLabel(new Vector2(440,509),storyText,35,0.2f);
			storyText.maxWidth = 500*widthRate;
		}
		else
		{
			((BattleGuiScript)GameObject.Find("BattleGuiScript").GetComponent("BattleGuiScript")).setIsStory(false);
			EVVERIAFlowManager.getCurFlow().SendMessage("battleResume");
			Destroy(this.gameObject);
		}
	}
	
	/// <summary>
	/// One-line flow: any step other than 1 ends the story, so the first tap after it is shown
	/// (step 2) resumes the battle.
	/// </summary>
	public void volcanoStory2Flow(int s)
	{
		if(s == 1)
		{
			storyText.text = "哞，你救了我，勇敢且不惧炎热的勇士。真神会祝福你的！";
			EZGUIHelper.resizeLabel(new Vector2(440,509),storyText,35,0.2f);
			storyText.maxWidth = 500*widthRate;
		}
		else
		{
			((BattleGuiScript)GameObject.Find("BattleGuiScript").GetComponent("BattleGuiScript")).setIsStory(false);
			EVVERIAFlowManager.getCurFlow().SendMessage("battleResume");
			Destroy(this.gameObject);
		}
	}
	
	public void desertStory1Flow(int s)
	{
		if(s == 1)
		{
			storyText.text = "我们的指挥官阿尔洛伊被关在这里，也许救出他就可以知道下一步该怎么做。";
			EZGUIHelper.resizeLabel(new Vector2(440,509),storyText,35,0.2f);
			storyText.maxWidth = 500*widthRate;
		}
		else
		{
			((BattleGuiScript)GameObject.Find("BattleGuiScript").GetComponent("BattleGuiScript")).setIsStory(false);
			EVVERIAFlowManager.getCurFlow().SendMessage("battleResume");
			Destroy(this.gameObject);
		}
	}
	
	public void desertStory2Flow(int s)
	{
		if(s == 1)
		{
			storyText.text = "我已经查出了敌人的线索，他们在“冰雪山脉”处有一条隧道，穿过那条隧道就可以到达他们的大本营！";
			EZGUIHelper.resizeLabel(new Vector2(440,509),storyText,35,0.2f);
			storyText.maxWidth = 500*widthRate;
		}
		else
		{
			((BattleGuiScript)GameObject.Find("BattleGuiScript").GetComponent("BattleGuiScript")).setIsStory(false);
			EVVERIAFlowManager.getCurFlow().SendMessage("battleResume");
			Destroy(this.gameObject);
		}
	}
	
	public void snowbergStory1Flow(int s)
	{
		if(s == 1)
		{
			storyText.text = "情报表明这里隐藏着一处空间隧道，通过它可以到达月球，袭击敌人的老巢。";
			EZGUIHelper.resizeLabel(new Vector2(440,509),storyText,35,0.2f);
			storyText.maxWidth = 500*widthRate;
		}
		else if(s == 2)
		{
			storyText.text = "但是，这里有重兵把守，必须先挡下敌人的连续进攻，再找机会钻进隧道！";
			EZGUIHelper.resizeLabel(new Vector2(440,509),storyText,35,0.2f);
			storyText.maxWidth = 500*widthRate;
		}
		else
		{
			((BattleGuiScript)GameObject.Find("BattleGuiScript").GetComponent("BattleGuiScript")).setIsStory(false);
			EVVERIAFlowManager.getCurFlow().SendMessage("battleResume");
			Destroy(this.gameObject);
		}
	}
	
	public void snowbergStory2Flow(int s)
	{
		if(s == 1)
		{
			storyText.text = "敌人已经被暂时击退，趁这个机会钻进隧道，打进他们的老巢！";
			EZGUIHelper.resizeLabel(new Vector2(440,509),storyText,35,0.2f);
			storyText.maxWidth = 500*widthRate;
		}
		else
		{
			((BattleGuiScript)GameObject.Find("BattleGuiScript").GetComponent("BattleGuiScript")).setIsStory(false);
			EVVERIAFlowManager.getCurFlow().SendMessage("battleResume");
			Destroy(this.gameObject);
		}
	}
	
	public void moonStory1Flow(int s)
	{
		if(s == 1)
		{
			storyText.text = "哦，我看到了什么？我踩在另一个星球荒凉的表面，那边的天空里有一颗美丽的蔚蓝色星球。";
			EZGUIHelper.resizeLabel(new Vector2(440,509),storyText,35,0.2f);
			storyText.maxWidth = 500*widthRate;
		}
		else if(s == 2)
		{
			storyText.text = "我绝不容许这群肮脏的家伙继续踏上我的家园！";
			EZGUIHelper.resizeLabel(new Vector2(440,509),storyText,35,0.2f);
			storyText.maxWidth = 500*widthRate;
		}
		else
		{
			((BattleGuiScript)GameObject.Find("BattleGuiScript").GetComponent("BattleGuiScript")).setIsStory(false);
			EVVERIAFlowManager.getCurFlow().SendMessage("battleResume");
			Destroy(this.gameObject);
		}
	}
	
	
	public void moonStory2Flow(int s)
	{
		if(s == 1)
		{
			storyText.text = "我已经毁掉了连通两个星球的隧道。所以，我也无法回到地球了，";
			EZGUIHelper.resizeLabel(new Vector2(440,509),storyText,35,0.2f);
			storyText.maxWidth = 500*widthRate;
		}
		else if(s == 2)
		{
			storyText.text = "我不知道伙伴们能不能把我救回去，但是我会为了地球的和平而一直战斗下去！";
			EZGUIHelper.resizeLabel(new Vector2(440,509),storyText,35,0.2f);
			storyText.maxWidth = 500*widthRate;
		}
		else
		{
			((BattleGuiScript)GameObject.Find("BattleGuiScript").GetComponent("BattleGuiScript")).setIsStory(false);
			EVVERIAFlowManager.getCurFlow().SendMessage("battleResume");
			Destroy(this.gameObject);
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		touchAction();
		
	}
	
	public void touchAction()
	{
		// Reacts only to the first touch, and only in the frame it ends, so one tap advances
		// exactly one line.
		if(Input.touchCount>0){
			if(Input.GetTouch(0).phase == TouchPhase.Ended){
				// Dispatches on storyType. While it is still empty (before any show method), taps
				// do nothing and step stays unchanged.
				if(storyType == "BeachStory1")
				{
					beachStory1Flow(this.step);
					this.step++;
				}
				else if(storyType == "BeachStory2")
				{
					beachStory2Flow(this.step);
					this.step++;
				}
				else if(storyType == "GrassLandStory1")
				{
					grassLandStory1Flow(this.step);
					this.step++;
				}
				else if(storyType == "GrassLandStory2")
				{
					grassLandStory2Flow(this.step);
					this.step++;
				}
				else if(storyType == "VolcanoStory1")
				{
					volcanoStory1Flow(this.step);
					this.step++;
				}
				else if(storyType == "VolcanoStory2")
				{
					volcanoStory2Flow(this.step);
					this.step++;
				}
				else if(storyType == "DesertStory1")
				{
					desertStory1Flow(this.step);
					this.step++;
				}
				else if(storyType == "DesertStory2")
				{
					desertStory2Flow(this.step);
					this.step++;
				}
				else if(storyType == "SnowbergStory1")
				{
					snowbergStory1Flow(this.step);
					this.step++;
				}
				else if(storyType == "SnowbergStory2")
				{
					snowbergStory2Flow(this.step);
					this.step++;
				}
				else if(storyType == "MoonStory1")
				{
					moonStory1Flow(this.step);
					this.step++;
				}
				else if(storyType == "MoonStory2")
				{
					moonStory2Flow(this.step);
					this.step++;
				}
			}
		}
	}
}
