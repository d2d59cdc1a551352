/// <summary>
/// Asks the server to use the item whose id is Bag._curUseId, which must be set before sending. The
/// reply goes to MapMsgLogic.recvMapUseItemMsg, which runs the matching button's success or charge
/// delegate.
/// </summary>
public class MapUseItemMsg : MyNetMsg
{

	public MapUseItemMsg()
	{
		m_ID = (int)E_ID.ID_use_item_map;	// 消息ID
		m_MsgLen = 0;
		m_Secret = 123;
	}

    public override string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("itemid", Bag._curUseId, LitJson.JsonType.Int);
        return EndFormat();
    }
	public override void Execute(string strData)
	{
        MapMsgLogic.Get().recvMapUseItemMsg(strData);
	}
	public override MyNetMsg Clone()
	{
        return new MapUseItemMsg();
	}
	
}
