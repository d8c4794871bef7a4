/*
 * Instantiates an enemy prefab from Resources prefab/enemy at the given pose and returns null for
 * an EnemyName without a case. Enemies are found again through the EVVERIAEnemy tag, so only
 * active tagged instances count as current.
 */
using UnityEngine;

//敌人管理器
public class EVVERIAEnemyManager : MonoBehaviour {

	//创建敌人
	public static GameObject createEnemy(EnemyName enemyName, Vector3 enemyPos, Quaternion enemyRot) {
		string prefabName = null;
		switch(enemyName) {
		case EnemyName.BIGEYE: prefabName = "Bigeye"; break;
		case EnemyName.GHOST: prefabName = "Ghost"; break;
		case EnemyName.MAGICSKULL: prefabName = "Magicskull"; break;
		case EnemyName.PANZOMBIE: prefabName = "Panzombie"; break;
		case EnemyName.REAVER: prefabName = "Reaver"; break;
		case EnemyName.SATAN: prefabName = "Satan"; break;
		case EnemyName.SHIELDZOMBIE: prefabName = "Shieldzombie"; break;
		case EnemyName.SPIDER: prefabName = "Spider"; break;
		case EnemyName.UNDEAD: prefabName = "Undead"; break;
		case EnemyName.VAMPIRE: prefabName = "Vampire"; break;
		case EnemyName.ZOMBIE: prefabName = "Zombie"; break;
		case EnemyName.ZOMBIEDOG: prefabName = "Zombiedog"; break;
		// 羊有三种外形, 随机选一种 (KillSheepFlow按克隆名计数)
		case EnemyName.BIGSHEEP: prefabName = "BigSheep" + Random.Range(1, 4); break;
		case EnemyName.SMALLSHEEP: prefabName = "SmallSheep" + Random.Range(1, 4); break;
		default: break;
		}
		if (prefabName == null) return null;
		// Unity names the clone after the chosen prefab with (Clone) appended, so a sheep's name
		// also shows which of the three variants it is.
		return Instantiate(Resources.Load("prefab/enemy/" + prefabName), enemyPos, enemyRot) as GameObject;
	}

	//获取当前敌人
	public static GameObject[] getCurEnemies() {
		return GameObject.FindGameObjectsWithTag("EVVERIAEnemy");
	}
}
