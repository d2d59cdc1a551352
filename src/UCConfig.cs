/*
 * Static holder for UC SDK state flags, platform IDs and init parameters, with defaults set
 * inline.
 */
using cn.uc.gamesdk.unity3d;

public static class UCConfig
{
	/// <summary>
	/// inited and logined start false and initRetryTimes starts at zero; nothing in this class
	/// changes them.
	/// </summary>
	public static bool inited = false;

	public static bool logined = false;

	public static int initRetryTimes = 0;

	// 开发者在UC开放平台上得到以下信息。
	public static int cpid = 0;					// 游戏在UC开放平台的CpId
	public static int gameid = 0;				// 游戏在UC开放平台的GameId
	public static int serverid = 0;			// 游戏在UC开放平台的ServerId
	public static string servername = "测试服";		// 游戏在UC开放平台的ServerName

	// 初始化参数，部分参数值可通过初始化参数配置修改，如果未配置则使用默认值
	public static bool debugMode = true;		// 默认值：true【测试模式】正常运行时需要修改为false【正式模式】；改变也可直接修改SDK上线配置文档，不修改客户端
	public static int logLevel = 2;				// 默认值：2       最大值：5 
	public static int orientation = 1;			// 默认值：1 竖屏  0 横屏
	public static bool enablePayHistory = true;	// 默认值：true
	public static bool enableLogout = true;		// 默认值：true
}
