/*
 * Purchase request. When the body is formatted, it reads the store area and the selected item slot
 * from shared static state, so both must be set before sending. The reply goes to StoreMsgLogic.
 */
using System;
using LitJson;
using UnityEngine;
public class StoreBuyMsg : MyNetMsg
{
	public StoreBuyMsg()
	{
		m_ID = 36;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
	public override string FormatJsonMsg()
	{
		BeginFormat();
		
		FormatValueToJson("store_id",StoreManager._areaStore+(string.Empty),JsonType.Int);
		Debug.Log(StoreData.getInstance()._shoppingId[StoreUIButton._curShoppingId]);
		FormatValueToJson("item_id",StoreData.getInstance()._shoppingId[StoreUIButton._curShoppingId],JsonType.Int);
		return EndFormat();
	}
	
	public override void Execute(String strData)
	{
		StoreMsgLogic.Get().recvStoreBuyMsg(strData);
	}
	
	public override MyNetMsg Clone()
	{
		return new StoreBuyMsg();
	}
}
