/*
 * Message id 49 that buys a task from the store, sending TaskManager's current store id, task id
 * and task type; its reply is passed to recvTaskStoreBuyMsg.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 任务超市购买消息类
/// </summary>
public class TaskStoreBuyMsg : MyNetMsg
{
	public TaskStoreBuyMsg ()
	{
		m_ID = 49;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
	public override string FormatJsonMsg ()
	{
		BeginFormat ();
		// All three values are read from TaskManager at formatting time, so they must be set
		// before the message is built.
		FormatValueToJson ("store_id", TaskManager.getInstance ()._curStoreId.ToString (), JsonType.Int);
		FormatValueToJson ("task_id", TaskManager.getInstance ()._curTaskId, JsonType.Int);
		FormatValueToJson ("type", TaskManager.getInstance ()._curTaskType, JsonType.Int);
		return EndFormat ();
	}
	
	public override void Execute (string strData)
	{
		TaskMsgLogic.Get ().recvTaskStoreBuyMsg (strData);
	}
	
	public override MyNetMsg Clone ()
	{
		// Returns a fresh instance; nothing beyond what the constructor sets is carried over.
		TaskStoreBuyMsg temp_Msg = new TaskStoreBuyMsg ();
		return temp_Msg;
	}
}
