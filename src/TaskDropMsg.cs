/*
 * Message 55 sends the current task's unique id, task id and position from TaskManager, so these
 * must be set before Send. TaskMsgLogic.recvTaskDropMsg handles the reply.
 */
using LitJson;


public class TaskDropMsg : MyNetMsg
{
	public TaskDropMsg()
	{
		m_ID = 55;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
	public override string FormatJsonMsg()
	{
		BeginFormat();
		FormatValueToJson("unique_id", TaskManager.getInstance()._curTaskUniqueId, JsonType.Int);
		FormatValueToJson("task_id", TaskManager.getInstance()._curTaskId, JsonType.Int);
		FormatValueToJson("pos", TaskManager.getInstance()._curTaskPos, JsonType.Int);
		return EndFormat();
	}

	public override void  Execute(string strData)
	{
		TaskMsgLogic.Get().recvTaskDropMsg(strData);
	}
	
	public override MyNetMsg Clone()
	{
		return new TaskDropMsg();
	}
}
