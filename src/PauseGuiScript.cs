/*
 * Shows a pause dialog over a battle and handles its buttons: Menu, Resume, Retry, and music and
 * sound-effect toggles. Awake finds the scene's panels and controls by name, scales their layout
 * to the screen, places them, and sets the two toggles from the current mute state. Start plays an
 * opening scale-in, after which `isPause` is set and game time is frozen. Every frame Update
 * starts `pauseAction`, which reads the first touch, tracks the pressed button in `pressName` and
 * acts only when a touch ends on the button it began on. Each action restores time before waiting,
 * because the waits run on scaled time.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PauseGuiScript : MonoBehaviour {
	
	/// <summary>
	/// The main dialog panel; `panelShow` and `panelDismiss` scale it in and out.
	/// </summary>
	private UIPanel pausePanel;
	private UIPanel blackPanel;
		/// <summary>
		/// Local positions of the pause panels, converted by `matchScreen`; `setParentPosition`
		/// applies only the pause and black panel positions.
		/// </summary>
		private Vector3 blackPanelPosition = new Vector3(0,0,-2);
		private Vector3 pausePanelPosition = new Vector3(0,0,-2);
		private Vector3 pausePanelEndPosition = new Vector3(-786,0,-2);
		private Vector3 panelPosition = new Vector3(0,0,-2);
	private UIPanel menuPanel;
	private UIPanel retryPanel;
	private UIPanel resumePanel;
	
	//button
	private UIButton title;
	private UIButton frame;
	private UIButton menuBt;
	private UIButton menuImg;
	private UIButton resumeBt;
	private UIButton resumeImg;
	private UIButton retryBt;
	private UIButton retryImg;
	private UIButton music;
	private UIButton musicBt;
	private UIButton musicOnImg;
	private UIButton musicOffImg;
	private UIButton musicOnBt;
	private UIButton musicOffBt;
	private UIButton sfx;
	private UIButton sfxBt;
	private UIButton sfxOnImg;
	private UIButton sfxOffImg;
	private UIButton sfxOnBt;
	private UIButton sfxOffBt;
	private UIButton blackBg;

	/// <summary>
	/// Control rectangles in the GameData.SCREENWIDTH by SCREENHEIGHT reference space, as the
	/// full-size `blackBgRt` shows; `matchScreen` overwrites each with its screen-matched value.
	/// </summary>
	private Rect titleRt = new Rect(435,94,110,40);
	private Rect frameRt = new Rect(181,133,595,372);
	private Rect menuBtRt = new Rect(267.5f,495.5f,211,69);
	private Rect menuImgRt = new Rect(269.5f,492.5f,79,33);
	private Rect resumeBtRt = new Rect(692.5f,495.5f,211,69);
	private Rect resumeImgRt = new Rect(695,493,147,33);
	private Rect retryBtRt = new Rect(481.5f,495.5f,211,69);
	private Rect retryImgRt = new Rect(481,493,151,33);
	private Rect musicRt = new Rect(273,244,79,35);
	private Rect musicBtRt = new Rect(458,223,221,69);
	private Rect musicOnBtRt = new Rect(462,223,125,67);
	private Rect musicOffBtRt = new Rect(558,223,125,67);
	private Rect musicOnImgRt = new Rect(495,240,64,29);
	private Rect musicOffImgRt = new Rect(585,240,63,29);
	private Rect sfxRt = new Rect(273,347,77,35);
	private Rect sfxBtRt = new Rect(458,326,221,69);
	private Rect sfxOnBtRt = new Rect(462,326,125,67);
	private Rect sfxOffBtRt = new Rect(558,326,125,67);
	private Rect sfxOnImgRt = new Rect(495,345,64,29);
	private Rect sfxOffImgRt = new Rect(585,345,63,29);
	private Rect blackBgRt = new Rect(0,0,GameData.SCREENWIDTH,GameData.SCREENHEIGHT);
	private float widthRate = 1.0f;
	private float heightRate = 1.0f;
	/// <summary>
	/// Gates all input handling in `pauseAction`; it is true only between the end of the opening
	/// animation and a button action.
	/// </summary>
	private bool isPause = false;
	private bool isMusicOn = true;
	private bool isSFXOn = true;
	
	private int mode = 1;
	/// <summary>
	/// Name of the button the current touch began on ("Menu", "Resume", "Retry") or empty; a button
	/// acts on touch end only if this still matches it.
	/// </summary>
	private string pressName = string.Empty;
	private bool isMenuPressed = false;
	private bool isResumePressed = false;
	private bool isRetryPressed = false;
	
	public GameObject exitPanel;
	
	/// <summary>
	/// Looks up each panel by its scene object name; if a name is missing, GameObject.Find returns
	/// null and the GetComponent call throws, so these objects must exist before Awake runs.
	/// </summary>
	public virtual void getParent(){
		pausePanel = (UIPanel)GameObject.Find("PauseMainPanel").GetComponent(typeof(UIPanel));
		blackPanel = (UIPanel)GameObject.Find("PauseBlackPanel").GetComponent(typeof(UIPanel));
		menuPanel = (UIPanel)GameObject.Find("PauseMenuPanel").GetComponent(typeof(UIPanel));
		retryPanel = (UIPanel)GameObject.Find("PauseRetryPanel").GetComponent(typeof(UIPanel));
		resumePanel = (UIPanel)GameObject.Find("PauseResumePanel").GetComponent(typeof(UIPanel));
	}
	
	/// <summary>
	/// Fills every control field the same way as `getParent`; Awake calls this before the layout
	/// steps that use these fields.
	/// </summary>
	public virtual void getItems(){
		title = (UIButton)GameObject.Find("PauseTitle").GetComponent(typeof(UIButton));
		frame = (UIButton)GameObject.Find("PauseFrame").GetComponent(typeof(UIButton));
		menuBt = (UIButton)GameObject.Find("PauseMenuBt").GetComponent(typeof(UIButton));
		menuImg = (UIButton)GameObject.Find("PauseMenuImg").GetComponent(typeof(UIButton));
		resumeBt = (UIButton)GameObject.Find("PauseResumeBt").GetComponent(typeof(UIButton));
		resumeImg = (UIButton)GameObject.Find("PauseResumeImg").GetComponent(typeof(UIButton));
		retryBt = (UIButton)GameObject.Find("PauseRetryBt").GetComponent(typeof(UIButton));
		retryImg = (UIButton)GameObject.Find("PauseRetryImg").GetComponent(typeof(UIButton));
		music = (UIButton)GameObject.Find("PauseMusic").GetComponent(typeof(UIButton));
		musicBt = (UIButton)GameObject.Find("PauseMusicBt").GetComponent(typeof(UIButton));
		musicOnBt = (UIButton)GameObject.Find("PauseMusicOnBt").GetComponent(typeof(UIButton));
		musicOffBt = (UIButton)GameObject.Find("PauseMusicOffBt").GetComponent(typeof(UIButton));
		musicOnImg = (UIButton)GameObject.Find("PauseMusicOnImg").GetComponent(typeof(UIButton));
		musicOffImg = (UIButton)GameObject.Find("PauseMusicOffImg").GetComponent(typeof(UIButton));
		sfx = (UIButton)GameObject.Find("PauseSFX").GetComponent(typeof(UIButton));
		sfxBt = (UIButton)GameObject.Find("PauseSFXBt").GetComponent(typeof(UIButton));
		sfxOnBt = (UIButton)GameObject.Find("PauseSFXOnBt").GetComponent(typeof(UIButton));
		sfxOffBt = (UIButton)GameObject.Find("PauseSFXOffBt").GetComponent(typeof(UIButton));
		sfxOnImg = (UIButton)GameObject.Find("PauseSFXOnImg").GetComponent(typeof(UIButton));
		sfxOffImg = (UIButton)GameObject.Find("PauseSFXOffImg").GetComponent(typeof(UIButton));
        blackBg = (UIButton)GameObject.Find("PauseBlackBg").GetComponent(typeof(UIButton));
	}
	
	/// <summary>
	/// Converts the position and rect fields in place, so it has to run before `setParentPosition`
	/// and `setItemsPosition`, which read the converted values.
	/// </summary>
	public virtual void matchScreen(){
		widthRate = Screen.width / GameData.SCREENWIDTH;
		heightRate = Screen.height / GameData.SCREENHEIGHT;
		panelPosition = EZGUIHelper.matchScreen_PanelVector(panelPosition);
		pausePanelPosition = EZGUIHelper.matchScreen_PanelVector(pausePanelPosition);
		pausePanelEndPosition = EZGUIHelper.matchScreen_PanelVector(pausePanelEndPosition);
		blackPanelPosition = EZGUIHelper.matchScreen_PanelVector(blackPanelPosition);
		titleRt = EZGUIHelper.matchScreen_ControlRect(titleRt);
		frameRt = EZGUIHelper.matchScreen_ControlRect(frameRt);
		menuBtRt = EZGUIHelper.matchScreen_ControlRect(menuBtRt);
		menuImgRt = EZGUIHelper.matchScreen_ControlRect(menuImgRt);
		resumeBtRt = EZGUIHelper.matchScreen_ControlRect(resumeBtRt);
		resumeImgRt = EZGUIHelper.matchScreen_ControlRect(resumeImgRt);
		retryBtRt = EZGUIHelper.matchScreen_ControlRect(retryBtRt);
		retryImgRt = EZGUIHelper.matchScreen_ControlRect(retryImgRt);
		musicRt = EZGUIHelper.matchScreen_ControlRect(musicRt);
		musicBtRt = EZGUIHelper.matchScreen_ControlRect(musicBtRt);
		musicOnBtRt = EZGUIHelper.matchScreen_ControlRect(musicOnBtRt);
		musicOffBtRt = EZGUIHelper.matchScreen_ControlRect(musicOffBtRt);
		musicOnImgRt = EZGUIHelper.matchScreen_ControlRect(musicOnImgRt);
		musicOffImgRt = EZGUIHelper.matchScreen_ControlRect(musicOffImgRt);
		sfxRt = EZGUIHelper.matchScreen_ControlRect(sfxRt);
		sfxBtRt = EZGUIHelper.matchScreen_ControlRect(sfxBtRt);
		sfxOnBtRt = EZGUIHelper.matchScreen_ControlRect(sfxOnBtRt);
		sfxOffBtRt = EZGUIHelper.matchScreen_ControlRect(sfxOffBtRt);
		sfxOnImgRt = EZGUIHelper.matchScreen_ControlRect(sfxOnImgRt);
		sfxOffImgRt = EZGUIHelper.matchScreen_ControlRect(sfxOffImgRt);
        blackBgRt = EZGUIHelper.matchScreen_ControlRect(blackBgRt);
	}
	
	public virtual void setParentPosition(){
		pausePanel.transform.localPosition = pausePanelPosition;
		blackPanel.transform.localPosition = blackPanelPosition;
	}
	
	/// <summary>
	/// Applies each converted rect to its control; the third value goes 0 for the black background,
	/// 0.1 for title and frame, 0.2 for large buttons, and 0.3 or 0.4 for the images and toggle
	/// parts laid over them.
	/// </summary>
	public virtual void setItemsPosition(){
		EZGUIHelper.resizeControl_Relative(titleRt, title, 0.1f);
		EZGUIHelper.resizeControl_Relative(frameRt, frame, 0.1f);
		EZGUIHelper.resizeControl_Relative(menuBtRt, menuBt, 0.2f);
		EZGUIHelper.resizeControl_Relative(menuImgRt, menuImg, 0.3f);
		EZGUIHelper.resizeControl_Relative(resumeBtRt, resumeBt, 0.2f);
		EZGUIHelper.resizeControl_Relative(resumeImgRt, resumeImg, 0.3f);
		EZGUIHelper.resizeControl_Relative(retryBtRt, retryBt, 0.2f);
		EZGUIHelper.resizeControl_Relative(retryImgRt, retryImg, 0.3f);
		EZGUIHelper.resizeControl_Relative(musicRt, music, 0.4f);
		EZGUIHelper.resizeControl_Relative(musicBtRt, musicBt, 0.2f);
		EZGUIHelper.resizeControl_Relative(musicOnBtRt, musicOnBt, 0.3f);
		EZGUIHelper.resizeControl_Relative(musicOffBtRt, musicOffBt, 0.3f);
		EZGUIHelper.resizeControl_Relative(musicOnImgRt, musicOnImg, 0.4f);
		EZGUIHelper.resizeControl_Relative(musicOffImgRt, musicOffImg, 0.4f);
		EZGUIHelper.resizeControl_Relative(sfxRt, sfx, 0.4f);
		EZGUIHelper.resizeControl_Relative(sfxBtRt, sfxBt, 0.2f);
		EZGUIHelper.resizeControl_Relative(sfxOnBtRt, sfxOnBt, 0.3f);
		EZGUIHelper.resizeControl_Relative(sfxOffBtRt, sfxOffBt, 0.3f);
		EZGUIHelper.resizeControl_Relative(sfxOnImgRt, sfxOnImg, 0.4f);
		EZGUIHelper.resizeControl_Relative(sfxOffImgRt, sfxOffImg, 0.4f);
        EZGUIHelper.resizeControl_Relative(blackBgRt, blackBg, 0);
	}
	
	/// <summary>
	/// Mode 1 shows the Retry button and its image, mode 2 hides both; any other value is stored
	/// but leaves their visibility unchanged.
	/// </summary>
	public virtual void setMode(int m){
		mode = m;
		if(m == 1){
			retryBt.gameObject.active = true;
			retryImg.gameObject.active = true;
		}else if(m == 2){
			retryBt.gameObject.active = false;
			retryImg.gameObject.active = false;
		}
	}
	
	/// <summary>
	/// Runs lookups, then screen matching, then placement; reversing these would use null controls
	/// or unscaled rects.
	/// </summary>
	public virtual void Awake () {
		getParent();
		getItems();
		matchScreen();
		setParentPosition();
		setItemsPosition();
        // setMusicOn & off
		if (EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER).audio.mute == false){
			setMusicOn();
		}else{
			setMusicOff();
		}
        // setSFXOn & off
		if (EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).audio.mute == false){
			setSFXOn();
		}else{
			setSFXOff();
		}
	}
	
	/// <summary>
	/// Starts the opening animation; input stays ignored until that coroutine sets `isPause`.
	/// </summary>
	public virtual void Start () {
        // show panel
		StartCoroutine( panelShow() );
        // unload not to use asset
		Resources.UnloadUnusedAssets();
	}
    
    /// <summary>
    /// Scales the dialog from 0 to 1 over 0.2 s, then freezes time.
    /// </summary>
    public virtual IEnumerator panelShow () {
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playWinOpenClip");
		EZGUIHelper.AddTransitions(pausePanel.gameObject , EZAnimation.ANIM_TYPE.Scale, 0, 0.2f,new Vector3(0,0,0), new Vector3(1,1,1));
		yield return new WaitForSeconds(0.2f);
		// Set only after the wait: once timeScale is 0, a WaitForSeconds would never finish, and
		// earlier input could act mid-animation.
		isPause = true;
		Time.timeScale = 0;
	}
	
	/// <summary>
	/// Scales the dialog back to 0 over 0.2 s; it does not touch timeScale, so callers set it to 1
	/// first or the animation and their following wait would not advance.
	/// </summary>
	public virtual void panelDismiss () {
		isPause = false;
		EZGUIHelper.AddTransitions(pausePanel.gameObject , EZAnimation.ANIM_TYPE.Scale, 0, 0.2f,new Vector3(1,1,1), new Vector3(0,0,0));
	}
	
	/// <summary>
	/// Pressed look: fades the panel from white to half grey over 0.1 s and scales its sprite
	/// controls and texts from 1 to 1.2; `buttonRelease` runs the exact reverse.
	/// </summary>
	public virtual void buttonPress(UIPanel p){
		EZPanelAction.AddFade(p, 0, 0.1f, new Color(1,1,1,1), new Color(0.5f,0.5f,0.5f,1));
		foreach(AutoSpriteControlBase a in p.gameObject.GetComponentsInChildren(typeof(AutoSpriteControlBase)))
			EZGUIHelper.AddTransitions(a.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.1f , new Vector3(1, 1, 1), new Vector3(1.2f, 1.2f, 1f));
		foreach (SpriteText s in p.gameObject.GetComponentsInChildren(typeof(SpriteText))){
			s.SetColor(new Color(0.5f,0.5f,0.5f,1));
			EZGUIHelper.AddTransitions(s.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.1f , new Vector3(1, 1, 1), new Vector3(1.2f, 1.2f, 1f));
		}
	}
	
	public virtual void buttonRelease(UIPanel p){
		EZPanelAction.AddFade(p, 0, 0.1f, new Color(0.5f,0.5f,0.5f,1),new Color(1,1,1,1));
		foreach(AutoSpriteControlBase a in p.gameObject.GetComponentsInChildren(typeof(AutoSpriteControlBase)))
			EZGUIHelper.AddTransitions(a.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.1f , new Vector3(1.2f, 1.2f, 1f), new Vector3(1f, 1f, 1f));
		foreach (SpriteText s in p.gameObject.GetComponentsInChildren(typeof(SpriteText))){
			s.SetColor(new Color(1,1,1,1));
			EZGUIHelper.AddTransitions(s.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.1f , new Vector3(1.2f, 1.2f, 1f), new Vector3(1, 1, 1));
		}
	}

	/// <summary>
	/// Started anew every frame by Update, so each call handles one frame's touch; most calls
	/// finish without yielding, and only the button actions yield and keep running across later
	/// frames.
	/// </summary>
	public virtual IEnumerator pauseAction () {
		bool check = true;
		if(isPause){
			Ray ray = new Ray();
			RaycastHit hit = new RaycastHit();
			GameObject target = null;
			// Only the first touch is read, as a ray from the GUI camera through its screen point.
			if (Input.touchCount > 0){
		    	Touch touch = Input.GetTouch(0); 
				Camera guiCamera = (Camera)EVVERIACameraManager.getCamera(CameraName.GUICAMERA).GetComponent(typeof(Camera));
				ray = guiCamera.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 0));
				if (touch.phase == TouchPhase.Began){
					// Hits farther than 800 units from the camera are ignored.
					if(Physics.Raycast(ray, out hit, 800)){
						target = hit.collider.gameObject;
						// A touch beginning on a button or its image presses that panel; beginning
						// anywhere else clears `pressName`, so no button can fire on that touch.
						if((target==menuBt.gameObject || target==menuImg.gameObject) && !isMenuPressed){
							buttonPress(menuPanel);
							pressName = "Menu";
						}else if((target==resumeBt.gameObject || target==resumeImg.gameObject) && !isResumePressed){
							buttonPress(resumePanel);
							pressName = "Resume";
						}else if((target==retryBt.gameObject || target==retryImg.gameObject) && !isRetryPressed){
							buttonPress(retryPanel);
							pressName = "Retry";
						}else{
							pressName = string.Empty;
						}
					}
				}else if(touch.phase == TouchPhase.Moved){
					// Sliding off the pressed button releases its look and clears `pressName`,
					// cancelling the action even if the finger returns before lifting.
					if(Physics.Raycast(ray, out hit, 800)){
						target = hit.collider.gameObject;
						if(target!=menuBt.gameObject && target!=menuImg.gameObject && pressName == "Menu"){
							buttonRelease(menuPanel);
							pressName = string.Empty;
						}else if(target!=resumeBt.gameObject && target!=resumeImg.gameObject && pressName == "Resume"){
							buttonRelease(resumePanel);
							pressName = string.Empty;
						}else if(target!=retryBt.gameObject && target!=retryImg.gameObject && pressName == "Retry"){
							buttonRelease(retryPanel);
							pressName = string.Empty;
						}
					}
				}
				// On touch end the target must match and `pressName` must still name the same
				// button; for example, began on Retry, moved onto Menu, lifted there: Retry's look
				// was released on the move and Menu does nothing.
				if (touch.phase == TouchPhase.Ended){
					var battleGuiScript = (BattleGuiScript)GameObject.Find("BattleGuiScript").GetComponent(typeof(BattleGuiScript));
					if(Physics.Raycast(ray, out hit, 800)){
						target = hit.collider.gameObject;
						if(target==menuBt.gameObject || target==menuImg.gameObject){
							if(pressName == "Menu"){
								// Time is restored before the wait, because WaitForSeconds counts
								// scaled time and would never finish at timeScale 0.
								Time.timeScale = 1;
								// Clearing the flag makes the coroutines Update starts in the next
								// frames ignore input while this one is waiting.
								isPause = false;
								buttonRelease(menuPanel);
								EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playMetalBtnClip");													
								yield return new WaitForSeconds(0.2f);													
								battleGuiScript.stopAllTeaching();										
                                // The exit panel receives this object through "getPausePanel", and
                                // this dialog is then deactivated, not destroyed, so it stays in
                                // the scene.
                                exitPanel = (GameObject)Instantiate(Resources.Load("prefab/gui/other/ExitPanel"));
								exitPanel.SendMessage("getPausePanel", this.gameObject);
								this.gameObject.SetActiveRecursively(false);
								yield break;
							}
						}else if(target==resumeBt.gameObject || target==resumeImg.gameObject){
							if(pressName == "Resume"){
								Time.timeScale = 1;
								isPause = false;
								buttonRelease(resumePanel);
								EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playMetalBtnClip");
								yield return new WaitForSeconds(0.2f);
								// The dialog scales out and the second wait lets that 0.2 s
								// animation finish before the flow is told to resume and this
								// object is destroyed.
								panelDismiss();
								yield return new WaitForSeconds(0.2f);
								EVVERIAFlowManager.getCurFlow().SendMessage("battleResume");
								Destroy(this.gameObject);
								yield break;
							}
						}else if(target==retryBt.gameObject || target==retryImg.gameObject){
							if(pressName == "Retry"){
								Time.timeScale = 1;
								isPause = false;
								buttonRelease(retryPanel);
								EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playMetalBtnClip");
								// The flow is told to retry right away, before the waits, teaching
								// stop, scale-out and `resumeSkill` that follow.
								EVVERIAFlowManager.getCurFlow().SendMessage("retry");
								yield return new WaitForSeconds(0.2f);
								battleGuiScript.stopAllTeaching();
								panelDismiss();
								yield return new WaitForSeconds(0.2f);
								battleGuiScript.resumeSkill();
								Destroy(this.gameObject);
								yield break;
							}
						}else if(target==musicBt.gameObject || target==musicOnImg.gameObject || target==musicOffImg.gameObject){
							// `check` is always true, so this flips the music toggle; toggles act
							// on touch end without any press state.
							if(isMusicOn == check){
								setMusicOff();
							}else{
								setMusicOn();
							}
						}else if(target==sfxBt.gameObject || target==sfxOnImg.gameObject || target==sfxOffImg.gameObject){
							if(isSFXOn == check){
								setSFXOff();
							}else{
								setSFXOn();
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Input is polled through a fresh coroutine each frame, not a single long-running loop.
	/// </summary>
	public virtual void Update(){
        StartCoroutine(pauseAction());
	}
    
    /// <summary>
    /// Keeps the flag, the visible on/off button, the controller's mute and the stored "MusicOn"
    /// preference (1 on, 0 off) in step; `setMusicOff` sets all four the other way.
    /// </summary>
    public virtual void setMusicOn () {
		isMusicOn = true;
		musicOnBt.gameObject.active = true;
		musicOffBt.gameObject.active = false;
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER).audio.mute = false;
		ZPlayerPrefs.SetInt("MusicOn", 1);
	}
	
	public virtual void setMusicOff () {
		isMusicOn = false;
		musicOnBt.gameObject.active = false;
		musicOffBt.gameObject.active = true;
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER).audio.mute = true;
		ZPlayerPrefs.SetInt("MusicOn", 0);
	}
	
	/// <summary>
	/// Unmutes both the scene sound-effect controller and the sound-effect controller and stores
	/// "SfxOn" as 1; `setSFXOff` mutes both and stores 0.
	/// </summary>
	public virtual void setSFXOn () {
		isSFXOn = true;
		sfxOnBt.gameObject.active = true;
		sfxOffBt.gameObject.active = false;
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SCENESOUNDEFFCTRLLER).audio.mute = false;
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).audio.mute = false;
		ZPlayerPrefs.SetInt("SfxOn", 1);
	}
	
	public virtual void setSFXOff () {
		isSFXOn = false;
		sfxOnBt.gameObject.active = false;
		sfxOffBt.gameObject.active = true;
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SCENESOUNDEFFCTRLLER).audio.mute = true;
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).audio.mute = true;
		ZPlayerPrefs.SetInt("SfxOn", 0);
	}
	
	/// <summary>
	/// Only index 1 has an effect, enabling input by setting `isPause`; it does not freeze time the
	/// way `panelShow` does, and no index clears the flag.
	/// </summary>
	public virtual void PauseCtl(int index) {
		if(index==1){
			isPause = true;
		}
	}
	
	public virtual void Main () {}

}
