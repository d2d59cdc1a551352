/// <summary>
/// Values are implicit up to LC_ROLE_EXIST (9), then jump to 13. Values 10 to 12 belong to no
/// member, and everything from here on counts up from 13.
/// </summary>
public enum LoginCode
{
	LC_SUCC,//成功
	LC_ACC_PWD_ERROR,//账号密码错误
	LC_OTHER_ERROR,//错误的消息
	LC_NEED_REGISTER,//需要注册
	LC_ACCOUNT_EXIST,//账号已存在
	LC_MODIFY_PASSORD_OK,//修改密码成功
	LC_SOMEBODY_LOGIN,//账号在从另外地方登陆
	LC_IS_ONLINE,//用户目前状态在线
	LC_REGISTER_OK,//注册成功
	LC_ROLE_EXIST,//创建角色时，角色名重复
	/// <summary>
	/// Fixing this at 13 pins the four codes after it at 14 to 17. Reordering or inserting above
	/// them would shift those numbers.
	/// </summary>
	LC_ACC_IS_LOCKED = 13,//账号锁定
	LC_GSID_ERROR, //错误的gs编号
	LC_GS_STATUS_ERROR,//服务器状态错误（启动中，未启动，维护中，出错……）
	LC_SEVER_CLOSED,			//服务器已关闭
	LC_SEVER_RESTRICTED,		//服务器拥挤
}

/// <summary>
/// Members past LT_RENREN (6) have explicit values that leave gaps. The gap values belong to no
/// member, and 8 to 11 are unused.
/// </summary>
public enum LoginType
{
	LT_IDLE,
	LT_FREE,//自由账号
	LT_GAME_CENTER,//ios游戏账号
	LT_BP,//ios BP账号
	LT_QQ,//腾讯QQ账号
	LT_XL_WERBO,//新浪微博账号
	LT_RENREN,//人人账号
	LT_91 = 7,//91账号
	LT_UC = 12,//UC账号
	Local = 3,
	UCSDK = 12,
}

public enum MapChooseButtonType
{
	GoToAdventure,
	Choose1,
	Choose2,
	Choose3,
	CloseMe,	
}



/// <summary>
/// Each numN equals 101 + N, so num11 is 112.
/// </summary>
public enum MapType
{
    num0 = 101,
    num1 = 102,
    num2 = 103,
	num3 = 104,
    num4 = 105,
    num5 = 106,
    num6 = 107,
    num7 = 108,
    num8 = 109,
    num9 = 110,
    num10 = 111,
    num11 = 112,
}

