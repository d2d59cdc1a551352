/*
 * Message 37 sends an empty request. recvStoreUpdateMsg writes the reply's timers into
 * TotemDataManger and then rebuilds the totem UI.
 */
using LitJson;


public class StoreUpdateMsg : MyNetMsg
{
	public StoreUpdateMsg()
	{
		m_ID = 37;
		m_MsgLen = 0;
		m_Secret= 123;
	}
	
	public override string FormatJsonMsg()
	{
		BeginFormat();
		return EndFormat();
	}

	public override void  Execute(string strData)
	{
		StoreMsgLogic.Get().recvStoreUpdateMsg(strData);
	}
	
	public override MyNetMsg Clone()
	{
		return new StoreUpdateMsg();
	}
}
