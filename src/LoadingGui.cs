/*
 * Shows a full-screen loading overlay whose icon animates until stopLoading destroys it. Awake
 * scales the layout values to the screen, finds the panel and controls by object name, places the
 * panel and sizes the controls, in that order. Start then runs the animation coroutine. The
 * isLoading flag, set by the coroutine and cleared by stopLoading, ends the loop.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class LoadingGui : MonoBehaviour
{
    private UIPanel loadingPanel = null;
    private Vector3 loadingPanelPosition = new Vector3(0, 0, -5);

    private UIButton loadingBg = null;
    private UIStateToggleBtn loadingIcon = null;
    private SpriteText loadingText = null;

    private Rect loadingBgRt = new Rect(0, 0, GameData.SCREENWIDTH, GameData.SCREENHEIGHT);
    private Rect loadingIconRt = new Rect(480, 320, 147, 144);
    private Vector2 loadingTextVt = new Vector2(490, 420);
    
    private bool isLoading = false;

    public LoadingGui()
    {
    }

    /// <summary>
    /// Rescales the stored position and rects in place, so it must run before setPanelPosition and
    /// setControlSize read them; loadingTextVt is left unscaled.
    /// </summary>
    public virtual void matchScreen()
    {
        loadingPanelPosition = EZGUIHelper.matchScreen_PanelVector(loadingPanelPosition);
        loadingBgRt = EZGUIHelper.matchScreen_ControlRect(loadingBgRt);
        loadingIconRt = EZGUIHelper.matchScreen_ControlRect(loadingIconRt);
    }

    public virtual void getPanel()
    {
        // GameObject.Find matches by name, so these names must match the scene objects exactly.
        loadingPanel = (UIPanel)GameObject.Find("LoadingPanel").GetComponent(typeof(UIPanel));
    }

    public virtual void getControls()
    {
        loadingBg = (UIButton)GameObject.Find("LoadingBackground").
            GetComponent(typeof(UIButton));

        loadingIcon = (UIStateToggleBtn)GameObject.Find("LoadingIcon").
            GetComponent(typeof(UIStateToggleBtn));

        loadingText = (SpriteText)GameObject.Find("LodingText").
            GetComponent(typeof(SpriteText));
    }

    public virtual void setPanelPosition()
    {
        loadingPanel.transform.localPosition = loadingPanelPosition;
    }

    public virtual void setControlSize()
    {
        EZGUIHelper.resizeControl_Relative(loadingBgRt, loadingBg, 0);
        EZGUIHelper.resizeControl_Relative(loadingIconRt, loadingIcon, 0.1f);

        loadingText.text = "连接中";
        EZGUIHelper.resizeLabel(loadingTextVt, loadingText, 30, 0.1f);
        loadingText.SetColor(new Color(1f, 1f, 1f, 0.8f));
    }

    public virtual void Awake()
    {
        matchScreen();
        getPanel();
        getControls();
        setPanelPosition();
        setControlSize();
    }

    public virtual void Start()
    {
        loadingIcon.SetToggleState(0);
        StartCoroutine(beginLoading());
    }

    public virtual System.Collections.IEnumerator beginLoading()
    {
        isLoading = true;
        float time = 0.1f;

        int i = 0;

        // Shows states 0 through 7 in turn, each for 0.1 s: after 7, i wraps back to 0, so one
        // full cycle takes 0.8 s.
        while (isLoading)
        {           
            loadingIcon.SetToggleState(i);         

            if (i == 7)
                i = 0;
            else
                i++;
       
            yield return new WaitForSeconds(time);
        }
    }

    public virtual void stopLoading()
    {
        isLoading = false;
        // Destroying the object also halts the coroutine, even mid-wait.
        Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
