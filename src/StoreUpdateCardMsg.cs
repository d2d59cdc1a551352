/*
 * Message 38 sends StoreManager._areaStore, turned into a string, as store_id. A reply code of 0
 * refreshes the store's shown item count.
 */
using LitJson;


public class StoreUpdateCardMsg : MyNetMsg
{
	public StoreUpdateCardMsg()
	{
		m_ID = 38;
		m_MsgLen = 0;
		m_Secret= 123;
	}
	
	//提交每种商店对应的ID
	public override string FormatJsonMsg()
	{
		BeginFormat();
		FormatValueToJson("store_id", string.Empty + StoreManager._areaStore, JsonType.Int);
		return EndFormat();
	}

	public override void  Execute(string strData)
	{
		StoreMsgLogic.Get().recvStoreUpdateCardMsg(strData);
	}
	
	public override MyNetMsg Clone()
	{
		return new StoreUpdateCardMsg();
	}
}
