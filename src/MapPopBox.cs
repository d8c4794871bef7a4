/*
 * Runs a popup box on a map screen. Awake converts the design-size rects to the current screen,
 * finds every panel and control by GameObject name, and hides the popup. showPopBox then opens it
 * for a scene. For a map scene it shows either that scene's best records and a starting-wave
 * selector, or a lock notice. For the sheepfold it shows a free or token hunt with a countdown.
 * While isActive is set, Update starts MapPopBoxController every frame to read the first touch.
 * The wave methods share currentWave, totalWave, waveSpend and canPlay, and the Play button reads
 * these when it spends Gold and starts a battle.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class MapPopBox : MonoBehaviour
{
	/// <summary>
	/// Panels filled by getPanel. They stay null until Awake has run, so every method that toggles
	/// or animates them depends on Awake running first.
	/// </summary>
	private UIPanel popPanel;
	private UIPanel popMainPanel;
	private UIPanel sheepPanel;
	private UIPanel mapPanel;
	private UIPanel wavePanel;
	private UIPanel sheepButtonPanel;
	private UIPanel commentPanel;
	/// <summary>
	/// Local position in design coordinates. matchScreen converts it before setPanelPosition
	/// applies it.
	/// </summary>
	private Vector3 popPanelPosition = new Vector3(0, 0, -2.5f);
	/// <summary>
	/// Starting local position of the main panel. matchScreen converts it, and setPanelPosition
	/// applies it.
	/// </summary>
	private Vector3 popMainPanel_start = new Vector3(0, 0, -2.5f);
	private Vector3 popMainPanel_end = new Vector3(-776, 0, -2.5f);
	private UIPanel playPanel;
	private UIPanel freePlayPanel;
	private UIPanel tokenPlayPanel;
	private UIPanel lockPanel;
	private UIPanel showPanel;
	/// <summary>
	/// Buttons and labels filled by getControl through GameObject.Find. The controller compares
	/// raycast hits against the gameObject of these buttons.
	/// </summary>
	private UIButton frame;
	private UIButton bigKillTitle;
	private UIButton mapTitle;
	private UIButton img;
	private UIButton close;
	private UIButton freeBt;
	private UIButton freeImg;
	private UIButton tokenBt;
	private UIButton tokenImg;
	private SpriteText tokenNumLabel;
	private SpriteText waveNotice;
	private UIButton okBt;
	private UIButton okImg;
	private UIButton playBt;
	private UIButton playImg;
	private UIButton blackBg;
	private SpriteText countDownLabel;
	private SpriteText timeLabel;
	private SpriteText sheepContentLabel;
	private SpriteText sceneNameLabel;
	private SpriteText bestPlayLabel;
	private SpriteText bestScoreLabel;
	private SpriteText scoreNumLabel;
	private SpriteText bestWaveLabel;
	private SpriteText waveNumLabel;
	private SpriteText lockedLabel;
	private SpriteText lockedNoticeLabel;
	private UIButton waveBottom;
	private UIButton waveUpBt;
	private UIButton waveDownBt;
	private SpriteText startWaveLabel;
	private UIButton waveCoinImg;
	private SpriteText wavePlay;
	private SpriteText waveSpendLabel;
	/// <summary>
	/// Control rects in design-screen units (x, y, width, height). The ones listed in matchScreen
	/// are converted once there and then handed to resizeControl_Relative in setControlSize.
	/// </summary>
	private Rect frameRt = new Rect(181, 185, 595, 303);
	private Rect bigKillTitleRt = new Rect(215, 126, 518, 107);
	private Rect mapTitleRt = new Rect(380, 155, 223, 40);
	private Rect imgRt = new Rect(263, 255, 160, 145);
	private Rect closeRt = new Rect(744.5f, 215, 57, 56);
	private Rect freeBtRt = new Rect(481.5f, 467.5f, 211, 69);
	private Rect freeImgRt = new Rect(481.5f, 467.5f, 148, 33);
	private Rect tokenBtRt = new Rect(481.5f, 467.5f, 211, 69);
	private Rect tokenImgRt = new Rect(506, 463, 43, 37);
	/// <summary>
	/// Label anchor points in design units. Unlike the rects, these are passed to resizeLabel
	/// without a matchScreen conversion.
	/// </summary>
	private Vector2 tokenNumLabelVt = new Vector2(454, 458);
	private Rect playBtRt = new Rect(481.5f, 467.5f, 211, 69);
	private Rect playImgRt = new Rect(481.5f, 465, 80, 33);
	/// <summary>
	/// Spans the whole design screen, so after conversion the black background covers the full
	/// display behind the popup.
	/// </summary>
	private Rect blackBgRt = new Rect(0, 0, GameData.SCREENWIDTH, GameData.SCREENHEIGHT);
	private Rect sheepCoinRt = new Rect(377,343,46,40);
	private Vector2 sceneNameLabelVt = new Vector2(490, 260);
	private Rect okBtRt = new Rect(481.5f, 467.5f, 211, 69);
	private Rect okImgRt = new Rect(481.5f, 467.5f, 55, 26.5f);
	private Vector2 bestPlayLabelVt = new Vector2(280, 280);
	private Vector2 bestWaveLabelVt = new Vector2(355, 330);
	private Vector2 waveNumLabelVt = new Vector2(270, 330);
	private Vector2 bestScoreLabelVt = new Vector2(355, 380);
	private Vector2 scoreNumLabelVt = new Vector2(270, 380);
	
	private Vector2 lockedLabelVt = new Vector2(246, 285);
	private Vector2 lockedNoticeLabelVt = new Vector2(246, 355);
	private Vector2 countDownLabelVt = new Vector2(415, 413);
	private Vector2 timeLabelVt = new Vector2(605, 413);
	private Vector2 sheepContentLabelVt = new Vector2(576, 320);
	private Rect waveBottomRt = new Rect(544, 320, 143, 47);
	private Rect waveUpBtRt = new Rect(660, 317.5f, 58, 58);
	private Rect waveDownBtRt = new Rect(518, 317.5f, 58, 58);
	private Vector2 startWaveLabelVt = new Vector2(570, 280);
	private Rect waveCoinImgRt = new Rect(520, 381, 46, 40);
	private Vector2 wavePlayVt = new Vector2(615, 340);
	private Vector2 waveSpendLabelVt = new Vector2(573, 385);
	/// <summary>
	/// Set in matchScreen from Screen.width and Screen.height. widthRate scales the maxWidth values
	/// given to the wrapping labels.
	/// </summary>
	private float widthRate;
	private float heightRate;
	/// <summary>
	/// Gates input. Update starts a controller coroutine only while this is true. showPopBox and
	/// showWaveNotice set it, dissmissPopBox clears it, and the Token path clears it before its
	/// wait.
	/// </summary>
	private bool isActive=false;
	/// <summary>
	/// Scene the popup was opened for. It picks the price formula in getWavePrice, the GlobalVar
	/// slot written by setCurrentWave, and the ShowNew flag cleared on Play.
	/// </summary>
	private SceneName sceneName=SceneName.NONE;
	/// <summary>
	/// Token price of a hunt before the free one is available. getTime recomputes it, setSheepState
	/// displays it, and it is subtracted from Token on a successful Token release.
	/// </summary>
	private int tokenNum=0;
	/// <summary>
	/// True only while the sheepfold view is shown. It makes FixedUpdate refresh the countdown, and
	/// the close and OK paths clear it.
	/// </summary>
	private bool isShowSheepTime=false;
	/// <summary>
	/// Name of the button under the finger when the touch began. Ended acts only when the finger
	/// lifts on the same button, and sliding off during Moved clears it.
	/// </summary>
	private string pressName=string.Empty;
	/// <summary>
	/// Whether Gold covers waveSpend. It is recomputed on every setCurrentWave. When false, Play
	/// shows the wave notice instead of starting.
	/// </summary>
	private bool canPlay=true;
	/// <summary>
	/// Selected starting wave. The up and down buttons move it by 10, so from 1 it takes the values
	/// 1, 11, 21 and so on.
	/// </summary>
	private int currentWave=1;
	/// <summary>
	/// Integer Gold cost of currentWave, taken from getWavePrice. It is subtracted from Gold when
	/// Play starts a battle.
	/// </summary>
	private int waveSpend=0;
	/// <summary>
	/// Best wave stored for the current scene, read in showPopBox. canWaveUp enables the up button
	/// only while currentWave+10 stays at or below it.
	/// </summary>
	private int totalWave=0;
	/// <summary>
	/// These mirror the enabled state set by canWaveUp and canWaveDown. The controller checks these
	/// flags, not controlIsEnabled, before changing the wave.
	/// </summary>
	private bool canWaveUpPressed = true;
	private bool canWaveDownPressed = true;
	
	/// <summary>
	/// Converts the stored design-unit positions and rects to the current screen and writes the
	/// results back into the same fields. Awake calls it once, before setPanelPosition and
	/// setControlSize read them. A second call would start from values that are already converted.
	/// </summary>
	public virtual void matchScreen()
	{
		widthRate=Screen.width/GameData.SCREENWIDTH;
    	heightRate=Screen.height/GameData.SCREENHEIGHT;
    	popPanelPosition = EZGUIHelper.matchScreen_PanelVector (popPanelPosition);
		popMainPanel_start = EZGUIHelper.matchScreen_PanelVector (popMainPanel_start);
		popMainPanel_end = EZGUIHelper.matchScreen_PanelVector (popMainPanel_end);
    	frameRt = EZGUIHelper.matchScreen_ControlRect (frameRt);
		bigKillTitleRt = EZGUIHelper.matchScreen_ControlRect (bigKillTitleRt);
		mapTitleRt = EZGUIHelper.matchScreen_ControlRect (mapTitleRt);
		imgRt = EZGUIHelper.matchScreen_ControlRect (imgRt);
		closeRt = EZGUIHelper.matchScreen_ControlRect (closeRt);
    	freeBtRt = EZGUIHelper.matchScreen_ControlRect (freeBtRt);
		freeImgRt = EZGUIHelper.matchScreen_ControlRect (freeImgRt);
		tokenBtRt = EZGUIHelper.matchScreen_ControlRect (tokenBtRt);
		tokenImgRt = EZGUIHelper.matchScreen_ControlRect (tokenImgRt);
		playBtRt = EZGUIHelper.matchScreen_ControlRect (playBtRt);
		playImgRt = EZGUIHelper.matchScreen_ControlRect (playImgRt);
		okBtRt = EZGUIHelper.matchScreen_ControlRect (okBtRt);
		okImgRt = EZGUIHelper.matchScreen_ControlRect (okImgRt);
		blackBgRt = EZGUIHelper.matchScreen_ControlRect (blackBgRt);
		waveBottomRt = EZGUIHelper.matchScreen_ControlRect (waveBottomRt);
		waveUpBtRt = EZGUIHelper.matchScreen_ControlRect (waveUpBtRt);
		waveDownBtRt = EZGUIHelper.matchScreen_ControlRect (waveDownBtRt);
		waveCoinImgRt = EZGUIHelper.matchScreen_ControlRect (waveCoinImgRt);
	}
	
	/// <summary>
	/// GameObject.Find returns only active objects, so this runs in Awake before popPanel is
	/// deactivated. A name that is not found yields null, and the chained GetComponent call then
	/// throws.
	/// </summary>
	public virtual void getPanel()
	{
		popPanel=(UIPanel)GameObject.Find("MapPopPanel").GetComponent(typeof(UIPanel));
		popMainPanel=(UIPanel)GameObject.Find("PopMainPanel").GetComponent(typeof(UIPanel));
		sheepPanel=(UIPanel) GameObject.Find("MapPopSheepPanel").GetComponent(typeof(UIPanel));
		mapPanel=(UIPanel)GameObject.Find("MapPopMapPanel").GetComponent(typeof(UIPanel));
		sheepButtonPanel=(UIPanel)GameObject.Find("MapPopSheepButtonPanel").GetComponent(typeof(UIPanel));
		playPanel=(UIPanel)GameObject.Find("MapPopPlayPanel").GetComponent(typeof(UIPanel));
		freePlayPanel=(UIPanel)GameObject.Find("MapPopFreePlayPanel").GetComponent(typeof(UIPanel));
		tokenPlayPanel=(UIPanel)GameObject.Find("MapPopTokenPlayPanel").GetComponent(typeof(UIPanel));
		lockPanel=(UIPanel)GameObject.Find("MapPopLockPanel").GetComponent(typeof(UIPanel));
		showPanel=(UIPanel)GameObject.Find("MapPopShowPanel").GetComponent(typeof(UIPanel));
		wavePanel=(UIPanel)GameObject.Find("MapPopWavePanel").GetComponent(typeof(UIPanel));
		commentPanel=(UIPanel)GameObject.Find("MapPopCommenPanel").GetComponent(typeof(UIPanel));
	}
	
	/// <summary>
	/// Same lookup pattern as getPanel, with the same timing need. Labels are cast to SpriteText
	/// and everything else to UIButton.
	/// </summary>
	public virtual void getControl()
	{
		frame=(UIButton)GameObject.Find("MapPopFrame").GetComponent(typeof(UIButton));
		bigKillTitle=(UIButton)GameObject.Find("bigKillTitle").GetComponent(typeof(UIButton));
		mapTitle=(UIButton)GameObject.Find("mapTitle").GetComponent(typeof(UIButton));
		img=(UIButton)GameObject.Find("MapPopImg").GetComponent(typeof(UIButton));
		close=(UIButton)GameObject.Find("close").GetComponent(typeof(UIButton));
		freeBt=(UIButton)GameObject.Find("freePlayBt").GetComponent(typeof(UIButton));
		freeImg=(UIButton)GameObject.Find("freePlayImg").GetComponent(typeof(UIButton));
		tokenBt=(UIButton)GameObject.Find("tokenPlayBt").GetComponent(typeof(UIButton));
		tokenImg=(UIButton)GameObject.Find("tokenPlayImg").GetComponent(typeof(UIButton));
		tokenNumLabel=(SpriteText)GameObject.Find("tokenPlayNum").GetComponent(typeof(SpriteText));
		playBt=(UIButton)GameObject.Find("PlayBt").GetComponent(typeof(UIButton));
		playImg=(UIButton)GameObject.Find("PlayImg").GetComponent(typeof(UIButton));
		okBt=(UIButton)GameObject.Find("MapPopOKBt").GetComponent(typeof(UIButton));
		okImg=(UIButton)GameObject.Find("MapPopOKImg").GetComponent(typeof(UIButton));
		blackBg=(UIButton)GameObject.Find("MapBlackBg").GetComponent(typeof(UIButton));
		sceneNameLabel=(SpriteText)GameObject.Find("sceneName").GetComponent(typeof(SpriteText));
		bestPlayLabel=(SpriteText)GameObject.Find("bestPlay").GetComponent(typeof(SpriteText));
		bestWaveLabel=(SpriteText)GameObject.Find("bestWave").GetComponent(typeof(SpriteText));
		waveNumLabel=(SpriteText)GameObject.Find("WaveNum").GetComponent(typeof(SpriteText));
		bestScoreLabel=(SpriteText)GameObject.Find("bestScore").GetComponent(typeof(SpriteText));
		scoreNumLabel=(SpriteText)GameObject.Find("ScoreNum").GetComponent(typeof(SpriteText));
		lockedLabel=(SpriteText)GameObject.Find("locked").GetComponent(typeof(SpriteText));
		lockedNoticeLabel=(SpriteText)GameObject.Find("lockedNotice").GetComponent(typeof(SpriteText));
		countDownLabel=(SpriteText)GameObject.Find("countdown").GetComponent(typeof(SpriteText));
		timeLabel=(SpriteText)GameObject.Find("time").GetComponent(typeof(SpriteText));
		sheepContentLabel=(SpriteText)GameObject.Find("SheepContent").GetComponent(typeof(SpriteText));
		
		waveBottom=(UIButton)GameObject.Find("MapWaveBottom").GetComponent(typeof(UIButton));
		waveUpBt=(UIButton)GameObject.Find("MapWaveUp").GetComponent(typeof(UIButton));
		waveDownBt=(UIButton)GameObject.Find("MapWaveDown").GetComponent(typeof(UIButton));
		waveCoinImg=(UIButton)GameObject.Find("MapWaveCoin").GetComponent(typeof(UIButton));
		startWaveLabel=(SpriteText)GameObject.Find("StartWave").GetComponent(typeof(SpriteText));
		wavePlay=(SpriteText)GameObject.Find("PlayWave").GetComponent(typeof(SpriteText));
		waveSpendLabel=(SpriteText)GameObject.Find("WaveCoinSpend").GetComponent(typeof(SpriteText));
		waveNotice=(SpriteText)GameObject.Find("waveNotice").GetComponent(typeof(SpriteText));
	}
	
	/// <summary>
	/// Places the outer popup panel and puts the main panel at its start position. Both values come
	/// from matchScreen.
	/// </summary>
	public virtual void setPanelPosition()
	{
		popPanel.transform.localPosition=popPanelPosition;
		popMainPanel.transform.localPosition=popMainPanel_start;
	}
	
	/// <summary>
	/// Sizes each control from its converted rect and each label from its design anchor and font
	/// size. It also sets the fixed texts of the sheepfold description and the wave notice, so they
	/// are sized together with their content.
	/// </summary>
	public virtual void setControlSize()
	{
		EZGUIHelper.resizeControl_Relative (frameRt, frame, 0.1f);
		EZGUIHelper.resizeControl_Relative (bigKillTitleRt, bigKillTitle, 0.2f);
		EZGUIHelper.resizeControl_Relative (mapTitleRt, mapTitle, 0.2f);
		EZGUIHelper.resizeControl_Relative (imgRt, img, 0.2f);
		EZGUIHelper.resizeControl_Relative (closeRt, close, 0.2f);
		EZGUIHelper.resizeControl_Relative (freeBtRt, freeBt, 0.2f);
		EZGUIHelper.resizeControl_Relative (freeImgRt, freeImg, 0.3f);
		EZGUIHelper.resizeControl_Relative (tokenBtRt, tokenBt, 0.2f);
		EZGUIHelper.resizeControl_Relative (tokenImgRt, tokenImg, 0.3f);
		EZGUIHelper.resizeControl_Relative (waveBottomRt, waveBottom, 0.2f);
		EZGUIHelper.resizeControl_Relative (waveUpBtRt, waveUpBt, 0.3f);
		EZGUIHelper.resizeControl_Relative (waveDownBtRt, waveDownBt, 0.3f);
		EZGUIHelper.resizeControl_Relative (waveCoinImgRt, waveCoinImg, 0.2f);
		// startWaveLabel is sized first with empty text and then with its fixed text. All four
		// calls use the point (570, 280), which is the same value held in startWaveLabelVt.
		EZGUIHelper.resizeLabel (startWaveLabelVt, startWaveLabel, 30, 0.2f);
		startWaveLabel.Text = string.Empty;
		EZGUIHelper.resizeLabel (new Vector2(570,280), startWaveLabel, 30, 0.2f);
		startWaveLabel.Text = "选择关卡";
		EZGUIHelper.resizeLabel (new Vector2(570,280), startWaveLabel, 30, 0.2f);
		EZGUIHelper.resizeLabel (startWaveLabelVt, startWaveLabel, 30, 0.2f);
		EZGUIHelper.resizeLabel (wavePlayVt, wavePlay, 28, 0.4f);
		EZGUIHelper.resizeLabel (waveSpendLabelVt, waveSpendLabel, 28, 0.3f);
		EZGUIHelper.resizeControl_Relative (playBtRt, playBt, 0.2f);
		EZGUIHelper.resizeControl_Relative (playImgRt, playImg, 0.3f);
		EZGUIHelper.resizeControl_Relative (blackBgRt, blackBg, 0f);
		EZGUIHelper.resizeLabel (sceneNameLabelVt, sceneNameLabel, 35, 0.2f);
		EZGUIHelper.resizeLabel (bestPlayLabelVt, sceneNameLabel, 35, 0.2f);
		EZGUIHelper.resizeLabel (bestWaveLabelVt, sceneNameLabel, 30, 0.2f);
		EZGUIHelper.resizeLabel (waveNumLabelVt, scoreNumLabel, 30, 0.2f);
		EZGUIHelper.resizeLabel (bestScoreLabelVt, sceneNameLabel, 30, 0.2f);
		EZGUIHelper.resizeLabel (scoreNumLabelVt, scoreNumLabel, 30, 0.2f);
		EZGUIHelper.resizeLabel (lockedLabelVt, lockedLabel, 35, 0.2f);
		EZGUIHelper.resizeLabel (lockedNoticeLabelVt, lockedNoticeLabel, 35, 0.2f);
		EZGUIHelper.resizeLabel (countDownLabelVt, countDownLabel, 25, 0.2f);
		EZGUIHelper.resizeLabel (timeLabelVt, timeLabel, 25, 0.2f);
		EZGUIHelper.resizeLabel (tokenNumLabelVt, tokenNumLabel, 30, 0.3f);
		// The wrap width of 250 design units is scaled by widthRate before the text is set and
		// sized.
		sheepContentLabel.maxWidth=250*widthRate;
		sheepContentLabel.text="狩猎小羊可以获得金币，狩猎巨羊可以得到金砖哦。";
		EZGUIHelper.resizeLabel (sheepContentLabelVt, sheepContentLabel, 35, 0.2f);
		waveNotice.text="您的金币不足。";
		// Works out to (599 - 102) * widthRate = 497 * widthRate. The label is placed at (0, 0) as
		// a child, so its position follows its parent.
		waveNotice.maxWidth=599*widthRate-102*widthRate;
		EZGUIHelper.resizeLabelAsChild(new Vector2(0 ,  0), waveNotice, 40, 0.2f);
		EZGUIHelper.resizeControl_Relative (okBtRt, okBt, 0.2f);
		EZGUIHelper.resizeControl_Relative (okImgRt, okImg, 0.3f);
	}
	
	/// <summary>
	/// Fades the panel from white to half grey over 0.1 s and scales every AutoSpriteControlBase
	/// child from 1 to 1.2. buttonRelease reverses both effects, so each press must be paired with
	/// a release. The pressName checks in the controller keep them paired.
	/// </summary>
	public virtual void buttonPress(UIPanel p)
	{
    	EZPanelAction.AddFade(p,0f,0.1f,new Color(1,1,1,1), new Color(0.5f,0.5f,0.5f,1.0f));
    	
    	Component [] sprs = p.gameObject.GetComponentsInChildren(typeof(AutoSpriteControlBase));
        foreach (AutoSpriteControlBase spr in sprs)
        {
            EZGUIHelper.AddTransitions(spr.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.1f, new Vector3(1f, 1f, 1f), new Vector3(1.2f, 1.2f, 1f));
        }
    }
    
    /// <summary>
    /// Inverse of buttonPress: it fades from half grey back to white and scales the children from
    /// 1.2 back to 1 over 0.1 s.
    /// </summary>
    public virtual void buttonRelease(UIPanel p)
	{
    	EZPanelAction.AddFade(p,0f,0.1f,new Color(0.5f,0.5f,0.5f,1.0f), new Color(1,1,1,1));
    	
    	Component [] sprs = p.gameObject.GetComponentsInChildren(typeof(AutoSpriteControlBase));
        foreach (AutoSpriteControlBase spr in sprs)
        {
            EZGUIHelper.AddTransitions(spr.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.1f, new Vector3(1.2f, 1.2f, 1f), new Vector3(1f, 1f, 1f));
        }
    }

    /// <summary>
    /// Update starts one of these every frame while isActive is set, and each instance reads only
    /// that frame's touch. Instances that reach a yield keep running after later frames start new
    /// ones. The Token path clears isActive before waiting, while the Play and Free paths leave it
    /// set during their one-second wait.
    /// </summary>
    public virtual IEnumerator MapPopBoxController()
	{
		Ray ray = new Ray();
		RaycastHit hit = new RaycastHit();
		GameObject btObj = null;
    	// Only the first touch is read. With no touch, the coroutine ends at once.
    	if(Input.touchCount>0){
			Touch touch=Input.GetTouch(0);
			Camera guiCamera=(Camera)EVVERIACameraManager.getCamera(CameraName.GUICAMERA).GetComponent(typeof(Camera));
			// Began: record which button was hit and apply the press effect to its panel. The two
			// wave arrows record a name but get no visual press.
			if(touch.phase==TouchPhase.Began)
			{
            	ray = guiCamera.ScreenPointToRay (new Vector3 (touch.position.x, touch.position.y, 0));
				// Colliders are hit-tested up to 800 units along the GUI camera ray. If nothing is
				// hit, pressName keeps its previous value.
				if (Physics.Raycast (ray, out hit, 800f)) 
				{
					btObj = hit.collider.gameObject;
					if(btObj==playBt.gameObject || btObj==playImg.gameObject)
					{
						buttonPress(playPanel);
						pressName="Play";
					}else if(btObj==freeBt.gameObject || btObj==freeImg.gameObject)
					{
						buttonPress(freePlayPanel);
						pressName="Free";
					}else if(btObj==okBt.gameObject || btObj==okImg.gameObject)
					{
						buttonPress(wavePanel);
						pressName="OK";
					}else if(btObj==tokenBt.gameObject || btObj==tokenImg.gameObject)
					{
						buttonPress(tokenPlayPanel);
						pressName="Token";
					}else if(btObj==waveUpBt.gameObject)
					{
						pressName="waveUp";
					}else if(btObj==waveDownBt.gameObject)
					{
						pressName="waveDown";
					}else{
						pressName=string.Empty;
					}
				}
			}else if(touch.phase==TouchPhase.Moved)
			{
            	// Moved: if the finger has slid onto a collider other than the pressed button,
            	// undo the press effect and clear pressName. Lifting the finger then triggers
            	// nothing.
            	ray = guiCamera.ScreenPointToRay (new Vector3 (touch.position.x, touch.position.y, 0));
				if (Physics.Raycast (ray, out hit, 800f)) 
				{
					btObj = hit.collider.gameObject;
					if(btObj!=playBt.gameObject && btObj!=playImg.gameObject && pressName=="Play")
					{
						buttonRelease(playPanel);
						pressName=string.Empty;
					}else if(btObj!=freeBt.gameObject && btObj!=freeImg.gameObject && pressName=="Free")
					{
						buttonRelease(freePlayPanel);
						pressName=string.Empty;
					}else if(btObj!=okBt.gameObject && btObj!=okImg.gameObject && pressName=="OK")
					{
						buttonRelease(wavePanel);
						pressName=string.Empty;
					}else if(btObj!=tokenBt.gameObject && btObj!=tokenImg.gameObject && pressName=="Token")
					{
						buttonRelease(tokenPlayPanel);
						pressName=string.Empty;
					}else if(btObj!=waveUpBt.gameObject && pressName=="waveUp")
					{
						pressName=string.Empty;
					}else if(btObj!=waveDownBt.gameObject && pressName=="waveDown")
					{
						pressName=string.Empty;
					}
				}
			}else if(touch.phase==TouchPhase.Ended)
			{
            	// Ended: each branch acts only if the collider under the finger belongs to the
            	// button recorded in pressName. Close is the exception and needs no prior press.
            	ray = guiCamera.ScreenPointToRay (new Vector3 (touch.position.x, touch.position.y, 0));
				if (Physics.Raycast (ray, out hit, 800f)) 
				{
					btObj = hit.collider.gameObject;
					// Close dismisses the popup and sends detectSheepTime and setActive(true) to
					// the components on this GameObject. It also stops the sheepfold countdown
					// refresh.
					if(btObj==close.gameObject)
					{
						EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playWinCloseClip");
						StartCoroutine_Auto(dissmissPopBox());
						SendMessage("detectSheepTime");
						SendMessage("setActive",true);
						isShowSheepTime=false;
					}else if(btObj==playBt.gameObject || btObj==playImg.gameObject)
					{
						if(pressName=="Play")
						{
							buttonRelease(playPanel);
							EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playMetalBtnClip");
							// Example: on VOLCANO with currentWave 31, waveSpend is 3000. With
							// Gold 5000, the wait runs, Gold is set to 2000, selectBatchNum
							// becomes 31, and goBtlClgFlow is sent. Gold is read after the wait,
							// not when the button was released.
							if(canPlay==true)
							{
								yield return new WaitForSeconds(1);
								GlobalVar.selectScene = sceneName;
								float gold = ZPlayerPrefs.GetFloat("Gold");
								ZPlayerPrefs.SetFloat("Gold",gold-waveSpend);
								GlobalVar.selectBatchNum = currentWave;
								// Every map scene except BEACH first clears its ShowNew flag when
								// the flag is 1. All map scenes then send the same goBtlClgFlow
								// message.
								if(sceneName == SceneName.GRASSLAND){
									if(ZPlayerPrefs.GetInt("GrasslandShowNew") == 1){
										ZPlayerPrefs.SetInt("GrasslandShowNew", 0);
									}
									EVVERIAFlowManager.getCurFlow().SendMessage("goBtlClgFlow");
								}
								else if(sceneName == SceneName.BEACH)
									EVVERIAFlowManager.getCurFlow().SendMessage("goBtlClgFlow");
								else if(sceneName == SceneName.VOLCANO){
									if(ZPlayerPrefs.GetInt("VolcanoShowNew") == 1){
										ZPlayerPrefs.SetInt("VolcanoShowNew", 0);
									}
									EVVERIAFlowManager.getCurFlow().SendMessage("goBtlClgFlow");
								}
								else if(sceneName == SceneName.DESERT){
									if(ZPlayerPrefs.GetInt("DesertShowNew") == 1){
										ZPlayerPrefs.SetInt("DesertShowNew", 0);
									}
									EVVERIAFlowManager.getCurFlow().SendMessage("goBtlClgFlow");
								}
								else if(sceneName == SceneName.SNOWBERG){
									if(ZPlayerPrefs.GetInt("SnowbergShowNew") == 1){
										ZPlayerPrefs.SetInt("SnowbergShowNew", 0);
									}
									EVVERIAFlowManager.getCurFlow().SendMessage("goBtlClgFlow");
								}
								else if(sceneName == SceneName.MOON){
									if(ZPlayerPrefs.GetInt("MoonShowNew") == 1){
										ZPlayerPrefs.SetInt("MoonShowNew", 0);
									}
									EVVERIAFlowManager.getCurFlow().SendMessage("goBtlClgFlow");
								}
							}
							else
							{
								// Not enough Gold: the popup is dismissed, and after 0.3 s
								// showWaveNotice shows it again with the wave notice panel instead
								// of the map panel.
								StartCoroutine_Auto(dissmissPopBox());
								yield return new WaitForSeconds(0.3f);
								showWaveNotice();
							}
						}
					}else if(btObj==freeBt.gameObject || btObj==freeImg.gameObject)
					{
						if(pressName=="Free")
						{
							buttonRelease(freePlayPanel);
							EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playMetalBtnClip");
							// After the wait, the free play is used up: KillSheepFreePlay goes
							// back to 0, and the current time is stored as a binary DateTime
							// string. getTime counts the next 7200 s from that time.
							yield return new WaitForSeconds(1);
							ZPlayerPrefs.SetInt("KillSheepFreePlay",0);
							ZPlayerPrefs.SetString("KillSheepSysTime",System.DateTime.Now.ToBinary().ToString());
							EVVERIAFlowManager.getCurFlow().SendMessage("goKillSheepFlow");
						}
					}else if(btObj==okBt.gameObject || btObj==okImg.gameObject)
					{
						if(pressName=="OK")
						{
							buttonRelease(wavePanel);
							EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playMetalBtnClip");
							pressName=string.Empty;
							StartCoroutine_Auto(dissmissPopBox());
							SendMessage("detectSheepTime");
							SendMessage("setActive",true);
							isShowSheepTime=false;
						}
					}else if(btObj==tokenBt.gameObject || btObj==tokenImg.gameObject)
					{
						if(pressName=="Token")
						{
							buttonRelease(tokenPlayPanel);
							EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playMetalBtnClip");
							// Cleared before the wait so that no new controller instances start
							// during it. The else branch sets it back when the popup stays open.
							isActive=false;
							yield return new WaitForSeconds(1);
							// Tokens are spent only when the balance covers tokenNum; otherwise
							// the store is opened with argument 3 and the popup takes input
							// again. On success the stored time is reset after the flow message
							// is sent.
							if(ZPlayerPrefs.GetFloat("Token") >= tokenNum){
								// Example: with Token 5 and tokenNum 2, Token becomes 3 before the
								// hunt flow starts.
								ZPlayerPrefs.SetFloat("Token",ZPlayerPrefs.GetFloat("Token")-tokenNum);
								EVVERIAFlowManager.getCurFlow().SendMessage("goKillSheepFlow");
								ZPlayerPrefs.SetInt("KillSheepFreePlay",0);
								ZPlayerPrefs.SetString("KillSheepSysTime",System.DateTime.Now.ToBinary().ToString());
							}else{
								isActive=true;
								EVVERIAFlowManager.getCurFlow().SendMessage("createStoreGui", 3);
							}
						}
					}else if(btObj==waveUpBt.gameObject && pressName=="waveUp")
					{
						// Example: with totalWave 35, pressing up at 21 sets wave 31.
						// canWaveUp(41) then disables up, because 41 is above 35. canWaveDown(21)
						// enables down. Both checks use currentWave after setCurrentWave has
						// updated it.
						if(canWaveUpPressed==true){
							pressName=string.Empty;
							setCurrentWave(currentWave+10);
							canWaveUp(currentWave+10);
							canWaveDown(currentWave-10);
						}
					}else if(btObj==waveDownBt.gameObject && pressName=="waveDown")
					{
						// Example: pressing down at 11 sets wave 1. canWaveDown(-9) then disables
						// down, and canWaveUp(11) enables up if totalWave is at least 11.
						if(canWaveDownPressed==true){
							pressName=string.Empty;
							setCurrentWave(currentWave-10);
							canWaveUp(currentWave+10);
							canWaveDown(currentWave-10);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Starts a fresh controller coroutine every frame while the popup takes input, so touch
	/// handling follows the frame rate.
	/// </summary>
	public virtual void Update()
	{
		if(isActive==true)
			StartCoroutine_Auto (MapPopBoxController());
	}
	
	/// <summary>
	/// While the sheepfold view is open, the countdown text and the free or token panel are
	/// refreshed on every physics step. This lets the panel switch to free play once the timer runs
	/// out.
	/// </summary>
	public virtual void FixedUpdate()
	{
		if(isShowSheepTime==true){
			timeLabel.Text=getTime();
			EZGUIHelper.resizeLabel (new Vector2 (605, 413), timeLabel, 30, 0.2f);
			setSheepState();
		}
	}
	// Use this for initialization
	public virtual void Awake()
	{
		// Order matters here. Rects must be converted before they are applied, and the objects
		// must be found while still active, because popPanel is deactivated at the end of this
		// method.
		matchScreen();
		getPanel();
		getControl();
		setPanelPosition();
		setControlSize();
		popPanel.gameObject.SetActiveRecursively (false);
	}

	public virtual void Start () {}

	/// <summary>
	/// Shrinks the main panel from scale 1 to 0 over 0.2 s and stops input at once. It deactivates
	/// the whole popup only after 0.3 s, so the animation finishes first. The show methods animate
	/// the scale back from 0 to 1.
	/// </summary>
	public virtual IEnumerator dissmissPopBox()
	{
		EZGUIHelper.AddTransitions (popMainPanel.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.2f, new Vector3 (1, 1, 1), new Vector3 (0, 0, 0));
		isActive=false;
		yield return new WaitForSeconds(0.3f);
		popPanel.gameObject.SetActiveRecursively (false);
	}
	
	/// <summary>
	/// Activating popPanel recursively also activates wavePanel and the other child panels. Only
	/// the sheep and map panels are then hidden, which leaves the wave notice visible.
	/// </summary>
	public virtual void showWaveNotice()
	{
		popPanel.gameObject.SetActiveRecursively(true);
		EZGUIHelper.AddTransitions (popMainPanel.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.2f, new Vector3 (0, 0, 0), new Vector3 (1, 1, 1));
		sheepPanel.gameObject.SetActiveRecursively(false);
		mapPanel.gameObject.SetActiveRecursively(false);
		isActive=true;
	}
	
	/// <summary>
	/// Recursive activation re-enables every child panel that an earlier call had hidden. Each
	/// scene branch therefore hides what it does not use: the sheep panel for map scenes, and the
	/// map panel for the sheepfold. showPanel is hidden when the scene is locked, and lockPanel
	/// when it is unlocked. A SceneName with no branch, such as NONE, shows all panels except
	/// wavePanel.
	/// </summary>
	public virtual void showPopBox(SceneName type)
	{
		popPanel.gameObject.SetActiveRecursively(true);
		wavePanel.gameObject.SetActiveRecursively(false);
		isActive=true;
		sceneName=type;
		EZGUIHelper.AddTransitions (popMainPanel.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.2f, new Vector3 (0, 0, 0), new Vector3 (1, 1, 1));
		// Map scene branch, with the same pattern as the five below it. The scene counts as
		// unlocked only when its Unlock key equals 1.
		if(type==SceneName.GRASSLAND){
			sheepPanel.gameObject.SetActiveRecursively(false);
			sceneNameLabel.text=Color.green+"神秘庙宇";
			EZGUIHelper.resizeLabel (new Vector2(490, 260), sceneNameLabel, 35, 0.2f);
			if(ZPlayerPrefs.GetInt("GrasslandUnlock")==1){
				lockPanel.gameObject.SetActiveRecursively(false);
				bestPlayLabel.text="最高纪录";
				bestScoreLabel.text="金币";
				bestWaveLabel.text="波数";
				scoreNumLabel.text=Color.yellow+""+ZPlayerPrefs.GetFloat("GrasslandScore");
				waveNumLabel.text=Color.yellow+""+ZPlayerPrefs.GetInt("GrasslandWave");
				EZGUIHelper.resizeLabel (new Vector2(280, 280), bestPlayLabel, 30, 0.2f);
				EZGUIHelper.resizeLabel (new Vector2(355, 380), bestScoreLabel, 28, 0.2f);
				EZGUIHelper.resizeLabel (new Vector2(355, 330), bestWaveLabel, 28, 0.2f);
				EZGUIHelper.resizeLabel (new Vector2(270, 380), scoreNumLabel, 28, 0.2f);
				EZGUIHelper.resizeLabel (new Vector2(270, 330), waveNumLabel, 28, 0.2f);
				// The stored best wave becomes the upper bound for the up button. The remembered
				// GlobalVar selection sets the starting wave, its price, and canPlay.
				totalWave = ZPlayerPrefs.GetInt("GrasslandWave");
				setCurrentWave(GlobalVar.selectGrasslandWave);
				canWaveUp(currentWave+10);
				canWaveDown(currentWave-10);
			}else{
				showPanel.gameObject.SetActiveRecursively(false);
				lockedLabel.text="未解锁";
				EZGUIHelper.resizeLabel (new Vector2(246, 285), lockedLabel, 30, 0.2f);
				lockedNoticeLabel.text="成功通过黄金海岸15波挑战后，才能解锁\n本关卡。";
				// Wrap width for the lock notice: (595 - 100) * widthRate = 495 * widthRate.
				lockedNoticeLabel.maxWidth=595*widthRate-100*widthRate;
				EZGUIHelper.resizeLabel (new Vector2(246, 330), lockedNoticeLabel, 30, 0.2f);
			}
		}else if(type==SceneName.BEACH){
			sheepPanel.gameObject.SetActiveRecursively(false);
			sceneNameLabel.text=Color.green+"黄金海岸";
			EZGUIHelper.resizeLabel (new Vector2(490, 260), sceneNameLabel, 35, 0.2f);
			if(ZPlayerPrefs.GetInt("BeachUnlock")==1){
				lockPanel.gameObject.SetActiveRecursively(false);
				bestPlayLabel.text="最高纪录";
				bestScoreLabel.text="金币";
				bestWaveLabel.text="波数";
				scoreNumLabel.text=Color.yellow+""+ZPlayerPrefs.GetFloat("BeachScore");
				waveNumLabel.text=Color.yellow+""+ZPlayerPrefs.GetInt("BeachWave");
				EZGUIHelper.resizeLabel (new Vector2(280, 280), bestPlayLabel, 30, 0.2f);
				EZGUIHelper.resizeLabel (new Vector2(355, 380), bestScoreLabel, 28, 0.2f);
				EZGUIHelper.resizeLabel (new Vector2(355, 330), bestWaveLabel, 28, 0.2f);
				EZGUIHelper.resizeLabel (new Vector2(270, 380), scoreNumLabel, 28, 0.2f);
				EZGUIHelper.resizeLabel (new Vector2(270, 330), waveNumLabel, 28, 0.2f);
				totalWave = ZPlayerPrefs.GetInt("BeachWave");
				setCurrentWave(GlobalVar.selectBeachWave);
				canWaveUp(currentWave+10);
				canWaveDown(currentWave-10);
			}else{
				showPanel.gameObject.SetActiveRecursively(false);
				lockedLabel.text="未解锁";
				EZGUIHelper.resizeLabel (new Vector2(246, 285), lockedLabel, 30, 0.2f);
				// BEACH's lock notice is set to empty text, unlike the other map scenes.
				lockedNoticeLabel.text=string.Empty;
				lockedNoticeLabel.maxWidth=595*widthRate-100*widthRate;
				EZGUIHelper.resizeLabel (new Vector2(246, 330), lockedNoticeLabel, 30, 0.2f);
			}
		}else if(type==SceneName.VOLCANO){
			sheepPanel.gameObject.SetActiveRecursively(false);
			sceneNameLabel.text=Color.green+"熔岩地狱";
			EZGUIHelper.resizeLabel (new Vector2(490, 260), sceneNameLabel, 35, 0.2f);
			if(ZPlayerPrefs.GetInt("VolcanoUnlock")==1){
				lockPanel.gameObject.SetActiveRecursively(false);
				bestPlayLabel.text="最高纪录";
				bestScoreLabel.text="金币";
				bestWaveLabel.text="波数";
				scoreNumLabel.text=Color.yellow+""+ZPlayerPrefs.GetFloat("VolcanoScore");
				waveNumLabel.text=Color.yellow+""+ZPlayerPrefs.GetInt("VolcanoWave");
				EZGUIHelper.resizeLabel (new Vector2(280, 280), bestPlayLabel, 30, 0.2f);
				EZGUIHelper.resizeLabel (new Vector2(355, 380), bestScoreLabel, 28, 0.2f);
				EZGUIHelper.resizeLabel (new Vector2(355, 330), bestWaveLabel, 28, 0.2f);
				EZGUIHelper.resizeLabel (new Vector2(270, 380), scoreNumLabel, 28, 0.2f);
				EZGUIHelper.resizeLabel (new Vector2(270, 330), waveNumLabel, 28, 0.2f);
				totalWave = ZPlayerPrefs.GetInt("VolcanoWave");
				setCurrentWave(GlobalVar.selectVolcanoWave);
				canWaveUp(currentWave+10);
				canWaveDown(currentWave-10);
			}else{
				showPanel.gameObject.SetActiveRecursively(false);
				lockedLabel.text="未解锁";
				EZGUIHelper.resizeLabel (new Vector2(246, 285), lockedLabel, 30, 0.2f);
				lockedNoticeLabel.text="成功通过神秘庙宇20波挑战后，才能解锁\n本关卡。";
				lockedNoticeLabel.maxWidth=595*widthRate-100*widthRate;
				EZGUIHelper.resizeLabel (new Vector2(246, 330), lockedNoticeLabel, 30, 0.2f);
			}
		}else if(type==SceneName.DESERT){
			sheepPanel.gameObject.SetActiveRecursively(false);
			sceneNameLabel.text=Color.green+"遗忘之地";
			EZGUIHelper.resizeLabel (new Vector2(490, 260), sceneNameLabel, 35, 0.2f);
			if(ZPlayerPrefs.GetInt("DesertUnlock")==1){
				lockPanel.gameObject.SetActiveRecursively(false);
				bestPlayLabel.text="最高纪录";
				bestScoreLabel.text="金币";
				bestWaveLabel.text="波数";
				scoreNumLabel.text=Color.yellow+""+ZPlayerPrefs.GetFloat("DesertScore");
				waveNumLabel.text=Color.yellow+""+ZPlayerPrefs.GetInt("DesertWave");
				EZGUIHelper.resizeLabel (new Vector2(280, 280), bestPlayLabel, 30, 0.2f);
				EZGUIHelper.resizeLabel (new Vector2(355, 380), bestScoreLabel, 28, 0.2f);
				EZGUIHelper.resizeLabel (new Vector2(355, 330), bestWaveLabel, 28, 0.2f);
				EZGUIHelper.resizeLabel (new Vector2(270, 380), scoreNumLabel, 28, 0.2f);
				EZGUIHelper.resizeLabel (new Vector2(270, 330), waveNumLabel, 28, 0.2f);
				totalWave = ZPlayerPrefs.GetInt("DesertWave");
				setCurrentWave(GlobalVar.selectDesertWave);
				canWaveUp(currentWave+10);
				canWaveDown(currentWave-10);
			}else{
				showPanel.gameObject.SetActiveRecursively(false);
				lockedLabel.text="未解锁";
				EZGUIHelper.resizeLabel (new Vector2(246, 285), lockedLabel, 30, 0.2f);
				lockedNoticeLabel.text="成功通过熔岩地狱30波挑战后，才能解锁\n本关卡。";
				lockedNoticeLabel.maxWidth=595*widthRate-100*widthRate;
				EZGUIHelper.resizeLabel (new Vector2(246, 330), lockedNoticeLabel, 30, 0.2f);
			}
		}else if(type==SceneName.SNOWBERG){
			sheepPanel.gameObject.SetActiveRecursively(false);
			sceneNameLabel.text=Color.green+"冰雪山脉";
			EZGUIHelper.resizeLabel (new Vector2(490, 260), sceneNameLabel, 35, 0.2f);
			if(ZPlayerPrefs.GetInt("SnowbergUnlock")==1){
				lockPanel.gameObject.SetActiveRecursively(false);
				bestPlayLabel.text="最高纪录";
				bestScoreLabel.text="金币";
				bestWaveLabel.text="波数";
				scoreNumLabel.text=Color.yellow+""+ZPlayerPrefs.GetFloat("SnowbergScore");
				waveNumLabel.text=Color.yellow+""+ZPlayerPrefs.GetInt("SnowbergWave");
				EZGUIHelper.resizeLabel (new Vector2(280, 280), bestPlayLabel, 30, 0.2f);
				EZGUIHelper.resizeLabel (new Vector2(355, 380), bestScoreLabel, 28, 0.2f);
				EZGUIHelper.resizeLabel (new Vector2(355, 330), bestWaveLabel, 28, 0.2f);
				EZGUIHelper.resizeLabel (new Vector2(270, 380), scoreNumLabel, 28, 0.2f);
				EZGUIHelper.resizeLabel (new Vector2(270, 330), waveNumLabel, 28, 0.2f);
				totalWave = ZPlayerPrefs.GetInt("SnowbergWave");
				setCurrentWave(GlobalVar.selectSnowWave);
				canWaveUp(currentWave+10);
				canWaveDown(currentWave-10);
			}else{
				showPanel.gameObject.SetActiveRecursively(false);
				lockedLabel.text="未解锁";
				EZGUIHelper.resizeLabel (new Vector2(246, 285), lockedLabel, 30, 0.2f);
				lockedNoticeLabel.text="成功通过遗忘之地30波挑战后，才能解锁\n本关卡。";
				lockedNoticeLabel.maxWidth=595*widthRate-100*widthRate;
				EZGUIHelper.resizeLabel (new Vector2(246, 330), lockedNoticeLabel, 30, 0.2f);
			}
		}else if(type==SceneName.MOON){
			sheepPanel.gameObject.SetActiveRecursively(false);
			sceneNameLabel.text=Color.green+"月球";
			EZGUIHelper.resizeLabel (new Vector2(490, 260), sceneNameLabel, 35, 0.2f);
			if(ZPlayerPrefs.GetInt("MoonUnlock")==1){
				lockPanel.gameObject.SetActiveRecursively(false);
				bestPlayLabel.text="最高纪录";
				bestScoreLabel.text="金币";
				bestWaveLabel.text="波数";
				scoreNumLabel.text=Color.yellow+""+ZPlayerPrefs.GetFloat("MoonScore");
				waveNumLabel.text=Color.yellow+""+ZPlayerPrefs.GetInt("MoonWave");
				EZGUIHelper.resizeLabel (new Vector2(280, 280), bestPlayLabel, 30, 0.2f);
				EZGUIHelper.resizeLabel (new Vector2(355, 380), bestScoreLabel, 28, 0.2f);
				EZGUIHelper.resizeLabel (new Vector2(355, 330), bestWaveLabel, 28, 0.2f);
				EZGUIHelper.resizeLabel (new Vector2(270, 380), scoreNumLabel, 28, 0.2f);
				EZGUIHelper.resizeLabel (new Vector2(270, 330), waveNumLabel, 28, 0.2f);
				totalWave = ZPlayerPrefs.GetInt("MoonWave");
				setCurrentWave(GlobalVar.selectMoonWave);
				canWaveUp(currentWave+10);
				canWaveDown(currentWave-10);
			}else{
				showPanel.gameObject.SetActiveRecursively(false);
				lockedLabel.text="未解锁";
				EZGUIHelper.resizeLabel (new Vector2(246, 285), lockedLabel, 30, 0.2f);
				lockedNoticeLabel.text="成功通过冰雪山脉30波挑战后，才能解锁\n本关卡。";
				lockedNoticeLabel.maxWidth=595*widthRate-100*widthRate;
				EZGUIHelper.resizeLabel (new Vector2(246, 330), lockedNoticeLabel, 30, 0.2f);
			}
		}else if(type==SceneName.SHEEPFOLD){
			// Turns on the per-step countdown refresh in FixedUpdate. The label is also filled
			// right away so it does not wait for the first step.
			isShowSheepTime=true;
			mapPanel.gameObject.SetActiveRecursively(false);
			countDownLabel.Text="下一次免费狩猎";
			timeLabel.Text=getTime();
			EZGUIHelper.resizeLabel (new Vector2(415, 413), countDownLabel, 30, 0.2f);
			EZGUIHelper.resizeLabel (new Vector2(605, 413), timeLabel, 30, 0.2f);
			setSheepState();
		}
	}
	
	/// <summary>
	/// Parses KillSheepSysTime as an Int64 and rebuilds the DateTime with DateTime.FromBinary.
	/// Convert.ToInt64 throws on text that is not a number. The remaining time is 7200 s minus the
	/// elapsed time, returned as HH:MM:SS. As a side effect, the method sets tokenNum and, once the
	/// time has run out, the free-play flag.
	/// </summary>
	public virtual string getTime()
	{
		long sysTimeLong=Convert.ToInt64(ZPlayerPrefs.GetString("KillSheepSysTime"));
		DateTime sysTime = DateTime.FromBinary(sysTimeLong);
		TimeSpan clock = System.DateTime.Now.Subtract(sysTime);
		double time=7200-clock.TotalSeconds;
		int hour,minute,second;
		// Example: an elapsed time of 1 h 15 m 30 s is 4530 s. That leaves 2670 s, which gives
		// hour 0, minute 44, second 30, shown as 00:44:30.
		if(time>=0){
			hour=(int)(time/3600);
			minute=(int)((time-hour*3600)/60);
			second=(int)(time-hour*3600-minute*60);
		}else{
			// Once 7200 s have passed, the display stays at 00:00:00 and free play is flagged.
			// setSheepState then shows the free panel.
			hour=0;
			minute=0;
			second=0;
			ZPlayerPrefs.SetInt("KillSheepFreePlay",1);
		}
		// clock.Hours is the hours component of the elapsed span. An elapsed time of 0 h 40 m
		// gives 2 tokens, and 1 h 10 m gives 1 token.
		if((clock.Minutes==0&&clock.Seconds==0))
			tokenNum=2-clock.Hours;
		else
			tokenNum=2-clock.Hours;
		string hourString=string.Empty;
		string minuteString=string.Empty;
		string secondString=string.Empty;
		// Each part is zero-padded to two digits, so 5 becomes "05" and 12 stays "12".
		if(hour<10){
			hourString="0"+hour;
		}else{
			hourString=string.Empty+hour;
		}
		if(minute<10){
			minuteString="0"+minute;
		}else{
			minuteString=string.Empty+minute;
		}
		if(second<10){
			secondString="0"+second;
		}else{
			secondString=string.Empty+second;
		}
		return hourString+":"+minuteString+":"+secondString;
	}
	
	/// <summary>
	/// Chooses between free and token hunting from the stored flag. In free mode the countdown
	/// labels are hidden. Otherwise they are shown, and the token panel displays tokenNum as last
	/// computed by getTime.
	/// </summary>
	public virtual void setSheepState()
	{
		if(ZPlayerPrefs.GetInt("KillSheepFreePlay")==1)
		{
			freePlayPanel.gameObject.SetActiveRecursively(true);
			tokenPlayPanel.gameObject.SetActiveRecursively(false);
			countDownLabel.gameObject.active=false;
			timeLabel.gameObject.active=false;
		}
		else
		{
			countDownLabel.gameObject.active=true;
			timeLabel.gameObject.active=true;
			freePlayPanel.gameObject.SetActiveRecursively(false);
			tokenPlayPanel.gameObject.SetActiveRecursively(true);
			tokenNumLabel.Text=string.Empty+tokenNum;
		}
	}
	
	/// <summary>
	/// Clamps the wave to 1..101. Wave 1 always costs 0. Otherwise the price uses wv/10 with
	/// integer division, so waves 31 through 39 all give 3. Example at wave 31: VOLCANO 3000,
	/// DESERT 4000, SNOWBERG 5000, MOON 6000, GRASSLAND 2000, BEACH 1000. NONE and SHEEPFOLD fall
	/// to the default and cost 0.
	/// </summary>
	public virtual float getWavePrice(int wv)
	{
		int wave;
		wave = wv;
		if(wave<1)
			wave = 1;
		else if(wave>101)
			wave = 101;
		float waveSpend;
		if(wave == 1)
		waveSpend = 0;
		else{
			switch(sceneName)
			{
			case SceneName.BEACH:
				// BEACH lists 11 and 21 as fixed prices of 250 and 500. For those waves the
				// formula factor (wave/10 - 2) would be -1 and 0.
				if(wave == 11){
					waveSpend = (int)250;
				}else if(wave == 21){
					waveSpend = (int)500;
				}else{
					waveSpend = (int)((wave/10-2)*1000);
				}
				break;
			case SceneName.GRASSLAND:
				// GRASSLAND lists wave 11 as 500, where the formula would give 0. Wave 21 gives (2
				// - 1) * 1000 = 1000.
				if(wave == 11)
					waveSpend = (int)500;
				else
					waveSpend = (int)((wave/10-1)*1000);	
				break;
			case SceneName.VOLCANO:
				waveSpend = (int)(wave/10*1000);
				break;
			case SceneName.DESERT:
				waveSpend = (int)((wave/10+1)*1000);	
				break;
			case SceneName.SNOWBERG:
				waveSpend = (int)((wave/10+2)*1000);	
				break;
			case SceneName.MOON:
				waveSpend = (int)((wave/10+3)*1000);	
				break;
			default:
				waveSpend = 0;
				break;
			};
			
		}
		return waveSpend;
	}
	
	/// <summary>
	/// Accepts w without clamping and stores it. It refreshes the price and wave labels and
	/// remembers w in the current scene's GlobalVar slot for the next time the popup opens. canPlay
	/// is then recomputed. Example: with Gold 2500 and a price of 3000, canPlay becomes false.
	/// </summary>
	public virtual void setCurrentWave(int w)
	{
		float gold = ZPlayerPrefs.GetFloat("Gold");
		currentWave = w;
		waveSpend = (int)getWavePrice(currentWave);
		wavePlay.text = string.Empty+currentWave;
		EZGUIHelper.resizeLabel (new Vector2(615, 340), wavePlay, 28, 0.3f);
		waveSpendLabel.text = string.Empty+waveSpend;
		EZGUIHelper.resizeLabel (new Vector2(573, 385), waveSpendLabel, 28, 0.3f);
		switch(sceneName)
		{
		case SceneName.BEACH:
			GlobalVar.selectBeachWave = w;
			break;
		case SceneName.GRASSLAND:
			GlobalVar.selectGrasslandWave = w;
			break;
		case SceneName.VOLCANO:
			GlobalVar.selectVolcanoWave = w;
			break;
		case SceneName.DESERT:
			GlobalVar.selectDesertWave = w;
			break;
		case SceneName.SNOWBERG:
			GlobalVar.selectSnowWave = w;
			break;
		case SceneName.MOON:
			GlobalVar.selectMoonWave = w;
			break;
		default:
			break;
		};
		if(waveSpend <= gold)
			canPlay = true;
		else
			canPlay = false;
	}
	
	/// <summary>
	/// Callers pass currentWave+10. Example: with totalWave 20 and currentWave 11, 21 is above 20,
	/// so the up button is greyed to half brightness and ignored.
	/// </summary>
	public virtual void canWaveUp(int wave)
	{
		if(wave <= totalWave)
		{
			waveUpBt.controlIsEnabled = true;
			waveUpBt.SetColor(new Color(1f,1f,1f,1f));
			canWaveUpPressed = true;
		}else{
			waveUpBt.controlIsEnabled = false;
			waveUpBt.SetColor(new Color(0.5f,0.5f,0.5f,1f));
			canWaveUpPressed = false;
		}
	}
	
	/// <summary>
	/// Callers pass currentWave-10. At currentWave 1 the value is -9, so down is disabled. At 11 it
	/// is 1, so down stays enabled.
	/// </summary>
	public virtual void canWaveDown(int wave)
	{
		if(wave >= 1)
		{
			waveDownBt.controlIsEnabled = true;
			waveDownBt.SetColor(new Color(1f,1f,1f,1f));
			canWaveDownPressed = true;
		}else{
			waveDownBt.controlIsEnabled = false;
			waveDownBt.SetColor(new Color(0.5f,0.5f,0.5f,1f));
			canWaveDownPressed = false;
		}
	}
}
