/// <summary>
/// MyGameNet.m_nConnectType: the account server or the game server.
/// </summary>
public enum ConnectType
{
	TYPE_LOGIN = 0,
	TYPE_GAME = 2,
}
