/*
 * Keeps the player's task state in one shared instance: the shop pools offered for purchase, the
 * held daily and main task lists, the daily-limit counters and the selected row.
 * initNGUIGameObject must run first, because it creates the hashtables and wires the "UI TASK"
 * scene objects into TaskUIManager and TaskUIButton. The page and pool choices decide which
 * hashtable _curTaskPool points at, and which methods the static confirm, cancel and update
 * delegates run. User actions record their target in the _curTask* fields and send a request
 * through TaskMsgLogic. The ...Success and successed methods then apply the change locally,
 * reading those same fields and the selected row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/*
 * 任务管理器，维护当前用户系统的任务
 */
	

public class TaskManager
{
	public const int TASK_DEFEAT_BOSS = 101;//击败BOSS
	public const int TASK_USE_MAGIC_DICE = 102;//使用魔法骰
	public const int TASK_GET_TREASURE = 103;//获得宝箱
	public const int TASK_GET_BUFF = 104;//获得增益
	public const int TASK_GET_DEBUFF = 105;//获得减益
	public const int TASK_GET_ITEM = 106;//获得道具
	public const int TASK_GET_SOME = 107;//获得某卡牌
	public const int TASK_POWER_DOWN = 108;//体力消耗
	public const int TASK_POWER_UP = 109;//体力增加
	public const int TASK_USE_MAGIC_POTION = 110;//使用魔药
	public const int TASK_BATTLE = 111;//探索遭遇战斗
	public const int TASK_CONQUER = 112;//征服事件发生
	public const int TASK_GET_EQUIP = 113;//穿上装备

	/// <summary>
	/// openTaskPage and changeDelegateState set these, so one confirm slot and one cancel slot run
	/// different actions per page. Every method in this class assigned to them returns false.
	/// </summary>
	public static DelegateFun _delegateFunConfirm = null;	
	public static DelegateFun _delegateFunCancel = null;
	public static DelegateFun _delegateFunUpdateTime = null;
	
	public delegate bool DelegateFun();
	
	/// <summary>
	/// Created lazily by getInstance. The constructor is private, so this is the only instance this
	/// class makes.
	/// </summary>
	private static TaskManager _instance;
	public int _curStoreId = 1;//当前商店类型
	public int _perStoreId = 1;//上次商店类型
	/// <summary>
	/// Rebuilt in place by updateTaskPool from server ids. Keys are task ids and values are Task
	/// objects filled by setTask.
	/// </summary>
	public System.Collections.Hashtable _normalTaskPool;//默认任务池，需要接任务
	/// <summary>
	/// updateGlodTaskPool rebuilds it and initMainListPool appends to it. changeCurTaskPool never
	/// selects it; only updateGlodTaskPool points _curTaskPool here.
	/// </summary>
	public System.Collections.Hashtable _mainTaskPool;//日常任务池
	/// <summary>
	/// Holds a reference to one of the other tables, not a copy, so adding to or removing from that
	/// table shows up here too.
	/// </summary>
	public System.Collections.Hashtable _curTaskPool;//当前任务列表
	
	/// <summary>
	/// 0 selects the daily tables and 1 the other set. isExistCurTask, getCurListLength,
	/// updatePoolByItem and changeCurTaskPool all branch on it.
	/// </summary>
	public int _curTaskPoolType = 0;
	
	/// <summary>
	/// 0 is the shop page and 1 the held-list page, as set by openTaskPage.
	/// </summary>
	public int _curTaskPageType = 0;
	
	/// <summary>
	/// Index of the selected row in TaskUIManager._listIndex; that entry, turned into a string, is
	/// the key looked up in _curTaskPool. Buy, drop and reward handling step it back by one and
	/// clamp it at 0.
	/// </summary>
	public int _curTaskPoolIndex = 0;
	/// <summary>
	/// Held tasks keyed by task id: getTaskByBag puts type "1" tasks here and every other type in
	/// _taskMainList.
	/// </summary>
	public System.Collections.Hashtable _taskNormalList;
	public System.Collections.Hashtable _taskMainList;
	public float _updateNormalTaskStartTime = 0;
	public float _updateGoldTaskStartTime = 0;
	
	/// <summary>
	/// Held daily count. accpteTask compares it with _maxTaskNum, and compares its sum with
	/// _haveNormalTaskNum against GameData.taskMaxOneDay.
	/// </summary>
	public int _acceptedTaskNum = 0;
	public int _maxTaskNum;
	public int _delegateType = 0;
	/// <summary>
	/// Daily tasks already counted against the day's limit. setAllTaskNum sets it, and a collected
	/// daily reward adds one.
	/// </summary>
	public int _haveNormalTaskNum = 0;
	public int _haveGoldTaskNum = 0;
	
	private TaskManager()
	{
	}
	