public enum NetMsgType
{
	/// <summary>
	/// Starting at 1, each later code is its position in this list. Inserting or reordering a
	/// member above NM_ENTER_TREASURE renumbers every code after it up to there.
	/// </summary>
	NM_CONNECT=1,
	NM_LOGIN,//用户登录
	NM_ALIVE,//用户心跳
	NM_LOGOUT,//用户退出
	NM_RECONNECT,//用户重新连接
	NM_REGISTER,//用户注册
	NM_MODIFY_PWD,//用户修改密码
	NM_PERFECT_ACCOUNT_INFO,//完善账号信息
	NM_ADD_FRIEND,//添加好友
	NM_FRIEND_LIST,//好友列表
	NM_DELETE_FRIEND,//删除好友
	NM_PAY_PRODUCT,//购买充值点
	NM_CHANGE_MONEY,//角色金钱兑换
	NM_ITEM_PRICE,//道具价格
	NM_LEAVE_GAME,//用户退出游戏
	NM_RETURN_CODE,//错误代码返回
	NM_STATE,//角色当前状态
	NM_USEITEM,//使用道具
	NM_SERVER_LIST,//服务器列表
	NM_ROLE_LIST,//已创建角色列表
	NM_CREATE_ROLE,//创建角色
	NM_ROLE_NAME,//角色名
	NM_ENTER_GAME,//进入游戏
	NM_ROLE_INFO,//角色信息
    NM_RANK_LIST,//竞技场排名列表
	NM_RANK_UPGRADE,//竞技场名次提升
	NM_ENGAGE_SHOP,//佣兵商店
	NM_ENGAGE_HIRE,//佣兵雇佣
	NM_ENGAGE_FIRE,//佣兵解雇
	NM_ENGAGE_BAG,//佣兵背包
	NM_ENGAGE_JION_TEAM,//携带佣兵
	NM_ENGAGE_LEAVE_TEAM,//卸载佣兵
	NM_ENGAGE_REFRESH_TIME,//佣兵商店刷新时间
	NM_ENGAGE_USE_REFRESH_CARD,//佣兵更改刷新时间
	NM_EQUIP_STORE_LIST,//装备商店
	NM_EQUIP_STORE_BUY,//购买装备
	NM_EQUIP_STORE_REFRESH_TIME,//装备商店刷新时间
	NM_EQUIP_STORE_USE_REFRESH_CARD,//装备商店立即刷新
	NM_EQUIP_BAG,//装备背包
	NM_EQUIP_INFO,//装备信息
	NM_EQUIP_WEAR,//装备穿戴
	NM_EQUIP_SELL,//出售装备
	NM_ITEM_STORE_LIST,//道具商店
	NM_ITEM_STORE_BUY,//购买道具
	NM_ITEM_BAG,//道具详细
	NM_ITEM_USE,//使用道具
	NM_RANK_SCORE,//更新用户积分
	NM_TASK_STORE_LIST,//任务商店
	NM_TASK_STORE_BUY,//购买任务
	NM_TASK_BAG,//任务背包
	NM_TASK_RESULT,//开始任务
	NM_TASK_FINISH,//任务完成	
	NM_TASK_STORE_REFRESH_TIME,//任务商店刷新时间
	NM_TASK_STORE_USE_REFRESH_CARD,//任务商店立即刷新
	NM_TASK_DELETE,//取消任务
	NM_TASK_RESULT_QUICK,//普通任务快速完成
	NM_RANK_START,//竞技场开始
	NM_RANK_STORE_LIST,//竞技场排名商品列表
	NM_RANK_STORE_BUY,//竞技场兑换道具
	NM_ROLE_EXP,//角色经验
	NM_ROLE_MONEY,//角色金钱
	NM_EQUIP_EARN,//装备穿戴广播
	NM_ROLE_UPGRADE,//角色升级	
	NM_ROLE_GOLD,//角色金币
	NM_COMMODITY_STORE,//商品购买
	NM_REWARD_BAG,//任务、交易、平台任务奖励
	NM_ENTER_MAP,//进入某地图
	NM_BATTLE_START,//战斗开始
	NM_BATTLE_END,//战斗结束
	NM_MAP_CHANCE_MONEY_GOLD,//战斗胜利获取随机金钱金币
	NM_MAP_CHANCE_DEMONEY,//战斗胜利获取魔核
	NM_MAP_CHANCE_ITEM,//战斗胜利获取随机道具
	NM_MAP_CHANCE_EQUIP,//战斗胜利获取随机装备
	NM_BATTLE_RESTART,//探险重挑战指定地图boss
	NM_EQUIP_UPGRADE_STAR,//装备升星
	NM_EQUIP_VOLUME_SELL,//批量出售装备
	NM_SKILL_EQUIP,//技能穿戴
	NM_SKILL_RESET,//技能重置
	NM_SKILL_BAG,//技能背包
	NM_SKILL_DELETE,//删除技能
	NM_TASK_MAIN_PROGRESS_LIST,//主线任务进度列表
	NM_TASK_MAIN_PROGRESS_ACCEPT,//主线任务进度接受
	NM_TASK_MAIN_PROGRESS_CHANGE,//主线任务进度广播改变
	NM_ROLE_RANDOM_NAME,//角色随机名字
	NM_ROLE_RENAME,//角色更名
	NM_ROLE_POINT,//角色点数（魔核）
	NM_MAP_PASS_REWARD,//地图冒险通关奖励广播
	NM_MAP_USE_ITEM,//地图中回血回蓝道具使用
	NM_MAP_INFO,//进入地图后首次获取地图信息
	NM_EQUIP_UPGRADE_INFO,//装备强化信息
	NM_ROLE_OFFLINE_EXP,//角色离线经验获取
    NM_LOGIN_REWARD_DAY,//登陆奖励领取
    NM_LOGIN_REWARD_INFO,//登陆奖励信息
    NM_LOGIN_REWARD_GAIN,//登陆奖励领取
	NM_LEAVE_MAP,//离开地图
	NM_ROLE_OFFLINE_EXP_GAIN,//领取离线经验
	NM_ROLE_BASE,//角色基本信息
	NM_MONSTER_BASE,//怪物基本信息
	NM_SKILL_COMPOUND,//技能合成（合成一个新的技能书，扣除碎片道具）
	NM_SKILL_UPGRADE,//技能升级（扣除技能点数，提升为更高一级的技能）
	NM_SKILL_CHIP_BAG,//技能背包（技能碎片分类获取）
	NM_SKILL_CHIP_SNATCH_START,//抢夺技能碎片单挑开始（点击某一玩家，进入PvM挑战）
	NM_SKILL_CHIP_SNATCH_END,//抢夺技能碎片单挑结束（玩家PvM挑战结束）
	NM_SKILL_CHIP_SNATCH_LIST,//抢夺技能碎片列表信息（若进行抢夺处理，则向PvM服务器请求这些玩家的技能碎片信息，如果从没获得该菜单选择界面的信息，则向游服务器请求）
    NM_FORMATION_LIST, // 阵法所有列表(阵法对应该的属性状态)
	NM_FORMATION_ADJUST, // 调整阵容中英雄位置
	NM_ROLE_MAIL_LIST,//邮件列表
	NM_ROLE_MAIL_FRIEND,//邮件发送
	NM_ROLE_MAIL_READ,//邮件阅读
	NM_ROLE_MAIL_GET_GOODS,//邮件物品领取
	NM_ROLE_MAIL_DELETE,//邮件删除
	NM_BOX_OPEN,//开宝箱
	NM_ROLE_MAIL_RECIEVE,//收邮件广播
	NM_CHESS_MAP_OPENED,//开图
	NM_MAP_BUILDING,//修建
	NM_MAP_BUILDING_LIST,//建筑列表
	NM_MAIL_DISPOSE,//邮件“标记已处理”操作
	
