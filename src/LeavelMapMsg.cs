/// <summary>
/// Tells the server the player is leaving the map, using an empty body. When the reply arrives,
/// MapMsgLogic.recvLeavelMapMsg clears the tile buffs.
/// </summary>
public class LeavelMapMsg : MyNetMsg
{

    public LeavelMapMsg()
    {
        m_ID = (int)E_ID.ID_leavel_map;	// 消息ID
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
        MapMsgLogic.Get().recvLeavelMapMsg(strData);
    }
    public override MyNetMsg Clone()
    {
        return new LeavelMapMsg();
    }

}
