/*
 * Instantiates a controller prefab from Resources prefab/controller at the prefab's own pose and
 * records it as the current controller. An unknown ControllerName changes nothing and returns
 * whatever was recorded before, which is null if nothing was.
 */
using UnityEngine;

//控制器管理器
public class EVVERIAControllerManager : MonoBehaviour {

	private static GameObject curController;

	//创建控制器
	public static GameObject createController(ControllerName controllerName) {
		string prefabName = null;
		switch(controllerName) {
		case ControllerName.CONTROLLER1: prefabName = "Controller1"; break;
		case ControllerName.CONTROLLER2: prefabName = "Controller2"; break;
		case ControllerName.CONTROLLER3: prefabName = "Controller3"; break;
		default: break;
		}
		if (prefabName != null) {
			curController = Instantiate(Resources.Load("prefab/controller/" + prefabName)) as GameObject;
		}
		return curController;
	}

	//获取当前控制器
	public static GameObject getCurController() {
		return curController;
	}
}
