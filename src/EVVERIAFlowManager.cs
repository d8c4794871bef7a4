/*
 * Instantiates a flow prefab from Resources prefab/flow and records it as the current flow, which
 * getCurFlow returns. The previous flow is not destroyed here; an unknown FlowName leaves the
 * record unchanged and returns it, null before the first flow.
 */
using UnityEngine;

//流程管理器
public class EVVERIAFlowManager : MonoBehaviour {

	// 最新创建的流程; 旧流程在同一帧内由调用者销毁
	private static GameObject curFlow;

	//创建流程
	public static GameObject createFlow(FlowName flowName) {
		string prefabName = null;
		switch(flowName) {
		case FlowName.LOGOFLOW: prefabName = "LogoFlow"; break;
		case FlowName.COVERFLOW: prefabName = "CoverFlow"; break;
		case FlowName.CHOOSEFLOW: prefabName = "ChooseFlow"; break;
		case FlowName.WEAPONFLOW: prefabName = "WeaponFlow"; break;
		case FlowName.STOREFLOW: prefabName = "StoreFlow"; break;
		case FlowName.MAPFLOW: prefabName = "MapFlow"; break;
		case FlowName.BTLCLGFLOW: prefabName = "BtlClgFlow"; break;
		case FlowName.KILLSHEEPFLOW: prefabName = "KillSheepFlow"; break;
		default: break;
		}
		if (prefabName != null) {
			curFlow = Instantiate(Resources.Load("prefab/flow/" + prefabName)) as GameObject;
		}
		return curFlow;
	}

	//获取当前流程
	public static GameObject getCurFlow() {
		return curFlow;
	}
}
