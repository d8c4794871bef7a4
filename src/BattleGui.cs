/*
 * Runs the battle screen's two on-screen sticks, each made of a big and a small UIButton found by
 * name, and relays battle events to the object named BattleGuiScript. Awake scales fixed radii by
 * widthRate, looks up the buttons through init, places them and hides them. Callers then move a
 * stick with its center setter and drag its small button with its offset setter, and Update shows
 * or hides each pair every frame from the draw flags. Most other methods look up BattleGuiScript
 * and SendMessage a method name, and three of them first send battlePause to the current flow.
 */
using UnityEngine;
using System;

[Serializable]
public class BattleGui : MonoBehaviour
{

    private GuiName guiName;

    /// <summary>
    /// Big and small halves of the movement stick, looked up by name in init; every method that
    /// moves or shows a button needs init to have run first.
    /// </summary>
    private UIButton moveBtnBig;

    private UIButton moveBtnSmall;

    private UIButton fireBtnBig;

    private UIButton fireBtnSmall;

    /// <summary>
    /// Screen width divided by GameData.SCREENWIDTH, set in Awake; it scales all four radii, so
    /// stick size follows screen width only.
    /// </summary>
    private Single widthRate;

    private Single heightRate;

    private Boolean isDrawMoveBtn;

    /// <summary>
    /// Screen-space center of the movement stick, with y measured down from the top as resizeButton
    /// expects.
    /// </summary>
    private Vector2 moveBtnCenter;

    /// <summary>
    /// Small button's displacement from moveBtnCenter, held no longer than moveBtnBigRadius by
    /// setMoveBtnOffset.
    /// </summary>
    private Vector2 moveBtnOffset;

    /// <summary>
    /// Pixel radius once Awake has scaled the base value 84 (58 for the small radii) by widthRate.
    /// </summary>
    private Single moveBtnBigRadius;

    private Single moveBtnSmallRadius;

    private Boolean isDrawFireBtn;

    private Vector2 fireBtnCenter;

    private Vector2 fireBtnOffset;

    private Single fireBtnBigRadius;

    private Single fireBtnSmallRadius;

    /// <summary>
    /// Each rect's corner is center minus radius and each side is twice the radius; Rect is a
    /// struct, so resizeButton gets a copy and these fields keep the unconverted screen
    /// coordinates.
    /// </summary>
    private Rect moveBtnBigRect;

    private Rect moveBtnSmallRect;

    private Rect fireBtnBigRect;

    private Rect fireBtnSmallRect;

    /// <summary>
    /// These defaults apply only until Awake replaces both rates from the screen size.
    /// </summary>
    public BattleGui()
    {
        widthRate = 1.0f;
        heightRate = 1.0f;
    }

    /// <summary>
    /// GameObject.Find returns null for a missing name, which makes GetComponent throw here.
    /// </summary>
    public virtual void init()
    {
        moveBtnBig = ((UIButton)(GameObject.Find("MoveBtnBig").GetComponent(typeof(UIButton))));
        moveBtnSmall = ((UIButton)(GameObject.Find("MoveBtnSmall").GetComponent(typeof(UIButton))));
        fireBtnBig = ((UIButton)(GameObject.Find("FireBtnBig").GetComponent(typeof(UIButton))));
        fireBtnSmall = ((UIButton)(GameObject.Find("FireBtnSmall").GetComponent(typeof(UIButton))));
    }

    /// <summary>
    /// Converts a rect from screen pixels (origin top-left, y down) to coordinates with origin at
    /// the screen center and y up, then moves the button there with its z unchanged and copies the
    /// size. Example on a 960x640 screen: x 100, y 100 becomes x -380, y 220. Screen.width / 2 is
    /// integer division, so an odd width drops the half pixel.
    /// </summary>
    public virtual void resizeButton(Rect rect, UIButton button)
    {
        rect.x = rect.x - Screen.width / 2;
        rect.y = Screen.height / 2 - rect.y;
        rect.x = rect.x / 1;
        rect.y = rect.y / 1;
        rect.width = rect.width / 1;
        rect.height = rect.height / 1;
        button.transform.position = new Vector3(rect.x, rect.y, button.transform.position.z);
        button.width = rect.width;
        button.height = rect.height;
    }

    public virtual void setDrawMoveBtnValue(Boolean isDraw)
    {
        isDrawMoveBtn = isDraw;
    }

