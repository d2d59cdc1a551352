/// <summary>
/// Mission kinds numbered up from None = 0, and MessMsg pairing text with an int type.
/// </summary>
public enum MissionType
{
	None = 0,
	Function,				// 1. 点击某个按钮
	Kill,					// 2. 杀死怪物
	Level,					// 3. 玩家等级
}

public struct MessMsg
{
	public string content;
	public int type;
}
