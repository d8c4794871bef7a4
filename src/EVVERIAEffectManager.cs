/*
 * Looks up an EffectName's prefab name, loads that prefab from Resources under prefab/effect and
 * instantiates it at the given pose. Created effects are not kept; getCurEffects scans the scene
 * for the EVVERIAEffect tag each time, so it sees only active instances that carry that tag.
 */
using UnityEngine;

//特效管理器
public class EVVERIAEffectManager : MonoBehaviour {

	//创建特效
	public static GameObject createEffect(EffectName effectName, Vector3 effectPos, Quaternion effectRot) {
		// Stays null for an EffectName with no case below, which makes the method return null
		// without loading anything.
		string prefabName = null;
		switch(effectName) {
		case EffectName.SPARK: prefabName = "Spark"; break;
		// These three prefab names do not spell out their enum names, so the resource files must
		// match these strings exactly.
		case EffectName.BULLETGNDLGT1: prefabName = "BltGndLgt1"; break;
		case EffectName.BULLETGNDLGT2: prefabName = "BltGndLgt2"; break;
		case EffectName.BULLETGNDLGT3: prefabName = "BltGndLgt3"; break;
		case EffectName.PLAYERMOVEPOINT: prefabName = "PlayerMovePoint"; break;
		case EffectName.SELFEXPLOSION: prefabName = "Selfexplosion"; break;
		case EffectName.BLAZINGSPEED: prefabName = "BlazingSpeed"; break;
		case EffectName.ICENOVA: prefabName = "Icenova"; break;
		case EffectName.FROSTNOVA: prefabName = "Frostnova"; break;
		case EffectName.DOUBLEDAMAGE: prefabName = "Doubledamage"; break;
		case EffectName.FURY: prefabName = "Fury"; break;
		case EffectName.HOWL: prefabName = "Howl"; break;
		case EffectName.SKULL: prefabName = "Skull"; break;
		case EffectName.LIFE: prefabName = "Life"; break;
		case EffectName.CRASH: prefabName = "Crash"; break;
		case EffectName.TIMEFREEZE: prefabName = "Timefreeze"; break;
		case EffectName.EXPLODE: prefabName = "Explode"; break;
		case EffectName.SMOKE: prefabName = "Smoke"; break;
		case EffectName.NORMALBLOOD: prefabName = "NormalBlood"; break;
		case EffectName.DOUBLEBLOODFRONT: prefabName = "DoubleBloodFront"; break;
		case EffectName.DOUBLEBLOODBACK: prefabName = "DoubleBloodBack"; break;
		case EffectName.LOSEBLOOD: prefabName = "LoseBlood"; break;
		case EffectName.FLUTTERBLOOD: prefabName = "FlutterBlood"; break;
		case EffectName.AGGREGATION: prefabName = "Aggregation"; break;
		case EffectName.ATTACK: prefabName = "Attack"; break;
		case EffectName.SAFEGUARD: prefabName = "SafeGuard"; break;
		case EffectName.TRAILING: prefabName = "Trailing"; break;
		case EffectName.PLAYERCHANGE: prefabName = "PlayerChange"; break;
		case EffectName.PRELUDE: prefabName = "Prelude"; break;
		case EffectName.LIFEBAR: prefabName = "LifeBar"; break;
		case EffectName.FLASH1: prefabName = "Flash1"; break;
		case EffectName.AUREOLE: prefabName = "Aureole"; break;
		case EffectName.FLASH2: prefabName = "Flash2"; break;
		case EffectName.BATFLY: prefabName = "BatFly"; break;
		case EffectName.AREAATTACK: prefabName = "AreaAttack"; break;
		case EffectName.HIT: prefabName = "Hit"; break;
		default: break;
		}
		if (prefabName == null) return null;
		// Resources.Load gives null when no asset exists at that path, and Instantiate then
		// throws, so every string above must match a prefab file.
		return Instantiate(Resources.Load("prefab/effect/" + prefabName), effectPos, effectRot) as GameObject;
	}

	//获取当前特效
	public static GameObject[] getCurEffects() {
		// Returns an empty array rather than null when no effect is present.
		return GameObject.FindGameObjectsWithTag("EVVERIAEffect");
	}
}
