/*
 * Message 48 logs TaskManager._curStoreId and then sends it, as a string, as store_id.
 * TaskMsgLogic.recvTaskListMsg handles the returned task list.
 */
using UnityEngine;
using LitJson;

public class TaskListMsg : MyNetMsg
{
	public TaskListMsg()
	{
		m_ID = 48;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
	public override string FormatJsonMsg()
	{
		BeginFormat();
		Debug.Log(string.Empty + TaskManager.getInstance()._curStoreId);
		FormatValueToJson("store_id", TaskManager.getInstance()._curStoreId.ToString(), JsonType.Int);
		return EndFormat();
	}

	public override void  Execute(string strData)
	{
		TaskMsgLogic.Get().recvTaskListMsg(strData);
	}
	
	public override MyNetMsg Clone()
	{
		return new TaskListMsg();
	}
}
