/*
 * Drives the task screen's NGUI widgets from TaskManager's state. initTaskUIButton must run first:
 * it registers the inspector-assigned widgets in the static _taskObjPool under fixed integer keys
 * 0–24 and copies the three atlases to static fields. Every other method is static and reaches
 * widgets only through those keys. initTaskView clones the list-row template into _taskUIListPool.
 * updateTaskPoolShowPage fills those rows and records each row's task key in _listIndex, and
 * updateCurTaskShow reads that key back through the selected index to show details, reward cards
 * and button states. Update refreshes the countdown label each frame and asks TaskMsgLogic for a
 * refresh time every five seconds.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Instance fields are assigned in the inspector. The static fields are shared by every instance,
/// and apart from the pool, the atlases and _taskCompletedWord this class never assigns them, so
/// they must be set before the methods that read them run.
/// </summary>
public class TaskUIManager : MonoBehaviour
{
	/// <summary>
	/// Update treats this object's active flag as whether the task screen is open, and it is also
	/// registered under pool key 19.
	/// </summary>
	public GameObject _taskCameraObj;
	public GameObject _taskListObj;
	/// <summary>
	/// Each widget field from here down to _curTaskAwardGold is registered under a fixed pool key
	/// in initTaskUIButton; this one is key 0.
	/// </summary>
	public GameObject _curTaskDescribe;
	//当前任务描述
	public GameObject _curTaskProgress;
	//当前任务进度
	public GameObject _curTaskRoleAward;
	//当前角色经验
	public GameObject _curTaskTeamAward;
	//当前队伍经验
	public GameObject _curTaskAwardGold;
	//当前奖励的金钱
	public GameObject _curTaskAwardCard0;
	//当前奖励的卡牌
	public GameObject _curTaskAwardCard1;
	//当前奖励的卡牌
	public GameObject _curTaskAwardCard2;
	//当前奖励的卡牌
	public GameObject _curTaskAwardCard00;
	//当前奖励的卡牌的边框
	public GameObject _curTaskAwardCard01;
	//当前奖励的卡牌的边框
	public GameObject _curTaskAwardCard02;
	//当前奖励的卡牌的边框
	public GameObject _curTaskNumObj;
	//任务数量显示
	public GameObject _buttonTaskAcceptOrDrop;
	//接任务或者放弃任务按钮
	public GameObject _buttonTaskAddSpeed;
	//加速任务按钮
	public GameObject _buttonTaskUpdate;
	//任务刷新按钮
	public GameObject _taskIndexObj;
	//关注界面下边指示地标
	public GameObject _taskTabNomalObj;
	//日常任务
	public GameObject _taskTabGoldObj;
	//金币任务
	public GameObject _taskTabDruckObj;
	//醉酒任务
	public GameObject _taskTodayObj;
	//今日任务次数标示
	public GameObject _taskUpdateTimeObj;
	//刷新时间
	//静态变量国有化
	public static UILabel _allTaskDes;
	/// <summary>
	/// Shown only while the daily pool (type 0) is current; updateTaskNum toggles it.
	/// </summary>
	public static GameObject _accpetNumObj;
	/// <summary>
	/// Inspector atlases that initTaskUIButton copies into the static fields below, because the
	/// static showCard cannot read instance fields.
	/// </summary>
	public UIAtlas _equipAtlas;
	public UIAtlas _itemAtlas;
	public UIAtlas _propAtlas;
	/// <summary>
	/// These stay null until initTaskUIButton runs. showCard uses the prop atlas for items and the
	/// equip atlas for equipment.
	/// </summary>
	public static UIAtlas _equipAtlasStatic;
	public static UIAtlas _itemAtlasStatic;
	public static UIAtlas _propAtlasStatic;
	/// <summary>
	/// Scroll view holding the task rows. resetPos, initTaskView and updateTaskPoolShowPage read
	/// its UIPanel, SpringPanel and UIDraggablePanel components.
	/// </summary>
	public static GameObject _taskClipViewObj;
	//任务滚动列表面板
	public static GameObject _taskMainTaskObj;
	//任务滚动列表主体对象克隆体对象
	public static GameObject _taskMainTaskIndexObj;
	//任务滚动列表部分的标记
	public static GameObject _taskGridObj;
	//显示类型
	public static GameObject _taskCompletedWord;
	//完成的显示
	//静态任务池
	public static Hashtable _taskUIListPool = new Hashtable ();
	//动态任务池
	public static Hashtable _taskObjPool = new Hashtable ();
	//存放索引
	public static int[] _listIndex = new int[100];
	//任务进度显示
	public static string[] _buttonName = new string[] {
			StaticTableData.GetTips (101024.ToString ()),
			//取消任务
			StaticTableData.GetTips (111018.ToString ()),
			//完成任务
			StaticTableData.GetTips (101026.ToString ()),
			//接受任务
			StaticTableData.GetTips (101025.ToString ()),
			StaticTableData.GetTips (111008.ToString ())
		//任务刷新
	};
	//任务完成的侠魂经验显示
	public static int _taskFinishScore;
	//任务完成的魔核
	public static int _taskFinishMoney;
	//任务完成的英雄经验
	public static int _taskFinishHeroExp;
	//任务连成的英雄升级显示
	public static int[] _taskFinishHeroLvUp = new int[3];
	/// <summary>
	/// Quick-finish cost label, pool key 22. updateCurTaskShow null-checks it before writing the
	/// cost; other methods reach it only through the pool.
	/// </summary>
	public static GameObject LQuickFinishValue;
	/// <summary>
	/// Pool key 23, shown and hidden together with the quick-finish label.
	/// </summary>
	public static GameObject SpQuickFinishDiamond;
	/// <summary>
	/// VIP hint label, pool key 24, whose text updateButtonShow builds in layout 1.
	/// </summary>
	public GameObject _taskVIP;
	
	//卡的默认大小为99 × 150
	private static Vector3 _crarScale = new Vector3 (99f, 150f, 1f);
	/// <summary>
	/// Time.time of the last refresh-time request. It starts at 0, so the first request can go out
	/// once Time.time passes 5 seconds.
	/// </summary>
	private float _startTime;
	//任务服务器时间流逝
	
	//初始化界面控件常量索引
	public void initTaskUIButton ()
	{
		// Keys 0–24 are the only way the static methods find these widgets. Keys 12–14 are the
		// card icons and 15–17 their frames, matching slots 0–2 in showCard. Hashtable.Add rejects
		// a key that is already present, so a second call throws on this first Add.
		_taskObjPool.Add (0, _curTaskDescribe);
		//主界面任务描述
		_taskObjPool.Add (1, _curTaskProgress);
		//主界面任务进度
		_taskObjPool.Add (2, _curTaskTeamAward);
		_taskObjPool.Add (3, _buttonTaskAcceptOrDrop);
		//接受任务按钮或者放弃任务按钮
		_taskObjPool.Add (4, _buttonTaskAddSpeed);
		//加速任务按钮
		_taskObjPool.Add (5, _curTaskNumObj);
		//当前任务数量
		_taskObjPool.Add (6, _taskIndexObj);
		//关注界面底部栏
		_taskObjPool.Add (7, _taskTabNomalObj);
		//日常任务切换按钮
		_taskObjPool.Add (8, _taskTabGoldObj);
		//金币任务切换按钮
		_taskObjPool.Add (9, _taskTodayObj);
		//今日剩余次数
		_taskObjPool.Add (10, _buttonTaskUpdate);
		//刷新按钮
		_taskObjPool.Add (11, _taskUpdateTimeObj);
		//刷新时间显示
		_taskObjPool.Add (12, _curTaskAwardCard0);
		_taskObjPool.Add (13, _curTaskAwardCard1);
		_taskObjPool.Add (14, _curTaskAwardCard2);
		_taskObjPool.Add (15, _curTaskAwardCard00);
		_taskObjPool.Add (16, _curTaskAwardCard01);
		_taskObjPool.Add (17, _curTaskAwardCard02);
		_taskObjPool.Add (18, _curTaskAwardGold);
		_taskObjPool.Add (19, _taskCameraObj);
		_taskObjPool.Add (20, _taskTabDruckObj);
		_taskObjPool.Add (21, _curTaskRoleAward);
		_taskObjPool.Add (22, LQuickFinishValue);
		_taskObjPool.Add (23, SpQuickFinishDiamond);
		_taskObjPool.Add (24, _taskVIP);
		// Static copies let showCard, which has no instance, choose an atlas.
		_equipAtlasStatic = _equipAtlas;
		_itemAtlasStatic = _itemAtlas;
		_propAtlasStatic = _propAtlas;
	}

	/// <summary>
	/// Builds num rows from the template _taskMainTaskObj: row 0 reuses the template itself and
	/// rows 1 and up are clones. Row i sits at y = 10 − 65i, so row 3 is at −185. Only row 0 keeps
	/// its MainTaskIndex marker visible. Other methods index rows 0–19, so num is expected to be at
	/// least 20. Nothing happens if the template is null, and a second call throws on the duplicate
	/// key 0.
	/// </summary>
	public static void initTaskView (int num)
	{
		if (_taskMainTaskObj != null) {
			for (int i = 0; i < num; i++) {
				GameObject obj;
				if (i == 0) {
					obj = _taskMainTaskObj;
				} else {
					obj = (GameObject)Instantiate (_taskMainTaskObj);
				}
				// Clones go under the template's parent so they live in the same scroll content as
				// row 0.
				obj.transform.parent = _taskMainTaskObj.transform.parent;
				obj.name = "MainTask" + i;
				obj.transform.localScale = Vector3.one;
				obj.transform.localPosition = new Vector3 (36, i * -65 + 10, 0);
				if (i > 0) {
					obj.transform.FindChild ("MainTaskIndex").gameObject.SetActiveRecursively (false);
				}
				_taskUIListPool.Add (i, obj);
			}
			//重定位面板中心本地坐标
			SpringPanel sp = _taskClipViewObj.GetComponent<SpringPanel> ();
			// Re-enables the scroll view's SpringPanel once the rows are in place.
			sp.enabled = true;
		}
	}

	/// <summary>
	/// Puts the scroll view back at local y 128 and its clip range to centre (35, −125) with size
	/// 400×370. Position and clip range are restored together so the visible window lines up with
	/// the rows again.
	/// </summary>
	public static void resetPos ()
	{
		Vector3 pos = _taskClipViewObj.transform.localPosition;
		pos.y = 128;
		_taskClipViewObj.transform.localPosition = pos;
		UIPanel p = _taskClipViewObj.GetComponent<UIPanel> ();
		Vector4 v = new Vector4 (35, -125, 400, 370);
		p.clipRange = v;
	}

	/// <summary>
	/// Resets rows 0–19 to unselected background sprite 2 and hides their markers, then gives the
	/// row at index selected sprite 3. It needs 20 rows in _taskUIListPool and index in 0–19,
	/// because a missing key casts to null.
	/// </summary>
	public static void selectTaskIndex (int index)
	{
		for (int i = 0; i < 20; i++) {
			((GameObject)_taskUIListPool [i]).transform.FindChild ("MainTaskIndex").gameObject.SetActiveRecursively (false);
			((GameObject)_taskUIListPool [i]).transform.FindChild ("Background").gameObject.GetComponent<UISprite> ().spriteName = TaskConst._buttonSpriteName [2];
		}
		((GameObject)_taskUIListPool [index]).transform.FindChild ("Background").gameObject.SetActiveRecursively (true);
		((GameObject)_taskUIListPool [index]).transform.FindChild ("Background").gameObject.GetComponent<UISprite> ().spriteName = TaskConst._buttonSpriteName [3];
	}

	/// <summary>
	/// Adds and configures a UIGrid on mObj only once. If a grid is already present the call
	/// returns without applying the new parameters. type 0 lays cells out horizontally and limits
	/// the parent's UIDraggablePanel to x; any other value goes vertical and limits it to y. The
	/// parent must carry a UIDraggablePanel.
	/// </summary>
	public static void initClipView (GameObject mObj, int type, int cellWidth, int cellHeight, int maxPerLine, int listSize, bool sort)
	{
		if (mObj.GetComponent<UIGrid> () != null) {
			return;
		}
		mObj.AddComponent<UIGrid> ();
		UIGrid ug = mObj.GetComponent<UIGrid> ();
		ug.cellWidth = cellWidth;
		//每个元素宽
		ug.cellHeight = cellHeight;
		//每个元素高
		ug.maxPerLine = maxPerLine;
		//元素每行最大数量
		ug.hideInactive = false;
		//是否隐藏无效对象
		ug.sorted = sort;
		// Makes the grid lay out its children on its next update.
		ug.repositionNow = true;
		if (type == 0) {
			//横向
			ug.arrangement = UIGrid.Arrangement.Horizontal;
			mObj.transform.parent.gameObject.GetComponent<UIDraggablePanel> ().scale = Vector3.right;
		} else {
			//纵向
			ug.arrangement = UIGrid.Arrangement.Vertical;
			mObj.transform.parent.gameObject.GetComponent<UIDraggablePanel> ().scale = Vector3.up;
		}
	}

	public void initTaskUIPool ()
	{

	}

	//更新按钮类型显示
	public static void updateButtonShow (int type)
	{
		// Layout 0 and layout 1 configure the two button sets; any other type skips the switch but
		// still runs the tab sprite and daily-counter lines after it.
		switch (type) {
		case 0:

			((GameObject)_taskObjPool [7]).SetActiveRecursively (false);
			((GameObject)_taskObjPool [8]).SetActiveRecursively (false);
			((GameObject)_taskObjPool [20]).SetActiveRecursively (true);
			((GameObject)_taskObjPool [3]).SetActiveRecursively (true);
			((GameObject)_taskObjPool [4]).SetActiveRecursively (true);
			((GameObject)_taskObjPool [3]).transform.FindChild ("Label").gameObject.GetComponent<UILabel> ().text = _buttonName [0];
			((GameObject)_taskObjPool [4]).transform.FindChild ("Background").gameObject.GetComponent<UISprite> ().spriteName = TaskConst._buttonSpriteName [1];
			((GameObject)_taskObjPool [10]).SetActiveRecursively (true);
			((GameObject)_taskObjPool [11]).SetActiveRecursively (true);
			((GameObject)_taskObjPool [11]).GetComponent<UILabel> ().text = _buttonName [4] + "  2:20:2";
			((GameObject)_taskObjPool [22]).active = false;
			((GameObject)_taskObjPool [23]).active = false;
			((GameObject)_taskObjPool [24]).active = false;
			break;
		case 1:
			((GameObject)_taskObjPool [8]).transform.localPosition = new Vector3 (-132, 281, 0);
			((GameObject)_taskObjPool [7]).transform.localPosition = new Vector3 (-288, 281, 0);
			((GameObject)_taskObjPool [7]).SetActiveRecursively (true);
			((GameObject)_taskObjPool [8]).SetActiveRecursively (false);
			((GameObject)_taskObjPool [20]).SetActiveRecursively (false);

			// For the gold pool (type 1) the accept and speed-up buttons are hidden.
			if (TaskManager.getInstance()._curTaskPoolType == 1) {
				//金币任务
				((GameObject)_taskObjPool [3]).SetActiveRecursively (false);
				((GameObject)_taskObjPool [4]).SetActiveRecursively (false);
				((GameObject)_taskObjPool [7]).transform.FindChild ("Background").GetComponent<UISprite> ().spriteName = "ButtonDown";
				((GameObject)_taskObjPool [8]).transform.FindChild ("Background").GetComponent<UISprite> ().spriteName = "ButtonUp";
			}
			// The accept button's label is still set to _buttonName[3] when the gold pool has
			// hidden it. Below VIP level 12 the VIP label joins tip strings with the current
			// level, the next level and that next level's TaskNum from the VIP table; for example,
			// level 3 reads VIP row "4". At level 12 or above a single tip is shown instead.
			// [FFFFFF]…[-] are NGUI colour tags.
			GameObject n = ((GameObject)_taskObjPool [3]).transform.FindChild ("Label").gameObject;
			n.GetComponent<UILabel> ().text = _buttonName [3];
			((GameObject)_taskObjPool [4]).transform.FindChild ("Background").gameObject.GetComponent<UISprite> ().spriteName = TaskConst._buttonSpriteName [0];
			((GameObject)_taskObjPool [10]).SetActiveRecursively (false);
			((GameObject)_taskObjPool [11]).SetActiveRecursively (false);

			((GameObject)_taskObjPool [22]).active = true;
			((GameObject)_taskObjPool [23]).active = true;
			//vip字显示
			if (GameData.VIPLevel < 12) {
				((GameObject)_taskObjPool [24]).GetComponent<UILabel> ().text = StaticTableData.GetTips (111029) +
				"[FFFFFF]" + StaticTableData.GetTips (118004) + GameData.VIPLevel + "[-]" +
				StaticTableData.GetTips (111030) +
				"[FFFFFF]" + StaticTableData.GetTips (118004) + (GameData.VIPLevel + 1) + "[-]" +
				StaticTableData.GetTips (111031) +
				"[FFFFFF]" + StaticTableData.Get_VIP_ForKey ((GameData.VIPLevel + 1) + "").Get_StrValue_ForKey ("TaskNum") + "[-]" +
				StaticTableData.GetTips (111032);
			} else {
				((GameObject)_taskObjPool [24]).GetComponent<UILabel> ().text = StaticTableData.GetTips (118010);
			}
			((GameObject)_taskObjPool [24]).active = true;
			// After the switch, every type ends with the daily tab drawn as pressed and the gold
			// tab as released. Key 9 then shows the daily count over GameData.taskMaxOneDay, for
			// example "3/10".
			break;
		}
		((GameObject)_taskObjPool [7]).transform.FindChild ("Background").GetComponent<UISprite> ().spriteName = "ButtonDown";
		((GameObject)_taskObjPool [8]).transform.FindChild ("Background").GetComponent<UISprite> ().spriteName = "ButtonUp";
		((GameObject)_taskObjPool [9]).GetComponent<UILabel> ().text = TaskManager.getInstance ()._haveNormalTaskNum + "/" + GameData.taskMaxOneDay;
	}

	/// <summary>
	/// For the daily pool (type 0) it shows the accepted count against a fixed 5 and the daily
	/// count against GameData.taskMaxOneDay. For any other pool it hides both counters and disables
	/// _allTaskDes, though the label texts are still written: the gold tip and gold count over 5.
	/// _accpetNumObj and _allTaskDes must be set beforehand.
	/// </summary>
	public static void updateTaskNum ()
	{
		if (TaskManager.getInstance ()._curTaskPoolType == 0) {
			((GameObject)_taskObjPool [5]).active = true;
			_accpetNumObj.active = true;
			((GameObject)_taskObjPool [5]).GetComponent<UILabel> ().text = TaskManager.getInstance ()._acceptedTaskNum + "/5";
		} else {
			_accpetNumObj.active = false;
			((GameObject)_taskObjPool [5]).active = false;
		}

		if (TaskManager.getInstance ()._curTaskPoolType == 0) {
			_allTaskDes.enabled = true;
			((GameObject)_taskObjPool [9]).active = true;
			//日常任务次数标识
			_allTaskDes.text = StaticTableData.GetTips (111019.ToString ());
			((GameObject)_taskObjPool [9]).GetComponent<UILabel> ().text = TaskManager.getInstance ()._haveNormalTaskNum + "/" + GameData.taskMaxOneDay;
		} else {
			_allTaskDes.enabled = false;
			((GameObject)_taskObjPool [9]).active = false;
			//金币任务次数标识
			_allTaskDes.text = StaticTableData.GetTips (111020.ToString ());
			((GameObject)_taskObjPool [9]).GetComponent<UILabel> ().text = TaskManager.getInstance ()._haveGoldTaskNum + "/5";
		}
	}

	//更新任务池状态
	public static void updateTaskPoolState (int index, int key)
	{
		//刷新关注页面
		Task task = (Task)TaskManager.getInstance()._curTaskPool[key + string.Empty];
		// Pool keys are strings, so the int key is turned into text for both lookups. The row gets
		// sprite 3 if isExistCurTask reports the key and sprite 2 otherwise, and the row is then
		// activated.
		if (TaskManager.getInstance().isExistCurTask(key + string.Empty))
		{
			//已经存在的任务
			((GameObject)_taskUIListPool[index]).transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = TaskConst._buttonSpriteName[3];
		}
		else
		{
			((GameObject)_taskUIListPool[index]).transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = TaskConst._buttonSpriteName[2];
		}
		((GameObject)_taskUIListPool[index]).SetActiveRecursively(true);
		GameObject obj = ((GameObject)_taskUIListPool[index]).transform.FindChild("Label").gameObject;
		UILabel la = obj.GetComponent<UILabel>();
		la.text = task._name;
		//难度星级显示
		for (int i = 0; i < 5; i++)
		{
			// Stars 0–4: the first _hardStar are scaled to 38 and shown, and the rest are hidden
			// and scaled to zero. For example, _hardStar 3 shows star0–star2. Each row needs
			// children star0 to star4.
			GameObject starObj = ((GameObject)_taskUIListPool[index]).transform.FindChild("star" + i).gameObject;
			if (i < task._hardStar)
			{
				starObj.transform.localScale = Vector3.one * 38;
				starObj.SetActiveRecursively(true);
			}
			else
			{
				starObj.SetActiveRecursively(false);
				starObj.transform.localScale = Vector3.zero;
			}
		}
		//是否完成
		_taskCompletedWord = ((GameObject)_taskUIListPool[index]).transform.FindChild("SpCompleted").gameObject;
		if (_taskCompletedWord != null)
		{
			_taskCompletedWord.GetComponent<UISprite>().spriteName = "Completed";
		}
		// A finished task shows the completed stamp at 73×51; an unfinished one hides it and
		// zeroes its scale.
		if (task.isFinish())
		{
			_taskCompletedWord.transform.localScale = new Vector3(73, 51, 1);
			_taskCompletedWord.active = true;
		}
		else
		{
			_taskCompletedWord.transform.localScale = Vector3.zero;
			_taskCompletedWord.active = false;
		}
		// Records which task key this row shows. updateCurTaskShow looks up the selected task
		// through this array, and -1 marks an empty row.
		_listIndex[index] = key;
	}
	
	//更新任务界面显示内容
	public static void updateTaskPoolShowPage ()
	{
		((GameObject)_taskObjPool[10]).transform.FindChild("cardNum").gameObject.GetComponent<UILabel>().text = Bag.GetBagInstance().getCurPropNum(1104000006.ToString()).ToString();

		// Walks _curTaskPool's keys in Hashtable enumeration order, which is not insertion order.
		// It fills rows from 0 with only those tasks that isExistCurTask does not report, so a
		// task's row follows that order rather than a fixed slot.
		System.Collections.ICollection keys = TaskManager.getInstance()._curTaskPool.Keys;
		int index = 0;
		//刷新界面是筛选出已经存在的任务重新刷新而不是取位置
		foreach (string key in keys)
		{
			Task temp = (Task)TaskManager.getInstance()._curTaskPool[key];
			if (TaskManager.getInstance().isExistCurTask(key))
			{
				continue;
			}
			else
			{
				// Keys are converted with Convert.ToInt32, so every key in the pool must be
				// numeric text.
				updateTaskPoolState(index, System.Convert.ToInt32(key));
				index++;
			}
		}
		// The highlight is applied after filling, so the selected row's sprite 3 overrides the
		// sprite just set for it.
		selectTaskIndex(TaskManager.getInstance()._curTaskPoolIndex);
		// On page type 0 the accept button is re-shown only when at least one row was filled.
		if (TaskManager.getInstance()._curTaskPageType == 0)
		{
			if (index > 0)
			{
				((GameObject)_taskObjPool[3]).SetActiveRecursively(true);
			}
		}
		// Unused rows up to 19 get -1 in _listIndex and are hidden. This assumes at most 20 tasks
		// pass the filter, matching the 20 rows.
		for (int i = index; i < 20; i++)
		{
			_listIndex[i] = -1;
			((GameObject)_taskUIListPool[i]).SetActiveRecursively(false);
		}
		// Six or more rows allow vertical dragging; fewer lock the scroll view by zeroing its drag
		// scale.
		if (index >= 6)
		{
			_taskClipViewObj.GetComponent<UIDraggablePanel>().scale = Vector3.up;
		}
		else
		{
			_taskClipViewObj.GetComponent<UIDraggablePanel>().scale = Vector3.zero;
		}
	}

//更新当前选中任务的信息显示界面
	public static void updateCurTaskShow ()
	{
		// The selected row's key comes from _listIndex[_curTaskPoolIndex]. An empty row holds -1,
		// so the lookup uses "-1"; a Hashtable indexer returns null for a missing key, which sends
		// control to the else branch that blanks the panel.
		Task curTask = (Task)TaskManager.getInstance ()._curTaskPool [_listIndex [TaskManager.getInstance ()._curTaskPoolIndex] + string.Empty];
		if (curTask != null) {
			UILabel la;
			UILabel la02;
			UILabel la04;
			UILabel la05;
			la = ((GameObject)_taskObjPool [0]).GetComponent<UILabel> ();
			la.text = curTask._describe;
			la02 = ((GameObject)_taskObjPool [2]).GetComponent<UILabel> ();
			la02.text = curTask._awardTeamExp.ToString ();
			la04 = ((GameObject)_taskObjPool [21]).GetComponent<UILabel> ();
			la04.text = curTask._awardHeroExp.ToString ();
			la05 = ((GameObject)_taskObjPool [18]).GetComponent<UILabel> ();
			la05.text = curTask._awardGold.ToString ();


			la = ((GameObject)_taskObjPool [1]).GetComponent<UILabel> ();
			// Progress has one line per non-zero aim, each as track, three spaces and
			// progress/target, with two lines joined by "\n" when both aims are set. If both aims
			// are 0 the masterAim branch runs and only the event line is shown.
			if (curTask._masterAim != 0 && curTask._eventAim != 0) {
				la.text = curTask._masterAimTrack + "   " + curTask._masterAimProgress.ToString () + "/" + curTask._masterAimNum.ToString () + "\n" +
				curTask._eventAimTrack + "   " + curTask._eventAimProgress.ToString () + "/" + curTask._eventAimNum.ToString ();
			} else if (curTask._masterAim == 0) {
				la.text = curTask._eventAimTrack + "   " + curTask._eventAimProgress.ToString () + "/" + curTask._eventAimNum.ToString ();
			} else if (curTask._eventAim == 0) {
				la.text = curTask._masterAimTrack + "   " + curTask._masterAimProgress.ToString () + "/" + curTask._masterAimNum.ToString ();
			}

			//快速完成任务需要的魔核
			if (LQuickFinishValue != null) {
				LQuickFinishValue.GetComponent<UILabel>().text = StaticTableData.GetTips(111028) + "[FFFFFF]" + curTask._goldConvertTask + "[-]";
			}
			// Cards are drawn first. Then the list is rebuilt, which also reapplies the selection
			// highlight.
			getTaskRewardShow (curTask);
			updateTaskPoolShowPage ();
		} else {
			UILabel la;
			UILabel la02;
			UILabel la04;
			UILabel la05;
			la = ((GameObject)_taskObjPool [0]).GetComponent<UILabel> ();
			la.text = string.Empty;
			la02 = ((GameObject)_taskObjPool [2]).GetComponent<UILabel> ();
			la02.text = string.Empty;
			la04 = ((GameObject)_taskObjPool [21]).GetComponent<UILabel> ();
			la04.text = string.Empty;
			la05 = ((GameObject)_taskObjPool [18]).GetComponent<UILabel> ();
			la05.text = string.Empty;
			((GameObject)_taskObjPool [12]).active = false;
			((GameObject)_taskObjPool [13]).active = false;
			((GameObject)_taskObjPool [14]).active = false;
			((GameObject)_taskObjPool [15]).active = false;
			((GameObject)_taskObjPool [16]).active = false;
			((GameObject)_taskObjPool [17]).active = false;
			la = ((GameObject)_taskObjPool [1]).GetComponent<UILabel> ();
			la.text = string.Empty;
			//快速完成任务需要的魔核
			((GameObject)_taskObjPool [22]).active = false;
			((GameObject)_taskObjPool [23]).active = false;
		}
		// Button layout depends on the page type: 0 is the follow page and 1 the task detail page;
		// other values leave the buttons unchanged.
		switch (TaskManager.getInstance()._curTaskPageType)
		{
		// The centred accept button is disabled with sprite 1 when the selected key is already a
		// current task, and clickable with sprite 0 otherwise. The speed-up button is hidden and
		// its collider disabled.
		case 0:
			//界面关注页面
			if (TaskManager.getInstance().isExistCurTask(_listIndex[TaskManager.getInstance()._curTaskPoolIndex] + string.Empty))
			{
				((GameObject)_taskObjPool[3]).GetComponent<BoxCollider>().enabled = false;
				((GameObject)_taskObjPool[3]).transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = TaskConst._buttonSpriteName[1];
			}
			else
			{
				((GameObject)_taskObjPool[3]).GetComponent<BoxCollider>().enabled = true;
				((GameObject)_taskObjPool[3]).transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = TaskConst._buttonSpriteName[0];
			}
			((GameObject)_taskObjPool[4]).SetActiveRecursively(false);
			((GameObject)_taskObjPool[4]).GetComponent<BoxCollider>().enabled = false;
			//按钮居中显示
			((GameObject)_taskObjPool[3]).transform.localPosition = new Vector3(320, -272, 0);
			break;
		// The button moves left to x 163. The gold pool hides both buttons and draws the gold tab
		// as pressed; other pools show both buttons and draw the daily tab as pressed.
		case 1:
			//界面任务二级界面
			((GameObject)_taskObjPool[3]).transform.localPosition = new Vector3(163, -272, 0);
			if (TaskManager.getInstance()._curTaskPoolType == 1)
			{
				//金币任务
				((GameObject)_taskObjPool[3]).SetActiveRecursively(false);
				((GameObject)_taskObjPool[4]).SetActiveRecursively(false);
				((GameObject)_taskObjPool[7]).transform.FindChild("Background").GetComponent<UISprite>().spriteName = "ButtonUp";
				((GameObject)_taskObjPool[8]).transform.FindChild("Background").GetComponent<UISprite>().spriteName = "ButtonDown";
			}
			else
			{
				((GameObject)_taskObjPool[3]).SetActiveRecursively(true);
				((GameObject)_taskObjPool[4]).SetActiveRecursively(true);
				((GameObject)_taskObjPool[8]).transform.FindChild("Background").GetComponent<UISprite>().spriteName = "ButtonUp";
				((GameObject)_taskObjPool[7]).transform.FindChild("Background").GetComponent<UISprite>().spriteName = "ButtonDown";
			}
			// With an empty pool both buttons are disabled, the cards and reward texts are
			// cleared, and the case ends before the finish check.
			if (TaskManager.getInstance()._curTaskPool.Count <= 0)
			{
				//取消按钮
				((GameObject)_taskObjPool[4]).GetComponent<BoxCollider>().enabled = false;
				((GameObject)_taskObjPool[4]).transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = TaskConst._buttonSpriteName[1];
				//完成按钮
				((GameObject)_taskObjPool[3]).GetComponent<BoxCollider>().enabled = false;
				((GameObject)_taskObjPool[3]).transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = TaskConst._buttonSpriteName[1];
				//清除成功显示的卡牌和奖励
				clearCard();
				break;
			}
			// When isFinishTask is true, button 4 stays enabled with label _buttonName[1] and
			// button 3 is disabled. Otherwise both are enabled and button 4 reads _buttonName[2].
			// The same result is passed to changeDelegateState.
			if (TaskManager.getInstance().isFinishTask())
			{
				//取消按钮
				((GameObject)_taskObjPool[4]).GetComponent<BoxCollider>().enabled = true;
				((GameObject)_taskObjPool[4]).transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = TaskConst._buttonSpriteName[0];
				//完成按钮
				((GameObject)_taskObjPool[3]).GetComponent<BoxCollider>().enabled = false;
				((GameObject)_taskObjPool[3]).transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = TaskConst._buttonSpriteName[1];
				((GameObject)_taskObjPool[4]).transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = _buttonName[1];
				TaskManager.getInstance().changeDelegateState(true);
			}
			else
			{
				//取消按钮
				((GameObject)_taskObjPool[4]).GetComponent<BoxCollider>().enabled = true;
				((GameObject)_taskObjPool[4]).transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = TaskConst._buttonSpriteName[0];
				//完成按钮
				((GameObject)_taskObjPool[3]).GetComponent<BoxCollider>().enabled = true;
				((GameObject)_taskObjPool[3]).transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = TaskConst._buttonSpriteName[0];
				//放弃任务
				((GameObject)_taskObjPool[4]).transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = _buttonName[2];
				TaskManager.getInstance().changeDelegateState(false);
			}
			break;
		}
	}

//物品获得奖励显示
	public static void getTaskRewardShow (Task task)
	{
		// Hides all three card slots and their frames and resets the icon scale to 99×150. It then
		// fills slots left to right with each non-zero reward id, so if only the second and third
		// rewards are set they occupy slots 0 and 1.
		int index = 0;
		((GameObject)_taskObjPool [12]).active = false;
		((GameObject)_taskObjPool [13]).active = false;
		((GameObject)_taskObjPool [14]).active = false;
		((GameObject)_taskObjPool [15]).active = false;
		((GameObject)_taskObjPool [16]).active = false;
		((GameObject)_taskObjPool [17]).active = false;
		((GameObject)_taskObjPool [12]).transform.localScale = _crarScale;
		((GameObject)_taskObjPool [13]).transform.localScale = _crarScale;
		((GameObject)_taskObjPool [14]).transform.localScale = _crarScale;

		if (task._awardCardOne != 0) 
		{
			showCard (task._awardCardOne, index, 0);
			index++;
		}
		if (task._awardCardTwo != 0)
		{
			showCard(task._awardCardTwo, index, 0);
			index++;
		}
		if (task._awardCardThree != 0)
		{
			showCard(task._awardCardThree, index, 1);
			index++;
		}
	}

	/// <summary>
	/// Hides keys 12–17 (cards and frames) and blanks the team-exp, gold, description and progress
	/// labels. The hero-exp label at key 21 keeps its text.
	/// </summary>
	public static void clearCard ()
	{
		for (int i=12; i<18; i++) {
			((GameObject)_taskObjPool [i]).active = false;
		}
		UILabel la = ((GameObject)_taskObjPool [2]).GetComponent<UILabel> ();
		la.text = string.Empty;
		UILabel la02 = ((GameObject)_taskObjPool [18]).GetComponent<UILabel> ();
		la02.text = string.Empty;
		UILabel la03 = ((GameObject)_taskObjPool [0]).GetComponent<UILabel> ();
		la03.text = string.Empty;
		UILabel la04 = ((GameObject)_taskObjPool [1]).GetComponent<UILabel> ();
		la04.text = string.Empty;
	}

	//卡片显示方法
	public static void showCard (int rewardId, int index, int type)
	{
		// index picks slot 0–2 (icon keys 12–14, frame keys 15–17), and any other index changes
		// nothing. Items get the prop atlas and their table ImageID at 65×105 with the frame
		// hidden. Equipment gets the equip atlas and a name made by appending its Quality value to
		// a fixed prefix, and its frame shows the equipment's ImageID. Other stuff types leave the
		// slot visible with its previous sprite.
		float w, h;
		UISprite sprite = null;
		StuffType st = GameData.GetStuffType (rewardId + "");
		switch (index) {
		case 0:
			sprite = ((GameObject)_taskObjPool [12]).GetComponent<UISprite> ();
			((GameObject)_taskObjPool [12]).active = true;
			if (st == StuffType.Item) {
				sprite.atlas = _propAtlasStatic;
				string itemSpriteName = StaticTableData.Get_Item_ForKey (rewardId + "").Get_StrValue_ForKey ("ImageID");
				sprite.spriteName = itemSpriteName;
				sprite.transform.localScale = new Vector3 (65, 105, 0);
				//物品底层设置
				((GameObject)_taskObjPool [15]).active = false;
			} else if (st == StuffType.Equip) {
				sprite.atlas = _equipAtlasStatic;
				string quality = StaticTableData.Get_EquipData_ForKey (rewardId + "").Get_StrValue_ForKey ("Quality");
				sprite.spriteName = "110029100" + quality;
				//底框显示
				((GameObject)_taskObjPool [15]).active = true;
				((GameObject)_taskObjPool [15]).GetComponent<UISprite> ().spriteName = StaticTableData.Get_EquipData_ForKey (rewardId + "").Get_StrValue_ForKey ("ImageID");
				// The frame is scaled to the inner rect of its atlas sprite, so it draws at that
				// sprite's own size.
				w = ((GameObject)_taskObjPool [15]).GetComponent<UISprite> ().sprite.inner.width;
				h = ((GameObject)_taskObjPool [15]).GetComponent<UISprite> ().sprite.inner.height;
				((GameObject)_taskObjPool [15]).transform.localScale = new Vector3 (w, h, 0);
			}
			break;
		case 1:
			sprite = ((GameObject)_taskObjPool [13]).GetComponent<UISprite> ();
			((GameObject)_taskObjPool [13]).active = true;
			if (st == StuffType.Item) {
				sprite.atlas = _propAtlasStatic;
				string itemSpriteName = StaticTableData.Get_Item_ForKey (rewardId + "").Get_StrValue_ForKey ("ImageID");
				sprite.spriteName = itemSpriteName;
				sprite.transform.localScale = new Vector3 (65, 105, 0);
				((GameObject)_taskObjPool [16]).active = false;
			} else if (st == StuffType.Equip) {
				sprite.atlas = _equipAtlasStatic;
				string quality = StaticTableData.Get_EquipData_ForKey (rewardId + "").Get_StrValue_ForKey ("Quality");
				sprite.spriteName = "110029100" + quality;
				//底框显示
				((GameObject)_taskObjPool [16]).active = true;
				((GameObject)_taskObjPool [16]).GetComponent<UISprite> ().spriteName = StaticTableData.Get_EquipData_ForKey (rewardId + "").Get_StrValue_ForKey ("ImageID");
				w = ((GameObject)_taskObjPool [16]).GetComponent<UISprite> ().sprite.inner.width;
				h = ((GameObject)_taskObjPool [16]).GetComponent<UISprite> ().sprite.inner.height;
				((GameObject)_taskObjPool [16]).transform.localScale = new Vector3 (w, h, 0);
			}
			break;
		case 2:
			sprite = ((GameObject)_taskObjPool [14]).GetComponent<UISprite> ();
			((GameObject)_taskObjPool [14]).active = true;
			if (st == StuffType.Item) {
				sprite.atlas = _propAtlasStatic;
				string itemSpriteName = StaticTableData.Get_Item_ForKey (rewardId + "").Get_StrValue_ForKey ("ImageID");
				sprite.spriteName = itemSpriteName;
				sprite.transform.localScale = new Vector3 (65, 105, 0);
				((GameObject)_taskObjPool [17]).active = false;
			} else if (st == StuffType.Equip) {
				sprite.atlas = _equipAtlasStatic;
				string quality = StaticTableData.Get_EquipData_ForKey (rewardId + "").Get_StrValue_ForKey ("Quality");
				sprite.spriteName = "110029100" + quality;
				//底框显示
				((GameObject)_taskObjPool [17]).active = true;
				((GameObject)_taskObjPool [17]).GetComponent<UISprite> ().spriteName = StaticTableData.Get_EquipData_ForKey (rewardId + "").Get_StrValue_ForKey ("ImageID");
				w = ((GameObject)_taskObjPool [17]).GetComponent<UISprite> ().sprite.inner.width;
				h = ((GameObject)_taskObjPool [17]).GetComponent<UISprite> ().sprite.inner.height;
				((GameObject)_taskObjPool [17]).transform.localScale = new Vector3 (w, h, 0);
			}
			break;
		}
	}

	//生物逻辑状态方法
	void Update ()
	{
		//任务界面没有启动 不运行
		if (_taskCameraObj != null && !_taskCameraObj.active) {
			// Skipped while the task camera object exists but is inactive; a null camera object
			// lets the method run.
			return;
		}
		// The count check keeps this from running before initTaskUIButton has filled the pool. Key
		// 11 then shows getTaskTime on every frame.
		if (_taskObjPool.Count > 0) {
			((GameObject)_taskObjPool [11]).GetComponent<UILabel> ().text = TaskManager.getInstance ().getTaskTime ();
		}
		// Every 5 seconds of Time.time the timer restarts, and a refresh-time request is sent only
		// while TaskMsgLogic._isRecSuccess is true. If it is false, that tick is skipped rather
		// than retried.
		if (Time.time - _startTime > 5f)
		{
			//每5秒发送一次刷新时间
			_startTime = Time.time;
			if (TaskMsgLogic._isRecSuccess)
			{
				TaskMsgLogic.Get().sendTaskRefreshTimeMsg();
			}
		}
	}
}
