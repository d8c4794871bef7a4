using UnityEngine;

[System.Serializable]
public class LightingWepTex : MonoBehaviour {
	
	public Texture2D wepTex1;
	public Texture2D wepTex2;
	public Texture2D wepTex3;
	
	/// <summary>
	/// Only the damage level picks the texture: 0 to 9 gives wepTex1, 10 to 19 wepTex2, 20 and up
	/// wepTex3. The capacity and reload-time levels are read but not used.
	/// </summary>
	public virtual Texture2D getCurWepTex() {
		var curWepDmgLev = ZPlayerPrefs.GetInt("LightingWeaponDmgLev");
		var curWepCapLev = ZPlayerPrefs.GetInt("LightingWeaponCapLev");
		var curWepCbtLev = ZPlayerPrefs.GetInt("LightingWeaponCbtLev");
		return curWepDmgLev < 20 ? (curWepDmgLev < 10 ? wepTex1 : wepTex2) : wepTex3;
	}
	
	public virtual void setWepTex() {
		var curWepTex = getCurWepTex();
		if (gameObject.renderer != null)
			gameObject.renderer.material.mainTexture = curWepTex;
	}
	
	public virtual void Start() {
		setWepTex();	
	}
	
	public virtual void Main() {}
}
