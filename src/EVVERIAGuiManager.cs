/*
 * Starts the three sound controllers through EVVERIASoundManager and instantiates GUI prefabs from
 * Resources prefab/gui into static slots indexed by the GuiName's integer value. getGui reads a
 * slot, giving null before that GUI is made; a repeat create replaces the slot but leaves the
 * older GUI alive.
 */
using UnityEngine;

//界面管理器
public class EVVERIAGuiManager : MonoBehaviour {

	// 每个GuiName一个界面, 创建后同一帧即可取得 (Start之前)
	private static GameObject[] guis = new GameObject[8];

	//启动时创建三个声音控制器 (GameMain.Start 在logo流程之前调用一次)
	public static void createGuiManager() {
		EVVERIASoundManager.createSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER);
		EVVERIASoundManager.createSoundCtrller(SoundCtrllerName.SCENESOUNDEFFCTRLLER);
		EVVERIASoundManager.createSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER);
	}

	//创建界面
	public static GameObject createGui(GuiName guiName, Vector3 guiPos, Quaternion guiRot) {
		string prefabName = null;
		switch(guiName) {
		case GuiName.LOGOGUI: prefabName = "LogoGui"; break;
		case GuiName.COVERGUI: prefabName = "CoverGui"; break;
		case GuiName.CHOOSEGUI: prefabName = "ChooseGui"; break;
		case GuiName.WEAPONGUI: prefabName = "WeaponGui"; break;
		case GuiName.STOREGUI: prefabName = "StoreGui"; break;
		case GuiName.MAPGUI: prefabName = "MapGui"; break;
		case GuiName.BATTLEGUI: prefabName = "BattleGui"; break;
		default: break;
		}
		if (prefabName == null) return null;
		// Unity runs Awake inside Instantiate, before this assignment, so the new GUI's own Awake
		// still sees the previous slot value; only Start and later code see the new one.
		guis[(int)guiName] = Instantiate(Resources.Load("prefab/gui/" + prefabName), guiPos, guiRot) as GameObject;
		return guis[(int)guiName];
	}

	//获取界面
	public static GameObject getGui(GuiName guiName) {
		return guis[(int)guiName];
	}
}
