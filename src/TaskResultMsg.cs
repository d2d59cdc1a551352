/*
 * Message id 51 reporting a task's progress from TaskMsgLogic._taskInfo; its reply is passed to
 * recvTaskResultMsg.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 任务完成消息类
/// </summary>
public class TaskResultMsg : MyNetMsg
{
	public TaskResultMsg ()
	{
		m_ID = 51;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
	public override string FormatJsonMsg ()
	{
		BeginFormat ();
		// Indexes do not follow field order: 0 is unique_id, 2 is task_id, 1 is pos, and 3 and 4
		// are the two amounts, so _taskInfo needs at least five entries.
		FormatValueToJson ("unique_id", TaskMsgLogic._taskInfo [0], JsonType.Int);
		FormatValueToJson ("task_id", TaskMsgLogic._taskInfo [2], JsonType.Int);
		FormatValueToJson ("pos", TaskMsgLogic._taskInfo [1], JsonType.Int);
		FormatValueToJson ("m_amount", TaskMsgLogic._taskInfo [3], JsonType.Int);
		FormatValueToJson ("e_amount", TaskMsgLogic._taskInfo [4], JsonType.Int);
		return EndFormat ();
	}
	
	public override void Execute (string strData)
	{
		TaskMsgLogic.Get ().recvTaskResultMsg (strData);
	}
	
	public override MyNetMsg Clone ()
	{
		// Returns a fresh instance; nothing beyond what the constructor sets is carried over.
		TaskResultMsg temp_Msg = new TaskResultMsg ();
		return temp_Msg;
	}
}
