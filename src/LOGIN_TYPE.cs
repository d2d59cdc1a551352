/// <summary>
/// Login types LoginMsg tells apart (DataManager.m_nCurLoginType). LT_BLUEEAGLE is LoginType.Local,
/// LT_360 the quick (guest) login: both send the stored account and password.
/// </summary>
public enum LOGIN_TYPE
{
	LT_360 = 1,
	LT_GAMECENTERLOGIN = 2,
	LT_BLUEEAGLE = 3,
	LT_91 = 7,
	LT_UC = 12,
}
