/*
 * Instantiates one of six player prefabs from Resources prefab/player and records it as the
 * current player for getCurPlayer. An unknown PlayerName keeps and returns the earlier record,
 * null if none, and making a new player leaves the earlier one in the scene.
 */
using UnityEngine;

//玩家管理器
public class EVVERIAPlayerManager : MonoBehaviour {

	private static GameObject curPlayer;

	//创建玩家
	public static GameObject createPlayer(PlayerName playerName, Vector3 playerPos, Quaternion playerRot) {
		string prefabName = null;
		switch(playerName) {
		case PlayerName.LIGHTING: prefabName = "Lighting"; break;
		case PlayerName.ICE: prefabName = "Ice"; break;
		case PlayerName.BLIZZARD: prefabName = "Blizzard"; break;
		case PlayerName.THEONE: prefabName = "Theone"; break;
		case PlayerName.THEROCK: prefabName = "Therock"; break;
		case PlayerName.RAIN: prefabName = "Rain"; break;
		default: break;
		}
		if (prefabName != null) {
			curPlayer = Instantiate(Resources.Load("prefab/player/" + prefabName), playerPos, playerRot) as GameObject;
		}
		return curPlayer;
	}

	//获取当前玩家
	public static GameObject getCurPlayer() {
		return curPlayer;
	}
}
