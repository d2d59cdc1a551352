/// <summary>
/// Asks the server to enter the map at GameData.mapLevel and hands the reply to
/// MapMsgLogic.recvEnterMapMsg. On success, recvEnterMapMsg loads the map values and switches to
/// the adventure state.
/// </summary>
public class EnterMapMsg : MyNetMsg
{
    public EnterMapMsg()
    {
        this.m_ID = (int)E_ID.ID_enter_map;  // 消息ID
        this.m_MsgLen = 0;
        this.m_Secret = 123;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("mapid", GameData.mapLevel, LitJson.JsonType.Int);
        return EndFormat();
    }
    public override void Execute(string strData)
    {
        MapMsgLogic.Get().recvEnterMapMsg(strData);
    }
    public override MyNetMsg Clone()
    {
        return new EnterMapMsg();
    }

}