    /// <summary>
    /// Rebuilds both rects around the new center, so the small button returns to the center;
    /// moveBtnOffset keeps its old value but is not reapplied until setMoveBtnOffset runs.
    /// </summary>
    public virtual void setMoveBtnCenter(Vector2 mbCenter)
    {
        moveBtnCenter = mbCenter;
        moveBtnBigRect = new Rect(moveBtnCenter.x - moveBtnBigRadius, moveBtnCenter.y - moveBtnBigRadius, moveBtnBigRadius * 2, moveBtnBigRadius * 2);
        moveBtnSmallRect = new Rect(moveBtnCenter.x - moveBtnSmallRadius, moveBtnCenter.y - moveBtnSmallRadius, moveBtnSmallRadius * 2, moveBtnSmallRadius * 2);
        resizeButton(moveBtnBigRect, moveBtnBig);
        resizeButton(moveBtnSmallRect, moveBtnSmall);
    }

    /// <summary>
    /// Builds on the current moveBtnCenter, so call setMoveBtnCenter first when the stick moves.
    /// Example with big radius 84: offset (120, 0) has squared length 14400, above 7056, so it is
    /// normalized to (1, 0) and scaled to (84, 0). Offset (30, 40) is kept as is, and a zero offset
    /// never reaches Normalize.
    /// </summary>
    public virtual void setMoveBtnOffset(Vector2 mbOffset)
    {
        moveBtnOffset = mbOffset;
        if (!(Helper.vector2SqrMagnitude(mbOffset) <= Helper.floatSqr(moveBtnBigRadius)))
        {
            mbOffset.Normalize();
            moveBtnOffset = mbOffset * moveBtnBigRadius;
        }

        // Centered on center plus the clamped offset: center (200, 300), offset (84, 0) and radius
        // 58 give a rect at (226, 242), 116 on each side.
        moveBtnSmallRect = new Rect(moveBtnCenter.x + moveBtnOffset.x - moveBtnSmallRadius, moveBtnCenter.y + moveBtnOffset.y - moveBtnSmallRadius, moveBtnSmallRadius * 2, moveBtnSmallRadius * 2);
        resizeButton(moveBtnSmallRect, moveBtnSmall);
    }

    public virtual void setDrawFireBtnValue(Boolean isDraw)
    {
        isDrawFireBtn = isDraw;
    }

    /// <summary>
    /// Same layout and clamping as the movement stick, applied to the fire stick's fields.
    /// </summary>
    public virtual void setFireBtnCenter(Vector2 fbCenter)
    {
        fireBtnCenter = fbCenter;
        fireBtnBigRect = new Rect(fireBtnCenter.x - fireBtnBigRadius, fireBtnCenter.y - fireBtnBigRadius, fireBtnBigRadius * 2, fireBtnBigRadius * 2);
        fireBtnSmallRect = new Rect(fireBtnCenter.x - fireBtnSmallRadius, fireBtnCenter.y - fireBtnSmallRadius, fireBtnSmallRadius * 2, fireBtnSmallRadius * 2);
        resizeButton(fireBtnBigRect, fireBtnBig);
        resizeButton(fireBtnSmallRect, fireBtnSmall);
    }

    public virtual void setFireBtnOffset(Vector2 fbOffset)
    {
        fireBtnOffset = fbOffset;
        if (!(Helper.vector2SqrMagnitude(fbOffset) <= Helper.floatSqr(fireBtnBigRadius)))
        {
            fbOffset.Normalize();
            fireBtnOffset = fbOffset * fireBtnBigRadius;
        }

        fireBtnSmallRect = new Rect(fireBtnCenter.x + fireBtnOffset.x - fireBtnSmallRadius, fireBtnCenter.y + fireBtnOffset.y - fireBtnSmallRadius, fireBtnSmallRadius * 2, fireBtnSmallRadius * 2);
        resizeButton(fireBtnSmallRect, fireBtnSmall);
    }

    /// <summary>
    /// Each relay calls GameObject.Find on every call and names the target method by string. That
    /// string must match a method on BattleGuiScript, and it often differs from the wrapper's name:
    /// showHealth, for example, sends setBlood. With the default options, Unity logs an error when
    /// no component there has the method.
    /// </summary>
    public virtual void showWarning()
    {
        GameObject.Find("BattleGuiScript").SendMessage("showWarnig");
    }

    public virtual void showBeachStory1()
    {
        GameObject.Find("BattleGuiScript").SendMessage("showBeachStory1");
    }

    public virtual void showBeachStory2()
    {
        GameObject.Find("BattleGuiScript").SendMessage("showBeachStory2");
    }

    public virtual void showGrassLandStory1()
    {
        GameObject.Find("BattleGuiScript").SendMessage("showGrassLandStory1");
    }

    public virtual void showGrassLandStory2()
    {
        GameObject.Find("BattleGuiScript").SendMessage("showGrassLandStory2");
    }

    public virtual void showVolcanoStory1()
    {
        GameObject.Find("BattleGuiScript").SendMessage("showVolcanoStory1");
    }

    public virtual void showVolcanoStory2()
    {
        GameObject.Find("BattleGuiScript").SendMessage("showVolcanoStory2");
    }

