//战斗地图管理器
public class battleMapManager {

	// 没有地图放置 pengang1..4, 所以为0: ExitPanelManager.goMenu 不删除任何物体
	public static int pengang = 0;
}
