/*
 * Token pickup that flies to the player after propEffect and adds one to the saved "Token" count
 * on arrival. Prop handles the fall and the proximity check, while this script handles the homing
 * flight and the count.
 */
using UnityEngine;

public class Token : MonoBehaviour {
	private bool isPicked;
	private float tokenSpeed;
	private float tokenAcc;


	/// <summary>
	/// Left empty, yet it still gives Prop's afterDrop message a receiver; with no receiver,
	/// SendMessage's default options log an error.
	/// </summary>
	public void afterDrop(){ }
		
		
	public void propEffect(){ isPicked=true; }


	public void Awake(){
		isPicked=false;
		// Starting at 1 unit/s plus 1 per second, the token reaches only 2 units/s after 1 s, much
		// slower than gold.
		tokenSpeed=1f;
		tokenAcc=1f;
	}

	public void Start() {
		gameObject.SendMessage("setPropName", PropName.TOKEN);
		// The pickup radius equals the 0.5 collection distance, so homing begins only from already
		// close by.
		gameObject.SendMessage("setPropRadius", 0.5f);
		transform.Rotate( 0, 180, 0 );
		transform.localScale=new Vector3(2,2,2);

		Destroy(gameObject, 30f);
	}


	public void Update(){
		GameObject curPlayer = null;
		Vector3 flyingDir=new Vector3(0.0f,0.0f,0.0f);

		if( isPicked ){
			curPlayer = EVVERIAPlayerManager.getCurPlayer();
			if( curPlayer==null ){
				print("player not found!");
				return;
			}

			flyingDir=(curPlayer.transform.position - transform.position).normalized;
			transform.Translate( flyingDir*tokenSpeed*Time.deltaTime, Space.World );
			tokenSpeed=tokenSpeed+tokenAcc*Time.deltaTime;

			if( Helper.vector2SqrMagnitude( new Vector2( curPlayer.transform.position.x - transform.position.x, curPlayer.transform.position.z - transform.position.z ) ) < Helper.floatSqr( 0.5f ) ){
				// add tokan
				ZPlayerPrefs.SetFloat( "Token", ZPlayerPrefs.GetFloat("Token")+1 );
				// Only the battle flow refreshes the token display; the count itself is saved in
				// every flow.
				if( (EVVERIAFlowManager.getCurFlow().GetComponent(typeof(Flow)) as Flow).getFlowName()==FlowName.BTLCLGFLOW )
					EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage( "showToken", ZPlayerPrefs.GetFloat("Token") );

				EVVERIASoundManager.getSoundCtrller( SoundCtrllerName.SOUNDEFFCTRLLER ).SendMessage("playTokenClip");
				Destroy(gameObject);
			}
		}
	}
}
