/*
 * Requests the item list for the store area held in StoreManager, read when the body is built.
 * Appending an empty string turns the area into text. The reply goes to recvStoreListMsg.
 */
using System;
using LitJson;
using UnityEngine;

public class StoreListMsg : MyNetMsg
{
	public StoreListMsg()
	{
		m_ID = 35;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
	public override string FormatJsonMsg()
	{
		BeginFormat();
		Debug.Log(StoreManager._areaStore);
		FormatValueToJson("store_id",StoreManager._areaStore+(string.Empty),JsonType.Int);
		return EndFormat();
	}
	
	public override void Execute(String strData)
	{
		StoreMsgLogic.Get().recvStoreListMsg(strData);
	}
	
	public override MyNetMsg Clone()
	{
		return new StoreListMsg();
	}
}
