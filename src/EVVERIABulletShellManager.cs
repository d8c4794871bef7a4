/*
 * Instantiates one of the two shell prefabs under Resources prefab/bulletshell at a point with
 * identity rotation, returning null for any other BulletShellName; shells are not tracked
 * afterwards.
 */
using UnityEngine;

//弹壳管理器
public class EVVERIABulletShellManager : MonoBehaviour {

	//创建弹壳
	public static GameObject createBulletShell(BulletShellName bulletShellName, Vector3 shellPos) {
		string prefabName = null;
		switch(bulletShellName) {
		case BulletShellName.BULLETSHELL1: prefabName = "BulletShell1"; break;
		case BulletShellName.BULLETSHELL2: prefabName = "BulletShell2"; break;
		default: break;
		}
		if (prefabName == null) return null;
		return Instantiate(Resources.Load("prefab/bulletshell/" + prefabName), shellPos, Quaternion.identity) as GameObject;
	}
}
