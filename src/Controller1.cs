/*
 * Turns touches into player commands through two virtual sticks. A touch on the left half of the
 * screen steers movement, and one on the right half aims and fires. Each enabled frame, Update
 * gets the current player and clears the look and move directions. It then runs moveCtrl and
 * fireCtrl and sends turnAround, move and fire for whatever they set. Touches that begin inside
 * the cut rectangles built in Awake start neither stick, and the battle GUI is told where to draw
 * each stick and how far it is pushed.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Controller1 : MonoBehaviour
{
	private GameObject curGui;
	private GameObject curPlayer;
	private Vector3 playerLookDir;
	private Vector3 playerMoveDir;
	private Vector2 moveTouchCenter;
	private Vector2 fireTouchCenter;
	private bool isMoving;
	private bool isFiring;
	/// <summary>
	/// Two rectangles built in Awake, in the coordinates returned by Helper.touchToScreenPoint; a
	/// touch that begins inside any of them does not start a stick.
	/// </summary>
	private UnityScript.Lang.Array cutRectArr;
	private bool ctrlEnable;
	
	public virtual void enableCtrl()
	{
		ctrlEnable = true;
	}

	/// <summary>
	/// Hides both sticks, sets the player to IDLE and stops its layer-1 animation before turning
	/// input off, so nothing stays drawn or moving while disabled; it uses the player found by the
	/// last Update.
	/// </summary>
	public virtual void disableCtrl()
	{
		curGui.SendMessage("setDrawMoveBtnValue", false);
		curPlayer.SendMessage("setState", PlayerStates.IDLE);
		isMoving = false;
		
		curPlayer.SendMessage("stopLayer1Anim");
		curGui.SendMessage("setDrawFireBtnValue", false);
		isFiring = false;
		
		ctrlEnable = false;
	}
	
	/// <summary>
	/// Bounds are inclusive, so a point on any edge counts as inside.
	/// </summary>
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
	
	public virtual bool isInFireCutArea(Vector2 pt)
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
		Boolean haveInputMove = false;
		Touch moveTouch = new Touch();
		Vector2 centerPt;
		Vector2 touchPt;
		Vector2 offset;
		
		foreach (Touch _touch in Input.touches)
		{
			// Only the first left-half touch is used; a touch at exactly half the screen width
			// also qualifies for the fire stick.
			if (_touch.position.x >= 0 && _touch.position.x <= (Screen.width * 0.5f))
			{
				haveInputMove = true;
				moveTouch = _touch;
				break;
			}
		}
		
		if (haveInputMove == true)
		{
			if (moveTouch.phase == TouchPhase.Began)
			{
				// A touch that begins inside a cut rectangle leaves isMoving as it was.
				if (isInMoveCutArea(Helper.touchToScreenPoint(moveTouch.position)) == false)
				{
					moveTouchCenter = moveTouch.position;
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
					touchPt = moveTouch.position;
					centerPt = Helper.touchToScreenPoint(moveTouchCenter);
					offset = Helper.touchToScreenPoint(touchPt) - centerPt;
					curGui.SendMessage("setMoveBtnOffset", offset);
					
					// Screen x and y of the drag become world x and z. Example: center (100,100)
					// and touch (130,140) give (30,0,40), which normalizes to (0.6,0,0.8).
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
		Boolean haveInputFire = false;
		Touch fireTouch = new Touch();
		Vector2 centerPt;
		Vector2 touchPt;
		Vector2 offset;
		
		foreach (Touch _touch in Input.touches)
		{
			if (_touch.position.x >= (Screen.width * 0.5f) && _touch.position.x < Screen.width)
			{
				haveInputFire = true;
				fireTouch = _touch;
				break;
			}
		}
		
		if (haveInputFire == true)
		{
			if (fireTouch.phase == TouchPhase.Began)
			{
				if (isInFireCutArea(Helper.touchToScreenPoint(fireTouch.position)) == false)
				{
					fireTouchCenter = fireTouch.position;
					centerPt = Helper.touchToScreenPoint(fireTouchCenter);
					curGui.SendMessage("setFireBtnCenter", centerPt);
					curGui.SendMessage("setDrawFireBtnValue", true);
					isFiring = true;
				}
			}
			else
			{
				// Lifting the finger only stops the animation; isFiring and the drawn button are
				// cleared on the next frame that has no right-half touch.
				if (fireTouch.phase == TouchPhase.Ended)
				{
					curPlayer.SendMessage("stopLayer1Anim");
				}
				else
				{
					if (isFiring == true)
					{
						touchPt = fireTouch.position;
						centerPt = Helper.touchToScreenPoint(fireTouchCenter);
						offset = Helper.touchToScreenPoint(touchPt) - centerPt;
						curGui.SendMessage("setFireBtnOffset", offset);
						
						// Overwrites the look direction set by moveCtrl, so while both sticks are
						// held the player faces along the fire stick but moves along the move
						// stick.
						playerLookDir = new Vector3((touchPt.x - fireTouchCenter.x), 0, (touchPt.y - fireTouchCenter.y));
						curPlayer.SendMessage("playFireAnim");
					}
				}
			}
		}
		else
		{			
			curPlayer.SendMessage("stopLayer1Anim");
			curGui.SendMessage("setDrawFireBtnValue", false);
			isFiring = false;
		}
	}

	public virtual void Awake()
	{
		float _scaleX;
		float _scaleY;
		
		// Scale factors from GameData's reference resolution to the actual screen, used to place
		// the cut rectangles.
		_scaleX = Screen.width / GameData.SCREENWIDTH;
		_scaleY = Screen.height / GameData.SCREENHEIGHT;
		
		curGui = EVVERIAGuiManager.getGui(GuiName.BATTLEGUI);
		
		// Without the battle GUI, ctrlEnable keeps its default false and Update does nothing until
		// enableCtrl is called.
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
		gameObject.SendMessage("setControllerName", ControllerName.CONTROLLER1);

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
				// Reset every frame so turnAround and move are sent only for a direction a stick
				// produced this frame; a touch exactly on a stick center gives zero and sends
				// neither.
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
