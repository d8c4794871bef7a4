/*
 * Stores a light's name, which is NONE until it is set through setLightName.
 */
using UnityEngine;

//灯光脚本
public class Ligt : MonoBehaviour {

	private LightName lightName;

	//设置灯光名称
	public virtual void setLightName(LightName lgtName) {
		lightName = lgtName;
	}

	//预初始化
	public virtual void Awake() {
		lightName = LightName.NONE;
	}
}
