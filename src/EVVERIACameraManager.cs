/*
 * Instantiates the GUI or battle camera prefab from Resources prefab/camera and stores it in a
 * static slot indexed by the enum's integer value. getCamera reads that slot, giving null before
 * creation, and a repeat create replaces the slot without destroying the older camera.
 */
using UnityEngine;

//摄像机管理器
public class EVVERIACameraManager : MonoBehaviour {

	// 每个CameraName一个摄像机
	private static GameObject[] cameras = new GameObject[3];

	//创建摄像机
	public static GameObject createCamera(CameraName cameraName, Vector3 camPos, Quaternion camRot) {
		string prefabName = null;
		switch(cameraName) {
		case CameraName.GUICAMERA: prefabName = "GuiCamera"; break;
		case CameraName.BATTLECAMERA: prefabName = "BattleCamera"; break;
		default: break;
		}
		if (prefabName == null) return null;
		cameras[(int)cameraName] = Instantiate(Resources.Load("prefab/camera/" + prefabName), camPos, camRot) as GameObject;
		return cameras[(int)cameraName];
	}

	//获取摄像机
	public static GameObject getCamera(CameraName cameraName) {
		return cameras[(int)cameraName];
	}
}
