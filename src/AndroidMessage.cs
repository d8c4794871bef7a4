/*
 * Shares static purchase state and fetches the running Android activity through Unity's Java
 * bridge.
 */
using UnityEngine;

public class AndroidMessage : MonoBehaviour {
	public static bool isConfirming = false;
	public static int buyNumber = 0;
	public static string success = "";

	public static AndroidJavaObject CallBack_sms()
	{

		AndroidJavaClass njc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");  
		
		// Reads UnityPlayer's static currentActivity field.
		AndroidJavaObject njo = njc.GetStatic<AndroidJavaObject>("currentActivity"); 

		return njo;
	}


}