	/// <summary>
	/// Must run before any method that touches the hashtables. Each FindChild(...).gameObject
	/// assumes the named child exists; a missing one throws NullReferenceException, and the wiring
	/// after it is skipped.
	/// </summary>
	public void initNGUIGameObject()
	{
		_taskNormalList = new System.Collections.Hashtable();
		_taskMainList = new System.Collections.Hashtable();
		_normalTaskPool = new System.Collections.Hashtable();
		_mainTaskPool = new System.Collections.Hashtable();
		_acceptedTaskNum = 0;
		_curTaskPoolIndex = 0;
		_curTaskPoolType = 0;
		_curTaskPageType = 0;
		// The held-task cap checked first in accpteTask.
		_maxTaskNum = 5;
		_isUpdateNormalTask = true;
		_isUpdateGoldTask = true;
		//init task manager;
		GameObject taskCamera = GameObject.Find("UI TASK");
		
		GameObject o_taskCamera = taskCamera.transform.FindChild("Camera").gameObject;
		GameObject o_Anchor = o_taskCamera.transform.FindChild("Anchor").gameObject;
		GameObject o_Panel = o_Anchor.transform.FindChild("Panel").gameObject;
		GameObject o_taskValue = o_Panel.transform.FindChild("Value").gameObject;
		GameObject o_taskStatic = o_Panel.transform.FindChild("static").gameObject;
		TaskUIManager._taskClipViewObj = o_Panel.transform.FindChild("Clipped0").gameObject;
		TaskUIManager._taskGridObj = TaskUIManager._taskClipViewObj.transform.FindChild("UIGrid").gameObject;
		TaskUIManager._taskMainTaskObj = TaskUIManager._taskGridObj.transform.FindChild("MainTask").gameObject;
		// Components are added here rather than fetched, so calling this twice on the same scene
		// gives these objects a second TaskUIButton.
		TaskUIManager._taskMainTaskObj.AddComponent<TaskUIButton>();
		GameObject o_taskTavernCloseTip = o_Panel.transform.FindChild("TavernClose").gameObject;
		o_taskTavernCloseTip.AddComponent<TaskUIButton>();
		// Only filled when empty, so a reference kept from an earlier call stays in place.
		if(TaskUIManager._taskCompletedWord == null)
		{
			TaskUIManager._taskCompletedWord = TaskUIManager._taskMainTaskObj.transform.FindChild("SpCompleted").gameObject;
		}
		TaskUIButton._selfCamera = o_taskCamera;
		
		o_Panel.AddComponent<TaskUIManager>();
		// GetComponent returns the first TaskUIManager on the panel. After a repeated init, that
		// is the earlier one rather than the one just added.
		TaskUIManager taskUIManager = o_Panel.GetComponent<TaskUIManager>();
		taskUIManager._taskCameraObj = o_taskCamera;
		taskUIManager._taskListObj = o_Panel.transform.FindChild("TaskList0").gameObject;
		taskUIManager._taskListObj.AddComponent<TaskUIButton>();
		taskUIManager._curTaskDescribe = o_taskValue.transform.FindChild("strdescribe").gameObject;
		taskUIManager._curTaskProgress = o_taskValue.transform.FindChild("strprogress").gameObject;
		taskUIManager._curTaskTeamAward = o_taskValue.transform.FindChild("stradward").gameObject;
		taskUIManager._curTaskRoleAward = o_taskValue.transform.FindChild("RoleExp").gameObject;
		taskUIManager._curTaskAwardGold = o_taskValue.transform.FindChild("stradwardGold").gameObject;
		taskUIManager._curTaskNumObj = o_taskValue.transform.FindChild("taskNum").gameObject;
		taskUIManager._taskTodayObj = o_taskValue.transform.FindChild("todayTask").gameObject;
		TaskUIManager.LQuickFinishValue = o_taskValue.transform.FindChild("LQuickFinishValue").gameObject;
		TaskUIManager.SpQuickFinishDiamond = o_taskValue.transform.FindChild("SpQuickFinishDiamond").gameObject;
		taskUIManager._curTaskAwardCard0 = o_Panel.transform.FindChild("card0").gameObject;
		taskUIManager._curTaskAwardCard1 = o_Panel.transform.FindChild("card1").gameObject;
		taskUIManager._curTaskAwardCard2 = o_Panel.transform.FindChild("card2").gameObject;
		taskUIManager._curTaskAwardCard00 = o_Panel.transform.FindChild("card00").gameObject;
		taskUIManager._curTaskAwardCard01 = o_Panel.transform.FindChild("card01").gameObject;
		taskUIManager._curTaskAwardCard02 = o_Panel.transform.FindChild("card02").gameObject;
		taskUIManager._taskIndexObj = o_Panel.transform.FindChild("TaskIndex").gameObject;
		taskUIManager._buttonTaskAcceptOrDrop = o_Panel.transform.FindChild("ButtonAccOrDelTask").gameObject;
		taskUIManager._buttonTaskAcceptOrDrop.AddComponent<TaskUIButton>();
		taskUIManager._buttonTaskAddSpeed = o_Panel.transform.FindChild("ButtonAddTask").gameObject;
		taskUIManager._buttonTaskAddSpeed.AddComponent<TaskUIButton>();
		taskUIManager._buttonTaskUpdate = o_Panel.transform.FindChild("ButtonTaskUpdate").gameObject;
		taskUIManager._buttonTaskUpdate.AddComponent<TaskUIButton>();
		taskUIManager._taskTabNomalObj = o_Panel.transform.FindChild("ButtonTab0").gameObject;
		taskUIManager._taskTabGoldObj = o_Panel.transform.FindChild("ButtonTab1").gameObject;
		taskUIManager._taskTabDruckObj = o_Panel.transform.FindChild("Druck").gameObject;
		taskUIManager._taskTabNomalObj.AddComponent<TaskUIButton>();
		// Each tab gets the other tab as its single _relativeButton, which pairs the two tabs.
		taskUIManager._taskTabNomalObj.GetComponent<TaskUIButton>()._relativeButton = new GameObject[1];
		taskUIManager._taskTabNomalObj.GetComponent<TaskUIButton>()._relativeButton[0] = taskUIManager._taskTabGoldObj;
		taskUIManager._taskTabGoldObj.AddComponent<TaskUIButton>();
		taskUIManager._taskTabGoldObj.GetComponent<TaskUIButton>()._relativeButton = new GameObject[1];
		taskUIManager._taskTabGoldObj.GetComponent<TaskUIButton>()._relativeButton[0] = taskUIManager._taskTabNomalObj;
		taskUIManager._taskUpdateTimeObj = o_taskStatic.transform.FindChild("UpdateTime").gameObject;
		TaskUIManager._allTaskDes = o_taskStatic.transform.FindChild("TaskShanjin").gameObject.GetComponent<UILabel>();
		TaskUIManager._accpetNumObj = o_taskStatic.transform.FindChild("TaskList").gameObject;
		taskUIManager._equipAtlas =(o_Panel.transform.FindChild("equip").gameObject).GetComponent<UIAtlas>();
		taskUIManager._itemAtlas = (o_Panel.transform.FindChild("ui").gameObject).GetComponent<UIAtlas>();
		taskUIManager._propAtlas = (o_Panel.transform.FindChild("prop").gameObject).GetComponent<UIAtlas>();
		
		taskUIManager._taskVIP = o_Panel.transform.FindChild("TaskVIP").gameObject;
		// These calls come last, after every reference above has been assigned on the manager and
		// the statics.
		taskUIManager.initTaskUIButton();
		taskUIManager.initTaskUIPool();
		TaskUIManager.updateTaskNum();
		TaskUIManager.initTaskView(20);
	}


