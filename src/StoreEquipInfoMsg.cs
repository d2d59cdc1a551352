/*
 * Store equipment info request with an empty body. Its reply text goes unchanged to
 * StoreMsgLogic's recvStoreEquipInfoMsg.
 */
using System;
using LitJson;

public class StoreEquipInfoMsg : MyNetMsg
{
	public StoreEquipInfoMsg()
	{
		m_ID = 40;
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
		StoreMsgLogic.Get().recvStoreEquipInfoMsg(strData);

	}
	
	public override MyNetMsg Clone()
	{
		return new StoreEquipInfoMsg();
	}
}
