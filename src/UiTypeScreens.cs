/// <summary>
/// Most members have explicit values, and None here is 15 rather than 0. A default UiType therefore
/// reads as Message.
/// </summary>
public enum UiType
{
	Message = 0, //消息显示
	//拥有的
	DetailEquip = 1, //装备弹出框  
	DetailSkill = 2, //技能弹出框
	DetailMonsterCard = 3, //怪物弹出框

	OtherPlayer = 4,
	PlayerEquip = 5, //人物装备弹出框
   
	Task = 6, //任务
	Fight = 7,//挑战
	T_Scene = 8, //挑战关卡
	T_Scene1 = 9, //挑战关卡
	T_Ui = 10, //挑战战术图
	T_ChooseBP = 11, //挑战点击开打点BP
	SelectTreasure = T_ChooseBP,
	T_ChooseEquip = 12, //挑战装备选择
	W_Scene = 13, //大世界关卡

	W_ChooseMap = 14, //选择地图
	W_MapSelect = W_ChooseMap,
	None = 15,
    StarUp=16,//升星
    Shop = 17,//商店
    PlayerSkill = 18,//人物技能背包
    EngageArmy = 19,//雇佣军
	Store = 20,
	
	//挑战选择物品
	T_ChooseItem = 21,//选择使用的道具
	Arena = 22,
    Gift = 23,
    Exit = 24,
    T_ChooseDeBP = 25,
    Setting = 26,
    PlayerItemCard = 27,//人物道具背包
	
	MessageBox = 28,//消息框
	EveryDayLogin = 29,//每日登陆
    LeavelGaming = 30,//退出副本
    ETotem = 31,//亿图腾墙
	
	ArmyUI = 32,//军队界面
	SystemMessage = 33,	//系统消息
	PVPMessage = 34,		//pvp消息提示，限制频繁刷新
	
    DiamondShop = 35,
    Mission = 36,
    VIP = 37,
	Activity = 38,
	Tower = 39,
	GiftShop=40,//神秘商店
	/// <summary>
	/// With no explicit value this becomes 41, one past GiftShop. New screens go above it so it
	/// stays last.
	/// </summary>
	UIType_End,//END
}
