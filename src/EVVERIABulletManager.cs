/*
 * Maps each BulletName to a prefab under Resources at prefab/bullet and instantiates it at the
 * given position and rotation, returning null for a value without a case. Bullets are not stored
 * here: getCurBullets scans the scene again for the EVVERIABullet tag on every call.
 */
using UnityEngine;

//子弹管理器
public class EVVERIABulletManager : MonoBehaviour {

	//创建子弹
	public static GameObject createBullet(BulletName bulletName, Vector3 bulletPos, Quaternion bulletRot) {
		string prefabName = null;
		switch(bulletName) {
		case BulletName.BULLET1: prefabName = "Bullet1"; break;
		case BulletName.BULLET2: prefabName = "Bullet2"; break;
		case BulletName.BULLET3: prefabName = "Bullet3"; break;
		case BulletName.BULLET4: prefabName = "Bullet4"; break;
		case BulletName.BULLET5: prefabName = "Bullet5"; break;
		case BulletName.BULLET6: prefabName = "Bullet6"; break;
		case BulletName.BULLET7: prefabName = "Bullet7"; break;
		default: break;
		}
		if (prefabName == null) return null;
		return Instantiate(Resources.Load("prefab/bullet/" + prefabName), bulletPos, bulletRot) as GameObject;
	}

	//获取当前子弹 (含本帧刚创建的)
	public static GameObject[] getCurBullets() {
		return GameObject.FindGameObjectsWithTag("EVVERIABullet");
	}
}
