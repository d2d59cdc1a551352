/// <summary>
/// Requests the per-map activity values with an empty body. MapMsgLogic.recvMapAliveMsg stores the
/// returned map ids and points in GameData.
/// </summary>
public class MapAliveMsg : MyNetMsg
{

	public MapAliveMsg()
	{
		m_ID = (int)E_ID.ID_map_alive;	// 消息ID
		m_MsgLen = 0;
		m_Secret = 123;
	}

    public override string FormatJsonMsg()
    {
        BeginFormat();
        return EndFormat();
    }
	public override void Execute(string strData)
	{
        MapMsgLogic.Get().recvMapAliveMsg(strData);
	}
	public override MyNetMsg Clone()
	{
        return new MapAliveMsg();
	}
	
}
