/*
 * Draws a frame-rate readout and a free debug string as two labels; Update refreshes the rate once
 * per eleven frames, and setDebugInfo can replace the second label's text at any time.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Debuger : MonoBehaviour
{
	private int frCount;
	private float frTime;
	private string framerateInfo;
	private string debugInfo;

	public virtual void setDebugInfo(string info)
	{
		debugInfo = info;
	}

	public virtual void Awake()
	{
		frCount = 0;
		frTime = 0;
		framerateInfo = string.Empty;
		debugInfo = string.Empty;
	}

	/// <summary>
	/// After ten frames, 10 divided by the summed delta time gives the rate. For example,
	/// 0.5 s gives 20.
	/// </summary>
	public virtual void Update()
	{
		if (frCount >= 10)
		{
			// The reporting frame adds no delta time, so each reading covers only the ten frames
			// before it.
			framerateInfo = "framerate : " + (10 / frTime);
			frCount = 0;
			frTime = 0;
		}
		else
		{
			frCount++;
			frTime += Time.deltaTime;
		}
	}

	public virtual void OnGUI()
	{
		GUI.Label(new Rect(((Screen.width * 0.2f)), ((Screen.height * 0.1f)), (Screen.width * 0.6f), (Screen.height * 0.6f)), framerateInfo);
		// Sits 10% of screen height below the rate label.
		GUI.Label(new Rect(((Screen.width * 0.2f)), ((Screen.height * 0.2f)), (Screen.width * 0.6f), (Screen.height * 0.6f)), debugInfo);
	}
}
