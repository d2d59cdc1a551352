/*
 * Request for the gold recharge record. Its only field is a pay channel chosen from the current
 * login type.
 */
using System;
using LitJson;

public class StoreGoldMsg : MyNetMsg
{
	static private string loginType;
	public StoreGoldMsg()
	{
		m_ID = 65; // 获得金币充值记录
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override string FormatJsonMsg()
	{
		BeginFormat();

		// Login type 7 sends channel "91", and every other login type sends "1".
		if (DataManager.Get().m_nCurLoginType == 7)
		{
			loginType = "91";
		}
		else
		{
			loginType =  "1";
		}

		FormatValueToJson("pay_channel", loginType, JsonType.String);

		return EndFormat();
	}

	public override void Execute(String strData)
	{
		StoreMsgLogic.Get().recvStoreGoldMsg(strData);
	}

	public override MyNetMsg Clone()
	{
		return new StoreGoldMsg();
	}
}