	/*############Singleton Instance############*/
	public static TaskManager getInstance()
	{
		if(_instance == null)
		{
			_instance = new TaskManager();
		}
		return _instance;
	}
	

	/// <summary>
	/// Empties the shop pool, both held lists and all counters, then hides the task camera. It does
	/// nothing before init, because _normalTaskPool is still null then. _mainTaskPool and
	/// _curTaskPool are left as they are.
	/// </summary>
	public void initTaskPool()
	{
		if(_normalTaskPool!=null)
		{
			_normalTaskPool.Clear();
			_taskNormalList.Clear();
			_taskMainList.Clear();
			_acceptedTaskNum = 0;
			setAllTaskNum(0,0);
			TaskUIManager.updateTaskNum();
			if(TaskUIButton._selfCamera!=null)
			{
				TaskUIButton._selfCamera.active = false;
			}
		}
	}


	public bool _isUpdateNormalTask;
	public bool _isUpdateGoldTask;
	/// <summary>
	/// Written as true by init and by updatePoolByItem.
	/// </summary>
	public void setUpdateNomalFlag(bool open)
	{
		// 默认的任务需要判断
		_isUpdateNormalTask= open;
	}
	public void setUpdateGoldFlag(bool open)
	{
		// 金卡商店的任务需要判断 
		_isUpdateGoldTask = open;
	}
	/// <summary>
	/// Serves as _delegateFunUpdateTime on page 0. It raises the refresh flag for the current pool
	/// type: 0 sets the normal flag and any other value sets the gold flag.
	/// </summary>
	public bool updatePoolByItem()
	{
		if(_curTaskPoolType == 0)
		{
			setUpdateNomalFlag(true);
		}else{
			setUpdateGoldFlag(true);
		}
		
		return false;
	}
	
