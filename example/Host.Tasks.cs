// The host's part for tasks, missions, activities, the daily gift and offline experience: the objects Main holds
// for them (the task window, the gift and offline screens and their buttons are built by the code itself).
using UnityEngine;

public static partial class Host
{
	const string Activities = "UIActivities/Camera/Anchor/Panel/";

	// Main: the task-finish screen, the mission list and its award, the activities' buttons and pages, their close buttons.
	static void TasksMain()
	{
		const string finish = "UITaskFinish/TaskFinishCamera/Anchor/Panel/";
		TaskFinishUI done = Add<TaskFinishUI>("UITaskFinish/TaskFinishCamera");
		for (int i = 0; i < 3; i++)
		{
			done.taskFinishRole[i] = Obj(finish + "TaskFinishRoleInfo_" + i);
			done.taskFinishEquip[i] = Obj(finish + "TaskFinishEquip_" + i);
		}
		done.taskFinishScore = Obj(finish + "TaskFinishScoreInfo");
		Add<CloseTaskFinishUIBtn>(finish + "BtnCloseTaskFinish").taskFinishCamera = done.GetComponent<Camera>();

		Obj("UIMission/Camera/Anchor/Panel/List/Mission0");
		Add<MissionUIManager>("UIMission");
		Add<HideAward>("UIMission/Camera/Anchor/Panel/Award/BtnHideAward");
		Add<CloseUI>("UIMission/Camera/Anchor/Panel/BG/BtnClose");
		Active("UIMission/Camera/Anchor/Panel/Award", false);

		Add<ActivityManager>("UIActivities");
		Add<CloseUI>(Activities + "BackGround/BtnClose");
		int length = ArrayLength;
		ArrayLength = 0;   // the pages' arrays are set below
		foreach (string id in new[] { "101001", "101002", "101003", "102001", "102002", "102003", "102004", "102005" })
		{
			Add<SwitchPage>(Activities + "List/" + id);
			string page = Activities + "Content/" + id;
			if (id == "101001")
			{
				UpdateSpring spring = Add<UpdateSpring>(page);
				spring.btnDrinks = new UIButton[3];
				spring.lblSigns = new UILabel[3];
				for (int i = 0; i < 3; i++)
				{
					spring.btnDrinks[i] = ActivityButton(page + "/BtnDrink" + i, id, (i + 1).ToString());
					spring.lblSigns[i] = Obj(page + "/LblSign" + i).GetComponent<UILabel>();
				}
			}
			else if (id.StartsWith("1010"))
				Add<UpdatePray>(page).btnPray = ActivityButton(page + "/Button", id, "1");
			else
			{
				UpdateReward reward = Add<UpdateReward>(page);
				reward.btnPray1 = ActivityButton(page + "/Button1", id, "1");
				reward.btnPray2 = ActivityButton(page + "/Button2", id, "2");
				reward.btnSigns = new[] { reward.btnPray1, reward.btnPray2 };
			}
			Active(page, false);
		}
		ArrayLength = length;
	}

	// WorldMap: the four taverns (locked until the script opens them), and the task button showing the held tasks.
	static void TasksWorldMap(MapWorldManage world)
	{
		for (int i = 1; i <= 4; i++)
			Building("Tavern" + i, "to_tavern_20200" + i, world);
		Has<ButtonWorld>(Obj("mapWorldManage/Buttons/ButtonWorld Task")).Task = (int)ENUM_TASK_COND_TYPE.TASK_ADVENTURE;
	}

	// Work: the board's button showing the held tasks, with their count.
	static void TasksWork()
	{
		Add<BtnShowTask>("UIAdventure/Camera/AnchorTopRight/BtnShowTask").mAdventureU3D = Has<Adventure>(Obj("Player"));
	}

	static UIButton ActivityButton(string path, string id, string funcId)
	{
		DoActivity d = Add<DoActivity>(path);
		d.id = id;
		d.funcId = funcId;
		return d.GetComponent<UIButton>();
	}
}
