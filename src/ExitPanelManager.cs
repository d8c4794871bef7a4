/*
 * Manages the exit confirmation panel. At Start it finds the spawned ExitPanel clone, scales it to
 * the screen and places it at z -400, and each frame it disables the collider on ChoosePopOk.
 * goMenu is guarded to run once: it plays a release animation, destroys the pengang object
 * matching battleMapManager.pengang, tells the current flow to goChooseFlow and removes the exit
 * and pause panels. backPause instead reactivates the pause panel handed over through
 * GetPausePanel.
 */
using UnityEngine;

[System.Serializable]
public class ExitPanelManager : MonoBehaviour
{

private GameObject  exitPanel;
private Vector3  exitPanelPosition = new Vector3(0,0,-400);

public UIPanel  sureBtn;

private BoxCollider  boxCll;
public GameObject sureText;
// Use this for initialization
public void   Start ()
{	
	exitPanel = GameObject.Find("ExitPanel(Clone)");	
	resizePanel(exitPanel);
	exitPanel.transform.localPosition = exitPanelPosition;	//设置退出界面的位置
	
	sureText = GameObject.Find("ChoosePopOk");
}
	
// Update is called once per frame
public void   Update ()
{
	if(sureText!=null)
		if(sureText.GetComponent("BoxCollider")!=null)
		{	boxCll = (BoxCollider)sureText.GetComponent("BoxCollider");
			boxCll.enabled = false;
		}
}

public void resizePanel(GameObject button)
{
	// Scales by actual over design resolution, so a screen twice the design width doubles the x
	// scale.
	button.transform.localScale = new Vector3(Screen.width*1.0f/GameData.SCREENWIDTH,Screen.height*1.0f/GameData.SCREENHEIGHT,1);
}
	
private bool  menuFlag = true ;		//防止多点触发 只执行一次回选关
public void   goMenu ()
{
	if(menuFlag)
	{	
		//删除确认退出提示
		menuFlag = false;
		if(sureBtn!=null)
			buttonRelease(sureBtn);
			
		switch(battleMapManager.pengang)
		{
		case 1:
			GameObject.Destroy(GameObject.Find("pengang1"));
			break;
		case 2:
			GameObject.Destroy(GameObject.Find("pengang2"));
			break;
		case 3:
			GameObject.Destroy(GameObject.Find("pengang3"));
			break;
		case 4:
			GameObject.Destroy(GameObject.Find("pengang4"));
			break;
		default:
			break;
		}	
			
		EVVERIAFlowManager.getCurFlow().SendMessage("goChooseFlow");	
		GameObject.Destroy(exitPanel);
		if(pausePanel!=null)GameObject.Destroy(pausePanel);	//删除暂停菜单
	}
}
	
public void   backPause ()
{	if(pausePanel!=null)			//激活暂停菜单脚本，显示暂停菜单，继续游戏
	{
		pausePanel.SetActiveRecursively(true);
		pausePanel.SendMessage("PauseCtl",1);
		GameObject.Destroy(exitPanel);	//取消退出提示界面
	}
}

private GameObject  pausePanel ;
public void   GetPausePanel ( GameObject  panel  )
{
	print("get ExitGUI message*******");
	pausePanel = panel;
}


public void   buttonRelease ( UIPanel p  )
{	
	// Fades the panel from grey to white and shrinks each sprite control and text from 1.2 to
	// normal scale over 0.1 seconds.
	EZPanelAction.AddFade(p, 0, 0.1f, new Color(0.5f,0.5f,0.5f,1), new Color(1,1,1,1));				
	Component[] tempViewGridItemControlArray;
	
	tempViewGridItemControlArray = p.gameObject.GetComponentsInChildren(typeof(AutoSpriteControlBase));
	foreach(AutoSpriteControlBase temp in tempViewGridItemControlArray)
		EZGUIHelper.AddTransitions(temp.gameObject,EZAnimation.ANIM_TYPE.Scale, 0, 0.1f,new Vector3(1.2f,1.2f,1),new Vector3(1,1,1));
	
	tempViewGridItemControlArray = p.gameObject.GetComponentsInChildren(typeof(SpriteText));
	foreach(SpriteText text in tempViewGridItemControlArray){		//按钮播放消失动画
		text.SetColor(new Color(1,1,1,1));
 		EZGUIHelper.AddTransitions(text.gameObject,EZAnimation.ANIM_TYPE.Scale, 0, 0.1f,new Vector3(1.2f,1.2f,1),new Vector3(1,1,1));	
	}
	
	print("sure button is pressed*****<<<>>>");	
	
}
public void Main (){}
}
