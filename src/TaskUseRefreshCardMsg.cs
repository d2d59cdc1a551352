/*
 * Message id 54 that sends only TaskManager's current store id; its reply is passed to
 * recvTaskUseRefreshCardMsg, which refreshes the task pool for any code other than 1.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 任务袖珍超市刷新卡消息类
/// </summary>
public class TaskUseRefreshCardMsg : MyNetMsg
{
	public TaskUseRefreshCardMsg ()
	{
		m_ID = 54;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
	public override string FormatJsonMsg ()
	{
		BeginFormat ();
		// The store id is read at formatting time and sent typed as an integer.
		FormatValueToJson ("store_id", TaskManager.getInstance ()._curStoreId.ToString (), JsonType.Int);
		return EndFormat ();
	}
	
	public override void Execute (string strData)
	{
		TaskMsgLogic.Get ().recvTaskUseRefreshCardMsg (strData);
	}
	
	public override MyNetMsg Clone ()
	{
		TaskUseRefreshCardMsg temp_Msg = new TaskUseRefreshCardMsg ();
		return temp_Msg;
	}
}
