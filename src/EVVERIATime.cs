using UnityEngine;

//游戏时钟
public class EVVERIATime {

	private static EVVERIATime singleton = new EVVERIATime();

	//当前时间戳, 与 Time.time 同一时钟 (EvveriaTimer 用 Time.time 比较)
	public float curTimestamp {
		get { return Time.time; }
	}

	//获取单例
	public static EVVERIATime getSingleton() {
		return singleton;
	}
}