    public virtual void showDesertStory1()
    {
        GameObject.Find("BattleGuiScript").SendMessage("showDesertStory1");
    }

    public virtual void showDesertStory2()
    {
        GameObject.Find("BattleGuiScript").SendMessage("showDesertStory2");
    }

    public virtual void showSnowbergStory1()
    {
        GameObject.Find("BattleGuiScript").SendMessage("showSnowbergStory1");
    }

    public virtual void showSnowbergStory2()
    {
        GameObject.Find("BattleGuiScript").SendMessage("showSnowbergStory2");
    }

    public virtual void showMoonStory1()
    {
        GameObject.Find("BattleGuiScript").SendMessage("showMoonStory1");
    }

    public virtual void showMoonStory2()
    {
        GameObject.Find("BattleGuiScript").SendMessage("showMoonStory2");
    }

    public virtual void changeHeadImg(PlayerName name)
    {
        GameObject.Find("BattleGuiScript").SendMessage("setCurPlayer", name);
    }

    public virtual void showAutoAim()
    {
        GameObject.Find("BattleGuiScript").SendMessage("showAutoAim");
    }

    public virtual void showBatchNum(int bNum)
    {
        GameObject.Find("BattleGuiScript").SendMessage("showLight", bNum);
    }

    public virtual void resetWaveEffect()
    {
        GameObject.Find("BattleGuiScript").SendMessage("resetLight");
    }

    public virtual void showHealth()
    {
        GameObject.Find("BattleGuiScript").SendMessage("setBlood");
    }

    public virtual void showBloodPot()
    {
        GameObject.Find("BattleGuiScript").SendMessage("setBloodBottle");
    }

    public virtual void showScreenRed()
    {
        GameObject.Find("BattleGuiScript").SendMessage("beatenPanelShow");
    }

    public virtual void showManipTeaching()
    {
        GameObject.Find("BattleGuiScript").SendMessage("beginTeach");
    }

    public virtual void showBoodPotTeaching()
    {
        GameObject.Find("BattleGuiScript").SendMessage("beginBloodTeach");
    }

    public virtual void showWeaponTeaching()
    {
        GameObject.Find("BattleGuiScript").SendMessage("beginWeaponTeach");
    }

    public virtual void showBulletTeaching()
    {
        GameObject.Find("BattleGuiScript").SendMessage("beginBulletTeach");
    }

    public virtual void hideBoodPotTeaching()
    {
        GameObject.Find("BattleGuiScript").SendMessage("stopBloodTeach");
    }

    public virtual void hideWeaponTeaching()
    {
        GameObject.Find("BattleGuiScript").SendMessage("stopWeaponTeach");
    }

    public virtual void hideBulletTeaching()
    {
        GameObject.Find("BattleGuiScript").SendMessage("stopBulletTeach");
    }

    public virtual void showChgBlt(Single cbt)
    {
        GameObject.Find("BattleGuiScript").SendMessage("bulletAdd", cbt);
    }

    public virtual void showBulletNum(int bn)
    {
        GameObject.Find("BattleGuiScript").SendMessage("setBulletNum", bn);
    }

    public virtual void showActiveSkill(Single ast)
    {
        GameObject.Find("BattleGuiScript").SendMessage("skillAdd", ast);
    }

    public virtual void discardActiveSkill()
    {
        GameObject.Find("BattleGuiScript").SendMessage("resumeSkill");
    }

    public virtual void showCoins(Single cis)
    {
        GameObject.Find("BattleGuiScript").SendMessage("setCoin", cis);
    }

    public virtual void showToken(int tks)
    {
        GameObject.Find("BattleGuiScript").SendMessage("setToken", tks);
    }

    public virtual void hideGuiElement()
    {
        GameObject.Find("BattleGuiScript").SendMessage("setMode", 2);
    }

    /// <summary>
    /// The current flow is paused first and the panel then gets the gold amount; showFirstConfirm
    /// pauses in the same order.
    /// </summary>
    public virtual void showRecover(int gold)
    {
        EVVERIAFlowManager.getCurFlow().SendMessage("battlePause");
        GameObject.Find("BattleGuiScript").SendMessage("showResurrect", gold);
    }

    public virtual void showFirstConfirm()
    {
        EVVERIAFlowManager.getCurFlow().SendMessage("battlePause");
        GameObject.Find("BattleGuiScript").SendMessage("showFirstConfirm");
    }

    /// <summary>
    /// No reference to the instantiated result prefab is kept, so nothing in this class removes it
    /// later.
    /// </summary>
    public virtual void showResult()
    {
        GameObject resultGui = null;
        EVVERIAFlowManager.getCurFlow().SendMessage("battlePause");
        resultGui = ((GameObject)(UnityEngine.Object.Instantiate(Resources.Load("prefab/gui/other/ResultGui"))));
        resultGui.transform.position = new Vector3(0, 0, -400);
    }

