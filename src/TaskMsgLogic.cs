/*
 * Singleton hub for task messages. regMsg registers one prototype of each task message; each send
 * method builds and sends a fresh message, and each recv method, reached from a message's Execute,
 * parses the JSON reply and updates TaskManager and TaskUIManager. Outgoing data travels through
 * shared state: TaskResultMsg reads _taskInfo, TaskQuickMsg reads _taskId, _taskPos and _gid, and
 * the store and refresh messages read TaskManager's current store and task. A successful reward
 * reply requests the bag again, so recvTaskFinishMsg leads on to recvTaskBagMsg.
 */
using UnityEngine;
using System.Collections;
using LitJson;

/// <summary>
/// 任务逻辑类
/// </summary>
public class TaskMsgLogic
{
	private static TaskMsgLogic _instance;
	/// <summary>
	/// Set to true once a type 1 task pool list has been applied; this class only ever sets it to
	/// true.
	/// </summary>
	public static bool _isRecSuccess;
	/// <summary>
	/// _taskId, _taskPos and _gid are read by TaskQuickMsg as task_id, pos and unique_id.
	/// </summary>
	public static string _taskId;
	public static string _taskPos;
	public static string _gid;
	/// <summary>
	/// Filled by sendTaskResultMsg; TaskResultMsg reads entries 0 to 4 as unique_id, pos, task_id,
	/// m_amount and e_amount.
	/// </summary>
	public static string[] _taskInfo;

	/// <summary>
	/// 创建一个任务逻辑管理类的实例
	/// </summary>
	public TaskMsgLogic ()
	{
	}
	
	/// <summary>
	/// 获取当前正在使用的任务逻辑类实例
	/// </summary>
	public static TaskMsgLogic Get ()
	{
		// Created on first call, after which every caller shares the one instance.
		if (_instance == null) {
			_instance = new TaskMsgLogic ();
		}
		return _instance;
	}
	
	/// <summary>
	/// 特殊的从结构体字符串提取数组
	/// </summary>
	public string[] getArrayFromJson (string strData, int front, int end)
	{
		// Splitting on '}' leaves each object without its closing brace, and every piece after the
		// first with a leading comma; the loop trims them and restores the brace.
		string[] list = strData.Split ('}');
		// count sets how many pieces are rebuilt. Later pieces, such as the tail after the last
		// brace, are returned unchanged, and a count of 0 returns the raw split.
		int count = System.Convert.ToInt32 (JsonForIOS.GetValue (strData, "count"));
		for (int i = 0; i < count; i++) {
			if (i == 0) {
				// The first piece starts with a prefix that is cut by front characters when count
				// is below 10 and by end characters otherwise. recvTaskBagMsg passes 32 and 33, so
				// a count of 3 drops 32 characters and a count of 12 drops 33.
				if (count < 10) {
					list [0] = list [0].ToString ().Substring (front) + "}";
				} else {
					list [0] = list [0].ToString ().Substring (end) + "}";
				}	
			} else {
				// Removes the comma left from the previous object before adding the brace back.
				if (list [i].ToString ().StartsWith (",")) {
					list [i] = list [i].ToString ().Substring (1) + "}";
				} else {
					list [i] = list [i].ToString () + "}";
				}
			}
		}
		return list;
	}
	
