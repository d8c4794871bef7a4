/*
 * Multiplies the current player's shooting damage by ten for 10 s and attaches two visual effects,
 * then restores the damage and removes the effects and itself.
 */
using System.Collections;
using UnityEngine;

public class ZxcAttach : MonoBehaviour {

	public IEnumerator Start() {  
		GameObject curPlayer = null;
		Player playerScript = null;
		curPlayer = EVVERIAPlayerManager.getCurPlayer();
		if( curPlayer==null ){
			print("player not found!");
			yield break;
		}
		playerScript = curPlayer.GetComponent("Player") as Player;
		if( playerScript==null ){
			print("player's script not found!");
			yield break;
		}

		// The boost is computed from getShootDamage, e.g. base 5 gives 50, and resetCurShootDamage
		// is the matching undo.
		playerScript.setCurShootDamage( playerScript.getShootDamage()*10 );

		GameObject aggregation = null;
		GameObject attack = null;
		// One effect sits just above the feet and the other at the collider's height, both
		// parented so they follow the player.
		aggregation = EVVERIAEffectManager.createEffect( EffectName.AGGREGATION, curPlayer.transform.position + new Vector3( 0, 0.1f, 0 ), Quaternion.identity );
		aggregation.transform.parent=curPlayer.transform;
		attack = EVVERIAEffectManager.createEffect( EffectName.ATTACK, curPlayer.transform.position + new Vector3( 0, curPlayer.collider.bounds.size.y, 0 ), Quaternion.identity );
		attack.transform.parent=curPlayer.transform;


		yield return new WaitForSeconds(10);

		Destroy(attack);
		Destroy(aggregation);
		// The effects are destroyed before the damage reset, then this holder object is removed.
		playerScript.resetCurShootDamage();
		Destroy(gameObject);   
	}

}
