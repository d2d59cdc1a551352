/// <summary>
/// Card quality as the tables' "Quality" field gives it.
/// </summary>
public enum ENUM_Quality
{
	White = 1,
	Green = 2,
	Blue = 3,
	Purple = 4,
	Yellow = 5,
}