	/// <summary>
	/// 注册任务相关的消息
	/// </summary>
	public void regMsg ()
	{
		// Each task message type is registered once, keyed by its id string.
		TaskListMsg temp_TaskListMsg = new TaskListMsg ();
		MyNetMsg.Get ().m_MsgFac.Add (temp_TaskListMsg.m_ID.ToString (), temp_TaskListMsg);
		
		TaskResultMsg temp_TaskResultMsg = new TaskResultMsg ();
		MyNetMsg.Get ().m_MsgFac.Add (temp_TaskResultMsg.m_ID.ToString (), temp_TaskResultMsg);
		
		TaskBagMsg temp_TaskBagMsg = new TaskBagMsg ();
		MyNetMsg.Get ().m_MsgFac.Add (temp_TaskBagMsg.m_ID.ToString (), temp_TaskBagMsg);

		TaskFinishMsg temp_TaskFinishMsg = new TaskFinishMsg ();
		MyNetMsg.Get ().m_MsgFac.Add (temp_TaskFinishMsg.m_ID.ToString (), temp_TaskFinishMsg);

		TaskRefreshTimeMsg temp_TaskRefreshTimeMsg = new TaskRefreshTimeMsg ();
		MyNetMsg.Get ().m_MsgFac.Add (temp_TaskRefreshTimeMsg.m_ID.ToString (), temp_TaskRefreshTimeMsg);

		TaskUseRefreshCardMsg temp_TaskUseRefreshCardMsg = new TaskUseRefreshCardMsg ();
		MyNetMsg.Get ().m_MsgFac.Add (temp_TaskUseRefreshCardMsg.m_ID.ToString (), temp_TaskUseRefreshCardMsg);

		TaskStoreBuyMsg temp_TaskStoreBuyMsg = new TaskStoreBuyMsg ();
		MyNetMsg.Get ().m_MsgFac.Add (temp_TaskStoreBuyMsg.m_ID.ToString (), temp_TaskStoreBuyMsg);

		TaskDropMsg temp_TaskDropMsg = new TaskDropMsg ();
		MyNetMsg.Get ().m_MsgFac.Add (temp_TaskDropMsg.m_ID.ToString (), temp_TaskDropMsg);

		TaskQuickMsg temp_TaskQuickMsg = new TaskQuickMsg();
		MyNetMsg.Get ().m_MsgFac.Add (temp_TaskQuickMsg.m_ID.ToString (), temp_TaskQuickMsg);
	}
	
	/// <summary>
	/// 发送任务池列表消息
	/// </summary>
	public bool sendTaskListMsg ()
	{
		TaskListMsg temp_TaskListMsg = new TaskListMsg ();
		return temp_TaskListMsg.Send ();
	}
	
	/// <summary>
	/// 接受任务池列表消息
	/// </summary>
	public void recvTaskListMsg (string strData)
	{
		Debug.Log (strData);
		// The array is sized by count, so CopyTo throws if data holds more entries than count, and
		// leaves nulls at the end if it holds fewer.
		ArrayList temp_list = JsonForIOS.GetArray (strData, "data");
		int type = JsonForIOS.GetInt32 (strData, "type");
		int count = JsonForIOS.GetInt32 (strData, "count");
		string[] alllist = new string[count];
		temp_list.CopyTo (alllist);
		// Only type 1 updates the pool and opens the task UI; any other type returns before
		// _isRecSuccess is set.
		if (type == 1) {
			TaskManager.getInstance ().updateTaskPool (alllist);
		} else {
			return;
		}
		_isRecSuccess = true;
		((GameObject)TaskUIManager._taskObjPool [19]).active = true;
		// The pool page, the buttons for the current page type and the current task view are all
		// refreshed before the task UI opens.
		TaskUIManager.updateTaskPoolShowPage ();
		TaskUIManager.updateButtonShow (TaskManager.getInstance ()._curTaskPageType);
		TaskUIManager.updateCurTaskShow ();
		GameManager.OpenUI (UiType.Task);
	}
	
	/// <summary>
	/// 发送任务完成消息
	/// </summary>
	public bool sendTaskResultMsg (string[] task)
	{
		// Stored before Send because TaskResultMsg reads it when formatting; the array needs at
		// least five entries.
		_taskInfo = task;
		TaskResultMsg temp_TaskResultMsg = new TaskResultMsg ();
		return temp_TaskResultMsg.Send ();
	}
	
	/// <summary>
	/// 接受任务完成消息
	/// </summary>
	public void recvTaskResultMsg (string strData)
	{
		Debug.Log (strData);
		int code = JsonForIOS.GetInt32 (strData, "code");
		// Only code 0 refreshes the current task view; all other codes are ignored.
		switch (code) {
		case 0:
			TaskUIManager.updateCurTaskShow ();
			break;
		}
	}
	
	/// <summary>
	/// 发送背包列表消息
	/// </summary>
	public bool sendTaskBagMsg ()
	{
		TaskBagMsg temp_TaskBagMsg = new TaskBagMsg ();
		return temp_TaskBagMsg.Send ();
	}
	
