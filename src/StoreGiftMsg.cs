/*
 * Store gift request with an empty body. Its reply text goes unchanged to StoreMsgLogic's
 * recvStoreGiftMsg.
 */
using System;
using LitJson;

public class StoreGiftMsg : MyNetMsg
{
	public StoreGiftMsg()
	{
		m_ID = 66;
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
		StoreMsgLogic.Get().recvStoreGiftMsg(strData);
	}

	public override MyNetMsg Clone()
	{
		return new StoreGiftMsg();
	}
}
