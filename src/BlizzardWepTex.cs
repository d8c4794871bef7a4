/*
 * Chooses one of three weapon textures from the saved damage level and applies it to this object's
 * material at Start.
 */
using UnityEngine;

//冰雪女王 武器贴图
public class BlizzardWepTex : MonoBehaviour {

	//冰雪女王武器的贴图
	public Texture2D wepTex1;
	public Texture2D wepTex2;
	public Texture2D wepTex3;

	//返回当前武器的贴图
	public virtual Texture2D getCurWepTex() {
		int shootDamageLev = ZPlayerPrefs.GetInt("BlizzardWeaponDmgLev");	//射击伤害等级
		int bulletCapLev = ZPlayerPrefs.GetInt("BlizzardWeaponCapLev");		//弹匣容量等级
		int curBulletLev = ZPlayerPrefs.GetInt("BlizzardWeaponCbtLev");	//目前弹药等级

		// Level 20 or more gives wepTex3, 10 to 19 gives wepTex2, and lower levels give wepTex1;
		// for example, level 12 gives wepTex2.
		if (shootDamageLev >= 20) {
			return wepTex3;
		} else if(shootDamageLev >= 10) {
			return wepTex2;
		} else {
			return wepTex1;
		}
	}

	//设置武器
	public virtual void setWepTex() {
		Texture2D curTex = getCurWepTex();
		// Objects with no renderer are left unchanged.
		if(gameObject.renderer != null) {
			gameObject.renderer.material.mainTexture = curTex;
		}
	}

	//表层主程序开始初始化
	public virtual void Start() {
		setWepTex();
	}
}