    public virtual void showSheepFoldCountDown(int cdt)
    {
        GameObject.Find("BattleGuiScript").SendMessage("setSheepTime", cdt);
    }

    public virtual void showCagedPlayer(PlayerName pName)
    {
        GameObject.Find("BattleGuiScript").SendMessage("showCagedPlayer", pName);
    }

    public virtual void setCagedPlayerText(String str)
    {
        GameObject.Find("BattleGuiScript").SendMessage("setCagedPlayerText", str);
    }

    public virtual void dismissCagedPlayer()
    {
        GameObject.Find("BattleGuiScript").SendMessage("dismissCagedPlayer");
    }

    public virtual void showMessage(String msg)
    {
        GameObject.Find("BattleGuiScript").SendMessage("showMessage", msg);
    }

    public virtual void showBloodPotFlicker()
    {
        GameObject.Find("BattleGuiScript").SendMessage("bloodBottleFlicker");
    }

    public virtual void btnEnable()
    {
        GameObject.Find("BattleGuiScript").SendMessage("setButtonActive", true);
    }

    public virtual void btnDisable()
    {
        GameObject.Find("BattleGuiScript").SendMessage("setButtonActive", false);
    }

    /// <summary>
    /// Radii are scaled before the rects are built from them, and init has to run before
    /// resizeButton reads the buttons. Example: with widthRate 2 the big radius becomes 168 and its
    /// rect 336 on each side. The rects start at (0, 0), so every button first sits at the top-left
    /// corner in centered coordinates and stays inactive until a draw flag is set.
    /// </summary>
    public virtual void Awake()
    {
        guiName = GuiName.BATTLEGUI;
        widthRate = Screen.width / GameData.SCREENWIDTH;
        heightRate = Screen.height / GameData.SCREENHEIGHT;
        isDrawMoveBtn = false;
        moveBtnCenter = new Vector2(0, 0);
        moveBtnOffset = new Vector2(0, 0);
        moveBtnBigRadius = 84;
        moveBtnSmallRadius = 58;
        isDrawFireBtn = false;
        fireBtnCenter = new Vector2(0, 0);
        fireBtnOffset = new Vector2(0, 0);
        fireBtnBigRadius = 84;
        fireBtnSmallRadius = 58;
        moveBtnBigRadius = moveBtnBigRadius * widthRate;
        moveBtnSmallRadius = moveBtnSmallRadius * widthRate;
        fireBtnBigRadius = fireBtnBigRadius * widthRate;
        fireBtnSmallRadius = fireBtnSmallRadius * widthRate;
        moveBtnBigRect = new Rect(0, 0, moveBtnBigRadius * 2, moveBtnBigRadius * 2);
        moveBtnSmallRect = new Rect(0, 0, moveBtnSmallRadius * 2, moveBtnSmallRadius * 2);
        fireBtnBigRect = new Rect(0, 0, fireBtnBigRadius * 2, fireBtnBigRadius * 2);
        fireBtnSmallRect = new Rect(0, 0, fireBtnSmallRadius * 2, fireBtnSmallRadius * 2);
        init();
        resizeButton(moveBtnBigRect, moveBtnBig);
        resizeButton(moveBtnSmallRect, moveBtnSmall);
        moveBtnBig.gameObject.SetActiveRecursively(false);
        moveBtnSmall.gameObject.SetActiveRecursively(false);
        resizeButton(fireBtnSmallRect, fireBtnSmall);
        resizeButton(fireBtnBigRect, fireBtnBig);
        fireBtnBig.gameObject.SetActiveRecursively(false);
        fireBtnSmall.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// setGuiName goes to another component on this same object; unused assets are then released.
    /// </summary>
    public virtual void Start()
    {
        gameObject.SendMessage("setGuiName", GuiName.BATTLEGUI);
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// The flags are applied every frame, so a change takes effect on the next Update and overrides
    /// any activation done elsewhere.
    /// </summary>
    public virtual void Update()
    {
        if (isDrawMoveBtn)
        {
            moveBtnBig.gameObject.SetActiveRecursively(true);
            moveBtnSmall.gameObject.SetActiveRecursively(true);
        }
        else
        {
            moveBtnBig.gameObject.SetActiveRecursively(false);
            moveBtnSmall.gameObject.SetActiveRecursively(false);
        }

        if (isDrawFireBtn)
        {
            fireBtnBig.gameObject.SetActiveRecursively(true);
            fireBtnSmall.gameObject.SetActiveRecursively(true);
        }
        else
        {
            fireBtnBig.gameObject.SetActiveRecursively(false);
            fireBtnSmall.gameObject.SetActiveRecursively(false);
        }
    }

    public virtual void Main()
    {
    }

}
