/*
 * Message 44 buys the prop selected by StoreUIButton._curBuyPropId by sending that entry's
 * _storeId. The reply goes to recvStorePropBuyMsg.
 */
using LitJson;


public class StorePropBuyMsg : MyNetMsg
{
	public StorePropBuyMsg()
	{
		m_ID = 44;
		m_MsgLen = 0;
		m_Secret= 123;
	}
	
	//提交商店物品ID
	public override string FormatJsonMsg()
	{
		BeginFormat();
		FormatValueToJson("store_id", StoreData.getInstance()._propList[StoreUIButton._curBuyPropId]._storeId, JsonType.Int);
		return EndFormat();
	}

	public override void  Execute(string strData)
	{
		StoreMsgLogic.Get().recvStorePropBuyMsg(strData);
	}
	
	public override MyNetMsg Clone()
	{
		return new StorePropBuyMsg();
	}
}