	NM_SYS_NOTICE,//系统通知
	NM_SYS_BROADCAST,		//系统广播
	
	NM_PLAYER_CHAT,//玩家聊天
	
	NM_ENGAGE_USE_REFRESH_COUNT,	//使用道具刷新佣兵商店
	NM_DIAMOND_STORE_LIST,			//钻石商店
	NM_DIAMOND_STORE_BUY,			//钻石商店购买
	NM_ROLE_ENERGY,					//玩家信物改变	
	NM_HERO_INHERIT,				//英雄属性传承
	NM_GENIUS_UPGRADE,				//天赋提升，CPage（天赋个数）
	NM_ROLE_VIP_UPGRADE,			//vip
	NM_POINT_ENERGY_USE_COUNT,		//使用道具获取机械水晶，广播队伍
	NM_ACTIVITY_LIST,				//活动列表
	NM_ROLE_ACTIVITY_INFO,			//玩家活动相关
	NM_ARENA_TEAM_DATA,				//竞技场队伍数据请求

	NM_ROLE_ACTIVITY_BAG,			//活动奖励领取
	//活动相关协议请求
	NM_ACTIVITY_STEP,			//由Client发送过来
	
	//赏金塔
	NM_ENTER_TREASURE = 135,
	NM_TREASURE_OCCUPY,
	NM_ENTER_TRAIN,
	

	//神秘商店
	NM_PACKAGE_STORE_LIST,	//点砸蛋打开界面时网络请求用到(NM_PACKAGE_STORE_LIST)
	NM_PACKAGE_STORE_BUY,
	/// <summary>
	/// NM_END stays one past the last code only while it remains the final member.
	/// </summary>
	NM_END,
}

public enum PayProductType
{
	PPT_Fail,
	PPT_Succ,
}

public enum PlatformType
{
	Desktop = 0,
	IOS = 1,
	Android = 2,
	WinWebPlayer = 3,
	OSXWebPlayer = 4,
}

