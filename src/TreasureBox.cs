/*
 * Drives a breakable chest: Awake rolls its loot, Start disables Prop's proximity pickup and adds
 * a life bar, and beated takes damage until the chest opens. Opening spawns the rolled props
 * through EVVERIAPropManager, plays effects, and destroys the chest a second later. Awake requires
 * the current flow object to carry a BtlClgFlow component.
 */
using System.Collections;
using UnityEngine;

public class TreasureBox : MonoBehaviour {
	public GameObject treasureboxNormPtcle;
	public GameObject treasureboxOpenPtcle;
	private int health;
	private int curHealth;
	private int bigGoldNum;
	private int smallGoldNum;
	private int goldBarNum;
	private int tokenNum;
	private GameObject lifeBar;
	private bool isOpen;


	/// <summary>
	/// Resets current health too; without this call health stays 1, so the first hit of at least 1
	/// opens the chest.
	/// </summary>
	public void setHealth( int heth ){ health=heth; curHealth=health; }


	public void afterDrop(){ treasureboxNormPtcle.renderer.enabled=true; }
	public void propEffect(){}


	public void beated( int dmg ){
		if(!isOpen ){
			curHealth=curHealth-dmg;
			// The bar gets the remaining fraction, e.g. health 10 after a 3 damage hit gives 7/10
			// = 0.7; overkill shows 0.
			if( curHealth>=0 ){
				if( lifeBar!=null ) lifeBar.SendMessage("setLifeValue", curHealth*1f/health);
			}else if( lifeBar!=null ) lifeBar.SendMessage("setLifeValue", 0f/health);

			if( animation["beated"]!=null )
				animation.Play( "beated" );

			EVVERIASoundManager.getSoundCtrller( SoundCtrllerName.SOUNDEFFCTRLLER ).SendMessage("playTreasureboxWoundClip");

			if( curHealth<=0 ){
				curHealth=0;
				// StartCoroutine runs open up to its first yield at once, so isOpen is already
				// true and later hits are ignored.
				StartCoroutine(open());
			}
		}
	}


	public IEnumerator open() {
		int i;
		isOpen=true;
	
		if( animation["open"]!=null )
			animation.Play( "open" );

		treasureboxNormPtcle.renderer.enabled=false;
		treasureboxOpenPtcle.renderer.enabled=true;

		// All spawns share one point 0.5 above the chest; each Prop's random launch velocity
		// spreads them.
		for( i=0; i<bigGoldNum; i++ ) EVVERIAPropManager.createProp( PropName.BIGGOLD, transform.position + new Vector3( 0, 0.5f, 0 ), Quaternion.identity );
		for( i=0; i<smallGoldNum; i++ ) EVVERIAPropManager.createProp( PropName.SMALLGOLD, transform.position + new Vector3( 0, 0.5f, 0 ), Quaternion.identity );
		for( i=0; i<tokenNum; i++ ) EVVERIAPropManager.createProp( PropName.TOKEN, transform.position + new Vector3( 0, 0.5f, 0 ), Quaternion.identity );
		for( i=0; i<goldBarNum; i++ ) EVVERIAPropManager.createProp( PropName.GOLDBAR, transform.position + new Vector3( 0, 0.5f, 0 ), Quaternion.identity );

		EVVERIASoundManager.getSoundCtrller( SoundCtrllerName.SOUNDEFFCTRLLER ).SendMessage("playTreasureboxOpenClip");
		// The one-second wait lets the open animation and particles show before removal.
		yield return new WaitForSeconds(1f);

		Destroy( gameObject);
	}


	public void Awake(){
		health=1;
		curHealth=1;
		isOpen=false;

		float randNum;
		randNum=Random.Range(0f, 1f);
		// On the beach scene up to wave 20 the chest always holds 2 tokens; the && skips getWave
		// when the scene differs.
		if( (EVVERIASceneManager.getCurScene().GetComponent(typeof(Scene)) as Scene).getSceneName()==SceneName.BEACH
				&& (EVVERIAFlowManager.getCurFlow().GetComponent(typeof(BtlClgFlow)) as BtlClgFlow).getWave()<=20 ){
			tokenNum=2;
		}else{
			// With 85% chance, integer half the wave in big gold, e.g. wave 7 gives 3; otherwise
			// 10% one token, 4% two, 1% five.
			if( randNum<=0.85f ) bigGoldNum=(EVVERIAFlowManager.getCurFlow().GetComponent(typeof(BtlClgFlow)) as BtlClgFlow).getWave()/2;
			else if( randNum<=0.95f ) tokenNum=1;
			else if( randNum<=0.99f ) tokenNum=2;
			else tokenNum=5;  // 1%的有5个
		}
	}


	public void Start() {
		gameObject.SendMessage("setPropName", PropName.TREASUREBOX);
		gameObject.SendMessage("setPropRadius", 1f);
		// Contact never triggers this chest; it opens only through damage.
		gameObject.SendMessage("disableProp");

		transform.Rotate( 0, -90, 0 );

		lifeBar = EVVERIAEffectManager.createEffect( EffectName.LIFEBAR, transform.position + new Vector3( 0, 1.5f, 0 ), Quaternion.identity );
		lifeBar.transform.parent=transform;
		// Translate defaults to local space, so the bar shifts 0.5 along the chest's own forward
		// axis after the -90 turn.
		lifeBar.transform.Translate( 0, 0, 0.5f );
	}
}
