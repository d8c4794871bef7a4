/*
 * Moves the player by tap-to-move and fires automatically. A touch that begins outside the cut
 * rectangles is cast from the battle camera into the scene. The hit point, flattened to y = 0,
 * becomes the destination, and a marker effect is placed there. On later frames, with or without a
 * finger down, the player walks along the direction it had at the tap until it arrives or drifts
 * off that line. fireCtrl targets the nearest prepared, living enemy within 5 units or else a
 * treasure box, and Update sends the resulting turn, move and fire each enabled frame.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Controller3 : MonoBehaviour
{
	private GameObject curGui;
	private GameObject curPlayer;
	/// <summary>
	/// Ground point of the last accepted tap, with y forced to 0.
	/// </summary>
	private Vector3 destination;
	/// <summary>
	/// Marker effect at destination; the old one is destroyed before a new one is made, on arrival
	/// and in OnDestroy.
	/// </summary>
	private GameObject playerMovePoint;
	/// <summary>
	/// Vector from the player to destination at tap time; movement follows it unchanged.
	/// </summary>
	private Vector3 playerBeginDir;
	private Vector3 playerLookDir;
	private Vector3 playerMoveDir;
	private bool isMoving;
	private bool isFiring;
	private UnityScript.Lang.Array cutRectArr;
	private bool ctrlEnable;

	public virtual void enableCtrl()
	{
		ctrlEnable = true;
	}

	/// <summary>
	/// Only stops input; isMoving and destination are kept, so walking resumes after enableCtrl.
	/// </summary>
	public virtual void disableCtrl()
	{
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
		Ray ray;
		RaycastHit raycastHit;
		GameObject _camera = null;
		Camera _cameraComponent = null;
						
		if (Input.touchCount > 0)
		{
			curTouch = Input.touches[0];
			
			if (curTouch.phase == TouchPhase.Began)
			{
				if (isInMoveCutArea(Helper.touchToScreenPoint(curTouch.position)) == false)
				{
					_camera = EVVERIACameraManager.getCamera(CameraName.BATTLECAMERA);
					
					if (_camera == null)
					{
						print("battle camera not found!");
					}
					else
					{
						_cameraComponent = _camera.GetComponent(typeof(Camera)) as Camera;
						
						if (_cameraComponent == null)
						{
							print("camera component not found!");
						}
						else
						{
							ray = _cameraComponent.ScreenPointToRay(new Vector3(curTouch.position.x, curTouch.position.y, 0));
																							
							// The ray reaches at most 300 units; a tap that hits nothing keeps any
							// current destination.
							if (Physics.Raycast(ray, out raycastHit, 300))
							{
								destination = raycastHit.point;
								destination.y = 0;
								playerBeginDir = destination - curPlayer.transform.position;						
								isMoving = true;
								
								if (playerMovePoint != null)
								{
									GameObject.Destroy(playerMovePoint);
								}
								
								playerMovePoint = EVVERIAEffectManager.createEffect(EffectName.PLAYERMOVEPOINT, destination, Quaternion.identity);
							}
						}
					}
				}
			}
			else
			{
				if (isMoving == true)
				{
					// Stops within 0.1 units (squared 0.01) or when the direction to destination
					// turns 5 degrees or more from playerBeginDir. Overshooting makes that angle
					// close to 180, so passing the point also stops the player.
					if (Helper.vector3SqrMagnitude(destination - curPlayer.transform.position) <= Helper.floatSqr(0.1f) || Mathf.Abs(Vector3.Angle(destination - curPlayer.transform.position, playerBeginDir)) >= 5)
					{
						isMoving = false;
						curPlayer.SendMessage("setState", PlayerStates.IDLE);

						if (playerMovePoint != null)
						{
							GameObject.Destroy(playerMovePoint);
						}
					}
					else
					{
						// Moves along the tap-time direction rather than re-aiming each frame; the
						// angle test above catches any drift.
						playerLookDir = playerBeginDir;					
						playerMoveDir = playerLookDir;					
						playerMoveDir.Normalize();
						
						curPlayer.SendMessage("setState", PlayerStates.MOVE);
					}
				}
			}
		}
		else
		{
			// Same arrival test and movement when no finger is down, so a single tap is enough to
			// reach the destination.
			if (isMoving == true)
			{
				if (Helper.vector3SqrMagnitude(destination - curPlayer.transform.position) <= Helper.floatSqr(0.1f) || Mathf.Abs(Vector3.Angle(destination - curPlayer.transform.position, playerBeginDir)) >= 5)
				{
					isMoving = false;
					curPlayer.SendMessage("setState", PlayerStates.IDLE);
					
					if (playerMovePoint != null)
					{
						GameObject.Destroy(playerMovePoint);
					}
				}
				else
				{
					playerLookDir = playerBeginDir;					
					playerMoveDir = playerLookDir;					
					playerMoveDir.Normalize();
						
					curPlayer.SendMessage("setState", PlayerStates.MOVE);
				}
			}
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
	
		// The search radius is 5 units, compared as squared distance 25.
		mindis = Helper.floatSqr(5);
		target = null;
		foreach (GameObject _prop in props)
		{
			sqrDis = Helper.vector3SqrMagnitude(_prop.transform.position - curPlayer.transform.position);
				
			if (sqrDis < Helper.floatSqr(5))
			{										
				// The last treasure box in range becomes the target with no ranking; mindis stays
				// 25 for it.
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
				
			// The nearest prepared enemy with health above zero within 5 units overrides any box
			// target.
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
			// Fires without a line check within 2 units (squared 4). Otherwise a Linecast 0.2
			// units above both positions, with mask -1537, must hit nothing; a box target always
			// needs this check.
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
		
		// Scale factors from GameData's reference resolution to the real screen, used for the cut
		// rectangles.
		_scaleX = Screen.width / GameData.SCREENWIDTH;
		_scaleY = Screen.height / GameData.SCREENHEIGHT;
		
		curGui = EVVERIAGuiManager.getGui(GuiName.BATTLEGUI);
		
		// If the GUI is missing, ctrlEnable stays false and Update ignores input until enableCtrl
		// is called.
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
		gameObject.SendMessage("setControllerName", ControllerName.CONTROLLER3);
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
				// Cleared each frame so turnAround and move are sent only for directions set this
				// frame.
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
	
	/// <summary>
	/// Removes the destination marker so that it does not outlive the controller.
	/// </summary>
	public virtual void OnDestroy()
	{
		if (playerMovePoint != null)
		{
			GameObject.Destroy(playerMovePoint);
		}
	}
}
