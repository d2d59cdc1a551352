/*
 * Tests the game end to end through the Host and Boot harness: they boot to the world map, press
 * scene objects by path, wait on game state with Boot.Until, and compare labels with static table
 * text. Listen replaces the server log callback so that every line prefixed "<- " is stored in the
 * shared heard list. Heard filters that list by message id so tests can assert the exact JSON sent
 * and count requests. Each flow test first calls ToQuietMap, or Listen before Boot.ToWorldMap,
 * which also empties that record. The last two tests call the reply splitter and the gift day
 * setter directly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Tasks, missions, activities, the daily gift and offline experience, from the world map.
public class TasksTests
{
	/// <summary>
	/// Root scene path of the task panel; every task widget path below is this prefix plus a child
	/// path.
	/// </summary>
	const string Task = "UI TASK/Camera/Anchor/Panel/";

	/// <summary>
	/// Yields "" when no object is found at the path, so waits on Text(...) != "" treat a missing
	/// label and an empty one alike; a found object must carry a UILabel.
	/// </summary>
	static string Text(string path) { GameObject g = Host.Lookup(path); return g == null ? "" : g.GetComponent<UILabel>().text; }
	/// <summary>
	/// The shared tip dialog's label, read to tell which confirmation or refusal text came up.
	/// </summary>
	static string Tip() { return Text("UI Tip/Camera/Anchor/Panel/Tip"); }

	/// <summary>
	/// Record of lines taken from the server log; every read and write locks the list.
	/// </summary>
	static readonly List<string> heard = new List<string>();

	// The messages of that id the server heard.
	static List<string> Heard(int id)
	{
		// The comma after the id keeps ids apart: Heard(5) does not match "{\"_msg_id\":53,...}"
		// because "3" follows the "5". The equality case catches a message with no other fields.
		// FindAll returns a new list, so callers count and index it outside the lock.
		lock (heard) return heard.FindAll(m => m.StartsWith("{\"_msg_id\":" + id + ",") || m == "{\"_msg_id\":" + id + "}");
	}

	static void Click()
	{
		// Holds the mouse down for exactly one frame, then releases it; used to dismiss script
		// message boxes.
		Engine.MouseDown = true;
		Host.Frames(1);
		Engine.MouseDown = false;
	}

	// The world map with nothing open: the world script played through.
	static string ToQuietMap()
	{
		// The hook goes in before booting, so messages sent during login and the world script are
		// recorded too; the account name from the boot is passed back for relogging.
		Listen();
		return Boot.ToQuietMap();
	}

	static void Listen()
	{
		Boot.Start();
		// Keeps only lines starting with "<- " and strips that three-character prefix. Clearing
		// after the hook is set drops anything left from an earlier test.
		Boot.Server.Log = l => { if (l.StartsWith("<- ")) lock (heard) heard.Add(l.Substring(3)); };
		lock (heard) heard.Clear();
	}

	/// <summary>
	/// Path of the i-th grid row, e.g. Row(2) is Task + "Clipped0/UIGrid/MainTask2".
	/// </summary>
	static string Row(int i) { return Task + "Clipped0/UIGrid/MainTask" + i; }

	/// <summary>
	/// Row i maps through TaskUIManager._listIndex to a pool key, the index turned into a string,
	/// so row order follows _listIndex and not the pool's own order.
	/// </summary>
	static Task RowTask(int i) { return (Task)TaskManager.getInstance()._curTaskPool[TaskUIManager._listIndex[i] + ""]; }

	static TableData Table(string id) { return StaticTableData.getTaskTable(id); }

	// Selects the first daily row and accepts its task (a task taken leaves the rows).
	static int AcceptDaily()
	{
		// Walks up from row 0 to the first task whose _type is "1"; a daily task must be listed.
		// The index found is returned for RowTask.
		int row = 0;
		while (RowTask(row)._type != "1") row++;
		Host.Press(Row(row));
		Host.Press(Task + "ButtonAccOrDelTask");
		return row;
	}

	static void OpenTavern(int n)
	{
		Host.Click("MapBig/Tavern" + n);
		// Waiting on the store id and _isRecSuccess as well as the open UI makes sure the pool for
		// tavern n has arrived before rows are read.
		Boot.Until(() => GameManager.GetUI() == UiType.Task && TaskManager.getInstance()._curStoreId == n && TaskMsgLogic._isRecSuccess);
	}

	// The held tasks, from the world map's task button.
	static void OpenHeld()
	{
		// The tavern panel has to close and the world script go idle before the world task button
		// is pressed; page type 1 and no waiting spinner mark the held list as loaded.
		if (GameManager.GetUI() == UiType.Task) Host.Press(Task + "TavernClose");
		Boot.Until(() => GameManager.GetUI() == UiType.None && !GameScript.IsActive());
		Host.Press("ButtonWorld Task");
		Boot.Until(() => GameManager.GetUI() == UiType.Task && TaskManager.getInstance()._curTaskPageType == 1 && !Waitting.isWaitting());
	}

	/// <summary>
	/// Checks the tavern's six daily rows against the task table, then the limit of five tasks a
	/// day, which counts tasks finished today together with tasks held.
	/// </summary>
	[Fact]
	public void TavernListsItsPoolAndAcceptsTasksUpToTheDaysLimit()
	{
		ToQuietMap();
		OpenTavern(1);
		int count = TaskManager.getInstance()._normalTaskPool.Count;
		Assert.Equal(6, count);   // the daily tasks alone: the main list's tab is hidden
		for (int i = 0; i < count; i++)
		{
			Assert.Equal("1", RowTask(i)._type);
			TableData data = Table(TaskUIManager._listIndex[i].ToString());
			// Exactly Rating stars out of five show: with Rating 3, star0 to star2 are shown and
			// star3 and star4 are hidden.
			Assert.Equal(data.Get_StrValue_ForKey("Name"), Text(Row(i) + "/Label"));
			int stars = Convert.ToInt32(data.Get_StrValue_ForKey("Rating"));
			for (int s = 0; s < 5; s++) Assert.Equal(s < stars, Boot.Shown(Row(i) + "/star" + s));
		}
		// No row exists beyond the pool's count.
		Assert.False(Boot.Shown(Row(count)));
		TableData first = Table(TaskUIManager._listIndex[0].ToString());
		// The detail panel shows the first row without a selection; progress reads EventTrack,
		// three spaces, then "0/" and EventAmount.
		Assert.Equal(first.Get_StrValue_ForKey("Description"), Text(Task + "Value/strdescribe"));
		Assert.Equal(first.Get_StrValue_ForKey("TeamExp"), Text(Task + "Value/stradward"));
		Assert.Equal(first.Get_StrValue_ForKey("Gold"), Text(Task + "Value/stradwardGold"));
		Assert.Equal(first.Get_StrValue_ForKey("EventTrack") + "   0/" + first.Get_StrValue_ForKey("EventAmount"), Text(Task + "Value/strprogress"));
		Assert.Equal("0/5", Text(Task + "Value/taskNum"));
		Assert.Equal("0/5", Text(Task + "Value/todayTask"));

		AcceptDaily();
		// The counter only moves once the server acknowledges, so the label check waits on it.
		Boot.Until(() => TaskManager.getInstance()._acceptedTaskNum == 1);
		Assert.Equal("1/5", Text(Task + "Value/taskNum"));

		// One task done today (finished at once, for diamonds), then the tavern's other tasks up to the day's limit of 5.
		OpenHeld();
		// On the held page this button finishes the selected task at once, which leaves one task
		// done today and none held.
		Host.Press(Task + "ButtonAddTask");
		Boot.Until(() => TaskManager.getInstance()._haveNormalTaskNum == 1 && TaskManager.getInstance()._taskNormalList.Count == 0);
		Host.Press(Task + "TavernClose");
		Boot.Until(() => GameManager.GetUI() == UiType.None && !GameScript.IsActive());
		OpenTavern(1);
		// The "today" counter counts finished tasks: 1/5 after the quick finish.
		Assert.Equal("1/5", Text(Task + "Value/todayTask"));
		for (int n = 1; n <= 4; n++)
		{
			AcceptDaily();
			Boot.Until(() => TaskManager.getInstance()._acceptedTaskNum == n);
		}
		// Snapshot of the accept requests (id 49) sent so far, for checking that the refused
		// accept sends none.
		int asked = Heard(49).Count;
		// One finished plus four held reaches the limit of five, so this sixth accept shows tip
		// 111011, sends nothing, and leaves four held.
		AcceptDaily();
		Assert.Equal(StaticTableData.GetTips("111011"), Tip());
		Host.Frames(10);
		Assert.Equal(asked, Heard(49).Count);
		Assert.Equal(4, TaskManager.getInstance()._acceptedTaskNum);
		Assert.Equal("4/5", Text(Task + "Value/taskNum"));
	}

	/// <summary>
	/// Accepts three tasks, then on the held page drops one after a confirmation, finishes one at
	/// once for 40 diamonds, and is refused on the last for want of diamonds.
	/// </summary>
	[Fact]
	public void HeldTasksAreDroppedFinishedAtOnceAndRewarded()
	{
		ToQuietMap();
		OpenTavern(1);
		for (int n = 1; n <= 3; n++)
		{
			AcceptDaily();
			Boot.Until(() => TaskManager.getInstance()._acceptedTaskNum == n);
		}
		OpenHeld();
		Assert.Equal(3, TaskManager.getInstance()._taskNormalList.Count);
		for (int i = 0; i < 3; i++) Assert.Equal(RowTask(i)._name, Text(Row(i) + "/Label"));
		Assert.Equal(StaticTableData.GetTips("101025"), Text(Task + "ButtonAccOrDelTask/Label"));
		Assert.Equal(StaticTableData.GetTips("101026"), Text(Task + "ButtonAddTask/Label"));
		// The quick-finish cost is appended in NGUI colour markup, [FFFFFF]40[-].
		Assert.Equal(StaticTableData.GetTips("111028") + "[FFFFFF]40[-]", Text(Task + "Value/LQuickFinishValue"));

		// Drop the second one, after the confirmation.
		Host.Press(Row(1));
		// The id is read while the row is still listed, for checking below that it left the held
		// list.
		string dropped = RowTask(1)._id;
		Host.Press(Task + "ButtonAccOrDelTask");
		// Dropping first asks for confirmation with tip 111010; only the ensure button sends it.
		Assert.Equal(StaticTableData.GetTips("111010"), Tip());
		Host.Press("UI Tip/Camera/Anchor/Panel/TButtonEnsure");
		Boot.Until(() => TaskManager.getInstance()._taskNormalList.Count == 2);
		Assert.False(TaskManager.getInstance()._taskNormalList.ContainsKey(dropped));
		Assert.Equal("2/5", Text(Task + "Value/taskNum"));

		// Finish the first at once for diamonds; its reward shows on the task-finish screen.
		Host.Press(Row(0));
		Task done = RowTask(0);
		// Balances taken before the finish, so the changes can be checked as exact differences.
		int diamonds = Bag.GetBagInstance().Get_int_Diamond(), money = Bag.GetBagInstance().Get_int_Money();
		Host.Press(Task + "ButtonAddTask");
		// The wait ends once the gold award lands; diamonds then must have fallen by the 40 shown
		// on the cost label.
		Boot.Until(() => TaskManager.getInstance()._haveNormalTaskNum == 1 && TaskManager.getInstance()._taskNormalList.Count == 1
			&& Bag.GetBagInstance().Get_int_Money() == money + done._awardGold);
		Assert.Equal(diamonds - 40, Bag.GetBagInstance().Get_int_Diamond());
		const string finish = "UITaskFinish/TaskFinishCamera/Anchor/Panel/";
		Assert.True(Boot.Shown("UITaskFinish/TaskFinishCamera"));
		Assert.Equal(done._awardTeamExp.ToString(), Text(finish + "TaskFinishScoreInfo/LTaskFinishScore"));
		Assert.Equal(done._awardGold.ToString(), Text(finish + "TaskFinishScoreInfo/LTaskFinishGold"));
		Assert.Equal(HeroTeam.Get().RoleTeam[0].Get_string_Name(), Text(finish + "TaskFinishRoleInfo_0/LTaskFinishRoleName"));
		Assert.Equal(done._awardHeroExp.ToString(), Text(finish + "TaskFinishRoleInfo_0/LTaskFinishRoleExpNum"));
		// The first equipment slot shows only when the task awards a card (_awardCardOne not 0).
		Assert.Equal(done._awardCardOne != 0, Boot.Shown(finish + "TaskFinishEquip_0"));
		Host.Press(finish + "BtnCloseTaskFinish");
		Assert.False(Boot.Shown("UITaskFinish/TaskFinishCamera"));

		// The last one: too few diamonds left to finish it at once.
		Host.Press(Row(0));
		// Precondition of this case: diamonds left are below the task's _goldConvertTask.
		Assert.True(Bag.GetBagInstance().Get_int_Diamond() < RowTask(0)._goldConvertTask);
		Host.Press(Task + "ButtonAddTask");
		// Too few diamonds bring up tip 110011; cancelling it must leave the task unfinished and
		// still held.
		Assert.Equal(StaticTableData.GetTips("110011"), Tip());
		Host.Press("UI Tip/Camera/Anchor/Panel/TButtonCancel");
		Host.Frames(10);
		Assert.False(RowTask(0).isFinish());
		Assert.Equal(1, TaskManager.getInstance()._taskNormalList.Count);
	}

	/// <summary>
	/// Checks the pool's request and countdown, the diamond refresh that replaces the pool, and the
	/// spend reward that refresh counts toward.
	/// </summary>
	[Fact]
	public void PoolCountsDownAndIsRefreshedForDiamonds()
	{
		ToQuietMap();
		int asked = Heard(53).Count;   // the task board the opening points at may have asked already
		OpenTavern(1);
		Boot.Until(() => Heard(53).Count > asked);
		Host.Frames(5);
		// The first request after the snapshot asks for store 1.
		Assert.Equal("{\"_msg_id\":53,\"store_id\":1}", Heard(53)[asked]);
		// The countdown starts between 3500 and 3600, and after a few frames the label must read
		// 00:58:ss or 00:59:ss.
		Assert.InRange(TaskManager.getInstance()._delayMaxTime, 3500, 3600);
		Assert.Matches("^00:5[89]:[0-5][0-9]$", Text(Task + "static/UpdateTime"));
		Assert.Equal(StaticTableData.GetTips("101018"), Text(Task + "ButtonTaskUpdate/Label"));

		// The held task stays in _normalTaskPool after it is accepted, until the refresh.
		string held = RowTask(AcceptDaily())._id;
		Boot.Until(() => TaskManager.getInstance()._acceptedTaskNum == 1);
		Assert.True(TaskManager.getInstance()._normalTaskPool.ContainsKey(held));
		int diamonds = Bag.GetBagInstance().Get_int_Diamond();
		Host.Press(Task + "ButtonTaskUpdate");
		// The confirmation shows the refresh price Util._goldConvert between two tip texts.
		Assert.Equal(StaticTableData.GetTips("108008") + Util._goldConvert + StaticTableData.GetTips("111025"), Tip());
		Host.Press("UI Tip/Camera/Anchor/Panel/TButtonEnsure");
		// The refresh is done once the held task has left the pool and diamonds have fallen by
		// exactly Util._goldConvert.
		Boot.Until(() => !TaskManager.getInstance()._normalTaskPool.ContainsKey(held) && Bag.GetBagInstance().Get_int_Diamond() == diamonds - Util._goldConvert);
		int count = TaskManager.getInstance()._normalTaskPool.Count;
		// The refreshed pool lists five tasks, where six were listed before the accept.
		Assert.Equal(5, count);
		for (int i = 0; i < count; i++) Assert.Equal(RowTask(i)._name, Text(Row(i) + "/Label"));

		// The diamonds spent count toward the spend reward, which can then be claimed.
		Host.Press(Task + "TavernClose");
		Host.Press("ButtonWorld Activity");
		Boot.Until(() => Boot.Shown(Activity + "List/102003"));
		Host.Press(Activity + "List/102003");
		// The spend activity reads spent/3 in colour markup, the spent part being the one refresh
		// price.
		Boot.Until(() => Text(Activity + "Content/102003/Label13") == StaticTableData.GetTips("206004") + "[FFFFFF]" + Util._goldConvert + "[-]/[FFFFFF]3[-]");
		Host.Press(Activity + "Content/102003/Button1");
		// Claiming with Button1 gives 10 diamonds back on top of the reduced balance.
		Boot.Until(() => Bag.GetBagInstance().Get_int_Diamond() == diamonds - Util._goldConvert + 10);
	}

	// The board as the host lays it out (Host.World.cs): the fork at spine tile "2" (north 1), its side tile "21" east holding
	// a blessing (Buff).
	static bool On(int north, int east)
	{
		// Compares only x and z within 0.01, so the piece's height does not matter.
		Vector3 p = GameManager.adventure.transform.position, q = Host.BoardPos(north, east);
		return Mathf.Abs(p.x - q.x) < 0.01f && Mathf.Abs(p.z - q.z) < 0.01f;
	}

	static void Settled()
	{
		// The piece is at rest when it stands by, waits for a direction or is triggering an event;
		// 600 is passed as the wait limit.
		Boot.Until(() => GameManager.adventure.GetAction() == AdventureAction.StandBy
			|| GameManager.adventure.GetAction() == AdventureAction.ChooseDirection
			|| GameManager.adventure.GetAction() == AdventureAction.TriggerEvent, 600);
	}

	// Straight from the tavern, or after logging in again (the held tasks come with entering the game).
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AdventureEventCountsTowardAHeldTask(bool relog)
	{
		// Accepts the first task that aims at getting a blessing, walks the adventure board onto
		// the blessing tile, and checks the progress report and the finished task; with relog the
		// held tasks come back from logging in again.
		string account = ToQuietMap();
		OpenTavern(1);
		int row = 0;
		while (RowTask(row)._eventAim != TaskManager.TASK_GET_BUFF) row++;
		Task task = RowTask(row);
		Host.Press(Row(row));
		Host.Press(Task + "ButtonAccOrDelTask");
		Boot.Until(() => TaskManager.getInstance()._acceptedTaskNum == 1);
		Host.Press(Task + "TavernClose");
		Boot.Until(() => GameManager.GetUI() == UiType.None && !GameScript.IsActive());
		if (relog)
		{
			// Logging in again reloads the held tasks from the server; CloseAll clears whatever
			// panels open on entry.
			MessagesTests.Relogin(account);
			Boot.CloseAll();
		}
		// The finally block always brings the game back to the world map, so a failure here does
		// not leave the next test on the adventure map.
		try
		{
			// Enters the adventure from the Monster01 map node with its first choice.
			Host.Press("MapBig/Monster01");
			Host.Press("btnChoose1");
			Boot.Until(() => GameManager.GetState() == state.AdventureMap && GameManager.adventure != null && !GameManager.IsLoading);
			// The task badge shows the one held task once the adventure has loaded.
			Boot.Until(() => Text("BtnShowTask/LblCount") == "1");
			// At most 30 moves: at the fork (north 1, east 0) direction 1 is chosen, at any other
			// choice direction 0, otherwise the dice are rolled; each move waits until the piece
			// settles.
			for (int i = 0; i < 30 && !On(1, 1); i++)
			{
				if (GameManager.adventure.GetAction() == AdventureAction.ChooseDirection)
					Host.Tap("Player/Dir" + (On(1, 0) ? 1 : 0));
				else
					Host.Press("BtnRollDice");
				Settled();
			}
			Assert.True(On(1, 1));
			Task held = (Task)TaskManager.getInstance()._taskNormalList[task._id];
			// The blessing finishes the task and sends exactly one progress report (id 51).
			Boot.Until(() => held.isFinish() && Heard(51).Count == 1);
			// The report names the held task's unique id and task id with pos 1 and an event
			// amount of 1.
			Assert.Equal("{\"_msg_id\":51,\"unique_id\":" + held._uniqueId + ",\"task_id\":" + task._id + ",\"pos\":1,\"m_amount\":0,\"e_amount\":1}", Heard(51)[0]);
			Boot.Until(() => GameManager.adventure.GetAction() == AdventureAction.StandBy, 300);
			Host.Press("BtnShowTask");
			Boot.Until(() => GameManager.GetUI() == UiType.Task && !Waitting.isWaitting() && TaskManager.getInstance()._taskNormalList.Count == 1);
			Assert.True(RowTask(0).isFinish());
			Assert.True(Boot.Shown(Row(0) + "/SpCompleted"));
			// Progress now reads the tracked event text, three spaces, then 1/1.
			Assert.Equal(task._eventAimTrack + "   1/1", Text(Task + "Value/strprogress"));
			// A finished task's button shows tip 111018 in place of the quick-finish text.
			Assert.Equal(StaticTableData.GetTips("111018"), Text(Task + "ButtonAddTask/Label"));
		}
		finally
		{
			Boot.CloseAll();
			if (GameManager.GetState() == state.AdventureMap) Host.Press("BtnBackToWorld");
			Boot.Until(() => GameManager.GetState() == state.WorldMap && !GameManager.IsLoading);
		}
	}

	/// <summary>
	/// Root scene path of the activities panel; also used by the spend-reward steps above.
	/// </summary>
	const string Activity = "UIActivities/Camera/Anchor/Panel/";

	/// <summary>
	/// Checks the activity list's order and labels, the spring page's drink by step, a prayer that
	/// yields a card, and a login reward refused before its day.
	/// </summary>
	[Fact]
	public void ActivitiesListTheirPagesAndTakePart()
	{
		ToQuietMap();
		Host.Press("ButtonWorld Activity");
		Boot.Until(() => GameManager.GetUI() == UiType.Activity && Boot.Shown("UIActivities/Camera"));
		string[] ids = { "101001", "101002", "101003", "102001", "102002", "102003", "102004", "102005" };
		for (int i = 0; i < ids.Length; i++)
		{
			Assert.Equal(StaticTableData.Get_Activity_ForKey(ids[i]).Get_StrValue_ForKey("Name"), Text(Activity + "List/" + ids[i] + "/Label"));
			// Entries sit 120 apart from -300 on the x axis: the sixth, 102003, is at 300.
			Assert.Equal(-300 + 120 * i, Host.Lookup(Activity + "List/" + ids[i]).transform.localPosition.x);
		}
		// The first activity is selected on opening.
		Assert.True(Boot.Shown(Activity + "List/101001/Select"));

		// The spring: one drink a step of the day, the current step's button alone open.
		string spring = Activity + "Content/101001/";
		Boot.Until(() => Text(spring + "LblSign0") != "" && !Waitting.isWaitting());
		int open = -1;
		// Each of the three drink labels shows tip 201005 when its button is enabled and 201004
		// otherwise; open keeps the last enabled index.
		for (int i = 0; i < 3; i++)
		{
			bool on = Host.Lookup(spring + "BtnDrink" + i).GetComponent<UIButton>().isEnabled;
			Assert.Equal(StaticTableData.GetTips(on ? "201005" : "201004"), Text(spring + "LblSign" + i));
			if (on) open = i;
		}
		Assert.True(open >= 0);
		// Opening the spring page sends requests 133 and 132, each naming the activity.
		Assert.Contains("{\"_msg_id\":133,\"aid\":\"101001\"}", Heard(133));
		Assert.Contains("{\"_msg_id\":132,\"aid\":\"101001\"}", Heard(132));
		Host.Press(spring + "BtnDrink" + open);
		Boot.Until(() => Boot.Shown("UI PopUp/Camera") && !Waitting.isWaitting());
		// func_id is the button index plus one: button 0 sends "1".
		Assert.Equal("{\"_msg_id\":130,\"aid\":\"101001\",\"func_id\":\"" + (open + 1) + "\"}", Heard(130)[0]);
		Assert.Equal(StaticTableData.GetTips("200004"), Text("UI PopUp/Camera/Anchor/Panel/Label"));
		// A second drink at the same step is refused with tip 200003.
		Host.Press(spring + "BtnDrink" + open);
		Boot.Until(() => TipsManager.isOpenTip());
		Assert.Equal(StaticTableData.GetTips("200003"), Tip());
		Host.Press("UI Tip/Camera/Anchor/Panel/TButtonMidEnsure");

		// The prayer page: today's prayers, then one prayer for a card.
		Host.Press(Activity + "List/101002");
		string pray = Activity + "Content/101002/";
		// Switching pages hides the previous page's content.
		Assert.False(Boot.Shown(spring.TrimEnd('/')));
		Boot.Until(() => Text(pray + "Label1") != "" && !Waitting.isWaitting());
		// Prayers read 0 of 1 before praying.
		Assert.Equal(StaticTableData.GetTips("202003") + "[FFFFFF]0[-]/[FFFFFF]1[-]" + StaticTableData.GetTips("202004"), Text(pray + "Label1"));
		Assert.Equal(StaticTableData.GetTips("202002"), Text(pray + "Label0"));
		Assert.True(Host.Lookup(pray + "Button").GetComponent<UIButton>().isEnabled);
		Host.Press(pray + "Button");
		// After the one prayer the count reads 1 and the button is disabled.
		Boot.Until(() => Text(pray + "Label1").Contains("[FFFFFF]1[-]/"));
		Assert.False(Host.Lookup(pray + "Button").GetComponent<UIButton>().isEnabled);
		string[] gear = { "1102000001", "1102000002", "1102000003", "1102000004", "1102000005", "1102000006" };
		// The card shown must be named like one of the six gear entries.
		Assert.Contains(Text("UIActivities/Camera/Anchor/RewardPanel/imgInfo0/name"),
			Array.ConvertAll(gear, id => StaticTableData.Get_EquipData_ForKey(id).Get_StrValue_ForKey("Name")));
		Assert.True(Boot.Shown("UIActivities/Camera/Anchor/RewardPanel"));

		// The login reward: days logged in against the days it needs; claimed too early, it is refused.
		Host.Press(Activity + "List/102001");
		string login = Activity + "Content/102001/";
		Boot.Until(() => Text(login + "Label0") != "" && !Waitting.isWaitting());
		// The login reward shows one day logged in of the three it needs.
		Assert.Equal(StaticTableData.GetTips("204002") + "[FFFFFF]1[-]" + StaticTableData.GetTips("204003") + "[FFFFFF]3[-]" + StaticTableData.GetTips("204004"), Text(login + "Label0"));
		Host.Press(login + "Button1");
		Boot.Until(() => TipsManager.isOpenTip());
		// Claiming before enough days brings up tip 200002.
		Assert.Equal(StaticTableData.GetTips("200002"), Tip());
	}

	/// <summary>
	/// Draws the third of five hidden gift cards, checks the request and the revealed rewards, then
	/// claims the drawn one.
	/// </summary>
	[Fact]
	public void DailyGiftDrawsACardAndGivesIt()
	{
		Listen();
		Boot.ToWorldMap(false);
		Host.Press("ButtonX_OLMsg");   // the notices close onto today's gift
		Boot.Until(() => GameManager.GetUI() == UiType.EveryDayLogin && LoginGiftManager._cameraGift.active);
		Assert.Equal(StaticTableData.GetTips("101046"), Text("UI EveryLogin/Camera/Anchor/Panel/static/LEveryDay"));
		const string gift = "UI EveryLogin/Camera/Anchor/Panel/";
		// All five reward labels are empty before the draw.
		for (int i = 0; i < 5; i++) Assert.Equal("", Text(gift + "RewardShow" + i + "/Label"));
		Host.Press(gift + "RewardShow2");
		Boot.Until(() => LoginGiftManager._isRxtractReward);
		// The card at index 2 is sent as pos 3, counted from one.
		Assert.Equal("{\"_msg_id\":93,\"pos\":3}", Heard(93)[0]);
		for (int i = 0; i < 5; i++)
		{
			GiftPackage p = LoginGiftManager._giftPackage[i];
			// Each revealed card shows "X" and its amount; the icon depends on whether backId
			// equals 1104000009.
			Assert.Equal("X" + p.num, Text(gift + "RewardShow" + i + "/Label"));
			Assert.Equal(p.backId == 1104000009 ? "MapGold" : "BigDiamond", Host.Lookup(gift + "RewardShow" + i + "/icon").GetComponent<UISprite>().spriteName);
		}
		Assert.Equal("MapChosen", Host.Lookup(gift + "RewardShow2/Select").GetComponent<UISprite>().spriteName);
		Assert.Equal(StaticTableData.GetTips("101037"), Text(gift + "ButtonGetReward/Label"));
		GiftPackage won = LoginGiftManager._giftPackage[2];
		int money = Bag.GetBagInstance().Get_int_Money(), diamonds = Bag.GetBagInstance().Get_int_Diamond();
		Host.Press(gift + "ButtonGetReward");
		// Waiting on money plus diamonds covers both kinds of reward: the sum grows by won.num
		// whichever balance takes it.
		Boot.Until(() => LoginGiftManager._isGetReward && Bag.GetBagInstance().Get_int_Money() + Bag.GetBagInstance().Get_int_Diamond() == money + diamonds + won.num);
		// Money rises only when backId is 1104000009; otherwise it stays the same.
		Assert.Equal(won.backId == 1104000009 ? money + won.num : money, Bag.GetBagInstance().Get_int_Money());
		Assert.Single(Heard(94));
		Assert.False(LoginGiftManager._cameraGift.active);
		Assert.Equal(UiType.None, GameManager.GetUI());
		// Once taken, the gift button on the world map opens nothing.
		Host.Press("ButtonWorld EveryDayLogin");
		Assert.Equal(UiType.None, GameManager.GetUI());
	}

	/// <summary>
	/// Logs in a second time on a fresh account, checks the offline experience panel's values, and
	/// takes the experience.
	/// </summary>
	[Fact]
	public void OfflineExperienceShowsAfterTheGiftAndIsTaken()
	{
		Listen();
		string account = Boot.ToWorldMap();
		Boot.AtLogin();
		// Lets at least a second pass, so the delay label below reads between one and nine
		// seconds.
		System.Threading.Thread.Sleep(1100);
		Host.Type("UI LOGIN/Camera/AnchorCenter/Panel/InputID/Label", account);
		Host.Type("UI LOGIN/Camera/AnchorCenter/Panel/InputPassWord/Label", "secret1");
		Host.Press("UI LOGIN/Camera/AnchorCenter/Panel/ButtonLogin");
		Boot.Until(() => Boot.Shown("SelectSever/Camera"));
		Host.Press("Item0");
		Boot.Until(() => GameManager.GetState() == state.WorldMap && GameManager.GetUI() == UiType.SystemMessage);
		Assert.True(GameOutUIManager._isopen);
		const string value = "UI LeavelGaming/Camera/Anchor/Panel/value/";
		int exp = Convert.ToInt32(Text(value + "lb_score"));
		// The offered experience is at least the team level and appears in both the score and
		// experience labels.
		Assert.True(exp >= HeroTeam.Get().TeamLevel);
		Assert.Equal(exp.ToString(), Text(value + "lb_exp"));
		// The maximum time line shows level 0 against 8 and the next line level 1 against 9, each
		// number in colour markup between tip texts.
		Assert.Equal("[FFFFFF]" + StaticTableData.GetTips(118004) + "0[-]" + StaticTableData.GetTips(102088) + "[FFFFFF]8[-]" + StaticTableData.GetTips(102089), Text(value + "lb_maxTime"));
		Assert.Contains(StaticTableData.GetTips(118004) + "1[-]" + StaticTableData.GetTips(102088) + "[FFFFFF]9[-]", Text(value + "lb_upVip"));
		Assert.Matches("^00:00:0[1-9]$", Text(value + "lb_delayTime"));

		// Today's gift was taken on the first visit: the notices close onto the offline experience.
		Host.Press("ButtonX_OLMsg");
		Boot.Until(() => GameManager.GetUI() == UiType.LeavelGaming && Boot.Shown("UI LeavelGaming/Camera"));
		int before = HeroTeam.Get().TeamExp;
		Host.Press("UI LeavelGaming/Camera/Anchor/Panel/ButtonResure");
		// Team experience rises by exactly the offered amount, and one take request (id 96) is
		// sent.
		Boot.Until(() => HeroTeam.Get().TeamExp == before + exp);
		Assert.Single(Heard(96));
		Assert.False(GameOutUIManager._isopen);
		Assert.False(Boot.Shown("UI LeavelGaming/Camera"));
		Assert.Equal(UiType.None, GameManager.GetUI());
	}

	/// <summary>
	/// Follows the world script until the welcome mission is added, finishes it by visiting the
	/// task board, checks its award, and then sees the second mission unlock the shops and the
	/// research hall.
	/// </summary>
	[Fact]
	public void ScriptMissionsAreAddedFinishedAndAwarded()
	{
		Listen();
		Boot.ToWorldMap();
		// Dismisses message boxes until mission 1001001 is in the script's event table.
		Boot.Until(() => { if (Boot.Shown("UIScript/Camera/AnchorMessage/MessageBox")) Click(); return GameScript.mhstEvents.Contains("1001001"); });
		const string list = "UIMission/Camera/Anchor/Panel/List/", award = "UIMission/Camera/Anchor/Panel/Award/";
		TableData welcome = Table("1001001");
		// The state "0" marks the mission added (request 82); the state "1" below marks it
		// finished (request 83).
		Assert.Equal("0", GameScript.mhstEvents["1001001"]);
		Assert.Equal("{\"_msg_id\":82,\"funcid\":\"1001001\"}", Heard(82)[0]);
		Assert.Equal(welcome.Get_StrValue_ForKey("Name"), Text(list + "Mission0/LblTitle"));
		Assert.Equal(welcome.Get_StrValue_ForKey("Description"), Text(list + "Mission0/LblDesc"));
		Assert.Equal(welcome.Get_StrValue_ForKey("TeamExp"), Text(list + "Mission0/LblScore"));
		Assert.Equal(welcome.Get_StrValue_ForKey("Gold"), Text(list + "Mission0/LblGold"));
		Assert.Equal(welcome.Get_StrValue_ForKey("Diamond"), Text(list + "Mission0/LblDiamond"));

		// The script points at the task board; leaving it, the welcome mission is finished and its award shown.
		int diamonds = Bag.GetBagInstance().Get_int_Diamond();
		// Each pass clicks a message box away, presses the task button when the guide points at
		// it, or closes the task panel once the script is idle; it stops when the award shows,
		// with 1000 as the wait limit.
		Boot.Until(() =>
		{
			if (Boot.Shown("UIScript/Camera/AnchorMessage/MessageBox")) Click();
			else if (Boot.Shown("UIScript/Camera/AnchorGuide/Guide")) Host.Press("ButtonWorld Task");
			else if (GameManager.GetUI() == UiType.Task && !GameScript.IsActive()) Host.Press(Task + "TavernClose");
			return MissionUIManager.GetInstance().isAwardShown();
		}, 1000);
		Assert.Equal("1", GameScript.mhstEvents["1001001"]);
		Assert.Equal("{\"_msg_id\":83,\"funcid\":\"1001001\"}", Heard(83)[0]);
		Assert.True(Boot.Shown("UIMission/Camera"));
		Assert.Equal(welcome.Get_StrValue_ForKey("TeamExp"), Text(award + "LblScore"));
		Assert.Equal(welcome.Get_StrValue_ForKey("RoleExp"), Text(award + "LblExp"));
		Assert.Equal(welcome.Get_StrValue_ForKey("Gold"), Text(award + "LblGold"));
		Assert.Equal(welcome.Get_StrValue_ForKey("Diamond"), Text(award + "LblDiamond"));
		Assert.False(Boot.Shown(award + "LblAward"));
		// The welcome award brings 10 diamonds, which may arrive after the panel shows.
		Boot.Until(() => Bag.GetBagInstance().Get_int_Diamond() == diamonds + 10);

		Host.Press(award + "BtnHideAward");
		Assert.False(Boot.Shown("UIMission/Camera"));
		// With the second mission the shops and the research hall open.
		const string box = "UIScript/Camera/AnchorMessage/MessageBox/LblMessageBox";
		Boot.Until(() => GameScript.mhstEvents.Contains("1001002") && Boot.Shown(box));
		Assert.StartsWith("The shops and the research hall", Text(box));
		Click();
		Boot.Until(() => !GameScript.IsActive());
		// Takes the six characters that end two before the message's end: a message ending with
		// "104001" in quotes and a closing brace yields 104001.
		List<string> opened = Heard(115).ConvertAll(m => m.Substring(m.Length - 8, 6));
		// The last two unlock messages must be 104001 and then 109001.
		Assert.Equal(new[] { "104001", "109001" }, opened.GetRange(opened.Count - 2, 2));
		Assert.True(Host.Lookup("MapBig/Shop1").GetComponent<tk2dButton>().enabled);
		Host.Press("ButtonWorld Mission");
		Boot.Until(() => Boot.Shown("UIMission/Camera"));
		Assert.Equal(Table("1001002").Get_StrValue_ForKey("Name"), Text(list + "Mission0/LblTitle"));
		// Only the second mission is listed after the welcome one.
		Assert.False(Boot.Shown(list + "Mission1"));
	}

	/// <summary>
	/// A task taken leaves the tavern rows; with five held, the next accept is refused locally.
	/// </summary>
	[Fact]
	public void ATaskTakenLeavesTheRowsAndAFullListIsRefused()
	{
		ToQuietMap();
		OpenTavern(1);
		string taken = RowTask(AcceptDaily())._id;
		Boot.Until(() => TaskManager.getInstance()._acceptedTaskNum == 1);
		// Walks every shown row and checks that none is the task just taken.
		for (int i = 0; Boot.Shown(Row(i)); i++) Assert.NotEqual(taken, RowTask(i)._id);
		for (int n = 2; n <= 5; n++)
		{
			AcceptDaily();
			Boot.Until(() => TaskManager.getInstance()._acceptedTaskNum == n);
		}
		AcceptDaily();
		Assert.Equal(StaticTableData.GetTips("111009"), Tip());
		Host.Frames(10);
		// Only the five accepted tasks were requested; the refused one sent nothing.
		Assert.Equal(5, Heard(49).Count);
	}

	// The held tasks' reply is cut at a fixed prefix: 32 characters before the first object, 33 from ten tasks on.
	[Fact]
	public void HeldReplyIsCutIntoItsTasks()
	{
		// Two tasks use the 32-character prefix; ten use 33, as "count":10 has one more digit.
		foreach (int n in new[] { 2, 10 })
		{
			var rows = new string[n];
			// Row 0 is task 1107101001 with unique id "1" and amount 0; the last digit of the id
			// cycles from 1 to 6.
			for (int i = 0; i < n; i++) rows[i] = "{\"task_id\":\"110710100" + (i % 6 + 1) + "\",\"unique_id\":\"" + (i + 1) + "\",\"cur_e_amount\":" + i + "}";
			// The prefix "{\"_msg_id\":50,\"count\":2,\"data\":[" is exactly 32 characters; each
			// cut piece must equal its row.
			string[] cut = TaskMsgLogic.Get().getArrayFromJson("{\"_msg_id\":50,\"count\":" + n + ",\"data\":[" + string.Join(",", rows) + "]}", 32, 33);
			for (int i = 0; i < n; i++) Assert.Equal(rows[i], cut[i]);
		}
	}

	// The gift's day text: the day the server sends, from the first to the seventh.
	[Fact]
	public void GiftDayIsKeptWithinTheWeek()
	{
		// Only the start is needed; the gift label is set directly without logging in.
		Boot.Start();
		foreach (int day in new[] { 0, 1, 4, 7, 9 })
		{
			LoginGiftManager.setCurday(day);
			// The day is clamped to 1 through 7 before picking the tip: 0 and 1 give 101046, 4
			// gives 101049, and 7 and 9 give 101052.
			Assert.Equal(StaticTableData.GetTips((101046 + Math.Clamp(day - 1, 0, 6)).ToString()), Text("UI EveryLogin/Camera/Anchor/Panel/static/LEveryDay"));
		}
	}
}