	/// <summary>
	/// 接受背包列表消息
	/// </summary>
	public void recvTaskBagMsg (string strData)
	{
		Debug.Log (strData);
		// Splits the reply into one JSON object per bag entry, using the prefix lengths 32 and 33.
		string[] list = getArrayFromJson (strData, 32, 33);
		int num = JsonForIOS.GetInt32 (strData, "count");
		string[] task_id = new string[num];
		// The bag is cleared first so that the loop rebuilds it from this reply. Each task_id is
		// fetched through getTaskByBag, which then receives its position and progress fields.
		TaskManager.getInstance().clearBag();
		for (int i = 0; i < num; i++) {
			task_id [i] = JsonForIOS.GetValue (list [i], "task_id");
			Task curTask = TaskManager.getInstance().getTaskByBag(task_id[i]);
			curTask._uniqueId = JsonForIOS.GetValue (list [i], "unique_id");
			curTask._pos = JsonForIOS.GetValue (list [i], "pos");
			curTask._masterAimProgress = JsonForIOS.GetInt32 (list [i], "cur_m_amount");
			curTask._eventAimProgress = JsonForIOS.GetInt32 (list [i], "cur_e_amount");
			curTask._goldConvertTask = JsonForIOS.GetInt32 (list [i], "need_gold");
			// Each finished task in the reply adds one to _curFinishNum.
			if(curTask.isFinish())
			{
				TaskManager.getInstance()._curFinishNum++;
			}
		}
		// The task count comes from _taskNormalList after the loop, not from the reply's count.
		TaskManager.getInstance().setCurTaskNum (TaskManager.getInstance()._taskNormalList.Count);
		TaskManager.getInstance().changeCurTaskPool(TaskManager.getInstance()._curTaskPoolType);
		// The button state is refreshed only while page type 1 is shown.
		if (TaskManager.getInstance()._curTaskPageType == 1) {
			TaskUIManager.updateButtonShow (TaskManager.getInstance()._curTaskPageType);
		}
		TaskUIManager.updateTaskNum ();
		TaskUIManager.updateTaskPoolShowPage ();
		TaskUIManager.updateCurTaskShow ();
	}
	
	/// <summary>
	/// 发送任务奖励领取消息
	/// </summary>
	public bool sendTaskFinishMsg ()
	{
		TaskFinishMsg temp_TaskFinishMsg = new TaskFinishMsg ();
		return temp_TaskFinishMsg.Send ();
	}
	
	/// <summary>
	/// 接收任务奖励领取消息（经验，英雄经验，金钱，和是否升级）
	/// </summary>
	public void recvTaskFinishMsg (string strData)
	{
		Debug.Log (strData);
		int code = JsonForIOS.GetInt32 (strData, "code");
		// Code 0 stores the rewards and then asks for the bag again, whose reply rebuilds the task
		// list; codes 1 to 5 each show their own tip, and any other code does nothing.
		switch (code) {
		case 0:
			TaskUIManager._taskFinishScore = JsonForIOS.GetInt32 (strData, "exp");
			TaskUIManager._taskFinishHeroExp = JsonForIOS.GetInt32 (strData, "exp_hero");
			TaskUIManager._taskFinishMoney = JsonForIOS.GetInt32 (strData, "money");
			for (int i = 0; i < 3; i++) {
				// Reads level1 to level3 into the three hero level-up slots.
				TaskUIManager._taskFinishHeroLvUp [i] = JsonForIOS.GetInt32 (strData, "level" + (i + 1));
			}
			TaskManager.getInstance().getTaskRewardSuccess();
			TaskMsgLogic.Get().sendTaskBagMsg();
			break;
		case 1:
			TipsManager.openMidTip(StaticTableData.GetTips(111027), string.Empty, null);
			break;
		case 2:
			TipsManager.openMidTip(StaticTableData.GetTips(111026), string.Empty, null);
			break;
		case 3:
			TipsManager.openMidTip(StaticTableData.GetTips(111016), string.Empty, null);
			break;
		case 4:
			TipsManager.openMidTip(StaticTableData.GetTips(111021), string.Empty, null);
			break;
		case 5:
			TipsManager.openMidTip(StaticTableData.GetTips(104064), string.Empty, null);
			break;
		}
	}
	
