/*
 * Message 46 uses a bag item. The caller must set m_item_id first, as sendUseBagMsg does, and
 * recvUseBagMsg shows the rewards or a failure tip.
 */
using LitJson;

public class UseBagMsg : MyNetMsg
{
	public string m_item_id;
	
	public UseBagMsg()
	{
		m_ID = 46;
		m_MsgLen = 0;
		m_Secret= 123;
	}
	
	//提交真正的物品id
	public override string FormatJsonMsg()
	{
		BeginFormat();
		FormatValueToJson("item_id", m_item_id, JsonType.Int);
		return EndFormat();
	}

	public override void Execute(string strData)
	{
		StoreMsgLogic.Get().recvUseBagMsg(strData);
	}
	
	public override MyNetMsg Clone()
	{
		return new UseBagMsg();
	}
}
