using UnityEngine;
using System;
using System.Security.Cryptography;

/*
 * 【任务】类
 */
 
public class Task
{
	//任务状态
	public int _state;
	//唯一任务ID
	public string _uniqueId;
	//任务接入时的坐标
	public string _pos;
	//任务ID
	public string _id;
	//任务类型
	public string _type;
	//任务名称
	public string _name;
	//任务描述
	public string _describe;
	//难度星级
	public int _hardStar;
	//目标1
	public int _masterAim;
	//目标1数量
	public int _masterAimNum;
	//目标1追踪
	public string _masterAimTrack;
	//目标1进度
	public int _masterAimProgress;
	//目标2
	public int _eventAim;
	//目标2数量
	public int _eventAimNum;
	//目标2追踪
	public string _eventAimTrack;
	//目标2进度
	public int _eventAimProgress;
	//任务经验奖励
	public int _awardTeamExp;
    //英雄经验奖励
    public int _awardHeroExp;
	//金钱奖励
	public int _awardGold;
	//卡牌奖励1
	public int _awardCardOne;
	//卡牌奖励数量1
	public int _awardCardOneCount;
	//卡牌奖励2
	public int _awardCardTwo;
	//卡牌奖励数量2
	public int _awardCardTwoCount;
	//卡牌奖励3
	public int _awardCardThree;
	//卡牌奖励数量3
	public int _awardCardThreeCount;
	//金币转换任务所需金币
	public int _goldConvertTask;
	
	/// <summary>
	/// Sized by TaskConst.T_TASK_MAX, one slot per task.
	/// </summary>
	public static String[] strTaskDataID = new String[TaskConst.T_TASK_MAX];
	
	public Task()
	{
		
	}
	
	#region 更新任务
	
	/*
	 * 更新任务进度
	 * 参数：
	 * 		masterNum:主目标完成次数
	 * 		eventNum:事件目标完成次数
	 * 返回值：
	 * 		bool:任务是否完成，true为完成任务、false为未完成任务
	 */
	public bool updateProgress(int masterNum, int eventNum)
	{
		// Progress can only grow by the passed counts; a negative count would lower it, and
		// nothing here clamps it at zero.
		_masterAimProgress += masterNum;
		_eventAimProgress += eventNum;
		
		// Clamp to the target, e.g. target 5, progress 4, plus 3 gives 7, stored as 5, so shown
		// progress never passes the goal.
		if(_masterAimProgress >= _masterAimNum)
		{
			_masterAimProgress = _masterAimNum;
		}
		
		if(_eventAimProgress >= _eventAimNum)
		{
			_eventAimProgress = _eventAimNum;
		}
		
		// Both goals must be met; a goal whose count is 0 counts as met from the start.
		return _masterAimProgress >= _masterAimNum && _eventAimProgress >= _eventAimNum;
	}
	
	/*
	 * 任务是否完成
	 * 返回值：
	 * 		bool:任务是否完成，true为完成任务、false为未完成任务
	 */
	public bool isFinish()
	{
		return _masterAimProgress >= _masterAimNum && _eventAimProgress >= _eventAimNum;	
	}
	
	/*
	 * 任务重置
	 */
	public void reset()
	{
		// Only progress is cleared; goals, counts and rewards stay as loaded.
		_masterAimProgress = 0;
		_eventAimProgress = 0;
	}
	
	#endregion
}
