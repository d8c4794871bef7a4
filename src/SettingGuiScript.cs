/*
 * Runs a settings overlay that slides and scales in, then lets the player switch background music,
 * sound effects and a two-way control mode, open an about page, or leave. Awake looks up the
 * scene's panels and controls by name, scales the design-space layout to the screen, places
 * everything, syncs the toggles from the current mute state and saved prefs, then starts the show
 * animation. Update starts settingAction every frame, and it reads the first touch only after the
 * show animation has set canButtonPress. The toggle setters keep the shown sprite, the audio mute
 * flags and the saved prefs in step, and the back button destroys this object after a dismiss
 * animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SettingGuiScript : MonoBehaviour
{
	/// <summary>
	/// Panel references filled by getParent; all of them must be found before setParentPosition,
	/// the animations or the touch handling run.
	/// </summary>
	private UIPanel settingPanel;

	private UIPanel backgroundPanel;

	private UIPanel backPanel;

	private UIPanel aboutBackPanel;

	private UIPanel mainPanel;

	private UIPanel aboutTextPanel;

	private UIPanel aboutPanel;

	private UIButton background;

	private UIButton backBt;

	private UIButton aboutBackBt;

	private UIButton title;

	private UIButton frame;

	private UIButton aboutBt;

	private UIButton aboutImg;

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

	private UIButton controls;

	private UIButton controlsBt;

	private UIButton controlAImg;

	private UIButton controlBImg;

	private UIButton controlABt;

	private UIButton controlBBt;

	private SpriteText aboutText;

	private SpriteText controlText;

	/// <summary>
	/// Panel positions in design units; matchScreen replaces each with its screen-matched value, so
	/// it must run exactly once before these are used.
	/// </summary>
	private Vector3 backgroundPanelPosition;

	private Vector3 backPanelPosition;

	private Vector3 aboutBackPanelPosition;

	private Vector3 settingPanelPosition;

	private Vector3 settingPanelEndPosition;

	private Vector3 panelPosition;

	/// <summary>
	/// Control rectangles in design pixels. Each toggle's on and off halves overlap inside its bar:
	/// the off button starts at 558 and ends at 558 + 125 = 683, the same right edge as the 462 +
	/// 221 bar.
	/// </summary>
	private Rect backgroundRt;

	private Rect backBtRt;

	private Rect aboutBackBtRt;

	private Rect titleRt;

	private Rect frameRt;

	private Rect aboutBtRt;

	private Rect aboutImgRt;

	private Rect musicRt;

	private Rect musicBtRt;

	private Rect musicOnBtRt;

	private Rect musicOffBtRt;

	private Rect musicOnImgRt;

	private Rect musicOffImgRt;

	private Rect sfxRt;

	private Rect sfxBtRt;

	private Rect sfxOnBtRt;

	private Rect sfxOffBtRt;

	private Rect sfxOnImgRt;

	private Rect sfxOffImgRt;

	private Rect controlsRt;

	private Rect controlsBtRt;

	private Rect controlABtRt;

	private Rect controlBBtRt;

	private Rect controlAImgRt;

	private Rect controlBImgRt;

	/// <summary>
	/// Anchor points for the two labels, passed to resizeLabel in setItemsPosition.
	/// </summary>
	private Vector2 aboutTextVt;

	private Vector2 controlTextVt;

	private float widthRate;

	private float heightRate;

	/// <summary>
	/// Stays false until panelShow finishes and is cleared again by panelDismiss, so touches are
	/// ignored while either animation runs.
	/// </summary>
	private bool canButtonPress;

	/// <summary>
	/// Mirror the current toggle state so a tap knows which way to flip; set only through the
	/// setMusic, setSFX and setControl methods.
	/// </summary>
	private bool isMusicOn;

	private bool isSFXOn;

	private bool isControlA;

	/// <summary>
	/// Holds "About" between a touch that began on the about button and its end; any other value
	/// means no press is pending.
	/// </summary>
	private string pressName;

	/// <summary>
	/// Sets the design-space layout and defaults; the rates start at 1 and the toggles at on and
	/// mode A until setProperty reads the real state.
	/// </summary>
	public SettingGuiScript()
	{
		backgroundPanelPosition = new Vector3(0f, 0f, -6);
		backPanelPosition = new Vector3(0f, -89, -6);
		aboutBackPanelPosition = new Vector3(0f, 0f, -6);
		settingPanelPosition = new Vector3(0f, 0f, -6);
		settingPanelEndPosition = new Vector3(-786, 0f, -6);
		panelPosition = new Vector3(0f, 0f, -6);
		backgroundRt = new Rect(0f, 0f, GameData.SCREENWIDTH, GameData.SCREENHEIGHT);
		backBtRt = new Rect(802, 0f, 159, 89);
		aboutBackBtRt = new Rect(802, 0f, 159, 89);
		titleRt = new Rect(370, 93, 224, 40);
		frameRt = new Rect(181, 133, 595, 372);
		aboutBtRt = new Rect(481.5f, 495.5f, 211, 69);
		aboutImgRt = new Rect(480, 495, 79, 33);
		musicRt = new Rect(299, 204, 76, 35);
		musicBtRt = new Rect(462, 187, 221, 69);
		musicOnBtRt = new Rect(462, 188, 125, 67);
		musicOffBtRt = new Rect(558, 188, 125, 67);
		musicOnImgRt = new Rect(492, 208, 64, 29);
		musicOffImgRt = new Rect(590, 206, 63, 29);
		sfxRt = new Rect(299, 272, 77, 35);
		sfxBtRt = new Rect(462, 255, 221, 69);
		sfxOnBtRt = new Rect(462, 256, 125, 67);
		sfxOffBtRt = new Rect(558, 256, 125, 67);
		sfxOnImgRt = new Rect(492, 276, 64, 29);
		sfxOffImgRt = new Rect(590, 275, 63, 29);
		controlsRt = new Rect(262, 339, 151, 35);
		controlsBtRt = new Rect(462, 323, 221, 69);
		controlABtRt = new Rect(462, 324, 125, 67);
		controlBBtRt = new Rect(558, 324, 125, 67);
		controlAImgRt = new Rect(492, 344, 65, 29);
		controlBImgRt = new Rect(589, 344, 64, 29);
		aboutTextVt = new Vector3(480, 320);
		controlTextVt = new Vector3(315, 375);
		widthRate = 1f;
		heightRate = 1f;
		isMusicOn = true;
		isSFXOn = true;
		isControlA = true;
		pressName = string.Empty;
	}

	/// <summary>
	/// Looks up the panels by object name; a missing object would make GameObject.Find return null
	/// and the following GetComponent call fail.
	/// </summary>
	public virtual void getParent()
	{
		settingPanel = (UIPanel)GameObject.Find("SettingMainPanel").GetComponent(typeof(UIPanel));
		backgroundPanel = (UIPanel)GameObject.Find("SettingBackgroundPanel").GetComponent(typeof(UIPanel));
		backPanel = (UIPanel)GameObject.Find("SettingBackPanel").GetComponent(typeof(UIPanel));
		aboutBackPanel = (UIPanel)GameObject.Find("SettingAboutBackPanel").GetComponent(typeof(UIPanel));
		mainPanel = (UIPanel)GameObject.Find("SettingMainPanel").GetComponent(typeof(UIPanel));
		aboutTextPanel = (UIPanel)GameObject.Find("SettingAboutTextPanel").GetComponent(typeof(UIPanel));
		aboutPanel = (UIPanel)GameObject.Find("SettingAboutPanel").GetComponent(typeof(UIPanel));
	}

	/// <summary>
	/// Looks up every button and both labels by object name, with the same reliance on each name
	/// existing in the scene.
	/// </summary>
	public virtual void getItems()
	{
		background = (UIButton)GameObject.Find("SettingBackground").GetComponent(typeof(UIButton));
		backBt = (UIButton)GameObject.Find("SettingBackBt").GetComponent(typeof(UIButton));
		aboutBackBt = (UIButton)GameObject.Find("SettingAboutBackBt").GetComponent(typeof(UIButton));
		title = (UIButton)GameObject.Find("SettingTitle").GetComponent(typeof(UIButton));
		frame = (UIButton)GameObject.Find("SettingFrame").GetComponent(typeof(UIButton));
		aboutBt = (UIButton)GameObject.Find("SettingAboutBt").GetComponent(typeof(UIButton));
		aboutImg = (UIButton)GameObject.Find("SettingAboutImg").GetComponent(typeof(UIButton));
		music = (UIButton)GameObject.Find("SettingMusic").GetComponent(typeof(UIButton));
		musicBt = (UIButton)GameObject.Find("SettingMusicBt").GetComponent(typeof(UIButton));
		musicOnBt = (UIButton)GameObject.Find("SettingMusicOnBt").GetComponent(typeof(UIButton));
		musicOffBt = (UIButton)GameObject.Find("SettingMusicOffBt").GetComponent(typeof(UIButton));
		musicOnImg = (UIButton)GameObject.Find("SettingMusicOnImg").GetComponent(typeof(UIButton));
		musicOffImg = (UIButton)GameObject.Find("SettingMusicOffImg").GetComponent(typeof(UIButton));
		sfx = (UIButton)GameObject.Find("SettingSFX").GetComponent(typeof(UIButton));
		sfxBt = (UIButton)GameObject.Find("SettingSFXBt").GetComponent(typeof(UIButton));
		sfxOnBt = (UIButton)GameObject.Find("SettingSFXOnBt").GetComponent(typeof(UIButton));
		sfxOffBt = (UIButton)GameObject.Find("SettingSFXOffBt").GetComponent(typeof(UIButton));
		sfxOnImg = (UIButton)GameObject.Find("SettingSFXOnImg").GetComponent(typeof(UIButton));
		sfxOffImg = (UIButton)GameObject.Find("SettingSFXOffImg").GetComponent(typeof(UIButton));
		controls = (UIButton)GameObject.Find("SettingControls").GetComponent(typeof(UIButton));
		controlsBt = (UIButton)GameObject.Find("SettingControlsBt").GetComponent(typeof(UIButton));
		controlABt = (UIButton)GameObject.Find("SettingControlABt").GetComponent(typeof(UIButton));
		controlBBt = (UIButton)GameObject.Find("SettingControlBBt").GetComponent(typeof(UIButton));
		controlAImg = (UIButton)GameObject.Find("SettingControlAImg").GetComponent(typeof(UIButton));
		controlBImg = (UIButton)GameObject.Find("SettingControlBImg").GetComponent(typeof(UIButton));
		aboutText = (SpriteText)GameObject.Find("SettingAboutText").GetComponent(typeof(SpriteText));
		controlText = (SpriteText)GameObject.Find("SettingText").GetComponent(typeof(SpriteText));
	}

	/// <summary>
	/// Converts the stored design-space positions and rectangles to screen space in place, so
	/// calling it twice would scale them twice.
	/// </summary>
	public virtual void matchScreen()
	{
		// The rates are set here but not read by any code in this class.
		widthRate = Screen.width / GameData.SCREENWIDTH;
		heightRate = Screen.height / GameData.SCREENHEIGHT;
		panelPosition = EZGUIHelper.matchScreen_PanelVector(panelPosition);
		settingPanelPosition = EZGUIHelper.matchScreen_PanelVector(settingPanelPosition);
		settingPanelEndPosition = EZGUIHelper.matchScreen_PanelVector(settingPanelEndPosition);
		backgroundPanelPosition = EZGUIHelper.matchScreen_PanelVector(backgroundPanelPosition);
		backPanelPosition = EZGUIHelper.matchScreen_PanelVector(backPanelPosition);
		aboutBackPanelPosition = EZGUIHelper.matchScreen_PanelVector(aboutBackPanelPosition);
		backgroundRt = EZGUIHelper.matchScreen_ControlRect(backgroundRt);
		backBtRt = EZGUIHelper.matchScreen_ControlRect(backBtRt);
		aboutBackBtRt = EZGUIHelper.matchScreen_ControlRect(aboutBackBtRt);
		titleRt = EZGUIHelper.matchScreen_ControlRect(titleRt);
		frameRt = EZGUIHelper.matchScreen_ControlRect(frameRt);
		aboutBtRt = EZGUIHelper.matchScreen_ControlRect(aboutBtRt);
		aboutImgRt = EZGUIHelper.matchScreen_ControlRect(aboutImgRt);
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
		controlsRt = EZGUIHelper.matchScreen_ControlRect(controlsRt);
		controlsBtRt = EZGUIHelper.matchScreen_ControlRect(controlsBtRt);
		controlABtRt = EZGUIHelper.matchScreen_ControlRect(controlABtRt);
		controlBBtRt = EZGUIHelper.matchScreen_ControlRect(controlBBtRt);
		controlAImgRt = EZGUIHelper.matchScreen_ControlRect(controlAImgRt);
		controlBImgRt = EZGUIHelper.matchScreen_ControlRect(controlBImgRt);
	}

	/// <summary>
	/// Moves the main, background, back and about-back panels to their matched positions; the back
	/// panel starts at y -89 below its resting point so panelShow can slide it in.
	/// </summary>
	public virtual void setParentPosition()
	{
		settingPanel.transform.localPosition = settingPanelPosition;
		backgroundPanel.transform.localPosition = backgroundPanelPosition;
		backPanel.transform.localPosition = backPanelPosition;
		aboutBackPanel.transform.localPosition = aboutBackPanelPosition;
	}

	/// <summary>
	/// Sizes and places every control from its matched rectangle. The last argument rises from 0
	/// for the full-screen background through 0.1 to 0.4 for the innermost labels and images.
	/// </summary>
	public virtual void setItemsPosition()
	{
		EZGUIHelper.resizeControl_Relative(backgroundRt, background, 0);
		EZGUIHelper.resizeControl_Relative(backBtRt, backBt, 0.1f);
		EZGUIHelper.resizeControl_Relative(aboutBackBtRt, aboutBackBt, 0.1f);
		EZGUIHelper.resizeControl_Relative(titleRt, title, 0.1f);
		EZGUIHelper.resizeControl_Relative(frameRt, frame, 0.1f);
		EZGUIHelper.resizeControl_Relative(aboutBtRt, aboutBt, 0.2f);
		EZGUIHelper.resizeControl_Relative(aboutImgRt, aboutImg, 0.3f);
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
		EZGUIHelper.resizeControl_Relative(controlsRt, controls, 0.4f);
		EZGUIHelper.resizeControl_Relative(controlsBtRt, controlsBt, 0.2f);
		EZGUIHelper.resizeControl_Relative(controlABtRt, controlABt, 0.3f);
		EZGUIHelper.resizeControl_Relative(controlBBtRt, controlBBt, 0.3f);
		EZGUIHelper.resizeControl_Relative(controlAImgRt, controlAImg, 0.4f);
		EZGUIHelper.resizeControl_Relative(controlBImgRt, controlBImg, 0.4f);
		EZGUIHelper.resizeLabel(aboutTextVt, aboutText, 35, 0.5f);
		// Builds the about text by joining five fixed lines, each ending in a newline.
		aboutText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("武装野兽\n", "发行商：示例发行\n"), "开发商：样本工作室\n"), "客服电话：000-00000000\n"), "客服EMAIL：support@studio.example\n");
		EZGUIHelper.resizeLabel(controlTextVt, controlText, 30, 0.3f);
	}

	/// <summary>
	/// Order matters: lookups before scaling, scaling before positioning, and the toggles synced
	/// only after the controls exist.
	/// </summary>
	public virtual void Awake()
	{
		getParent();
		getItems();
		matchScreen();
		setParentPosition();
		setItemsPosition();
		// The about page starts hidden; the about button's handler in settingAction swaps it in.
		aboutTextPanel.gameObject.SetActiveRecursively(false);
		aboutBackPanel.gameObject.SetActiveRecursively(false);
		setProperty();
		// Starts the panel at zero scale so it is not seen at full size before panelShow scales it
		// up from zero.
		settingPanel.transform.localScale = new Vector3(0f, 0f, 0f);
		StartCoroutine_Auto(panelShow());
	}

	/// <summary>
	/// Syncs the toggles from live state: music from the background music controller's mute flag,
	/// effects from the effects controller's flag alone, and the mode from the ManipulateMode pref.
	/// A value other than 0 or 1 leaves the mode sprites and isControlA unchanged.
	/// </summary>
	public virtual void setProperty()
	{
		if (!EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER).audio.mute)
		{
			setMusicOn();
		}
		else
		{
			setMusicOff();
		}
		if (!EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).audio.mute)
		{
			setSFXOn();
		}
		else
		{
			setSFXOff();
		}
		if (ZPlayerPrefs.GetInt("ManipulateMode") == 0)
		{
			setControlA();
		}
		else if (ZPlayerPrefs.GetInt("ManipulateMode") == 1)
		{
			setControlB();
		}
	}

	/// <summary>
	/// Slides the back panel up 89 design units over 0.1 s while the main panel scales from 0 to 1
	/// over 0.2 s, then enables input once the longer animation is done.
	/// </summary>
	public virtual IEnumerator panelShow()
	{
		EZGUIHelper.AddTransitions(backPanel.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.1f, backPanelPosition, panelPosition);
		EZGUIHelper.AddTransitions(settingPanel.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.2f, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f));
		yield return new WaitForSeconds(0.2f);
		canButtonPress = true;
	}

	/// <summary>
	/// Blocks input first, then plays the show animations in reverse and destroys this whole game
	/// object after 0.2 s.
	/// </summary>
	public virtual IEnumerator panelDismiss()
	{
		canButtonPress = false;
		EZGUIHelper.AddTransitions(settingPanel.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.2f, new Vector3(1f, 1f, 1f), new Vector3(0f, 0f, 0f));
		EZGUIHelper.AddTransitions(backPanel.gameObject, EZAnimation.ANIM_TYPE.Translate, 0, 0.1f, panelPosition, backPanelPosition);
		yield return new WaitForSeconds(0.2f);
		UnityEngine.Object.Destroy(this.gameObject);
	}

	/// <summary>
	/// Pressed look for a panel: fades its colour from white to mid grey over 0.1 s and scales
	/// every sprite control under it to 1.2 in x and y.
	/// </summary>
	public virtual void buttonPress(UIPanel p)
	{
		EZPanelAction.AddFade(p, 0f, 0.1f, new Color(1f, 1f, 1f, 1f), new Color(0.5f, 0.5f, 0.5f, 1f));
		Component[] componentsInChildren = p.gameObject.GetComponentsInChildren(typeof(AutoSpriteControlBase));
		foreach (AutoSpriteControlBase autoSpriteControlBase in componentsInChildren)
		{
			EZGUIHelper.AddTransitions(autoSpriteControlBase.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.1f, new Vector3(1f, 1f, 1f), new Vector3(1.2f, 1.2f, 1f));
		}
	}

	/// <summary>
	/// Undoes buttonPress with the same 0.1 s timing, from grey back to white and from 1.2 back to
	/// 1.
	/// </summary>
	public virtual void buttonRelease(UIPanel p)
	{
		EZPanelAction.AddFade(p, 0f, 0.1f, new Color(0.5f, 0.5f, 0.5f, 1f), new Color(1f, 1f, 1f, 1f));
		Component[] componentsInChildren = p.gameObject.GetComponentsInChildren(typeof(AutoSpriteControlBase));
		foreach (AutoSpriteControlBase autoSpriteControlBase in componentsInChildren)
		{
			EZGUIHelper.AddTransitions(autoSpriteControlBase.gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.1f, new Vector3(1.2f, 1.2f, 1f), new Vector3(1f, 1f, 1f));
		}
	}

	/// <summary>
	/// Started as a new coroutine every frame, so each run handles one frame's first touch. It
	/// yields only on the about path, and that run keeps going after its 0.1 s wait even if later
	/// frames start new runs.
	/// </summary>
	public virtual IEnumerator settingAction()
	{
		if (canButtonPress)
		{
			Ray ray = default(Ray);
			RaycastHit hit = default(RaycastHit);
			GameObject hitObject = default(GameObject);
			// Only the first touch is read; further fingers are ignored.
			if (Input.touchCount > 0)
			{
				Touch touch = Input.GetTouch(0);
				Camera camera = (Camera)EVVERIACameraManager.getCamera(CameraName.GUICAMERA).GetComponent(typeof(Camera));
				// On touch-down only the about button gets a pressed state; any other hit clears
				// pressName, and touch-down on the other buttons does nothing.
				if (touch.phase == TouchPhase.Began)
				{
					ray = camera.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 0f));
					if (Physics.Raycast(ray, out hit, 800f))
					{
						hitObject = hit.collider.gameObject;
						if (hitObject == aboutBt.gameObject || hitObject == aboutImg.gameObject)
						{
							buttonPress(aboutPanel);
							pressName = "About";
						}
						else
						{
							pressName = string.Empty;
						}
					}
				}
				else if (touch.phase == TouchPhase.Moved)
				{
					// Dragging off the about button or its image while pressed cancels the press,
					// so the later touch-up will not open the about page.
					ray = camera.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 0f));
					if (Physics.Raycast(ray, out hit, 800f))
					{
						hitObject = hit.collider.gameObject;
						if (pressName == "About" && hitObject != aboutBt.gameObject && hitObject != aboutImg.gameObject)
						{
							pressName = string.Empty;
							buttonRelease(aboutPanel);
						}
					}
				}
				else if (touch.phase == TouchPhase.Ended)
				{
					// The toggles and both back buttons act on touch-up over them. About also
					// needs the press to have begun on it, so a touch that starts elsewhere and
					// ends on it does nothing.
					ray = camera.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 0f));
					if (Physics.Raycast(ray, out hit, 800f))
					{
						hitObject = hit.collider.gameObject;
						if ((hitObject == aboutBt.gameObject || hitObject == aboutImg.gameObject) && pressName == "About")
						{
							buttonRelease(aboutPanel);
							pressName = string.Empty;
							// Waits out the 0.1 s release animation before hiding the main and
							// back panels and showing the about page.
							yield return new WaitForSeconds(0.1f);
							mainPanel.gameObject.SetActiveRecursively(false);
							backPanel.gameObject.SetActiveRecursively(false);
							aboutTextPanel.gameObject.SetActiveRecursively(true);
							aboutBackPanel.gameObject.SetActiveRecursively(true);
							// Ends this run so the toggle checks below are not tried against the
							// about hit.
							yield break;
						}
						// A hit on the bar or either image flips music: on becomes off and off
						// becomes on.
						if (hitObject == musicBt.gameObject || hitObject == musicOnImg.gameObject || hitObject == musicOffImg.gameObject)
						{
							if (isMusicOn == true)
							{
								setMusicOff();
							}
							else
							{
								setMusicOn();
							}
						}
						else if (hitObject == sfxBt.gameObject || hitObject == sfxOnImg.gameObject || hitObject == sfxOffImg.gameObject)
						{
							if (isSFXOn == true)
							{
								setSFXOff();
							}
							else
							{
								setSFXOn();
							}
						}
						else if (hitObject == controlsBt.gameObject || hitObject == controlAImg.gameObject || hitObject == controlBImg.gameObject)
						{
							if (isControlA == true)
							{
								setControlB();
							}
							else
							{
								setControlA();
							}
						}
						else if (hitObject == backBt.gameObject)
						{
							// Leaving re-enables the cover screen's script, plays the click and
							// starts the dismiss, which blocks input and destroys this object.
							CoverGuiScript coverGuiScript = (CoverGuiScript)GameObject.Find("CoverGuiScript").GetComponent(typeof(CoverGuiScript));
							coverGuiScript.setActive(true);
							EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playMetalBtnClip");
							StartCoroutine_Auto(panelDismiss());
						}
						else if (hitObject == aboutBackBt.gameObject)
						{
							EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playMetalBtnClip");
							mainPanel.gameObject.SetActiveRecursively(true);
							aboutTextPanel.gameObject.SetActiveRecursively(false);
							aboutBackPanel.gameObject.SetActiveRecursively(false);
							backPanel.gameObject.SetActiveRecursively(true);
							// Showing the main panel recursively turns on both halves of every
							// toggle, so setProperty is run again to hide the half that does not
							// match the current state.
							setProperty();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Hands each frame to a fresh settingAction coroutine instead of doing the touch work here.
	/// </summary>
	public virtual void Update()
	{
		StartCoroutine_Auto(settingAction());
	}

	/// <summary>
	/// Shows the on sprite, unmutes the background music controller and saves MusicOn as 1;
	/// setMusicOff mirrors it with 0.
	/// </summary>
	public virtual void setMusicOn()
	{
		isMusicOn = true;
		musicOnBt.gameObject.active = true;
		musicOffBt.gameObject.active = false;
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER).audio.mute = false;
		ZPlayerPrefs.SetInt("MusicOn", 1);
	}

	public virtual void setMusicOff()
	{
		isMusicOn = false;
		musicOnBt.gameObject.active = false;
		musicOffBt.gameObject.active = true;
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER).audio.mute = true;
		ZPlayerPrefs.SetInt("MusicOn", 0);
	}

	/// <summary>
	/// Effects cover two controllers, scene effects and general effects, and both are muted or
	/// unmuted together; SfxOn is saved as 1 here and 0 in setSFXOff.
	/// </summary>
	public virtual void setSFXOn()
	{
		isSFXOn = true;
		sfxOnBt.gameObject.active = true;
		sfxOffBt.gameObject.active = false;
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SCENESOUNDEFFCTRLLER).audio.mute = false;
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).audio.mute = false;
		ZPlayerPrefs.SetInt("SfxOn", 1);
	}

	public virtual void setSFXOff()
	{
		isSFXOn = false;
		sfxOnBt.gameObject.active = false;
		sfxOffBt.gameObject.active = true;
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SCENESOUNDEFFCTRLLER).audio.mute = true;
		EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).audio.mute = true;
		ZPlayerPrefs.SetInt("SfxOn", 0);
	}

	/// <summary>
	/// Mode A saves ManipulateMode as 0 and mode B saves 1, the two values setProperty maps back to
	/// a mode.
	/// </summary>
	public virtual void setControlA()
	{
		isControlA = true;
		controlABt.gameObject.active = true;
		controlBBt.gameObject.active = false;
		controlText.text = "自动模式";
		// Lays the label out again after its text changes, at a fixed anchor rather than
		// controlTextVt.
		EZGUIHelper.resizeLabel(new Vector2(315, 370), controlText, 30, 0.3f);
		ZPlayerPrefs.SetInt("ManipulateMode", 0);
	}

	public virtual void setControlB()
	{
		isControlA = false;
		controlABt.gameObject.active = false;
		controlBBt.gameObject.active = true;
		controlText.text = "手动模式";
		EZGUIHelper.resizeLabel(new Vector2(315, 370), controlText, 30, 0.3f);
		ZPlayerPrefs.SetInt("ManipulateMode", 1);
	}

	public virtual void Main()
	{
	}
}
