/*
 * Chooses the weapon texture from the stored TherockWeaponDmgLev and sets it as this object's main
 * texture on Start. A level under 10 gives wepTex1, 10 to 19 gives wepTex2, and 20 or more gives
 * wepTex3.
 */
using UnityEngine;

public class TherockWepTex :MonoBehaviour 
{
	public Texture2D wepTex1;
	public Texture2D wepTex2;
	public Texture2D wepTex3;
	
	public virtual Texture2D getCurWepTex()
	{
		int dmgLev;
		int capLev;
		int cbtLev;
		
		dmgLev = ZPlayerPrefs.GetInt("TherockWeaponDmgLev");
		capLev = ZPlayerPrefs.GetInt("TherockWeaponCapLev");
		cbtLev = ZPlayerPrefs.GetInt("TherockWeaponCbtLev");
		
		if (dmgLev < 10)
			return wepTex1 ;
		else if (dmgLev < 20)
			return wepTex2 ;
		else
			return wepTex3 ;
	}
	
	public virtual void setWepTex()
	{
		Texture2D curWeaponTex ;
		
		curWeaponTex = getCurWepTex();
		// Without a renderer, the texture is left unchanged.
		if (gameObject.renderer != null)
			gameObject.renderer.material.mainTexture = curWeaponTex ;
	}
	
	public virtual void Start ()
	{
		setWepTex();
	}
	
	public virtual void Main ()
	{
	}
}
