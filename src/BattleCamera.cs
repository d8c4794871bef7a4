/*
 * Runs a battle camera that tracks the current player every LateUpdate and can lay a timed shake
 * on top. followPlayer copies the player's x, keeps the camera yOffset above the player and puts
 * it zOffset along z, but only while the player is inside 85% (x) or 90% (z) of camBound. Outside
 * that band the camera stops following on that axis. The shake coroutine raises isShake so
 * LateUpdate adds curve-driven offsets, waits a time set by the mode, then calls reviseCam to
 * clamp the camera back to the band edge.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class BattleCamera : MonoBehaviour
{
public float                  yOffset = 8;    //照向贴近人物底部
public float                  zOffset = -6;	//取消了z方向的前移
public AnimationCurve         tinyShakeX;		//摇晃强度3 停顿强度1
public AnimationCurve         tinyShakeZ;		//摇晃强度3
public AnimationCurve         hugeShakeX;		//摇晃强度10 停顿时间8
public AnimationCurve         hugeShakeZ;		//摇晃强度10

private BattleCamStates  states;	
private float            camBound;			//摄像头最大偏离距离
private bool             isShake;			//摇晃开关
private ShakeMode        shakeMode;   		//摇晃模式
private float            shakeCurTim;       //摇晃当前时间

public void   setStates ( BattleCamStates  bcStates  ){states = bcStates;}

/// <summary>
/// With camBound 20 from Awake, x must lie strictly between -17 and 17; isZInRange uses 0.9, giving
/// -18 to 18.
/// </summary>
public bool   isXInRange ( float  xValue  )
{
	return (xValue > -camBound*0.85f && xValue < camBound * 0.85f);
}

public bool   isZInRange ( float  zValue  )
{
	return (zValue > -camBound*0.9f && zValue < camBound * 0.9f);
}

public void   followPlayer ()
{	GameObject  player = null;
	bool                  updateFlag;
	player = EVVERIAPlayerManager.getCurPlayer();
	updateFlag = true;
	if(player==null)print("player not found!");
	else
	{
		Vector3    camPosition;
		if(isXInRange(player.transform.position.x)){
			camPosition = transform.position;
			camPosition.x = player.transform.position.x;
			transform.position = camPosition;
		}
		else updateFlag = false;				//无需更新xz方向
		camPosition = transform.position;
		camPosition.y = player.transform.position.y + yOffset;
		transform.position = camPosition;
		if(isZInRange(player.transform.position.z))
		{
			camPosition = transform.position;
			camPosition.z = player.transform.position.z + zOffset;
			transform.position = camPosition;
		}
		else updateFlag = false;			//无需更新xz方向
			
		// LookAt runs only when both axes were updated, so at a band edge the camera keeps its
		// last rotation.
		if(updateFlag)transform.LookAt(player.transform);
	}
	
}

/// <summary>
/// Curves are sampled at the seconds elapsed since the shake began, and Translate applies the
/// offset along the camera's local axes.
/// </summary>
public void   shakeCam ()
{	//根据不同摇晃模式表演不同摇晃方式
	if(shakeMode == ShakeMode.TINYSHAKE)
		transform.Translate(new Vector3(tinyShakeX.Evaluate(shakeCurTim),0,tinyShakeZ.Evaluate(shakeCurTim)));
	else if(shakeMode == ShakeMode.HUGESHAKE)
		transform.Translate(new Vector3(hugeShakeX.Evaluate(shakeCurTim),0,hugeShakeZ.Evaluate(shakeCurTim)));
	
	shakeCurTim += Time.deltaTime;
}
	

public void   reviseCam ()
{	//修正镜头最终位置 剪去摇晃后位置超出边界的部分
	GameObject  player = null;
	player = EVVERIAPlayerManager.getCurPlayer();
	if(player==null)print("player not found!");
	else
	{
		Vector3 camPosition;
		if(!isXInRange(player.transform.position.x))
		{	
			camPosition = transform.position;
			if(player.transform.position.x >0)
				camPosition.x = camBound * 0.85f;
			else
				camPosition.x = -camBound * 0.85f;
			transform.position = camPosition;
		}
		
		if(!isZInRange(player.transform.position.z))
		{	
			camPosition = transform.position;
			if(player.transform.position.z >0)
				camPosition.z = camBound * 0.9f + zOffset;
			else
				camPosition.z = -camBound * 0.9f + zOffset;
			transform.position = camPosition;
		}
	}
}

/// <summary>
/// A call made while a shake is still running does nothing, so shakes never overlap. Tiny waits 0.2
/// s and huge waits 0.8 s; any other mode skips the wait. It has to be run with StartCoroutine.
/// </summary>
public IEnumerator   shake ( ShakeMode  shakemode  )
{
	if(!isShake)
	{
		isShake = true;
		shakeCurTim = 0;
		shakeMode = shakemode;			//设置摇晃模式
		if(shakeMode == ShakeMode.TINYSHAKE)
			yield return new WaitForSeconds(0.2f);
		else if(shakeMode == ShakeMode.HUGESHAKE)
			yield return new WaitForSeconds(0.8f);
		
		reviseCam();
		isShake = false;
	}		
}

public void Awake ()
{
	states = BattleCamStates.FOLLOWPLAYER;	//默认跟随玩家
	camBound = 20;
	isShake = false;
	shakeMode = ShakeMode.TINYSHAKE;//默认小摇晃
	shakeCurTim = 0;
}
	
public void Start ()
{
	gameObject.SendMessage("setCameraName",CameraName.BATTLECAMERA);
}

// Update is called once per frame
public void LateUpdate ()
{	//在 update 之后更改摄像头
	if(states == BattleCamStates.FOLLOWPLAYER)
		followPlayer();
	//如果震动开关打开 就开始震动
	if(isShake)	shakeCam();
}
public void Main (){}
}
