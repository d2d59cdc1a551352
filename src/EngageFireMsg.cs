/*
 * Sends the engage key picked in the actor UI as tid, read from ActorUIManager.mEngageKeys at
 * mSelectEngageIndex, so that index must be in range when formatting. The reply goes to
 * EngageMsgLogic.recvEngageFireMsg.
 */
using UnityEngine;

public class EngageFireMsg:MyNetMsg {
	public EngageFireMsg(){
		m_ID = 29;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	/// <summary>
	/// JSON消息格式化函数
	/// </summary>
	/// <returns></returns>
	public override string FormatJsonMsg()
	{
		BeginFormat();
		
		FormatValueToJson("tid", ActorUIManager.mEngageKeys[ActorUIManager.mSelectEngageIndex], LitJson.JsonType.String);
		return EndFormat();
	}

	/// <summary>
	/// 执行消息回复逻辑
	/// </summary>
	/// <param name="strData"></param>
	public override void Execute( string strData )
	{
		EngageMsgLogic.Get().recvEngageFireMsg(strData);
	}
	
	/// <summary>
	/// Clone
	/// </summary>
	/// <returns></returns>
	public override MyNetMsg Clone()
	{
		return new EngageFireMsg();
	}
}
