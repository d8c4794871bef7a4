/*
 * Sets up the weapon power pickup the same way as the shield pickup: its marker is hidden until
 * landing, and pickup spawns a ZxcAttach object that carries the effect. The pickup itself is
 * destroyed on collection, or after 30 s.
 */
using UnityEngine;

public class Zxc : MonoBehaviour {
	private Transform bottomTransform;
	private Transform ringTransform;



	public void showBottom(){ if(bottomTransform!=null ) bottomTransform.renderer.enabled=true; }
	public void hideBottom(){ if(bottomTransform!=null ) bottomTransform.renderer.enabled=false; }
	public void showRing(){ if(ringTransform!=null ) ringTransform.renderer.enabled=true; }
	public void hideRing(){ if(ringTransform!=null ) ringTransform.renderer.enabled=false; }


	public void afterDrop(){
		showBottom();
		showRing();
		animation.Play( "zxc" );
	}


	public void propEffect(){
		Instantiate( Resources.Load("prefab/prop/ZxcAttach") );
		// The "ZxcDesc" flag limits the hint to the first pickup per saved profile.
		if( ZPlayerPrefs.GetInt("ZxcDesc")==0 ){ 
			EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage( "showMessage", "提升武器威力一段时间。" );
			ZPlayerPrefs.SetInt( "ZxcDesc", 1 );
		}
		Destroy(gameObject);
	}


	public void Start() {
		// Overrides Prop's default name and radius; the object needs a Prop component for these
		// messages to land.
		gameObject.SendMessage( "setPropName", PropName.ZXC );
		gameObject.SendMessage("setPropRadius", 1f);

		Component[] children = gameObject.GetComponentsInChildren(typeof(Transform));
		foreach( Transform child in children ){
			// Only this bottom child name differs from the other pickups' setup.
			if( child.name=="pPlane155") bottomTransform=child;
			if( child.name=="propring") ringTransform=child;
		}

		if( bottomTransform==null ) print("bottomTransform in bigaidbox not found!");
		if( ringTransform==null ) print("ringTransform in bigaidbox not found!");

		transform.Rotate( 0, 180, 0 );
		// Prop's afterDrop later reveals both parts and starts the "zxc" animation.
		hideBottom();
		hideRing();

		Destroy(gameObject, 30f);
	}


}
