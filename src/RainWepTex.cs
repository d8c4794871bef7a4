/*
 * Chooses the weapon texture from the saved damage upgrade level and puts it on this object's
 * renderer material once, at Start.
 */
using System;
using UnityEngine;

[Serializable]
public class RainWepTex : MonoBehaviour
{
	public Texture2D wepTex1;
	
	public Texture2D wepTex2;
	
	public Texture2D wepTex3;
	
	public virtual  Texture2D getCurWepTex()
	{
		int wDmgLev;
		int wCapLev;
		int wCbtLev;
		
		Texture2D ret = null;
		wDmgLev = ZPlayerPrefs.GetInt( "RainWeaponDmgLev" );
		wCapLev = ZPlayerPrefs.GetInt( "RainWeaponCapLev" );
		wCbtLev = ZPlayerPrefs.GetInt( "RainWeaponCbtLev" );
		// Levels below 10 give wepTex1, 10 to 19 give wepTex2, and 20 or more give wepTex3; a
		// saved level of 15 selects wepTex2.
		if (wDmgLev < 20)
		{
			if (wDmgLev < 10)
				ret = wepTex1;
			else
				ret = wepTex2;
		}
		else
		{
			ret = wepTex3;
		}
		return ret;
	}
	
	public virtual  void  setWepTex()
	{
		Texture2D curWepTex = getCurWepTex();
		if ( gameObject.renderer != null )
		{
			gameObject.renderer.material.mainTexture = curWepTex;
		}
		return;
	}

	public virtual  void  Start()
	{
		setWepTex();
		return;
	}
	
	public virtual  void  Main()
	{
	}
}