public enum PropBagIdType
{
	ID_Magic_Dice = 1104000001,//魔力骰子
	ID_Healing_Potion = 1104000002,//回血回蓝药水
	ID_AngelBlessing = 1104000003,//神佑圣水
	ID_Refresh = 1104000006,//立即刷新券
}

public enum StuffType
{
	None = 0,
	Role = 1,
	Equip = 2,
	Item = 3,
	Skill = 4,
	Fragment = 5,
	Monster = 6,
	Task = 7,
	Destiny = 8,
	Buff = 9,
	Portrait = 10,
}

public enum TalentType
{
	Aggressive = 0,
	Armed = 1,
	Wise = 2,
	Faithful = 3,
	Free = 4,
	Greedy = 5,
}

public enum act_time
{
	start,
	_play,
	play,
	play_,
	against,
	behit,
	dead
}

public enum action_type
{
	anim,
	buffL,
	buffR,
	boutNumber,
	skillNameL,
	skillNameR,
}

/// <summary>
/// Each region's value range groups related buffs. Keep new values inside the range of the region
/// they belong to.
/// </summary>
public enum buff_type
{
	#region 0-1000 非战斗情况下使用的BUFF类型
	
	no = 0,
	
	#region 101-200 提升自己属性
	
	//五个基本属性------------------------
	
	add_dc = 101,//智力
	add_def = 102,//防御
	add_double = 103,//勇猛
	add_Right = 104,//迅捷
	add_dodge = 105,//幸运
	
	//速度------------------------
	add_speed = 106,//速度
	
	//破坏------------------------
	
	add_destroy = 107,//攻击时，敌方护盾降低
	
	//法师------------------------
	
	add_master = 108,//100-prefer，法师逐渐掌握魔法的敏感，每回合增加？
	
	add_all = 109,//全属性增加
	change_for_hp5 = 110,//每个大回合回复5%的血
	change_for_time = 111,//4个大回合内分次回复10%的血
	change_for_hp10 = 112,//每个大回合回复10%的血
	
	#endregion
	
	#region 200-300治疗（非战斗情况）
	
	hithp = 201,//非战斗状态下回復HP
	
	hitmp = 202,//非战斗状态下回復MP
	
	injure_exempt = 203,
	
	injure_change = 204,
	
	#endregion
	
	#region 301-400战斗技能使用率
	
	//战斗时有几率提升战斗技能的使用率
	skill_rate_add = 301,
	
	//战斗后获得mp点
	skill_mp_add = 302,
	
	#endregion
	
	#region 401-500战斗情况下的状态
	
	//吸血
	injure_bloodsucker = 401,
	//格挡类型（无视是否格挡成功，每回合开始前只要造成1点伤害就清除）
	injure_exempt_for = 402,    
	//当实施的是技能时，伤害增加一定的倍数(durationRounds)回合
	injure_add_for_skill = 403,  
	//眩晕（与免疫冲突，steps为1次）
	stun = 404,                
	//父BUFF为黄色（英雄一直带着的buff）
	father = 405,                //父BUFF为黄色
	
	
	#endregion
	/// <summary>
	/// The value 406 lies in the 401-500 range, even though the member is declared after that
	/// region closes.
	/// </summary>
	silent=406,//沉默，MP不会增加
	
	#endregion
}

/// <summary>
/// Ids after None have six digits. The first three group the building kind and the last three count
/// within it, so Monster12 is 103012.
/// </summary>
public enum build
{
	None,
	Arena1 = 101001,
	Army1 = 102001,
	Monster01 = 103001,
	Monster02 = 103002,
	Monster03 = 103003,
	Monster04 = 103004,
	Monster05 = 103005,
	Monster06 = 103006,
	Monster07 = 103007,
	Monster08 = 103008,
	Monster09 = 103009,
	Monster10 = 103010,
	Monster11 = 103011,
	Monster12 = 103012,
	Shop1 = 104001,
	Shop2 = 104002,
	Shop3 = 104003,
	Shop4 = 104004,
	Tavern1 = 105001,
	Tavern2 = 105002,
	Tavern3 = 105003,
	Tavern4 = 105004,
	Gamble1 = 106001,
	Temple1 = 107001,
	Tower1 = 108001,
	Tower2 = 108002,
	Research1 = 109001,
	