	/// <summary>
	/// Always false on the held-list page. Otherwise it scans the keys of the list chosen by pool
	/// type and compares each key's string form to id, so a key stored as a non-string still
	/// matches by its text.
	/// </summary>
	public bool isExistCurTask(string id)
	{
		if(_curTaskPageType == 1)
		{
			return false;
		}
		if(_curTaskPoolType == 0)
		{
			System.Collections.ICollection keys = _taskNormalList.Keys;
			IEnumerator keyEnu = keys.GetEnumerator();
			while(keyEnu.MoveNext())
			{
				if(System.Convert.ToString(keyEnu.Current)==id)
				{
					return true;	
				}
			}
		}else{
			System.Collections.ICollection keys = _taskMainList.Keys;
			IEnumerator keyEnu = keys.GetEnumerator();
			while(keyEnu.MoveNext())
			{
				if(System.Convert.ToString(keyEnu.Current)==id)
				{
					return true;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Convert.ToInt32 throws FormatException for non-numeric text and yields 0 for null.
	/// </summary>
	public void setTaskKey(string key)
	{
		_curTaskPoolIndex = System.Convert.ToInt32(key);
	}
	
	/// <summary>
	/// Page 0 shows the shop pool, where confirm accepts and cancel speeds up. Page 1 shows the
	/// held daily list, where confirm drops. On both pages the pool type is reset to 0, and the row
	/// index goes back to the first row.
	/// </summary>
	public void openTaskPage(int type)
	{
		_curTaskPoolType= 0;
		_curTaskPoolIndex = 0;
		_curTaskPageType = type;
		
		switch(type)
		{
		case 0:
			{
				// Page 0 shows the shop pool. The request below asks for its contents, and
				// updateTaskPool later refills this same table in place.
				_curTaskPool = _normalTaskPool;
				_delegateFunConfirm = new DelegateFun(accpteTask);
				_delegateFunCancel = new DelegateFun(addSpeedFinishTask);	
				// Only page 0 sets this delegate; page 1 keeps whatever was there before.
				_delegateFunUpdateTime = new DelegateFun(updatePoolByItem);
				TaskUIManager.updateButtonShow(_curTaskPageType);
				TaskMsgLogic.Get().sendTaskListMsg();
			
				break;
			}
		case 1:
			{
				_curTaskPool = _taskNormalList;
				_delegateFunConfirm = new DelegateFun(dropTask);
				_delegateFunCancel = new DelegateFun(addSpeedFinishTask);
				_curTaskPoolType = 0;
				TaskUIManager.updateButtonShow(1);
				TaskMsgLogic.Get().sendTaskBagMsg();	
				// Only the held-list page opens the task UI here.
				GameManager.OpenUI(UiType.Task);			
				break;
			}
			
		}
	}
	
	/// <summary>
	/// The limits are checked in order and the first that fails shows its tip. For example, with
	/// _maxTaskNum 5 and 5 held, tip 111009 appears. With 3 held, 7 already counted and a daily
	/// limit of 10, 3 + 7 &gt;= 10 shows tip 111011.
	/// </summary>
	public bool accpteTask()
	{
		if(_acceptedTaskNum>=_maxTaskNum)
		{
			TipsManager.openTip(StaticTableData.GetTips("111009"), string.Empty, null, null);
			return false;
		}
		if(_haveNormalTaskNum+_acceptedTaskNum>=GameData.taskMaxOneDay)
		{
			TipsManager.openTip(StaticTableData.GetTips("111011"+string.Empty), string.Empty, null, null);
			return false;
		}
		if(_haveNormalTaskNum>=GameData.taskMaxOneDay)
		{
			TipsManager.openTip(StaticTableData.GetTips("111021"+string.Empty), string.Empty, null, null);
			return false;
		}
		// _curTaskPool is read through getInstance(), which returns this same object.
		Task task = (Task)getInstance()._curTaskPool[TaskUIManager._listIndex[getInstance()._curTaskPoolIndex]+string.Empty];
		_curTaskId = task._id;
		_curTaskType = task._type;
		// buyTaskSuccessed later reads _curTaskId and _curTaskType, so these two fields must stay
		// unchanged until it runs.
		TaskMsgLogic.Get().sendTaskStoreBuyMsg();
		return false;
	}
	
	/// <summary>
	/// Only type "1" (daily) tasks join the held list, with the unique id and position the server gave,
	/// and move the selection back one row once the rows are drawn without it. When the selection reaches the
	/// top, the detail panel in _taskObjPool[3] is hidden and the reward cards are cleared. Other
	/// types change nothing here.
	/// </summary>
	public void buyTaskSuccessed(string unique, string pos)
	{
		if(_curTaskType == "1")//日常
		{
			// getTaskByBag builds a fresh Task from the table and adds it under its id. If that id
			// is already held, Hashtable.Add throws ArgumentException.
			Task task = getTaskByBag(_curTaskId);
			task._uniqueId = unique;
			task._pos = pos;
			TaskUIManager.updateTaskPoolShowPage();
			_acceptedTaskNum++;
			// With the selection on row 3 it moves to 2 and the detail panel stays visible. With
			// it on row 1 it reaches 0, which clamps it, hides the panel and clears the cards.
			_curTaskPoolIndex--;
			if(_curTaskPoolIndex<=0)
			{
				_curTaskPoolIndex = 0;
				((GameObject)TaskUIManager._taskObjPool[3]).SetActiveRecursively(false);
				TaskUIManager.clearCard();				
			}
			TaskUIManager.selectTaskIndex(_curTaskPoolIndex);			
		}
	}
	
	/// <summary>
	/// index 0 : normalnum; index 1 : goldnum
	/// </summary>
	/// <param name="nnum">
	/// A <see cref="System.Int32"/>
	/// </param>
	/// <param name="gnum">
	/// A <see cref="System.Int32"/>
	/// </param>
	public void setAllTaskNum(int nnum, int gnum)
	{
		_haveNormalTaskNum = nnum;
		_haveGoldTaskNum = gnum;
	}
	
	/// <summary>
	/// Replaces the held count that accpteTask checks against both limits.
	/// </summary>
	public void setCurTaskNum(int nnum)
	{
		_acceptedTaskNum = nnum;
	}

	/// <summary>
	/// Copy of _acceptedTaskNum taken in getTaskReward. When it is 1, getTaskRewardSuccess and
	/// resureGetReward also drop the task locally.
	/// </summary>
	public int _curTaskNum = 0;
	/// <summary>
	/// Counts the updateProgress calls in checkTasking that returned true. clearBag resets it.
	/// </summary>
	public int _curFinishNum = 0;
	/// <summary>
	/// Set true by getTaskReward; nothing in this class sets it back to false.
	/// </summary>
	public static bool isTaskFinish = false;
	/// <summary>
	/// Only asks for confirmation. resureDropTask, passed as the tip's submit callback, makes the
	/// request.
	/// </summary>
	public bool dropTask()
	{
		TipsManager.openTip(StaticTableData.GetTips("111010"+string.Empty), string.Empty, new TipsManager.ButtonSubmit(resureDropTask), null);
		return false;
	}
	/// <summary>
	/// Reads the task at the selected row, so the selection must not move between the prompt and
	/// the confirm.
	/// </summary>
	public void resureDropTask()
	{
		Task task = (Task)getInstance()._curTaskPool[TaskUIManager._listIndex[getInstance()._curTaskPoolIndex]+string.Empty];
		_curTaskId = task._id;
		_curTaskPos = task._pos;
		_curTaskUniqueId = task._uniqueId;
		// Forcing "1" sends the later dropTaskSuccess into the daily branch.
		_curTaskType = "1";
		TaskMsgLogic.Get().sendTaskDropMsg();
	}
	
	/// <summary>
	/// The daily branch removes the key of the currently selected row, so the selection must still
	/// point at the dropped task. With the selection at 0 it steps to -1 and is clamped back to 0.
	/// The other branch removes by _curTaskId from the main list.
	/// </summary>
	public void dropTaskSuccess()
	{
		if(_curTaskType == "1")//日常
		{
			_taskNormalList.Remove(TaskUIManager._listIndex[_curTaskPoolIndex]+string.Empty);
			_curTaskPoolIndex--;
			_acceptedTaskNum--;
			if(_curTaskPoolIndex<=0)
			{
				_curTaskPoolIndex = 0;
			}
			TaskUIManager.updateTaskNum();
			TaskUIManager.updateTaskPoolShowPage();
			TaskUIManager.updateCurTaskShow();
		}else//主线
		{
			_taskMainList.Remove(_curTaskId);
		}
	}
	
	/// <summary>
	/// Counts the held list that matches the pool type, whichever page is open.
	/// </summary>
	public int getCurListLength()
	{
		if(_curTaskPoolType==0)
		{
			return _taskNormalList.Count;
		}else{
			return _taskMainList.Count;
		}
	}
	
	/// <summary>
	/// Clear keeps the same table object, so _curTaskPool, if it points here, sees the new
	/// contents. A repeated id in taskId throws on Add. It always returns false.
	/// </summary>
	public bool updateTaskPool(string[] taskId)
	{
		_normalTaskPool.Clear();
		
		for(int i = 0;i<taskId.Length;i++)
		{
			Task task = new Task();
			task._id = taskId[i];
			setTask(task);
			_normalTaskPool.Add(taskId[i], task);
		}
		
		// Only pool type 0 repoints _curTaskPool; with type 1 the current pool stays as it was.
		switch(_curTaskPoolType)
		{
		case 0:
			{
				_curTaskPool = _normalTaskPool;
				break;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Same rebuild as updateTaskPool, for the gold pool, which becomes current only while the pool
	/// type is 1.
	/// </summary>
	public bool updateGlodTaskPool(string[] taskId)
	{
		_mainTaskPool.Clear();
		
		for(int i = 0;i<taskId.Length;i++)
		{
			Task task = new Task();
			task._id = taskId[i];
			setTask(task);
			_mainTaskPool.Add(taskId[i], task);
		}
		
		switch(_curTaskPoolType)
		{
		case 1:
			{
				_curTaskPool = _mainTaskPool;
				break;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Appends one Task per main-task table key without clearing first. A second call throws on the
	/// first id already present.
	/// </summary>
	public void initMainListPool()
	{
		IEnumerator itor = StaticTableData.Dict_MainTask.Keys.GetEnumerator();
		while(itor.MoveNext())
		{
			Task task = new Task();
			task._id = (string)itor.Current;
			
			setTask(task);
			
			_mainTaskPool.Add(task._id, task);
		}
	}
	
	/// <summary>
	/// Empties both held lists and resets the finish count. The accepted and daily counters are
	/// left alone.
	/// </summary>
	public void clearBag()
	{
		if(_taskNormalList.Count>0)
		{
			_taskNormalList.Clear();
		}
		if(_taskMainList.Count>0)
		{
			_taskMainList.Clear();
		}
		_curFinishNum = 0;
	}
	
	/// <summary>
	/// The table's Type column decides the list: "1" goes to the daily list, and anything else,
	/// including null, goes to the main list.
	/// </summary>
	public Task getTaskByBag(string taskId)
	{
		Task task = new Task();
		task._id = taskId;
		setTask(task);
		if(task._type == "1")
		{
			_taskNormalList.Add(taskId, task);
		}else{
			_taskMainList.Add(taskId, task);
		}
		
		return task;
	}
	
	/// <summary>
	/// Every field comes from the task table row for task._id, which is looked up again for each
	/// column. Numeric columns go through Convert.ToInt32, which throws FormatException on text
	/// that is not an integer and yields 0 for null.
	/// </summary>
	public void setTask(Task task)
	{
		task._name = StaticTableData.getTaskTable(task._id).Get_StrValue_ForKey("Name");
		task._type = StaticTableData.getTaskTable(task._id).Get_StrValue_ForKey("Type");
		task._describe = StaticTableData.getTaskTable(task._id).Get_StrValue_ForKey("Description");
		task._hardStar = System.Convert.ToInt32(StaticTableData.getTaskTable(task._id).Get_StrValue_ForKey("Rating"));
		task._awardHeroExp = System.Convert.ToInt32(StaticTableData.getTaskTable(task._id).Get_StrValue_ForKey("RoleExp"));
		task._awardTeamExp = System.Convert.ToInt32(StaticTableData.getTaskTable(task._id).Get_StrValue_ForKey("TeamExp"));
		task._awardGold = System.Convert.ToInt32(StaticTableData.getTaskTable(task._id).Get_StrValue_ForKey("Gold"));
		task._masterAim = System.Convert.ToInt32(StaticTableData.getTaskTable(task._id).Get_StrValue_ForKey("MasterAim"));
		task._masterAimNum = System.Convert.ToInt32(StaticTableData.getTaskTable(task._id).Get_StrValue_ForKey("MasterAmount"));
		task._masterAimTrack = StaticTableData.getTaskTable(task._id).Get_StrValue_ForKey("MasterTrack");
		task._eventAim = System.Convert.ToInt32(StaticTableData.getTaskTable(task._id).Get_StrValue_ForKey("EventAim"));
		task._eventAimNum = System.Convert.ToInt32(StaticTableData.getTaskTable(task._id).Get_StrValue_ForKey("EventAmount"));
		task._eventAimTrack = StaticTableData.getTaskTable(task._id).Get_StrValue_ForKey("EventTrack");
		task._awardCardOne = System.Convert.ToInt32(StaticTableData.getTaskTable(task._id).Get_StrValue_ForKey("ItemReward1"));
		task._awardCardOneCount = System.Convert.ToInt32(StaticTableData.getTaskTable(task._id).Get_StrValue_ForKey("ItemNum1"));
		task._awardCardTwo = System.Convert.ToInt32(StaticTableData.getTaskTable(task._id).Get_StrValue_ForKey("ItemReward2"));
		task._awardCardTwoCount = System.Convert.ToInt32(StaticTableData.getTaskTable(task._id).Get_StrValue_ForKey("ItemNum2"));
		task._awardCardThree = System.Convert.ToInt32(StaticTableData.getTaskTable(task._id).Get_StrValue_ForKey("ItemReward3"));
		task._awardCardThreeCount = System.Convert.ToInt32(StaticTableData.getTaskTable(task._id).Get_StrValue_ForKey("ItemNum3"));
	}
	
	/// <summary>
	/// These four fields describe the task of the request in flight. Type "1" marks daily tasks,
	/// and the main-task methods below set "2".
	/// </summary>
	public string _curTaskId;
	public string _curTaskType;
	public string _curTaskUniqueId;
	public string _curTaskPos;
	
	/// <summary>
	/// Set to Time.time by setCurTime. Together with _delayMaxTime it is passed to
	/// Util.getEngageUpdateTime.
	/// </summary>
	private float _perStartTime = 0;
	public int _delayMaxTime = 0;
	
	/// <summary>
	/// Set true when a daily reward succeeds and cleared by resureGetReward.
	/// </summary>
	public bool _getTaskReward = false;
	/// <summary>
	/// Restarts the countdown from now. A time of 0 picks tip 101028 for the label in
	/// _taskObjPool[10], and any other value picks tip 101018. The formatted time then goes into
	/// _taskObjPool[11].
	/// </summary>
	public void setCurTime(int time)
	{
		_delayMaxTime = time;
		_perStartTime = Time.time;
		if(_delayMaxTime==0)
		{
			((GameObject)TaskUIManager._taskObjPool[10]).transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = StaticTableData.GetTips(101028.ToString());
			
		}else{
			((GameObject)TaskUIManager._taskObjPool[10]).transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = StaticTableData.GetTips(101018.ToString());
		}
	
		((GameObject)TaskUIManager._taskObjPool [11]).GetComponent<UILabel>().text = getTaskTime();
	}
	
	public string getTaskTime()
	{
		return Util.getEngageUpdateTime(_delayMaxTime, _perStartTime);
	}
	
	/// <summary>
	/// For type 0 the page picks the table: the shop pool on page 0, the held daily list otherwise.
	/// Type 1 always picks the held main list. Any other type updates _curTaskPoolType but leaves
	/// _curTaskPool unchanged.
	/// </summary>
	public void changeCurTaskPool(int type)
	{
		_curTaskPoolType = type;
		switch(type)
		{
		case 0:
			{
				if(_curTaskPageType==0)
				{
					_curTaskPool = _normalTaskPool;
				}else{
					_curTaskPool = _taskNormalList;
				}
				
				break;
			}
		case 1:
			{
				_curTaskPool = _taskMainList;
				break;
			}
		}
	}
	
	/// <summary>
	/// Throws NullReferenceException if the selected key is not in the current pool, because the
	/// Hashtable indexer returns null for a missing key.
	/// </summary>
	public bool isFinishTask()
	{
		Task task =  (Task)_curTaskPool[TaskUIManager._listIndex[_curTaskPoolIndex]+string.Empty];
		return task.isFinish();
	}
	
	/// <summary>
	/// Wraps quickFinish in the bool-returning shape that DelegateFun needs.
	/// </summary>
	public bool addSpeedFinishTask()
	{
		quickFinish();
		return false;
	}
	
	/// <summary>
	/// If the diamond balance covers _goldConvertTask, it copies the task's identity into
	/// TaskMsgLogic statics and sends the quick-finish request. Otherwise a tip offers to open the
	/// shop through resureStoreGold.
	/// </summary>
	public void quickFinish()
	{
		Task task =  (Task)_curTaskPool[TaskUIManager._listIndex[_curTaskPoolIndex]+string.Empty];
		
		if(Bag.GetBagInstance().Get_int_Diamond()>=task._goldConvertTask)
		{
			int masterNum = task._masterAimNum;
			int eventNum = task._eventAimNum;
			int id = 0;
			
			// Set before sendTaskQuickMsg, which is called without arguments.
			TaskMsgLogic._gid = task._uniqueId;
			TaskMsgLogic._taskId = task._id;
			TaskMsgLogic._taskPos = task._pos;
			if(task._eventAim!=0)
			{ 
				id = task._eventAim;
			}else{
				id = task._masterAim;
			}
			//sendmsg
			TaskMsgLogic.Get().sendTaskQuickMsg();
		}else{
			TipsManager.openTip(StaticTableData.GetTips("110011"+string.Empty), string.Empty, new TipsManager.ButtonSubmit(resureStoreGold), null);
		}
	}
	/// <summary>
	/// Hides the object in _taskObjPool[19], closes the current UI and opens the shop.
	/// </summary>
	public void resureStoreGold()
	{
		((GameObject)TaskUIManager._taskObjPool[19]).active = false;
		GameManager.CloseNowUI();
		GameManager.ShowShop(-1);
	}
	/// <summary>
	/// Sets the selected task's progress to its full master and event targets. It relies on the
	/// selection still being the row that quickFinish used.
	/// </summary>
	public void successedQuickFinish()
	{
		Task task =  (Task)_curTaskPool[TaskUIManager._listIndex[_curTaskPoolIndex]+string.Empty];
		int masterNum = task._masterAimNum;
		int eventNum = task._eventAimNum;
		task.updateProgress(masterNum, eventNum);
	}
	
 	
	/// <summary>
	/// _curTaskType is copied from the task and then overwritten with "1". getTaskRewardSuccess
	/// therefore takes its daily branch, unless something else sets _curTaskType before it runs.
	/// </summary>
	public bool getTaskReward()
	{
		isTaskFinish = true;
		_curTaskNum = _acceptedTaskNum;
		Task task = (Task)getInstance()._curTaskPool[TaskUIManager._listIndex[getInstance()._curTaskPoolIndex]+string.Empty];
		_curTaskId = task._id;
		_curTaskType = task._type;
		_curTaskUniqueId = task._uniqueId;
		_curTaskPos = task._pos;
		_curTaskType = "1";
		TaskMsgLogic.Get().sendTaskFinishMsg();
		return false;
	}
	
	/// <summary>
	/// The task is read before the selection moves, so it is the one whose reward was requested.
	/// The later dropTaskSuccess uses the moved index. With one held task the index is 0 both
	/// before and after, so it removes that same row.
	/// </summary>
	public void getTaskRewardSuccess()
	{
		Task task = (Task)_curTaskPool[TaskUIManager._listIndex[_curTaskPoolIndex]+string.Empty];		
		_curTaskPoolIndex--;
		if(_curTaskPoolIndex<=0)
		{
			_curTaskPoolIndex = 0;
		}
		
		TaskUIManager.selectTaskIndex(_curTaskPoolIndex);	
		if(_curTaskType == "1")
		{
			getRewardsId(task);
			if(_curTaskNum==1)
			{
				dropTaskSuccess();
			}
			_getTaskReward = true;
			_haveNormalTaskNum++;
			
		}else{
			// The other branch looks up the main list by _curTaskId and shows each non-null reward
			// name followed by ";" in a mid tip.
			task = (Task)_taskMainList[_curTaskId];
			string[] s = getRewardsName(task);
			if(s[0]!=null)
			{
				s[0] = s[0]+";";
			}
			if(s[1]!=null)
			{
				s[1] = s[1]+";";
			}
			if(s[2]!=null)
			{
				s[2] = s[2]+";";
			}
			TipsManager.openMidTip(StaticTableData.GetTips("111017"+string.Empty) + s[0]+ string.Empty + s[1]+ string.Empty + s[2], string.Empty, null);
		}
	}
	
	/// <summary>
	/// Clears the reward flag and, as getTaskRewardSuccess does, drops the task when it was the
	/// only one held.
	/// </summary>
	public void resureGetReward()
	{
		_getTaskReward = false;
		if(_curTaskNum==1)
		{
			dropTaskSuccess();
		}
	}
	
	/// <summary>
	/// Fills at most three names from the three reward fields, each followed by its count in
	/// brackets (as the mission list shows it) when that count is non-zero.
	/// </summary>
	public string[] getRewardsName(Task task)
	{
		// i counts the filled slots, so names pack to the front. For example, with only rewards
		// two and three set, s[0] is reward two, s[1] is reward three and s[2] stays null.
		string[] s = new string[3];
		int i = 0;
		if(task._awardCardOne!=0)
		{
			s[i] = StaticTableData.Get_EquipData_ForKey(task._awardCardOne+string.Empty).Get_StrValue_ForKey("Name");
			i++;
		}
		if(task._awardCardOne!=0 && task._awardCardOneCount!=0)
		{
			// s[i-1] is the name just written, because this condition repeats the non-zero check
			// above.
			s[i-1] = s[i-1] + "(" + task._awardCardOneCount + ")";
		}
		if(task._awardCardTwo!=0)
		{
			s[i] = StaticTableData.Get_EquipData_ForKey(task._awardCardTwo+string.Empty).Get_StrValue_ForKey("Name");
			i++;
		}
		if(task._awardCardTwo!=0 && task._awardCardTwoCount!=0)
		{
			s[i-1] = s[i-1] + "(" + task._awardCardTwoCount + ")";
		}
		if(task._awardCardThree!=0)
		{
			// Unlike the first two rewards, which use equip data, the third name comes from the
			// item table.
			s[i] = StaticTableData.Get_Item_ForKey((Convert.ToInt32(task._awardCardThree.ToString()))+string.Empty).Get_StrValue_ForKey("Name");
			i++;
		}
		if(task._awardCardThree!=0 && task._awardCardThreeCount!=0)
		{
			s[i-1] = s[i-1] + "(" + task._awardCardThreeCount + ")";
		}
		return s;
	}
	
	/// <summary>
	/// mType is the first four digits of each reward id, so 12345678 gives 1234. An id with fewer
	/// than four digits makes Substring throw ArgumentOutOfRangeException. GameData.GetStuffType
	/// chooses between the equip and item tables for the name and image id.
	/// </summary>
	public void getRewardsId(Task task)
	{
		int i = 0;
		Reward[] rewards = new Reward[3];
		rewards[0] = new Reward();
		rewards[1] = new Reward();
		rewards[2] = new Reward();
		StuffType stuffType;
		if(task._awardCardOne!=0)
		{
			rewards[i].mType = Convert.ToInt32(task._awardCardOne.ToString().Substring(0, 4));
			stuffType = GameData.GetStuffType(task._awardCardOne.ToString());
			if(stuffType == StuffType.Equip)
			{
				rewards[i].mName  = StaticTableData.Get_EquipData_ForKey(task._awardCardOne+string.Empty).Get_StrValue_ForKey("Name");
				rewards[i].mId = StaticTableData.Get_EquipData_ForKey(task._awardCardOne+string.Empty).Get_StrValue_ForKey("ImageID");
			}else{
				rewards[i].mName  = StaticTableData.Get_Item_ForKey(task._awardCardOne + string.Empty).Get_StrValue_ForKey("Name");
				rewards[i].mId = StaticTableData.Get_Item_ForKey(task._awardCardOne + string.Empty).Get_StrValue_ForKey("ImageID");
			}
			i=i+1;
		}
		if(task._awardCardTwo!=0)
		{
			rewards[i].mType = Convert.ToInt32(task._awardCardTwo.ToString().Substring(0, 4));
			stuffType = GameData.GetStuffType(task._awardCardTwo.ToString());
			if(stuffType == StuffType.Equip)
			{
				rewards[i].mName  = StaticTableData.Get_EquipData_ForKey(task._awardCardTwo+string.Empty).Get_StrValue_ForKey("Name");
				rewards[i].mId= StaticTableData.Get_EquipData_ForKey(task._awardCardTwo+string.Empty).Get_StrValue_ForKey("ImageID");
			}else{
				rewards[i].mName = StaticTableData.Get_Item_ForKey(task._awardCardTwo + 
																	string.Empty).Get_StrValue_ForKey("Name");
				rewards[i].mId  = StaticTableData.Get_Item_ForKey(task._awardCardTwo + 
																	string.Empty).Get_StrValue_ForKey("ImageID");
			}
			i=i+1;
		}
		if(task._awardCardThree!=0)
		{
			rewards[i].mType = Convert.ToInt32(task._awardCardThree.ToString().Substring(0, 4));
			stuffType = GameData.GetStuffType(task._awardCardThree.ToString());
			if(stuffType == StuffType.Equip)
			{
				rewards[i].mName  = StaticTableData.Get_EquipData_ForKey(task._awardCardThree+string.Empty).Get_StrValue_ForKey("Name");
				rewards[i].mId  = StaticTableData.Get_EquipData_ForKey(task._awardCardThree+string.Empty).Get_StrValue_ForKey("ImageID");
			}else{
				rewards[i].mName  = StaticTableData.Get_Item_ForKey(task._awardCardThree + string.Empty).Get_StrValue_ForKey("Name");
				rewards[i].mId  = StaticTableData.Get_Item_ForKey(task._awardCardThree + string.Empty).Get_StrValue_ForKey("ImageID");
			}
			i=i+1;
		}
		
		// Only the i filled rewards are passed on. mNum is set to 1 whatever the count fields say.
		Reward[] rws = new Reward[i];
		for(int j = 0;j<i;j++)
		{
			rws[j] = rewards[j];
			rws[j].mNum = 1;
		}
		
		// The first 15 entries of ActorUIManager.mPanelList are hidden before the new reward data
		// is set.
		for(int a = 0;a<15;a++)
		{
			((GameObject)ActorUIManager.mPanelList[a]).SetActiveRecursively(false);
		}	
		ActorUIManager.setRewardData(rws);		
	}
	
	/// <summary>
	/// Checks every held task, daily and main alike. Each task whose master aim or event aim equals
	/// id gets its progress updated and reported with its unique id, position, id and both counts.
	/// A task with both aims equal to id is updated and reported twice. It returns true if any
	/// updateProgress call returned true.
	/// </summary>
	public bool checkTasking(int id,int masterNum,int eventNum)
	{
		bool canFinish = false;
		System.Collections.ICollection keys = _taskNormalList.Keys;
		IEnumerator keyEnu = keys.GetEnumerator();
		// This single array is refilled and sent for each matching task.
		string[] taskData = new string[5];
		while(keyEnu.MoveNext())
		{
			if(((Task)_taskNormalList[System.Convert.ToString(keyEnu.Current)])._masterAim == id)
			{
				if(((Task)_taskNormalList[System.Convert.ToString(keyEnu.Current)]).updateProgress(masterNum, eventNum))
				{
					canFinish = true;
					getInstance()._curFinishNum+=1;
				}
				//communicate with network
				
				taskData[0] = ((Task)_taskNormalList[System.Convert.ToString(keyEnu.Current)])._uniqueId;
				taskData[1] = ((Task)_taskNormalList[System.Convert.ToString(keyEnu.Current)])._pos;
				taskData[2] = ((Task)_taskNormalList[System.Convert.ToString(keyEnu.Current)])._id;
				taskData[3] = masterNum+string.Empty;
				taskData[4] = eventNum+string.Empty;
				TaskMsgLogic.Get().sendTaskResultMsg(taskData);
			}
			if(((Task)_taskNormalList[System.Convert.ToString(keyEnu.Current)])._eventAim == id)
			{
				taskData[0] = ((Task)_taskNormalList[System.Convert.ToString(keyEnu.Current)])._uniqueId;
				taskData[1] = ((Task)_taskNormalList[System.Convert.ToString(keyEnu.Current)])._pos;
				taskData[2] = ((Task)_taskNormalList[System.Convert.ToString(keyEnu.Current)])._id;
				taskData[3] = masterNum+string.Empty;
				taskData[4] = eventNum+string.Empty;
				if(((Task)_taskNormalList[System.Convert.ToString(keyEnu.Current)]).updateProgress(masterNum, eventNum))
				{
					canFinish = true;
					getInstance()._curFinishNum+=1;
				}
				TaskMsgLogic.Get().sendTaskResultMsg(taskData);
			}
		}
		
		System.Collections.ICollection keys1 = _taskMainList.Keys;
		IEnumerator keyEnu1 = keys1.GetEnumerator();
		
		while(keyEnu1.MoveNext())
		{
			if(((Task)_taskMainList[System.Convert.ToString(keyEnu1.Current)])._masterAim == id)
			{
				taskData[0] = ((Task)_taskMainList[System.Convert.ToString(keyEnu1.Current)])._uniqueId;
				taskData[1] = ((Task)_taskMainList[System.Convert.ToString(keyEnu1.Current)])._pos;
				taskData[2] = ((Task)_taskMainList[System.Convert.ToString(keyEnu1.Current)])._id;
				taskData[3] = masterNum+string.Empty;
				taskData[4] = eventNum+string.Empty;
				if(((Task)_taskMainList[System.Convert.ToString(keyEnu1.Current)]).updateProgress(masterNum, eventNum))
				{
					canFinish = true;
					getInstance()._curFinishNum+=1;
				}
				TaskMsgLogic.Get().sendTaskResultMsg(taskData);
			}
			if(((Task)_taskMainList[System.Convert.ToString(keyEnu1.Current)])._eventAim == id)
			{
				taskData[0] = ((Task)_taskMainList[System.Convert.ToString(keyEnu1.Current)])._uniqueId;
				taskData[1] = ((Task)_taskMainList[System.Convert.ToString(keyEnu1.Current)])._pos;
				taskData[2] = ((Task)_taskMainList[System.Convert.ToString(keyEnu1.Current)])._id;
				taskData[3] = masterNum+string.Empty;
				taskData[4] = eventNum+string.Empty;
				if(((Task)_taskMainList[System.Convert.ToString(keyEnu1.Current)]).updateProgress(masterNum, eventNum))
				{
					canFinish = true;
					getInstance()._curFinishNum+=1;
				}
				TaskMsgLogic.Get().sendTaskResultMsg(taskData);
			}
		}
		
		return canFinish;
	}
	
	/// <summary>
	/// On the held page the cancel slot claims the reward once the task is finished, and
	/// quick-finishes it otherwise.
	/// </summary>
	public void changeDelegateState(bool finish)
	{
		if(finish)
		{
			_delegateFunCancel = new DelegateFun(getTaskReward);
		}else{
			_delegateFunCancel = new DelegateFun(addSpeedFinishTask);
		}
	}
	
	/*
	 * 客户端中断了任务数据
	 */
	public void clearUnFinishTask()
	{
		System.Collections.ICollection keys = _taskNormalList.Keys;
		IEnumerator keyEnu = keys.GetEnumerator();
		string[] taskData = new string[5];
		while(keyEnu.MoveNext())
		{
			if(!((Task)_taskNormalList[System.Convert.ToString(keyEnu.Current)]).isFinish())
			{
				((Task)_taskNormalList[System.Convert.ToString(keyEnu.Current)]).reset();
			}
		}
	}
	
	/// <summary>
	/// Marks the request as type "2" and reuses the buy message path that accpteTask uses for daily
	/// tasks.
	/// </summary>
	public void addMainTask(string id)
	{
		Debug.Log(id);
		_curTaskId = id;
		_curTaskType = 2+string.Empty;
		TaskMsgLogic.Get().sendTaskStoreBuyMsg();
	}
	
	/// <summary>
	/// An id that is not held makes the lookup return null, and reading task._id then throws
	/// NullReferenceException.
	/// </summary>
	public void delMainTask(string id)
	{
		Task task = (Task)_taskMainList[id];
		_curTaskId = task._id;
		_curTaskUniqueId = task._uniqueId;
		_curTaskPos = task._pos;
		_curTaskType = 2+string.Empty;
		TaskMsgLogic.Get().sendTaskDropMsg();
	}
	
	public bool isFinishMainTask(string id)
	{
		Task task = (Task)_taskMainList[id];
		return task.isFinish();
	}
	
	/// <summary>
	/// Reports the new counts to the server whether or not the task completes, and returns the
	/// result of updateProgress.
	/// </summary>
	public bool updateMainTaskProgress(string id, int mnum,int evnum)
	{
		string[] taskData = new string[5];
		bool canFinish = false;
		Task task = (Task)_taskMainList[id];
		_curTaskType = 2+string.Empty;
		taskData[0] = ((Task)task)._uniqueId;
		taskData[1] = ((Task)task)._pos;
		taskData[2] = ((Task)task)._id;
		taskData[3] = mnum+string.Empty;
		taskData[4] = evnum+string.Empty;
		if(((Task)task).updateProgress(mnum, evnum))
		{
			canFinish = true;
		}
		TaskMsgLogic.Get().sendTaskResultMsg(taskData);
		return canFinish;
	}
	
	/// <summary>
	/// The same key scan as isExistCurTask, but over the main list only and for every page.
	/// </summary>
	public bool isInMainList(string id)
	{
		System.Collections.ICollection keys = _taskMainList.Keys;
		IEnumerator keyEnu = keys.GetEnumerator();
		while(keyEnu.MoveNext())
		{
			if(System.Convert.ToString(keyEnu.Current)==id)
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Sends the finish request only for a finished main task; otherwise it does nothing.
	/// </summary>
	public void getMainTaskReward(string id)
	{
		if(isFinishMainTask(id))
		{
			Task task = (Task)_taskMainList[id];
			_curTaskId = task._id;
			_curTaskUniqueId = task._uniqueId;
			_curTaskPos = task._pos;
			_curTaskType = 2+string.Empty;
			TaskMsgLogic.Get().sendTaskFinishMsg();
		}
	}
}
