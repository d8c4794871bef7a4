/*
 * Drives the player with one movement stick and automatic firing. moveCtrl follows the first touch
 * anywhere outside the cut rectangles and sets a normalized ground direction. fireCtrl picks a
 * target near the player and points the look direction at it, overriding the one set by moveCtrl.
 * Each enabled frame, Update resets both directions, runs moveCtrl then fireCtrl, and sends
 * turnAround, move and fire to the current player.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Controller2 : MonoBehaviour
{
	private GameObject curGui;
	private GameObject curPlayer;
	private Vector3 playerLookDir;
	private Vector3 playerMoveDir;
	private Vector2 moveTouchCenter;
	private bool isMoving;
	private bool isFiring;
	private UnityScript.Lang.Array cutRectArr;
	private bool ctrlEnable;

	public virtual void enableCtrl()
	{
		ctrlEnable = true;
	}

	/// <summary>
	/// Hides the stick and sets the player to IDLE, then stops Update from reading input.
	/// </summary>
	public virtual void disableCtrl()
	{
		curGui.SendMessage("setDrawMoveBtnValue", false);
		curPlayer.SendMessage("setState", PlayerStates.IDLE);
		isMoving = false;
		ctrlEnable = false;
	}
	
	public virtual bool isInMoveCutArea(Vector2 pt)
	{
		foreach (Rect _cutRect in cutRectArr)
		{
			if (pt.x >= _cutRect.xMin && pt.x <= _cutRect.xMax && pt.y >= _cutRect.yMin && pt.y <= _cutRect.yMax)
			{
				return true;
			}
		}
		
		return false;
	}
	
	public virtual void moveCtrl()
	{
		Touch curTouch = new Touch();
		Vector2 centerPt;
		Vector2 touchPt;
		Vector2 offset;
						
		if (Input.touchCount > 0)
		{
			// Only the first touch steers, wherever it is on screen.
			curTouch = Input.touches[0];
			
			if (curTouch.phase == TouchPhase.Began)
			{
				if (isInMoveCutArea(Helper.touchToScreenPoint(curTouch.position)) == false)
				{					
					moveTouchCenter = curTouch.position;
					centerPt = Helper.touchToScreenPoint(moveTouchCenter);
					curGui.SendMessage("setMoveBtnCenter", centerPt);
					curGui.SendMessage("setDrawMoveBtnValue", true);		
					isMoving = true;				
				}
			}
			else
			{
				if (isMoving == true)
				{
					touchPt = curTouch.position;
					centerPt = Helper.touchToScreenPoint(moveTouchCenter);
					offset = Helper.touchToScreenPoint(touchPt) - centerPt;
					curGui.SendMessage("setMoveBtnOffset", offset);
				
					// Screen x and y of the drag become world x and z on the ground plane.
					playerLookDir = new Vector3((touchPt.x - moveTouchCenter.x), 0, (touchPt.y - moveTouchCenter.y));
					playerMoveDir = playerLookDir;
					playerMoveDir.Normalize();
					
					curPlayer.SendMessage("setState", PlayerStates.MOVE);
				}
			}
		}
		else
		{
			curGui.SendMessage("setDrawMoveBtnValue", false);
			curPlayer.SendMessage("setState", PlayerStates.IDLE);
			isMoving = false;
		}
	}
	
	public virtual void fireCtrl()
	{
		Boolean haveSearchTarget = true;
		GameObject[] props = null;
		GameObject[] enemies = null;
		float sqrDis;
		float mindis;
		GameObject target = null;
		
		props = EVVERIAPropManager.getCurProps();
		enemies = EVVERIAEnemyManager.getCurEnemies();
	
		// The search radius is 5 units, kept squared (25) to match the squared distances it is
		// compared with.
		mindis = Helper.floatSqr(5);
		target = null;
		foreach (GameObject _prop in props)
		{
			sqrDis = Helper.vector3SqrMagnitude(_prop.transform.position - curPlayer.transform.position);
				
			if (sqrDis < Helper.floatSqr(5))
			{										
				// A treasure box in range becomes the target with no distance ranking, so if
				// several qualify the last one in the list wins. mindis stays 25, so a box is
				// fired at only when the line check passes.
				if ((_prop.GetComponent(typeof(Prop)) as Prop).getPropName() == PropName.TREASUREBOX)
				{
					target = _prop;
					playerLookDir = target.transform.position - curPlayer.transform.position;
				}
			}
		}

		foreach (GameObject _enemy in enemies)
		{
			sqrDis = Helper.vector3SqrMagnitude(_enemy.transform.position - curPlayer.transform.position);
				
			// Only prepared enemies with health above zero count. The nearest one within 5 units
			// replaces any box target, since every in-range distance is below the starting mindis
			// of 25.
			if (sqrDis < Helper.floatSqr(5) && (_enemy.GetComponent(typeof(Enemy)) as Enemy).getPrepared() == haveSearchTarget && (_enemy.GetComponent(typeof(Enemy)) as Enemy).getCurHealth() > 0)
			{
				if (sqrDis < mindis)
				{									
					target = _enemy;
					mindis = sqrDis;
					playerLookDir = target.transform.position - curPlayer.transform.position;
				}
			}
		}
					
		if (target != null)
		{
			// Fires without a line check when the enemy is within 2 units (squared 4). Otherwise a
			// Linecast 0.2 units above both positions, with mask -1537 (every layer but 9 and 10),
			// must hit nothing. Example: an enemy 1.5 units away gives 2.25 and is fired at at
			// once.
			if (mindis <= 4 || Physics.Linecast(curPlayer.transform.position + new Vector3(0, 0.2f, 0), target.transform.position + new Vector3(0, 0.2f, 0), -1537) == false)
			{
				curPlayer.SendMessage("playFireAnim");
				isFiring = true;
			}
			else
			{
				curPlayer.SendMessage("stopLayer1Anim");
				isFiring = false;
			}
		}
		else
		{
			// With no target, the animation is stopped once, on the frame that firing ends.
			if (isFiring == true)
			{
				curPlayer.SendMessage("stopLayer1Anim");
				isFiring = false;
			}
		}
	}

	public virtual void Awake()
	{
		float _scaleX;
		float _scaleY;
		
		_scaleX = Screen.width / GameData.SCREENWIDTH;
		_scaleY = Screen.height / GameData.SCREENHEIGHT;
		
		curGui = EVVERIAGuiManager.getGui(GuiName.BATTLEGUI);
		
		if (curGui == null)
		{
			print("The Gui attached to controller1 not found!");
		}
		else
		{
			isMoving = false;
			isFiring = false;
			
			cutRectArr = new UnityScript.Lang.Array();
			cutRectArr.Push(new Rect(895 * _scaleX, 0 * _scaleY, 65 * _scaleX, 63 * _scaleY));
			cutRectArr.Push(new Rect(256 * _scaleX, 558 * _scaleY, 438 * _scaleX, 82 * _scaleY));
			
			ctrlEnable = true;
		}
	}

	public virtual void Start()
	{
		gameObject.SendMessage("setControllerName", ControllerName.CONTROLLER2);
	}

	public virtual void Update()
	{
		if (ctrlEnable == true)
		{
			curPlayer = EVVERIAPlayerManager.getCurPlayer();

			if (curPlayer == null)
			{
				print("current player is null!");
			}
			else
			{
				playerLookDir = Vector3.zero;
				playerMoveDir = Vector3.zero;
				
				moveCtrl();
				fireCtrl();
				
				if (playerLookDir != Vector3.zero)
				{
					curPlayer.SendMessage("turnAround", playerLookDir);
				}
				
				if (playerMoveDir != Vector3.zero)
				{
					curPlayer.SendMessage("move", playerMoveDir);
				}
				
				if (isFiring == true)
				{
					curPlayer.SendMessage("fire");
				}
			}
		}
	}
}
