/// <summary>
/// Keys of ActorUIManager.mBaseInfoList.
/// </summary>
public enum BaseInfo
{
	Attack = 0,
	Defence = 1,
	Exp = 2,
	LvExp = 3,
	HP = 4,
	Level = 5,
	Tongben = 6,
	Speed = 7,
}
