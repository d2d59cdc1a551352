/*
 * Store bag request with an empty body. Its reply text goes unchanged to StoreMsgLogic's
 * recvStoreBagMsg.
 */
using System;
using LitJson;

public class StoreBagMsg : MyNetMsg
{
	public StoreBagMsg()
	{
		m_ID = 45;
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
		StoreMsgLogic.Get().recvStoreBagMsg(strData);
		
	}
	
	public override MyNetMsg Clone()
	{
		return new StoreBagMsg();
	}
}
