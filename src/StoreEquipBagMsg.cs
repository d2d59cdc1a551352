/*
 * Store equipment bag request with an empty body. Its reply text goes unchanged to StoreMsgLogic's
 * recvStoreEquipBagMsg.
 */
using System;
using LitJson;

public class StoreEquipBagMsg : MyNetMsg
{
	public StoreEquipBagMsg()
	{
		m_ID = 39;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
	public override string FormatJsonMsg()
	{
		BeginFormat();
		
		return EndFormat();
	}
	
	public override void Execute(String strData)
	{
		StoreMsgLogic.Get().recvStoreEquipBagMsg(strData);

	}
	
	public override MyNetMsg Clone()
	{
		return new StoreEquipBagMsg();
	}
}
