/// <summary>
/// Sends an empty request and routes the reply to EngageMsgLogic.recvEngageFlashTimeMsg. All useful
/// content comes from the reply, and BeginFormat and EndFormat still wrap the empty body.
/// </summary>
public class EngageFlashTimeMsg : MyNetMsg {
	
	public EngageFlashTimeMsg(){
		m_ID = 33;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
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
		EngageMsgLogic.Get().recvEngageFlashTimeMsg(strData);
	}
	
	/// <summary>
	/// Clone
	/// </summary>
	/// <returns></returns>
	public override MyNetMsg Clone()
	{
		return new EngageFlashTimeMsg();
	}
	
}
