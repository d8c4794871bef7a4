/*
 * Instantiates a scene prefab chosen by enum and keeps a static reference to the most recently
 * created scene for getCurScene.
 */
using UnityEngine;

//场景管理类
public class EVVERIASceneManager : MonoBehaviour {

	private static GameObject curScene;

	//创建场景
	public static GameObject createScene(SceneName sceneName) {
		// Creating a new scene does not destroy the previous one; curScene just points to the
		// newest scene.
		switch(sceneName) {
		case SceneName.GRASSLAND:
			curScene = Instantiate(Resources.Load("prefab/scene/Grassland")) as GameObject;
			break;
		case SceneName.BEACH:
			curScene = Instantiate(Resources.Load("prefab/scene/Beach")) as GameObject;
			break;
		case SceneName.VOLCANO:
			curScene = Instantiate(Resources.Load("prefab/scene/Volcano")) as GameObject;
			break;
		case SceneName.DESERT:
			curScene = Instantiate(Resources.Load("prefab/scene/Desert")) as GameObject;
			break;
		case SceneName.SNOWBERG:
			curScene = Instantiate(Resources.Load("prefab/scene/Snowberg")) as GameObject;
			break;
		case SceneName.MOON:
			curScene = Instantiate(Resources.Load("prefab/scene/Moon")) as GameObject;
			break;
		case SceneName.SHEEPFOLD:
			curScene = Instantiate(Resources.Load("prefab/scene/SheepFold")) as GameObject;
			break;
		// An unknown value leaves curScene unchanged, so the earlier scene, or null, is returned.
		default:
			break;
		}

		return curScene;
	}

	//获取当前场景
	public static GameObject getCurScene() {
		return curScene;
	}
}
