/*
 * Instantiates the point-light prefab from Resources prefab/light at the given pose; any other
 * LightName returns null, and lights are not tracked.
 */
using UnityEngine;

//灯光管理器
public class EVVERIALightManager : MonoBehaviour {

	//创建灯光
	public static GameObject createLight(LightName lightName, Vector3 lightPos, Quaternion lightRot) {
		string prefabName = null;
		switch(lightName) {
		case LightName.POINTLIGHT: prefabName = "PointLight"; break;
		default: break;
		}
		if (prefabName == null) return null;
		return Instantiate(Resources.Load("prefab/light/" + prefabName), lightPos, lightRot) as GameObject;
	}
}
