/*
 * Sets up a healing pickup that lands, shows its marker, and on contact heals the player. Prop
 * drives the fall and the proximity check, while this script supplies the landing visuals and the
 * effect. The pickup disappears when collected, or after 30 s if it never is.
 */
using UnityEngine;

public class SmallAidBox : MonoBehaviour {
	private Transform bottomTransform;
	private Transform ringTransform;


	public void showBottom(){ if(bottomTransform!=null ) bottomTransform.renderer.enabled=true; }
	public void hideBottom(){ if(bottomTransform!=null ) bottomTransform.renderer.enabled=false; }
	public void showRing(){ if(ringTransform!=null ) ringTransform.renderer.enabled=true; }
	public void hideRing(){ if(ringTransform!=null ) ringTransform.renderer.enabled=false; }


	public void afterDrop(){
		showBottom();
		showRing();
		animation.Play( "smallaidbox" );
	}


	public void propEffect(){
		GameObject curPlayer = null;
		curPlayer = EVVERIAPlayerManager.getCurPlayer();
		if( curPlayer==null  ){
			print("player not found!");
			return;
		}

		// The amount sent to addCurHealth is whatever the Player component's getHealth returns,
		// not a fixed number; this line throws if the player has no Player component.
		curPlayer.SendMessage( "addCurHealth", (curPlayer.GetComponent(typeof(Player)) as Player).getHealth() );GameObject flutterBlood = null; 
		// The effect is placed at the player's position raised by the full collider height, then
		// parented so it follows the player.
		flutterBlood = EVVERIAEffectManager.createEffect( EffectName.FLUTTERBLOOD, curPlayer.transform.position + new Vector3( 0, curPlayer.collider.bounds.size.y, 0 ), Quaternion.identity );
		flutterBlood.transform.parent=curPlayer.transform;

		// Sound and GUI are reached by message name, so they rely on receivers named
		// playAddHealthClip and showHealth.
		EVVERIASoundManager.getSoundCtrller( SoundCtrllerName.SOUNDEFFCTRLLER ).SendMessage("playAddHealthClip");
		EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("showHealth");
		// The hint shows only while "SmallAidBoxDesc" is 0, and the flag is set right after, so it
		// appears once per saved profile.
		if( ZPlayerPrefs.GetInt("SmallAidBoxDesc")==0 ){
			EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage( "showMessage", "血量已恢复。");
			ZPlayerPrefs.SetInt( "SmallAidBoxDesc", 1 );
		}
		Destroy(gameObject);
	}


	public void Start() {
		gameObject.SendMessage("setPropName", PropName.SMALLAIDBOX);
		gameObject.SendMessage("setPropRadius", 1f);

		Component[] children = gameObject.GetComponentsInChildren(typeof(Transform));
		foreach( Transform child in children ){
			// The bottom part is found under its own child name; the ring uses the same "propring"
			// name as the other pickups.
			if( child.name=="pPlane149") bottomTransform=child;
			if( child.name=="propring") ringTransform=child;
		}

		if( bottomTransform==null ) print("bottomTransform in bigaidbox not found!");
		if( ringTransform==null ) print("ringTransform in bigaidbox not found!");

		transform.Rotate( 0, 180, 0 );
		hideBottom();
		hideRing();

		// The 30 s lifetime timer starts at Start, so it counts time spent falling as well.
		Destroy(gameObject, 30f);
	}


}
