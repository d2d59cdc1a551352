/// <summary>
/// Login modes kept in DataManager.m_nCurLoginType ("0 normal, 1 guest, 2 platform"). QuickLogin,
/// ManualLogin and Register share numbers with the LOGIN_TYPE members that send credentials.
/// </summary>
public enum eLoginType
{
	AccountLogin = 0,
	QuickLogin = 1,
	OtherLogin = 2,
	ManualLogin = 3,
	Register = 3,
}
