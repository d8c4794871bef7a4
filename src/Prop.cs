/*
 * Moves a dropped pickup along a simple ballistic arc, then watches for the current player coming
 * close. Sibling scripts on the same object set it up through SendMessage and receive its
 * afterDrop and propEffect messages. Each frame Update first advances the fall, then, while
 * enabled, checks the player's horizontal distance against propRadius.
 */
using UnityEngine;

public class Prop : MonoBehaviour {
	private PropName propName;
	private float propRadius;
	private Vector3 propVelocity;
	private float gravityAcc;
	private bool isPropEnable;
	private bool isDropOver;


	public void setPropName(PropName pName){ propName=pName; }
	public PropName getPropName(){ return propName; }


	public void setPropRadius(float rds){ propRadius=rds; }
	

	public void enableProp(){ isPropEnable=true; }
	public void disableProp(){ isPropEnable=false; }


	public void setPropInitVelocity(Vector3 vel){ propVelocity=vel; }
	public void propDrop(){
		Vector3 desPos = default(Vector3);
		// A hit within 0.3 units along the velocity keeps only the vertical part, so the prop
		// stops sliding sideways.
		if(Physics.Raycast( transform.position, propVelocity, 0.3f )){  // check hit the ground by raycasting
			desPos = transform.position + new Vector3( 0, propVelocity.y, 0 )* Time.deltaTime; // if hit, stop vx and vz
		}else
			desPos = transform.position + propVelocity* Time.deltaTime;
		// Once the next position would not be above y=0, the prop stays put and afterDrop is sent
		// a single time, because isDropOver stops further propDrop calls.
		if( desPos.y > 0 )
			transform.position =  desPos;
		else{
			isDropOver=true;
			gameObject.SendMessage("afterDrop");
		}

		propVelocity.y=propVelocity.y+gravityAcc*Time.deltaTime;
	}


	public void Awake(){ 
		propName = PropName.NONE;
		propRadius = 1f;
		// Random sideways speed in [-1,1] and 2 upward; with -9.8 gravity the rise ends after
		// about 0.2 s.
		propVelocity = new Vector3( Random.Range(-1f, 1f), 2f, Random.Range(-1f, 1f) );
		gravityAcc = -9.8f;
		isPropEnable = true;
		isDropOver = false;
	}


	public void Update(){
		GameObject curPlayer = null;
		curPlayer = EVVERIAPlayerManager.getCurPlayer();
		// With no player, both the fall and the pickup check pause.
		if( curPlayer==null ){
			print("player not found!");
			return;
		}


		if( !isDropOver ){
			propDrop();
		}

		if( isPropEnable ){
			// Height is ignored, and propEffect is sent again on every frame that the player stays
			// inside the radius.
			if( Helper.vector2SqrMagnitude( new Vector2( curPlayer.transform.position.x - transform.position.x, curPlayer.transform.position.z - transform.position.z ) ) < Helper.floatSqr( propRadius ) ){
				gameObject.SendMessage("propEffect");
			}
		}
	}

}
