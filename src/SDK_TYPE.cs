/// <summary>
/// Payment SDKs told apart by DataManager.m_nCurLoginType.
/// </summary>
public enum SDK_TYPE
{
	SDK_BD = 13,
}
