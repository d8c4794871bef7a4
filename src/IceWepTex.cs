/*
 * At Start, picks one of three weapon textures from the saved damage level and puts it on this
 * object's material.
 */
using UnityEngine;

[System.Serializable]
public class IceWepTex : MonoBehaviour
{
	public Texture2D wepTex1;
	public Texture2D wepTex2;
	public Texture2D wepTex3;

	public virtual Texture2D getCurWepTex(){
		
		int dmgLev, capLev, cbtLev;
		dmgLev = ZPlayerPrefs.GetInt("IceWeaponDmgLev");
		capLev = ZPlayerPrefs.GetInt("IceWeaponCapLev");
		cbtLev = ZPlayerPrefs.GetInt("IceWeaponCbtLev");
		
		// Damage level 0–9 gives wepTex1, 10–19 gives wepTex2, and 20 or higher gives wepTex3.
		return (dmgLev < 20) ? ((dmgLev < 10) ? wepTex1 : wepTex2) : wepTex3;
		
	}

	public virtual void setWepTex() {
		Texture2D curWepTex = getCurWepTex();
		if(gameObject.renderer != null) gameObject.renderer.material.mainTexture = curWepTex;
	}

	public virtual void Start () {
		setWepTex();
	}

	public virtual void  Main (){}
}
