using UnityEngine;
using System;

/*
 * 【任务常量】类
 */

public class TaskConst
{
	// 金币任务时间（秒）2h
	public const int T_TASK_GLOD_TIME = 7200;
	// 普通任务时间（秒）1h
	public const int T_TASK_NORMAL_TIME = 3600;
	// 任务最大数量
    public const int T_TASK_MAX = 5;
    //弹出界面为任务池
    public const int T_PAGE_SHOWTASKPOOL = 0;
    //弹出界面为任务列表
    public const int T_PAGE_SHOWTASKLIST = 1;
	// 任务种类
	
	// 普通任务
	public const int T_TASK_TYPE_NORMAL = 0;
	// 金币任务
	public const int T_TASK_TYPE_GOLD = 1;
	
	// 数据文件表相关
	
	// ID
	public const string T_TASK_TABLEKEY_ID = "ID";
	// 任务名
	public const string T_TASK_TABLEKEY_NAME = "Name";
	// 任务类型
	public const string T_TASK_TABLEKEY_TYPE = "Type";
	// 任务等级
	public const string T_TASK_TABLEKEY_RATING = "Rating";
	// 目标1
	public const string T_TASK_TABLEKEY_MAIM = "MasterAim";
	// 目标1总数
	public const string T_TASK_TABLEKEY_MAIM_NUM = "MasterAmount";
	// 目标1追踪
	public const string T_TASK_TABLEKEY_MAIM_TRACK = "MasterTrack";
	// 目标2
	public const string T_TASK_TABLEKEY_EAIM = "EventAim";
	// 目标2总数
	public const string T_TASK_TABLEKEY_EAIM_NUM = "EventAmount";
	// 目标2追踪
	public const string T_TASK_TABLEKEY_EAIM_TRACK = "EventTrack";
	// 团队经验
	public const string T_TASK_TABLEKEY_TEAMEXP = "TeamExp";
    //角色经验
    public const string T_TASK_TABLEKEY_HEROEXP = "RoleExp";
	// 金币
	public const string T_TASK_TABLEKEY_GOLD = "Gold";
	// 奖励1
	public const string T_TASK_TABLEKEY_EQUIPREWARD1 = "ItemReward1";
	// 奖励数量1
	public const string T_TASK_TABLEKEY_EQUIPREWARD2 = "ItemNum1";
	// 奖励2
	public const string T_TASK_TABLEKEY_EQUIPREWARD3 = "ItemReward2";
	// 奖励数量2
	public const string T_TASK_TABLEKEY_ITEMREWARD1 = "ItemNum2";
	// 奖励3
	public const string T_TASK_TABLEKEY_ITEMREWARD2 = "ItemReward3";
	// 奖励数量3
	public const string T_TASK_TABLEKEY_ITEMREWARD3 = "ItemNum3";
	// 任务描述
	public const string T_TASK_TABLEKEY_DESCRIBE = "Description";
	
	// 按钮名字
	
	// 关闭
	public const string T_BUTTON_CLOSE = "TavernClose";
	// 普通任务
	public const string T_BUTTON_NORMAL_TASK = "ButtonTab0";
	// 金币任务
	public const string T_BUTTON_GOLD_TASK = "ButtonTab1";
	// 接取任务 | 放弃任务
	public const string T_BUTTON_ACCORDEL_TASK = "ButtonAccOrDelTask";
	// 加速任务
	public const string T_BUTTON_ADDSPEED_TASK = "ButtonAddTask";
	// 刷新任务
	public const string T_BUTTON_UPDATE_TASK = "ButtonTaskUpdate";
	// 任务列表子项
	public const string T_BUTTON_TASK_LIST_INDEX = "TaskList";
	
	// 按钮图集资源名字列表 MainSceneTask资源中按钮图集资源顺序
	public static String[] _buttonSpriteName = new String[]
	{
		"ButtonDown",
		"ButtonForbidden",
		"TaskUnselected",
		"TaskSelected",
		string.Empty,
	};
}
