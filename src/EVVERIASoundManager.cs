/*
 * Keeps up to three sound controller objects in static fields, created from prefabs on demand and
 * then fetched by name.
 */
using UnityEngine;

//声音管理器
public class EVVERIASoundManager : MonoBehaviour {

	/// <summary>
	/// Each field stays null until createSoundCtrller runs for it. A second creation replaces the
	/// reference without destroying the earlier instance.
	/// </summary>
	private static GameObject bgMusicCtrller;
	private static GameObject sceneSoundEffCtrller;
	private static GameObject soundEffCtrller;

	//创建声音控制器
	public static void createSoundCtrller(SoundCtrllerName sCtrllerName) {
		switch(sCtrllerName) {
		case SoundCtrllerName.BGMUSICCTRLLER:
			bgMusicCtrller = Instantiate(Resources.Load("prefab/sound/BgMusicCtrller")) as GameObject;
			break;
		case SoundCtrllerName.SCENESOUNDEFFCTRLLER:
			sceneSoundEffCtrller = Instantiate(Resources.Load("prefab/sound/SceneSoundEffCtrller")) as GameObject;
			break;
		case SoundCtrllerName.SOUNDEFFCTRLLER:
			soundEffCtrller = Instantiate(Resources.Load("prefab/sound/SoundEffCtrller")) as GameObject;
			break;
		default:
			break;
		}
	}

	//获取声音控制器
	public static GameObject getSoundCtrller(SoundCtrllerName sCtrllerName) {
		// Callers that SendMessage on this result, such as the character scripts, need the
		// controller to have been created first.
		GameObject soundCtrller = null;
		switch(sCtrllerName) {
		case SoundCtrllerName.BGMUSICCTRLLER:
			soundCtrller = bgMusicCtrller;
			break;
		case SoundCtrllerName.SCENESOUNDEFFCTRLLER:
			soundCtrller = sceneSoundEffCtrller;
			break;
		case SoundCtrllerName.SOUNDEFFCTRLLER:
			soundCtrller = soundEffCtrller;
			break;
		default:
			soundCtrller = null;
			break;
		}
		return soundCtrller;
	}
}
