/// <summary>
/// Role profession; GameData.ProfessionRight expects a counterpart to be 10 above.
/// </summary>
public enum ENUM_Profession
{
	None = 0,
}
