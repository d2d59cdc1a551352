/*
 * Message 50 sends an empty request and passes the reply text unchanged to
 * TaskMsgLogic.recvTaskBagMsg.
 */
using LitJson;


public class TaskBagMsg : MyNetMsg
{
	public TaskBagMsg()
	{
		m_ID = 50;
		m_MsgLen = 0;
		m_Secret= 123;
	}
	
	public override string FormatJsonMsg()
	{
		BeginFormat();
		return EndFormat();
	}

	public override void  Execute(string strData)
	{
		TaskMsgLogic.Get().recvTaskBagMsg(strData);
	}
	
	public override MyNetMsg Clone()
	{
		return new TaskBagMsg();
	}
}
