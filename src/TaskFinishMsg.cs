/*
 * Message 52 sends the same current-task fields as a drop request. TaskUIButton.isGettingReward
 * brackets the exchange: it is set true while the body is formatted and cleared before
 * TaskMsgLogic.recvTaskFinishMsg handles the reply.
 */
using UnityEngine;
using LitJson;


public class TaskFinishMsg : MyNetMsg
{
	public TaskFinishMsg()
	{
		m_ID = 52;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
	public override string FormatJsonMsg()
	{
		TaskUIButton.isGettingReward = true;
		
		BeginFormat();
		FormatValueToJson("unique_id", TaskManager.getInstance()._curTaskUniqueId, JsonType.Int);
		FormatValueToJson("task_id", TaskManager.getInstance()._curTaskId, JsonType.Int);
		FormatValueToJson("pos", TaskManager.getInstance()._curTaskPos, JsonType.Int);
		return EndFormat();
	}

	public override void  Execute(string strData)
	{
		TaskUIButton.isGettingReward = false;
		
		TaskMsgLogic.Get().recvTaskFinishMsg(strData);
	}
	
	public override MyNetMsg Clone()
	{
		return new TaskFinishMsg();
	}
}
