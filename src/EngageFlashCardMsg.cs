using UnityEngine;

/// <summary>
/// Requests a refresh of the hire card list, ID 121. The request has an empty body.
/// </summary>
public class EngageFlashCardMsg : MyNetMsg {
	public EngageFlashCardMsg(){
		m_ID = 121;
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
		
		return EndFormat();
	}
	
	/// <summary>
	/// 执行消息回复逻辑
	/// </summary>
	/// <param name="strData"></param>
	public override void Execute( string strData )
	{
		EngageMsgLogic.Get().recvEngageFlashCardMsg(strData);
	}
	
	/// <summary>
	/// Clone
	/// </summary>
	/// <returns></returns>
	public override MyNetMsg Clone()
	{
		return new EngageFlashCardMsg();
	}
}
