/*
 * Turns a coin pickup into a homing coin: Prop's propEffect only sets isPicked, and from then on
 * Update flies the coin toward the player with growing speed. When the coin is close enough, it
 * adds to the saved gold total and, depending on the current flow, to score and counters, then
 * destroys itself.
 */
using UnityEngine;

public class SmallGold : MonoBehaviour {
	private bool isPicked;
	private float goldSpeed;
	private float goldAcc;


	public void afterDrop(){ animation.Play( "gold" ); }
	
	
	/// <summary>
	/// Prop sends this on every frame the player is in range, so setting the flag again has no
	/// further effect.
	/// </summary>
	public void propEffect(){ isPicked=true; }


	public void Awake(){
		isPicked=false;
		goldSpeed=8f;
		goldAcc=8f;
	}

	public void Start() {
		gameObject.SendMessage( "setPropName", PropName.SMALLGOLD );
		// A radius of 3 lets attraction start farther away than the 0.5 collection distance.
		gameObject.SendMessage("setPropRadius", 3f);

		Destroy(gameObject, 30f);
	}


	public void Update(){
		GameObject curPlayer = null;
		Vector3 flyingDir = default(Vector3);

		if( isPicked ){
			curPlayer = EVVERIAPlayerManager.getCurPlayer();
			if( curPlayer==null ){
				print("player not found!");
				return;
			}

			flyingDir=(curPlayer.transform.position - transform.position).normalized;
			// Speed starts at 8 and grows by 8 per second, so after 0.5 s of flight the coin moves
			// at 12 units/s.
			transform.Translate( flyingDir*goldSpeed*Time.deltaTime, Space.World );
			goldSpeed=goldSpeed+goldAcc*Time.deltaTime;

			if( Helper.vector2SqrMagnitude( new Vector2( curPlayer.transform.position.x - transform.position.x, curPlayer.transform.position.z - transform.position.z ) ) < Helper.floatSqr( 0.5f ) ){
				// add gold
				ZPlayerPrefs.SetFloat( "Gold", ZPlayerPrefs.GetFloat("Gold")+1 );
				// Each flow adds score; the battle flow also refreshes the coin display, and the
				// sheep flow also counts SheepFoldGold.
				if( (EVVERIAFlowManager.getCurFlow().GetComponent(typeof(Flow)) as Flow).getFlowName()==FlowName.BTLCLGFLOW ){
					EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage( "showCoins", ZPlayerPrefs.GetFloat("Gold") );
					EVVERIAFlowManager.getCurFlow().SendMessage("addScore", 1);
				}else if( (EVVERIAFlowManager.getCurFlow().GetComponent(typeof(Flow)) as Flow).getFlowName()==FlowName.KILLSHEEPFLOW ){
					EVVERIAFlowManager.getCurFlow().SendMessage("addScore", 1);
					ZPlayerPrefs.SetFloat( "SheepFoldGold", ZPlayerPrefs.GetFloat("SheepFoldGold")+1 );
				}

				EVVERIASoundManager.getSoundCtrller( SoundCtrllerName.SOUNDEFFCTRLLER ).SendMessage("playGoldClip");
				// The 30 s timer from Start can still remove the coin while it is in flight.
				Destroy(gameObject);
			}
		}
	}
}
