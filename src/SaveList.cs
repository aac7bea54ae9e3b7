using UnityEngine;

/// <summary>
/// PlayerPrefs key names; renaming one loses the saved values.
/// </summary>
public class SaveList {

	/// <summary>
	/// 最近得分
	/// </summary>
	public static string lastScore="LastScore";
	/// <summary>
	/// 最佳得分
	/// </summary>
	public static string bestScore="BestScore";
	/// <summary>
	/// 无限模式最佳成绩
	/// </summary>
	public static string unlimitedModeBestScore="UnlimitedModeBestScore";
	/// <summary>
	/// 持有的星星
	/// </summary>
	public static string starNO="StarNO";
	/// <summary>
	/// 玩家持有金币数
	/// </summary>
	public static string goldNO="GoldNO";
	/// <summary>
	/// 完成过关卡GM
	/// </summary>
	public static string levelPass="LevelPass";
	/// <summary>
	/// 玩家一共拿到的总金币数
	/// </summary>
	public static string playerGold="PlayerGold";
	/// <summary>
	/// 玩家一共购买的上升道具数
	/// </summary>
	public static string playerRiseNumber="PlayerRiseNumber";
	/// <summary>
	/// 玩家一共购买的火箭道具数
	/// </summary>
	public static string playerFlameNumber="PlayerFlameNumber"; 
}
