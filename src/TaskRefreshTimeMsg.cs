/*
 * Message id 53 asking for the refresh countdown of TaskManager's current store; its reply is
 * passed to recvTaskRefreshTimeMsg.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 任务刷新剩余时间消息类
/// </summary>
public class TaskRefreshTimeMsg : MyNetMsg
{
	public TaskRefreshTimeMsg ()
	{
		m_ID = 53;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
	public override string FormatJsonMsg ()
	{
		BeginFormat ();
		Debug.Log (TaskManager.getInstance ()._curStoreId.ToString ());
		// The store id is turned into a string but sent typed as an integer, and it is read at
		// formatting time.
		FormatValueToJson ("store_id", TaskManager.getInstance ()._curStoreId.ToString (), JsonType.Int);
		return EndFormat ();
	}
	
	public override void Execute (string strData)
	{
		TaskMsgLogic.Get ().recvTaskRefreshTimeMsg (strData);
	}
	
	public override MyNetMsg Clone ()
	{
		// Returns a fresh instance; nothing beyond what the constructor sets is carried over.
		TaskRefreshTimeMsg temp_Msg = new TaskRefreshTimeMsg ();
		return temp_Msg;
	}
}
