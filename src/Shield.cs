/*
 * Configures a shield pickup, shows its ground marker only after landing, and on pickup hands the
 * effect to a separately spawned ShieldAttach object. That way the effect outlives this pickup,
 * which destroys itself at once. If nobody collects it, the pickup removes itself after 30 s.
 */
using UnityEngine;

public class Shield : MonoBehaviour {
	private Transform bottomTransform;
	private Transform ringTransform;


	public void showBottom(){ if(bottomTransform!=null ) bottomTransform.renderer.enabled=true; }
	public void hideBottom(){ if(bottomTransform!=null ) bottomTransform.renderer.enabled=false; }
	public void showRing(){ if(ringTransform!=null ) ringTransform.renderer.enabled=true; }
	public void hideRing(){ if(ringTransform!=null ) ringTransform.renderer.enabled=false; }


	public void afterDrop(){
		showBottom();
		showRing();
		animation.Play( "shield" );
	}


	public void propEffect(){
		Instantiate( Resources.Load("prefab/prop/ShieldAttach") );
		// The "ShieldDesc" flag in ZPlayerPrefs makes the hint message appear only on the first
		// pickup.
		if( ZPlayerPrefs.GetInt("ShieldDesc")==0 ){
			EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage( "showMessage", "无视敌人攻击一段时间。" );
			ZPlayerPrefs.SetInt("ShieldDesc", 1 );
		}
		Destroy(gameObject);
	}


	public void Start() {
		// SendMessage reaches Prop on the same object, replacing the defaults that Prop set in
		// Awake.
		gameObject.SendMessage("setPropName", PropName.SHIELD);
		gameObject.SendMessage("setPropRadius", 1f);

		Component[] children = gameObject.GetComponentsInChildren(typeof(Transform));
		foreach( Transform child in children ){
			// Parts are matched by exact child name; if a name is absent, the field stays null and
			// the show/hide methods do nothing.
			if( child.name=="pPlane153") bottomTransform=child;
			if( child.name=="propring") ringTransform=child;
		}

		if( bottomTransform==null ) print("bottomTransform in bigaidbox not found!");
		if( ringTransform==null ) print("ringTransform in bigaidbox not found!");

		transform.Rotate( 0, 180, 0 );
		// These stay hidden until Prop sends afterDrop.
		hideBottom();
		hideRing();

		Destroy(gameObject, 30f);
	}


}
