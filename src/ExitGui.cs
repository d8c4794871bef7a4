using UnityEngine;

[System.Serializable]
public class ExitGui : MonoBehaviour
{

public GameObject  exitScript;
// Use this for initialization
public void   Start () {

}

// Update is called once per frame
public void   Update () {

}

/// <summary>
/// Relays the pause panel to the exit-panel object by message, so the receiver only needs a method
/// named GetPausePanel.
/// </summary>
public void   getPausePanel ( GameObject  panel  )
{
	 if(exitScript!=null)		//向声明退出界面的物体发送暂停菜单实例化了的信息
	 { 
		print("get message send from battle gui*******");
		// Does nothing when exitScript is unassigned; the panel is then never known to the exit
		// panel.
		exitScript.SendMessage("GetPausePanel",panel);
	 }
}
	
public void Main (){}
}
