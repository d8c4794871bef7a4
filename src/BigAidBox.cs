/*
 * Handles an aid-box pickup. Start registers the prop through SendMessage, finds the children
 * named "pPlane151" and "propring", hides them and schedules the box's destruction after 30
 * seconds. afterDrop reveals both parts and plays the "bigaidbox" animation. propEffect adds one
 * to the stored BloodPots count, tells the battle GUI, shows a message on the first pickup only
 * and destroys the box.
 */
using UnityEngine;

public class BigAidBox :MonoBehaviour 
{
	private Transform bottomTransform;
	private Transform ringTransform;
	
	public virtual void showBottom()
	{
		// Null when Start found no child of that name, in which case all four show/hide methods do
		// nothing.
		if (bottomTransform != null)
			bottomTransform.renderer.enabled = true ;
	}
	
	public virtual void hideBottom()
	{
		if (bottomTransform != null)
			bottomTransform.renderer.enabled = false ;
	}
	
	public virtual void showRing()
	{
		if (ringTransform != null)
			ringTransform.renderer.enabled = true ;
	}
	
	public virtual void hideRing()
	{
		if (ringTransform != null)
			ringTransform.renderer.enabled = false ;
	}
	
	public virtual void afterDrop()
	{
		showBottom();
		showRing();
		animation.Play("bigaidbox");
	}
	
	public virtual void propEffect()
	{
		ZPlayerPrefs.SetInt("BloodPots",ZPlayerPrefs.GetInt("BloodPots") + 1);
		EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("showBloodPot");
		
		// BigAidBoxDesc works as a saved once-only flag: while it reads 0 the message is shown and
		// the flag is set to 1.
		if (ZPlayerPrefs.GetInt("BigAidBoxDesc") == 0)
		{
			EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("showMessage","恭喜您获得一个急救包。");
			ZPlayerPrefs.SetInt("BigAidBoxDesc",1);
		}
		
		Destroy(gameObject);	
	}
		
	public virtual void Start ()
	{
		Component[] objs ;
		Transform objTransform ;
		
		// can not change these code
		gameObject.SendMessage("setPropName",PropName.BIGAIDBOX);
		gameObject.SendMessage("setPropRadius",1.0f);
		
		objs = gameObject.GetComponentsInChildren(typeof(Transform));
		foreach (Component obj in objs)
		{
			objTransform = obj as Transform ;
			if ((objTransform.gameObject).name == "pPlane151")
				bottomTransform = objTransform ;
			if ((objTransform.gameObject).name == "propring")
				ringTransform = objTransform ;
		}
		if (bottomTransform == null)
			print("bottomTransform in bigaidbox not found!");
		if (ringTransform == null)
			print("ringTransform in bigaidbox not found!");
		
		transform.Rotate(0,180,0);
		hideBottom();
		hideRing();
		
		Destroy(gameObject,30.0f);
	}
	
	public virtual void Main ()
	{
	}
}
