/*
 * Message id 56 carrying the quick-finish task's unique_id, task_id and pos from TaskMsgLogic's
 * static fields; its reply is passed to recvTaskQuickMsg.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 任务历练高级特权的快速领取消息
/// </summary>
public class TaskQuickMsg : MyNetMsg
{
	public TaskQuickMsg ()
	{
		m_ID = 56;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
	public override string FormatJsonMsg ()
	{
		// Building the body also sets TaskUIButton.isGettingReward, so formatting has a side
		// effect.
		TaskUIButton.isGettingReward = true;
		BeginFormat ();
		// The three values are held as strings but sent typed as integers.
		FormatValueToJson ("unique_id", TaskMsgLogic._gid, JsonType.Int);
		FormatValueToJson ("task_id", TaskMsgLogic._taskId, JsonType.Int);
		FormatValueToJson ("pos", TaskMsgLogic._taskPos, JsonType.Int);
		return EndFormat ();
	}
	
	public override void Execute (string strData)
	{
		TaskMsgLogic.Get ().recvTaskQuickMsg (strData);
	}
	
	public override MyNetMsg Clone ()
	{
		// Returns a fresh instance; nothing beyond what the constructor sets is carried over.
		TaskQuickMsg temp_Msg = new TaskQuickMsg ();
		return temp_Msg;
	}
}
