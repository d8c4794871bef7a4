/*
 * Spawns pickup props from prefabs under Resources "prefab/prop/" chosen by enum value, rolls
 * random drops, and lists the live props found by tag. createRandProp passes only four of the enum
 * values to createProp, so the gold, token and treasure props come only from direct createProp
 * calls.
 */
using System;
using UnityEngine;

//道具管理器
public class EVVERIAPropManager : MonoBehaviour {

	//建立道具
	public static GameObject createProp(PropName propName, Vector3 propPos, Quaternion propRot) {
		GameObject prop = null;

		// An enum value with no case returns null instead of creating anything.
		switch(propName) {
		case PropName.SMALLAIDBOX:
			// The "as GameObject" cast yields null if the instantiated object is not a GameObject.
			prop = Instantiate(Resources.Load("prefab/prop/SmallAidBox"), propPos, propRot) as GameObject;
			break;
		case PropName.BIGAIDBOX:
			prop = Instantiate(Resources.Load("prefab/prop/BigAidBox"), propPos, propRot) as GameObject;
			break;
		case PropName.ZXC:
			prop = Instantiate(Resources.Load("prefab/prop/Zxc"), propPos, propRot) as GameObject;
			break;
		case PropName.SHIELD:
			prop = Instantiate(Resources.Load("prefab/prop/Shield"), propPos, propRot) as GameObject;
			break;
		case PropName.BIGGOLD:
			prop = Instantiate(Resources.Load("prefab/prop/BigGold"), propPos, propRot) as GameObject;
			break;
		case PropName.SMALLGOLD:
			prop = Instantiate(Resources.Load("prefab/prop/SmallGold"), propPos, propRot) as GameObject;
			break;
		case PropName.GOLDBAR:
			prop = Instantiate(Resources.Load("prefab/prop/GoldBar"), propPos, propRot) as GameObject;
			break;
		case PropName.TOKEN:
			prop = Instantiate(Resources.Load("prefab/prop/Token"), propPos, propRot) as GameObject;
			break;
		case PropName.TREASUREBOX:
			prop = Instantiate(Resources.Load("prefab/prop/TreasureBox"), propPos, propRot) as GameObject;
			break;
		default:
			prop = null;
			break;
		}

		return prop;
	}

	//创建随机道具
	public static GameObject createRandProp(Vector3 propPos, Quaternion propRot) {
		float pow;
		GameObject prop = null;

		// Only 3% of calls drop anything. The second roll then picks a small aid box at 40%, a big
		// aid box at 20%, ZXC at 30% and a shield at 10%. Overall that is 1.2%, 0.6%, 0.9% and
		// 0.3% per call.
		if (UnityEngine.Random.Range(0.0f, 1.0f) < 0.03f) {
			pow = UnityEngine.Random.Range(0.0f, 1.0f);
			if (pow <= 0.4f) {
				prop = createProp(PropName.SMALLAIDBOX, propPos, propRot);
			} else if (pow <= 0.6f) {
				prop = createProp(PropName.BIGAIDBOX, propPos, propRot);
			} else if (pow <= 0.9f) {
				prop = createProp(PropName.ZXC, propPos, propRot);
			} else {
				prop = createProp(PropName.SHIELD, propPos, propRot);
			}
		}

		// Null means no drop occurred on this call.
		return prop;
	}

	//获取当前道具
	public static GameObject[] getCurProps() {
		// Only objects tagged "EVVERIAProp" are found, so a prop prefab without that tag is never
		// listed.
		return GameObject.FindGameObjectsWithTag("EVVERIAProp");
	}
}
