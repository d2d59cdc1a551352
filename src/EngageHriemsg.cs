/*
 * Sends result, which starts as "0" and can be set before Send because it is public. With it goes
 * the tid of the store entry that EngageData currently selects. The reply goes to
 * EngageMsgLogic.recvEngageHireMsg.
 */
using UnityEngine;

public class EngageHrieMsg : MyNetMsg {

	public string result = "0";
	
	public EngageHrieMsg(){
		m_ID = 28;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override string FormatJsonMsg()
	{
		BeginFormat();
		
		FormatValueToJson("result", result, LitJson.JsonType.String);
		FormatValueToJson("tid", EngageData.getInstance()._storeKeys[EngageData.getInstance()._curStoreIndex], LitJson.JsonType.String);
		return EndFormat();
	}
	
	/// <summary>
	/// 执行消息回复逻辑
	/// </summary>
	/// <param name="strData"></param>
	public override void Execute( string strData )
	{
		EngageMsgLogic.Get().recvEngageHireMsg(strData);
	}
	
	/// <summary>
	/// Clone
	/// </summary>
	/// <returns></returns>
	public override MyNetMsg Clone()
	{
		return new EngageHrieMsg();
	}
}