	/// <summary>
	/// 发送任务超市购买消息
	/// </summary>
	public bool sendTaskStoreBuyMsg ()
	{
		TaskStoreBuyMsg temp_TaskStoreBuyMsg = new TaskStoreBuyMsg ();
		return temp_TaskStoreBuyMsg.Send ();
	}
	
	/// <summary>
	/// 接受任务超市购买消息
	/// </summary>
	public void recvTaskStoreBuyMsg (string strData)
	{
		Debug.Log (strData);
		int code = JsonForIOS.GetInt32 (strData, "code");
		// Codes 1 and 2 show a tip, code 0 passes the bought task's unique_id and pos to
		// TaskManager, and any other code does nothing.
		if (code == 1) {
			TipsManager.openTip (StaticTableData.GetTips (111009.ToString ()), string.Empty, null, null);
		} else if(code == 2) {
			TipsManager.openTip (StaticTableData.GetTips (111016.ToString ()), string.Empty, null, null);
		}
		if (code == 0) {
			string pos = JsonForIOS.GetValue(strData, "pos");
			string unique_id = JsonForIOS.GetValue(strData, "unique_id");
			TaskManager.getInstance().buyTaskSuccessed(unique_id, pos);
			TaskUIManager.updateTaskNum ();
		}
	}
	
	/// <summary>
	/// 发送刷新倒计时消息
	/// </summary>
	public bool sendTaskRefreshTimeMsg ()
	{
		TaskRefreshTimeMsg temp_TaskRefreshTimeMsg = new TaskRefreshTimeMsg ();
		return temp_TaskRefreshTimeMsg.Send ();
	}
	
	/// <summary>
	/// 接受刷新倒计时消息
	/// </summary>
	public void recvTaskRefreshTimeMsg (string strData)
	{
		Debug.Log (strData);
		// The reply's data field is a single integer, which is handed to setCurTime.
		int time = JsonForIOS.GetInt32 (strData, "data");
		TaskManager.getInstance().setCurTime (time);
	}
	
	/// <summary>
	/// 发送使用任务超市刷新卡消息
	/// </summary>
	public bool sendTaskUseRefreshCardMsg ()
	{
		TaskUseRefreshCardMsg temp_TaskUseRefreshCardMsg = new TaskUseRefreshCardMsg ();
		return temp_TaskUseRefreshCardMsg.Send ();
	}
	
	/// <summary>
	/// 接受使用任务超市刷新卡消息
	/// </summary>
	public void recvTaskUseRefreshCardMsg (string strData)
	{
		Debug.Log (strData);
		int code = JsonForIOS.GetInt32 (strData, "code");
		// Every code except 1 counts as success and runs the time-update delegate and the view
		// refresh.
		if (code != 1) {
			TaskManager._delegateFunUpdateTime();
			TaskUIManager.updateTaskPoolShowPage ();
			TaskUIManager.updateCurTaskShow ();
		}
	}
	
	/// <summary>
	/// 发送任务丢弃消息
	/// </summary>
	public bool sendTaskDropMsg ()
	{
		TaskDropMsg temp_TaskDropMsg = new TaskDropMsg ();
		return temp_TaskDropMsg.Send ();
	}
	
	/// <summary>
	/// 接受任务放弃消息
	/// </summary>
	public void recvTaskDropMsg (string strData)
	{
		Debug.Log (strData);
		int code = JsonForIOS.GetInt32 (strData, "code");
		// Only code 0 drops the task on the client side.
		if (code == 0) {
			TaskManager.getInstance().dropTaskSuccess();
		}
	}
	
	/// <summary>
	/// 发送任务快速完成消息
	/// </summary>
	public bool sendTaskQuickMsg ()
	{
		TaskQuickMsg temp_TaskQuickMsg = new TaskQuickMsg();
		return temp_TaskQuickMsg.Send ();
	}
	
	/// <summary>
	/// 接受任务快速消息
	/// </summary>
	public void recvTaskQuickMsg (string strData)
	{
		Debug.Log (strData);
		// No code is read: any reply marks the quick finish as done, refreshes the view and then
		// collects the reward.
		TaskManager.getInstance().successedQuickFinish();
		TaskUIManager.updateCurTaskShow ();
		TaskManager.getInstance().getTaskReward();
	}
}