	/// <summary>
	/// Unlike the groups above, this group counts from 200000 rather than ending in 001.
	/// </summary>
	Other1 = 200000,
	Other2 = 200001,
	Other3 = 200002,
	Other4 = 200003,
	Other5 = 200004,
	Other6 = 200005,
}

public enum camera_mode
{
	stand,
	move_map,
	go
}

public enum fightType
{
	PvM_Adventure,
	PvM_Adventure_boss,
	PvPone,
	PvP_arena,
	PvP_skill_chip_snatch
}

public enum forward
{
	Front,
	Back,
	Follow,
	All0,
	All1
}

/// <summary>
/// Gets one parsed LitJson message and returns a bool to the caller.
/// </summary>
public delegate bool handle(LitJson.JsonData msg);

public enum injure
{
	hp_immediate,
	mp_immediate,
	hp_memory,
	mp_memory,
}

/// <summary>
/// Every value is explicit, so declaration order does not set them. 116 and 117 appear further
/// down, and the next free value is 127.
/// </summary>
public enum skill_type
{
	#region double用于标识当前技能的级别，两个技能用+1后的int共同表示
	
	#region 技能类型未改动的
	
	//除了自己外所有类型的技能ID的区间
	no = 0,//无
	//当aim不为自己时,伤害值为无视防守率
	hitRate = 101,//物伤公式
	//额外的杀戮
	hitChase = 102,//杀戮
	//加MP
	spAdd = 103,//添加MP
	//加HP 
	hpAdd = 104,//添加HP
	//添加buff
	makeABuffForHim = 105,//给对方添加BUFF
	//当aim不为自己时,伤害波动
	hitAgaintInjureRate = 106,//当aim不为自己时,伤害波动
	//格挡
	//当aim不为自己时,伤害豁免比率
	hit_exemptRate = 107,//当aim不为自己时,伤害豁免比率

	#endregion

	#region 技能类型已改动的

	//下次战斗吸血翻倍+增加buff
	//添加吸血率，给予自己BUFF，该BUFF使下次战斗吸血翻倍
	vampire_for_hp = 108,//吸血
	
	#region 修正自己属性3%如果有BUFF，(将所有属性放大double倍若属性为add_xx(15))

	
	//动态修改（add_xx）类型的BUFF属性
	buffEnhanceSkill = 109,//buff增强技能
	//格挡
	dodge = 110,//回避
	relive = 111,
	buff_clean = 112,
	hitAgainstSkill = 113,
	
	vampire_for_mp = 114,//吸取对方的mp，若对方的mp比自己的mp还要小，则彻底吸取到对方mp为0
	hitAgainHit = 115,//当两个角色都是基本攻击时，要根据速度来判断谁先攻击,当hitagainhit为step的倍数时，无视速度进行攻击
	#endregion
	
	
	makeABuffForMe = 118,//给自己添加BUFF，可能包含持续回合数（有就是持续回合的BUFF，没有就是过程的BUFF）
	same = 119, //技能目标与技能使用人绑定在一起
	other = 120, //技能目标为敌方，不绑定
	changeSpHim = 121,//修改对方的MP（不区分正负数）
	changeHpHim = 122,//修改对方的HP（不区分正负数）
	cleanBuffHim = 123,//清除对方的BUFF
	
	#endregion
	#endregion

	#region double代表概率
	
	/// <summary>
	/// The values 116 and 117 fill the gap between hitAgainHit (115) and makeABuffForMe (118).
	/// </summary>
	dead_hit = 116,//致死（概率不加就是合体技）
	

	hpSwap = 117,//角色交换HP
	_hit_doubleRate = 124,    //双倍技能概率
	_hit_Right = 125,     //连击技能
	_hp_addRate = 126,     //每回合HP增加技能
	
	#endregion
	}

public enum stand_number
{
	No1,
	No2,
	No3,
}

public enum stand_side
{
	left,
	right,
}
