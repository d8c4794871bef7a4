/*
 * Runs the cover screen: an optional intro story followed by the main cover, whose touches open
 * settings, open an external page or move on to level choice. Awake scales the design-space
 * layout, finds the scene controls and sizes them, then hides both panels. Start either plays the
 * story or shows the cover directly. The story is a chain of coroutines, each showing one line,
 * waiting, and starting the next; a shared isInterrupted flag lets a tap jump straight to
 * StoryFlow8. Update then drives the tap-label flicker and touch handling while isActive is true.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CoverGuiScript:MonoBehaviour{

	private UIPanel mainPanel;
	private UIPanel storyPanel;
	private UIPanel storyPanel1;
	private UIPanel storyPanel2;
	
	private UIButton coverBg;
	private UIButton coverBullet;
	private UIButton coverMoreGame;
	private UIButton coverGun;
	private UIButton coverName;
	private UIButton coverPeople;
	private UIButton coverSetting;

	private SpriteText coverTapLabel;
	private SpriteText coverVersionLabel;
	private SpriteText storyText1;
	private SpriteText storyText2;

	/// <summary>
	/// Rects and label positions are in design-resolution units (GameData.SCREENWIDTH by
	/// SCREENHEIGHT); matchScreen rewrites the rects in place for the real screen, so it must run
	/// once and before setControlSize.
	/// </summary>
	private Rect coverBgRect=new Rect(0, 0, GameData.SCREENWIDTH, GameData.SCREENHEIGHT);
	private Rect coverBulletRect=new Rect(496,246,194,292);
	private Rect coverMoreGameRect=new Rect(845,55,200,68);
	private Rect coverGunRect=new Rect(172,287,278,188);
	private Rect coverNameRect=new Rect(62,386,829,227);
	private Rect coverPeopleRect=new Rect(16,57,945,563);
	private Rect coverSettingRect=new Rect(37.5f,593.5f,75,75);

	private Vector2 coverTapLabelVt=new Vector2(388,581);
	private Vector2 coverVersionLabelVt=new Vector2(884,14);
	/// <summary>
	/// Both story texts share one centre point so they overlap exactly, and only their alpha
	/// decides which line is visible.
	/// </summary>
	private Vector2 storyTextVt1=new Vector2(480,300);
	private Vector2 storyTextVt2=new Vector2(480,300);
	private GameObject settingGui;
	
	/// <summary>
	/// Direction of the tap label's alpha change: +1 brightens and -1 dims, flipped by
	/// coverTapLabelFlicker at its limits.
	/// </summary>
	private int tapLabelAlphaSign=1;
	
	private float widthRate;
	private float heightRate;
	
	/// <summary>
	/// True only on the very first viewing ever (persistent key BeginStory still 0); while true the
	/// story cannot be skipped and the skip label stays hidden.
	/// </summary>
	private bool firstReading=true;
	private bool isStory=false;
	
	/// <summary>
	/// Records the story stage reached; it is set by each StoryFlow method but not read in this
	/// class.
	/// </summary>
	private int step=1;
	
	/// <summary>
	/// Set once by a skip tap; every story coroutine checks it after each wait so that pending
	/// steps stop starting their successors.
	/// </summary>
	private bool isInterrupted=false;
	
	/// <summary>
	/// Gates all of Update; cleared when the settings prefab is opened so cover touches are ignored
	/// while it is shown.
	/// </summary>
	private bool isActive=true;
	
	private bool isSettingPressed=false;
	private bool isGCPressed=false;
	private bool isMGPressed=false;
		
	private bool isOtherPressed=false;
	
	public virtual void matchScreen(){
		// widthRate is also used later to scale story text wrap widths, so it must be set before
		// setControlSize.
		widthRate=Screen.width/GameData.SCREENWIDTH;
		heightRate=Screen.height/GameData.SCREENHEIGHT;
		//控件和界面的匹配。

		coverBgRect=EZGUIHelper.matchScreen_ControlRect(coverBgRect);
		coverBulletRect=EZGUIHelper.matchScreen_ControlRect(coverBulletRect);
		coverMoreGameRect=EZGUIHelper.matchScreen_ControlRect(coverMoreGameRect);
		coverGunRect=EZGUIHelper.matchScreen_ControlRect(coverGunRect);
		coverNameRect=EZGUIHelper.matchScreen_ControlRect(coverNameRect);
		coverPeopleRect=EZGUIHelper.matchScreen_ControlRect(coverPeopleRect);
		coverSettingRect=EZGUIHelper.matchScreen_ControlRect(coverSettingRect);
	}

	/// <summary>
	/// Looks up every control by its scene object name; a missing object would make the following
	/// GetComponent call fail, so all names must exist in the scene.
	/// </summary>
	public virtual void getControl(){
		//获取控件组件。
		mainPanel=(UIPanel)GameObject.Find("CoverMainPanel").GetComponent(typeof(UIPanel));
		storyPanel=(UIPanel)GameObject.Find("CoverStoryPanel").GetComponent(typeof(UIPanel));
		storyPanel1=(UIPanel)GameObject.Find("CoverStoryPanel1").GetComponent(typeof(UIPanel));
		storyPanel2=(UIPanel)GameObject.Find("CoverStoryPanel2").GetComponent(typeof(UIPanel));
		
		coverBg=(UIButton)GameObject.Find("CoverBg").GetComponent(typeof(UIButton));
		coverBullet=(UIButton)GameObject.Find("CoverBullet").GetComponent(typeof(UIButton));
		coverMoreGame=(UIButton)GameObject.Find("CoverMoreGame").GetComponent(typeof(UIButton));
		coverGun=(UIButton)GameObject.Find("CoverGun").GetComponent(typeof(UIButton));
		coverName=(UIButton)GameObject.Find("CoverName").GetComponent(typeof(UIButton));
		coverPeople=(UIButton)GameObject.Find("CoverPeople").GetComponent(typeof(UIButton));
		coverSetting=(UIButton)GameObject.Find("CoverSetting").GetComponent(typeof(UIButton));
		
		coverTapLabel=(SpriteText)GameObject.Find("CoverTapLabel").GetComponent(typeof(SpriteText));
		// The label starts as the skip prompt at half alpha, the midpoint of the 0.3 to 0.8
		// flicker range.
		coverTapLabel.Text="跳过";
		coverTapLabel.color=new Color(1,1,1,0.5f);
		coverVersionLabel=(SpriteText)GameObject.Find("CoverVersionLabel").GetComponent(typeof(SpriteText));
		coverVersionLabel.Text="";
		storyText1=(SpriteText)GameObject.Find("CoverStory1").GetComponent(typeof(SpriteText));
		storyText2=(SpriteText)GameObject.Find("CoverStory2").GetComponent(typeof(SpriteText));
	}

	/// <summary>
	/// Depends on matchScreen having scaled the rects and on getControl having filled the fields.
	/// </summary>
	public virtual void setControlSize(){
		//设置控件大小。
		EZGUIHelper.resizeControl_Relative(coverBgRect,coverBg,0.2f);
		EZGUIHelper.resizeControl_Relative(coverBulletRect,coverBullet,0.5f);
		EZGUIHelper.resizeControl_Relative(coverMoreGameRect,coverMoreGame,0.6f);
		EZGUIHelper.resizeControl_Relative(coverGunRect,coverGun,0.5f);
		EZGUIHelper.resizeControl_Relative(coverNameRect,coverName,0.4f);
		EZGUIHelper.resizeControl_Relative(coverPeopleRect,coverPeople,0.3f);
		EZGUIHelper.resizeControl_Relative(coverSettingRect,coverSetting,0.6f);

		// The skip label starts in the top-right area; Start and StoryFlow8 later move it to
		// (388,581) when it becomes the continue prompt.
		EZGUIHelper.resizeLabel(new Vector2(830,50),coverTapLabel,40,0.4f);
		EZGUIHelper.resizeLabel(coverVersionLabelVt,coverVersionLabel,20,0.3f);
		EZGUIHelper.resizeLabel(storyTextVt1,storyText1,35,0.2f);
		// Story lines wrap at the full scaled screen width and start fully transparent until a
		// story step shows them.
		storyText1.maxWidth=GameData.SCREENWIDTH*widthRate;
		storyText1.SetColor(new Color(1,1,1,0));
		
		EZGUIHelper.resizeLabel(storyTextVt2,storyText2,35,0.2f);
		storyText2.maxWidth=GameData.SCREENWIDTH*widthRate;
		storyText2.SetColor(new Color(1,1,1,0));
	}
	
	public virtual void Awake(){

		matchScreen();
		getControl();
		setControlSize();
		mainPanel.gameObject.SetActiveRecursively(false);
		storyPanel.gameObject.SetActiveRecursively(false);
		coverTapLabel.gameObject.active=false;
	}
	
	public virtual void Start(){

		// The global flag is cleared right after starting the story, so later visits to this scene
		// go straight to the cover.
		if(GlobalVar.isFirstStory==true){
			beginStory();
			GlobalVar.isFirstStory=false;	
			
		}
		else{
			mainPanel.gameObject.SetActiveRecursively(true);
			coverTapLabel.gameObject.active=true;
			isActive=true;
			coverTapLabel.Text="触摸屏幕继续";
			EZGUIHelper.resizeLabel(new Vector2(388,581),coverTapLabel,40,0.4f);
		}
			
			
		// Moves the more-games button to z 10 in local space, changing its depth relative to the
		// other cover controls.
		int dis=10;
		Vector3 trs=coverMoreGame.transform.localPosition;
		trs.z=dis;
		coverMoreGame.transform.localPosition=trs;
	}
	
		
	public virtual void beginStory(){
		isStory=true;
		storyPanel.gameObject.SetActiveRecursively(true);
		// The persistent flag marks the story as read, so only the first playback on this device
		// is unskippable.
		if(ZPlayerPrefs.GetInt("BeginStory")==0){
			firstReading=true;
			ZPlayerPrefs.SetInt("BeginStory",1);
		}
		else firstReading=false;
		StartCoroutine(StoryFlow1());
	}
		
	public virtual IEnumerator StoryFlow1(){
		if(firstReading==true)	coverTapLabel.gameObject.active=false;
		else	coverTapLabel.gameObject.active=true;
		storyText1.text="这是一个本该和平美丽的星球。";
		storyText1.SetColor(new Color(1,1,1,1));
		storyText2.SetColor(new Color(1,1,1,0));

		// After 2 seconds the second line is set and both story panels fade over about 1 second,
		// the first out and the second in, before StoryFlow2 continues.
		yield return new WaitForSeconds(2);
		if(!isInterrupted){
			storyText2.text="但是，突然爆发的入侵物种占据了这里的每一个角落。";
			EZPanelAction.AddFadeText(storyPanel1,0,1.01f,new Color(1,1,1,1),new Color(1,1,1,0));
			EZPanelAction.AddFadeText(storyPanel2,0,1.01f,new Color(1,1,1,0),new Color(1,1,1,1));
			yield return new WaitForSeconds(1);
			if(!isInterrupted)	StartCoroutine(StoryFlow2());
		}
	}

	public virtual IEnumerator StoryFlow2(){
		step=2;
		storyText2.text="但是，突然爆发的入侵物种占据了这里的每一个角落。";
		storyText2.SetColor(new Color(1,1,1,1));
		storyText1.SetColor(new Color(1,1,1,0));

		// StoryFlow2 to StoryFlow5 follow one pattern: re-show the current line, wait 3 seconds,
		// swap visibility to the next line, then start the next step.
		yield return new WaitForSeconds(3);
		if(!isInterrupted){
			storyText1.text="草原、海滩、雪山、沙漠、地球几乎成为人间地狱。";
			storyText2.SetColor(new Color(1,1,1,0));
			storyText1.SetColor(new Color(1,1,1,1));
			if(!isInterrupted)	StartCoroutine(StoryFlow3());
		}
	}
	
	public virtual IEnumerator StoryFlow3(){
		step=3;
		storyText1.text="草原、海滩、雪山、沙漠、地球几乎成为人间地狱。";
		storyText1.SetColor(new Color(1,1,1,1));
		storyText2.SetColor(new Color(1,1,1,0));

		yield return new WaitForSeconds(3);
		if(!isInterrupted){
			storyText2.text="就在此时，一支部队的出现将要改变这一切。";
			storyText2.SetColor(new Color(1,1,1,1));
			storyText1.SetColor(new Color(1,1,1,0));
			if(!isInterrupted)	StartCoroutine(StoryFlow4());
		}
	}
	
	public virtual IEnumerator StoryFlow4(){
		step=4;
		storyText2.text="就在此时，一支部队的出现将要改变这一切。";
		storyText2.SetColor(new Color(1,1,1,1));
		storyText1.SetColor(new Color(1,1,1,0));
		
		yield return new WaitForSeconds(3);
		if(!isInterrupted){
			storyText1.text="坚定心中的信念，因为地球会因你而自由！";
			storyText2.SetColor(new Color(1,1,1,0));
			storyText1.SetColor(new Color(1,1,1,1));
			if(!isInterrupted)	StartCoroutine(StoryFlow5());
		}
	}
	
	public virtual IEnumerator StoryFlow5(){
		step=5;
		storyText1.text="坚定心中的信念，因为地球会因你而自由！";
		storyText1.SetColor(new Color(1,1,1,1));
		storyText2.SetColor(new Color(1,1,1,0));

		yield return new WaitForSeconds(3);
		if(!isInterrupted){
			storyText2.text="握紧手中的枪，因为大战已经来临！";
			storyText1.SetColor(new Color(1,1,1,0));
			storyText2.SetColor(new Color(1,1,1,1));
			if(!isInterrupted)	StartCoroutine(StoryFlow6());
		}
	}
	
	public virtual IEnumerator StoryFlow6(){
		step=6;
		storyText2.text="握紧手中的枪，因为大战已经来临！";
		storyText2.SetColor(new Color(1,1,1,1));
		storyText1.SetColor(new Color(1,1,1,0));

		// storyAction runs 100 frames of 0.0211 seconds, about 2.11 seconds, so the 2.11 plus 0.04
		// second waits let the zoom finish before StoryFlow8.
		yield return new WaitForSeconds(1);
		if(!isInterrupted){
			StartCoroutine(storyAction());
			yield return new WaitForSeconds(2.11f);
			if(!isInterrupted){	
				yield return new WaitForSeconds(0.04f);
				if(!isInterrupted)	StoryFlow8();
			}
		}
	}

	/// <summary>
	/// Ends the story, whether reached normally or by a skip tap: hides the story panel, shows the
	/// cover and turns the label into the flickering continue prompt.
	/// </summary>
	public virtual void StoryFlow8(){
		step=8;
		storyPanel.gameObject.SetActiveRecursively(false);
		mainPanel.gameObject.SetActiveRecursively(true);
		coverTapLabel.gameObject.active=true;
		isStory=false;
		coverTapLabel.Text="触摸屏幕继续";
		EZGUIHelper.resizeLabel(new Vector2(388,581),coverTapLabel,40,0.4f);
	}
	
	/// <summary>
	/// Enlarges the last line while fading it: at i=0 size 35, wrap width (960+27*35)=1905 times
	/// widthRate, alpha 1; at i=99 size 134 and alpha 1-0.891=0.109.
	/// </summary>
	public virtual IEnumerator storyAction(){
		//动画
		for(int i=0;i<100;i++){
			
			storyText2.characterSize=35+i*1;
			storyText2.SetCharacterSize(35+i*1);
			storyText2.maxWidth=(960+27*(35+i*1))*widthRate;//设置大小
			storyText2.SetColor(new Color(1,1,1,1-i*0.009f));
			
			yield return new WaitForSeconds(0.0211f);
		}
	}

	/// <summary>
	/// Crossfades st1 out and st2 in over t seconds in 0.01 steps; with t=1, step i=0 gives alphas
	/// 0.99 and 0.01, and i=0.99 gives 0 and 1.
	/// </summary>
	public virtual IEnumerator setStoryColor(SpriteText st1,SpriteText st2,	float t){
		for(float i=0;i<t;i+=0.01f){
			st1.SetColor(new Color(1,1,1,1-(i*100+1)*1.0f/(t/0.01f)));
			st2.SetColor(new Color(1,1,1,0+(i*100+1)*1.0f/(t/0.01f)));
			yield return new WaitForSeconds(0.01f);
		}
	}

	public virtual void setActive(bool b){
		isActive=b;
	}

	public virtual void Update(){
		if(isActive==true){
			if(!isStory){
				coverTapLabelFlicker();
				StartCoroutine(ButtonAction());

			}
			else{
				coverTapLabelFlicker();
				// Skipping needs a finished touch, and is allowed only when firstReading is false.
				if(Input.touchCount>0&&firstReading==false)
				if(Input.GetTouch(0).phase==TouchPhase.Ended){
					isInterrupted=true;
					StoryFlow8();
				}
			}
		}
	}

	public virtual void coverTapLabelFlicker(){
		Color c=new Color();
		c=coverTapLabel.color;
		// Alpha moves 0.5 per second and reverses once it passes 0.8 or drops below 0.3, so the
		// label pulses between roughly those values.
		c.a=c.a+tapLabelAlphaSign*0.5f*Time.deltaTime;
		if(c.a>0.8f)	tapLabelAlphaSign=-1;
		else if(c.a<0.3f)	tapLabelAlphaSign=1;
		coverTapLabel.SetColor(c);
	}

	public	virtual IEnumerator ButtonAction(){

		// Stays true, so each comparison with it below just checks that a flag is set.
		bool isHided=true;
		
		//三个按钮分别被按下的时候不做任何处理，手指移走的时候恢复原来状态，手指点击后离开，进入选择场景。
		// 按下。相当与mouse down
		
		
		Ray ray=new Ray();
		RaycastHit hit=new RaycastHit();
		GameObject objectHit=null;
		if(Input.touchCount>0){
			Touch touch = Input.GetTouch(0);
			//得到射线
			Camera guiCamera=(Camera)EVVERIACameraManager.getCamera(CameraName.GUICAMERA).GetComponent(typeof(Camera));
			ray=guiCamera.ScreenPointToRay(new Vector3(touch.position.x,touch.position.y,0));
			// A touch that begins on settings or more-games arms that button; a touch beginning on
			// any other collider arms the generic "continue" action. Touches that hit no collider
			// within 800 units change nothing.
			if (touch.phase == TouchPhase.Began){	//判断第一次触控
				// touch begins on specific button
				if (Physics.Raycast(ray, out hit, 800)){
					objectHit = hit.collider.gameObject;
					
					if(objectHit==coverSetting.gameObject&&!isSettingPressed)
						isSettingPressed=true;
	
					else if(objectHit==coverMoreGame.gameObject&&!isMGPressed)
						isMGPressed=true;
					
					
					else 
						isOtherPressed=true;
				}
			}
			else if(touch.phase == TouchPhase.Moved){//移动的时候检测是不是移出了范围。
				// Sliding off an armed button disarms it, so lifting the finger elsewhere does not
				// trigger it.
				if (Physics.Raycast(ray, out hit, 800)){
					objectHit = hit.collider.gameObject;
					if(objectHit!=coverSetting.gameObject&&isSettingPressed==isHided)
						isSettingPressed=false;
					else if(objectHit!=coverMoreGame.gameObject&&isMGPressed==isHided)
						isMGPressed=false;
				}
			}
			
			else if(touch.phase == TouchPhase.Ended){//当放开手指的时候
				if (Physics.Raycast(ray, out hit, 800)){
					objectHit = hit.collider.gameObject;
					if(objectHit==coverSetting.gameObject&&isSettingPressed==isHided){
						isSettingPressed=false;
						// Opens the settings prefab only if none is open yet, after a 0.2 second
						// delay, and disables this script's input until setActive(true) is called.
						if(settingGui==null){
							yield return new WaitForSeconds(0.2f);		
							
							isActive=false;
							EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playPlaticBtnClip");
							settingGui=(GameObject)GameObject.Instantiate(Resources.Load("prefab/gui/other/SettingGui"));
							settingGui.transform.position=new Vector3(0,0,-600);
						}
					}
					else if(objectHit==coverMoreGame.gameObject&&isMGPressed==isHided){
						isMGPressed=false;

							
						yield return new WaitForSeconds(0.2f);
						Application.OpenURL("http://wapgame.189.cn");

					}
					else if(isOtherPressed==isHided){
						isOtherPressed=false;
						yield return new WaitForSeconds(0.2f);
						EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playPlaticBtnClip");
						EVVERIAFlowManager.getCurFlow().SendMessage("goChooseFlow");
					}
				}
			}//end else
		}//end touch
	}
	
	public virtual void Main(){
	}
}
