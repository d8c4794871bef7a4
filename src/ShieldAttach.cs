/*
 * Makes the current player immune to being hit for 10 s while a SAFEGUARD effect follows them,
 * then undoes both and removes itself.
 */
using System.Collections;
using UnityEngine;

public class ShieldAttach : MonoBehaviour {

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

		// The lock and the matching unlock after the wait bracket the immunity period.
		playerScript.lockBeated();

		GameObject safeguard = null;
		safeguard = EVVERIAEffectManager.createEffect( EffectName.SAFEGUARD, curPlayer.transform.position, Quaternion.identity );
		// Parenting keeps the effect moving with the player.
		safeguard.transform.parent=curPlayer.transform;


		yield return new WaitForSeconds(10);

		Destroy(safeguard);
		playerScript.unlockBeated();

		Destroy(gameObject);   
	}

}
