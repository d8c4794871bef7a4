/*
 * Bridges Android callbacks into the game. Start fetches a Java object through AndroidMessage, and
 * Escape quits the app. ReceiveMessgae routes a "sure" or "cancel" string to the battle or store
 * GUI script.
 */
using UnityEngine;

[System.Serializable]
public class JSAndroidReceive : MonoBehaviour
{
private AndroidJavaObject jo;
private GameObject  btScript;

// Use this for initialization
public void   Start ()
{	
	jo = AndroidMessage.CallBack_sms();
}
	
// Update is called once per frame
public void   Update ()
{
	if (Input.GetKey(KeyCode.Escape)) {//Android提供的回退键是keycode==27
     Debug.Log("LLLLLLLLLLLLL");
     Application.Quit();
	}
}
	
public void   ReceiveMessgae ( string  str  )
{
	AndroidMessage.isConfirming = false;
	AndroidMessage.buyNumber = 0;
	print("receive message from android**********************<<<<<<<<<<>>>>>>>>>>");
	// The battle script is messaged only when no store script exists, and an open store takes the
	// branch below instead; either way the purchase state is reset first.
	if(GameObject.Find("BattleGuiScript")!=null && GameObject.Find("StoreGuiScript")==null )
	{
		btScript = GameObject.Find("BattleGuiScript");
		if(str == "sure")
		{
			btScript.SendMessage("SureConfirm");
			print("sure confirm**********<<<>>>");
		}
		else if(str == "cancel")
		{
			btScript.SendMessage("CancelConfirm");
			print("cancel confirm**********<<<>>>");
		}
	}
	
	if(GameObject.Find("StoreGuiScript")!=null)
	{
		btScript = GameObject.Find("StoreGuiScript");
		if(str == "sure")
		{
			// In the store, "sure" calls buySpendContrllor rather than SureConfirm.
			btScript.SendMessage("buySpendContrllor");
			print("store sure confirm**********<<<>>>");
		}
		else if(str == "cancel")
		{
			btScript.SendMessage("CancelConfirm");
			print("store cancel confirm**********<<<>>>");
		}
	}
}

public void   ReceiveMessgaeExit ( string  str  )
{
	print("receive message from android and going to exit the game **************<<<<<<>>>>>>");
	if(str == "sure")
	{
		Application.Quit();
		print("exit game***************<<<>>>");
	}   
}
	
public void Main (){}
}
