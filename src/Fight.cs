/*
 * Resolves a card battle ahead of time and then plays it back. A setup call (StartSet,
 * BattleOtherPlayer, restart or GetBattleResult) builds up to three FightMan fighters per side
 * from HeroTeam and the given RoleCards and snapshots their starting hp. It then runs
 * compute_play, which loops compute0 until a winner is fixed; every animation, damage number, buff
 * icon and round counter produced along the way is appended as an Action to al_state. Update walks
 * that queue through run and play_act, moving the HP bars and portraits, and calls endFight when
 * the queue runs out. Result buttons come back through choose, and Start must have created
 * al_state before any setup call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Fight : MonoBehaviour
{
	public enum mapState { normalMap = 1 }
	#region 资源地址

	/// <summary>
	/// Resources path prefix for effect prefabs; Get_skilleffect loads path_effect + id and names
	/// the instance id so later lookups can find it again.
	/// </summary>
	private const string path_effect = "Data/FightEffect/";		//效果库

	#endregion
	#region 基本参数

	public Camera mCamera;
	public Camera mResultBattleCamera;

	/// <summary>
	/// Count of buff icon sprites per side. play_act shows at most this many icons and hides any
	/// slot past the end of a buff list, and the clear-icon helpers fill exactly this many "0"
	/// entries.
	/// </summary>
	private const int buffMax = 6;	//buff数量上限
	/// <summary>
	/// Sentinel meaning no skill was picked, returned by play_get and play_getInt and compared
	/// against in hit_run and Is_dead. The same 100 also serves as the percent divisor, as in 90 *
	/// MaxHp / 100 in play_getIF.
	/// </summary>
	private const int int_skill_no = 100;	//无技能编号

	private Vector3 vector3Hp_L = new Vector3(1, 1, 1);	//左血条
	private Vector3 vector3Hp_R = new Vector3(1, 1, 1);	//右血条
	/// <summary>
	/// Values shown on the HUD for the fighter currently displayed on each side. play_act subtracts
	/// each damage number from these and clamps them to 0..max, while the FightMan objects already
	/// hold their final hp once compute_play returns.
	/// </summary>
	private float hp_L = 100;		//left current hp
	private float hp_LMax = 100;	//left max hp
	private float hp_R = 100;		//right current hp
	private float hp_RMax = 100;	//right max hp
	/// <summary>
	/// Starting hp per seat, captured before compute_play consumes the fighters' hp. ready,
	/// ready_L/ready_R and the seat switch in play_act start each bar from these, so replays show
	/// the same numbers.
	/// </summary>
	private float[] hpL = new float[3];	//left room hp
	private float[] hpR = new float[3];	//right room hp

	/// <summary>
	/// The precomputed performance: Actions appended in order by add_effect, with damage numbers
	/// inserted by hithp. int_state is the playback cursor into it, and every setup rebuilds it.
	/// </summary>
	public ArrayList al_state;					//战斗表演
	/// <summary>
	/// Per-side caches of instantiated effect prefabs, searched by object name in Get_skilleffect.
	/// They are created once in Start and not cleared by any setup, so instances are reused across
	/// fights.
	/// </summary>
	private ArrayList al_effect_L;				//effect资源
	private ArrayList al_effect_R;				//effect资源

	/// <summary>
	/// Parent layers for effect instances; Get_skilleffect picks one from the prefab's
	/// ParticleSystemInterFace.m_forward and zeroes the instance's local position under it.
	/// </summary>
	public Transform tran_effectBack_L;		//战斗背景2D效果
	public Transform tran_effectFollow_L;		//战斗背景2D效果
	public Transform tran_effectFront_L;		//战斗背景2D效果
	public Transform tran_effectWord_L;		//战斗文字

	public Transform tran_effectBack_R;		//战斗背景2D效果
	public Transform tran_effectFollow_R;		//战斗背景2D效果
	public Transform tran_effectFront_R;		//战斗背景2D效果
	public Transform tran_effectWord_R;		//战斗文字

	public Transform tran_effectFrontAll0_L;		//战斗背景2D效果
	public Transform tran_effectFrontAll0_R;		//战斗背景2D效果
	public Transform tran_effectFrontAll1_L;		//战斗背景2D效果
	public Transform tran_effectFrontAll1_R;		//战斗背景2D效果

	public ShowNumber show_number_L;		//战斗中显示数字
	public ShowNumber show_number_R;		//战斗中显示数字
	public ShowNumber show_number_sL;		//战斗中显示数字
	public ShowNumber show_number_sR;		//战斗中显示数字
	public ShowNumber show_number_No_L;		//战斗中显示MISS
	public ShowNumber show_number_No_R;		//战斗中显示MISS

	/// <summary>
	/// Card objects by seat: 0-2 are left seats 0-2 and 3-5 are right seats 0-2. gobj_card, contral
	/// and the setup methods all rely on this order.
	/// </summary>
	public GameObject[] gobj_card_LR = new GameObject[6];		//表现对象
	public Renderer[] renderer_card_LR = new Renderer[6];		//表现对象2



	public UISlider tran_hp_L;	//left hp image bar
	public UISlider tran_hp_R;	//right hp image bar
	public UILabel boutNumber;	//回合数显示
	public UILabel showLHp;		//显示血量
	public UILabel showRHp;		//显示血量

	/// <summary>
	/// Fighters of the current fight indexed by seat; null marks an empty seat. set_gobj_card012
	/// and set_gobj_card345 create new FightMan objects on each setup.
	/// </summary>
	public FightMan[] team_L = new FightMan[3];		//我方阵容
	public FightMan[] team_R = new FightMan[3];		//敌方阵容
	/// <summary>
	/// Seats in use per side. compute0 brings in a next fighter only while header + 1 stays below
	/// this count, and set_gobj_card345 lowers teamCountR to the index of the first null card.
	/// </summary>
	private int teamCountL = 1;		//我方队伍人数,默认1人
	private int teamCountR = 1;		//对方队伍人数,默认1人


	public GameObject m_UILabel;
	public UILabel m_UILabelName;
	public UILabel m_UILabelLevel;
	public UILabel m_UILabel0;
	public UILabel m_UILabel1;
	public UILabel m_UILabel2;
	public UILabel m_UILabel3;
	public UILabel m_UILabel4;
	public UILabel m_UILabel5;
	public UILabel m_UILabel6;
	public UILabel m_UILabel7;
	public UILabel m_UILabelM0;
	public UILabel m_UILabelM1;
	public UILabel m_UILabelM2;

	public UISprite[] sprite_buff_L = new UISprite[buffMax];	//buff图标,左侧
	public UISprite[] sprite_buff_R = new UISprite[buffMax];	//buff图标,右侧

	public UISprite HeadPic_L;	//head pic		left
	public UISprite HeadPic_R;	//head pic		right
	public UILabel Name_L;		//name label 	left
	public UILabel Name_R;		//name label	right

	public UILabel m_UILabelReGold;		
	public GameObject m_BtnReChallenge;
	public GameObject m_BtnComposeSkill;
	public GameObject m_BtnConscribeRole;
	public GameObject m_BtnStrengthenEquip;
	public UILabel m_UILabelG;
	public UILabel m_UILabelG1;
	public UISprite m_Diamond;
	public UIAtlas EquipAtlas;
	public UIAtlas SkillAtlas;
	public UIAtlas SkillxAtlas;
	public UIAtlas ItemAtlas;

	/// <summary>
	/// Tie-breaker for equal speeds: it starts true so the left fighter strikes first, and compute0
	/// flips it after each equal-speed exchange, which gives strict alternation L, R, L, R.
	/// </summary>
	bool first0 = true;		//先手判断
	/// <summary>
	/// Copied into Time.timeScale on setup and replay; because that setting is global, it scales
	/// every time-based animation while the battle plays. choose sets the scale back to 1.
	/// </summary>
	public float speedAnimation = 1f;	//播放速度
	#endregion

	#region GUI

	/// <summary>
	/// Recreated by endFightRoleInfoShow with one entry per left seat up to GameData.teamCountL.
	/// </summary>
	private UIResult[] UIResultBattle = new UIResult[3];

	public GameObject m_UIEnd_l;	//失败
	public GameObject m_UIEnd_w;	//胜利
	public ShowWord ShowWord_L;		//攻击等级
	public ShowWord ShowWord_R;		//攻击等级
	public SkillName skillName_L;	//技能名
	public SkillName skillName_R;	//技能名
	//战斗结束显示
	public UISprite mEndEquip0;
	public UISprite mEndEquipB0;
	public UISprite mEndEquip1;
	public UISprite mEndEquipB1;
	public UISprite mEndEquip2;
	public UISprite mEndEquipB2;
	
	public UILabel mName1;
	public UILabel mName2;
	public UILabel mName3;
	
	/// <summary>
	/// Result panels per left seat; endFightRoleInfoShow hides those at or beyond
	/// GameData.teamCountL.
	/// </summary>
	public GameObject[] mObjWinRoleInfo;
	public GameObject[] mObjLoseRoleInfo;
	
	public UILabel mLWinGoldNum; //胜利的金币数
	public UILabel mLWinScoreNum;//胜利的经验值
	public UILabel mLLoseGoldNum;//失败的金币数
	public UILabel mLLoseScoreNum;//失败的经验值

	public int ArenaResultMsgCode = 0;//结果
	/// <summary>
	/// Child of the UITaskFinish object whose UIAtlas was last handed to a drop slot in endFight.
	/// </summary>
	private Transform winPropBK;
	#endregion

	#region 参数

	private Skill ints_skill_temp_L;	//temp
	private Skill ints_skill_temp_R;	//temp

	private ArrayList ints_buff_temp_L;			//temp中buff缓冲
	private ArrayList ints_buff_temp_R;			//temp中buff缓冲
	private SkillEffect ints_skilleffect_temp = new SkillEffect();
	
	//战斗动作选取
	private int speed_L;
	/// <summary>
	/// Speeds of the two current fighters and their running gauges. In each unequal-speed exchange
	/// every gauge grows by its fighter's speed; the larger gauge strikes and pays its own speed
	/// back, so strikes follow the speed ratio (see compute0).
	/// </summary>
	private int speed_R;
	private int speedSum_L;
	private int speedSum_R;
	private bool to0;

	/// <summary>
	/// Seat of the fighter that is fighting during compute0. It only moves forward, through
	/// turnL/turnR, and ready() resets it to 0.
	/// </summary>
	public int headerL = 0;		//当前人物编号，左
	public int headerR = 0;		//当前人物编号，右
	/// <summary>
	/// Seat shown on the HUD during playback. play_act advances it when the seat-change animation
	/// is reached, which keeps the display in step with the queue rather than with headerL.
	/// </summary>
	public int seeL = 0;		//当前显示的人物
	public int seeR = 0;		//当前显示的人物
	/// <summary>
	/// Exchanges fought in the current pairing; compute0 compares it with GameData.bout_max and
	/// resets it to 0 whenever either side changes fighter.
	/// </summary>
	private int bout = 0;		//回合数
	private int int_state = 0;	//状态计数
	private const int header = 3;	//标题
	/// <summary>
	/// compute_play keeps calling compute0 while this is true; every path that decides the outcome
	/// sets it to false together with Set_isWin.
	/// </summary>
	private bool fight = true;		//战斗是否结束		false结束
	/// <summary>
	/// When false, the helpers that queue skill and attack animations return at once.
	/// GetBattleResult clears it after ready() to compute a result without visuals, and ready()
	/// sets it back to true.
	/// </summary>
	private bool IsBeShow = true;	//是否添加表现
	/// <summary>
	/// Levels gained per left seat. endFightRoleInfoShow adds these into GameManager._curRoleLv,
	/// and choose zeroes them on ReSee and Ok so they are not added again.
	/// </summary>
	public int[] iLevelUp = new int[3];	//升级数

	private GameState m_GameState;		//游戏状态
	public GameObject blackBackground;
	public delegate void BattleRestart();
	/// <summary>
	/// Static callback slot: StartSet and restart store setReGold here, choose stores restart
	/// before requesting a rematch, and setReGold can replace itself with restartFight.
	/// </summary>
	public static BattleRestart RetartFun = null;
	/// <summary>
	/// 1 after a win and 2 after a loss, written once the fight has been computed in StartSet or
	/// restart.
	/// </summary>
	public static int _resultFight = 0;
	public bool _isRestart = false;
	public static int _fightType;
	public static int _restartGold = 0;
	public static bool _isOpenNextLevel = false;
	#endregion

	/// <summary>
	/// Skill display per side; it receives the shown fighter's skill0 string through SetSkill and
	/// is run every frame of the play state.
	/// </summary>
	public Skill0 mSkill0L;
	public Skill0 mSkill0R;

	//跳过按钮
	public GameObject BtnSkip;


	public Fight()
	{
		// Keeps the most recently constructed Fight in the static _instance, so other code can
		// reach it without a scene search.
		_instance = this;
	}

	public static Fight _instance;
	
	void Start()
	{
		// Reads the round limit from the BoutNum config row; compute0 and the round counter depend
		// on GameData.bout_max being set before any fight is computed.
		GameData.bout_max = System.Convert.ToInt32(StaticTableData.Get_Config_ForKey("BoutNum").Get_StrValue_ForKey("Value"));
		// Front effect layers start pushed back to z -1000; StartSet moves them to y -20, and
		// play_act moves them to the origin once playback passes the first action.
		tran_effectFront_L.localPosition = new Vector3(0, 0, -1000);
		tran_effectFront_R.localPosition = new Vector3(0, 0, -1000);
		// Every setup method clears or indexes these lists, so Start has to run before StartSet,
		// restart or GetBattleResult.
		al_state = new ArrayList();
		al_effect_L = new ArrayList();
		al_effect_R = new ArrayList();
	}

	
	public void StartFight()
	{
		Debug.Log("Battle calculate start-----------------------");
		// Fights with the team held in GameData.f_teamM as the right side.
		StartSet(GameData.f_teamM);
	}
	public void BattleOtherPlayer(RoleCard[] rr)
	{
		// Arena mode makes StartSet take the right team size from rr.Length.
		GameData.fight_type = fightType.PvP_arena;
		StartSet(rr);
	}

	
	private float[] float_temps;
	private float float_temp = 0;
	private float float_temp1 = 0;
	private int int_temp = 0;
	private int int_temp1 = 0;

	private static Dictionary<string, int> bj;

	/// <summary>
	/// Builds both teams, computes the whole fight into al_state, reports the result for the
	/// current fight type and starts playback. Order matters: team counts come before the cards,
	/// the hp snapshot before compute_play, and ready() before compute_play so the intro action
	/// sits at index 0.
	/// </summary>
	public void StartSet(RoleCard[] RoleCards)
	{
		// The skip button stays disabled and grey during the first showing; re_see enables it for
		// replays.
		BtnSkip.GetComponent<UIButton>().isEnabled = false;
		BtnSkip.transform.FindChild("Label").GetComponent<UILabel>().color = Color.gray;
		for (int i = 0; i < gobj_card_LR.Length; i++)
		{
			gobj_card_LR[i].animation.Stop();
		}
		Time.timeScale = speedAnimation;
		for (int i = 0; i < gobj_card_LR.Length; i++)
		{
			// Card transforms go back to their rest pose so every playback starts from the same
			// layout.
			gobj_card_LR[i].transform.localPosition = new Vector3(-15, 0, 0);
			gobj_card_LR[i].transform.localRotation = new Quaternion(0, 0, 0, 0);
		}
		tran_effectFront_L.localPosition = new Vector3(0, -20, 0);
		tran_effectFront_R.localPosition = new Vector3(0, -20, 0);

		fight = true;
		al_state.Clear();
		// The appear state keeps run from calling play_act while al_state is being rebuilt.
		state_set(GameState.appear);

		headerL = 0;
		headerR = 0;

		// Team sizes per fight type. PvPone forces one fighter per side, and a type not listed
		// keeps the counts from the previous fight.
		switch (GameData.fight_type)
		{
			case fightType.PvPone:
				
				teamCountL = 1;
				teamCountR = 1;
				break;
			case fightType.PvP_arena:
				
				teamCountL = GameData.teamCountL;
				teamCountR = RoleCards.Length;
				break;
			case fightType.PvP_skill_chip_snatch:
				teamCountL = GameData.teamCountL;
				teamCountR = GameData.f_teamCountR;
				break;
			case fightType.PvM_Adventure:
				teamCountL = GameData.teamCountL;
				teamCountR = GameData.f_teamCountR;
				break;
			case fightType.PvM_Adventure_boss:
				teamCountL = GameData.teamCountL;
				teamCountR = GameData.f_teamCountR;
				break;
		}

		Debug.Log("init appearance --- over");
		// set_gobj_card012 reads teamCountL and set_gobj_card345 may lower teamCountR, so both
		// calls must follow the switch above.
		set_gobj_card012();
		set_gobj_card345(RoleCards);
		speed_L = GetSpeed(team_L[headerL]);
		speed_R = GetSpeed(team_R[headerR]);


		// The snapshot is taken before compute_play, because computing the fight changes each
		// fighter's hp.
		for (int i = 0; i < 3; i++)
		{
			if (team_L[i] != null)
				hpL[i] = team_L[i].Get_hp();
			if (team_R[i] != null)
				hpR[i] = team_R[i].Get_hp();
		}
		int_state = 0;
		// ready() queues the intro action and leaves int_state at 1; compute_play then appends the
		// whole fight after it.
		ready();
		compute_play();

		if (Get_isWin())
		{
			_resultFight = 1;
		}
		else
		{
			_resultFight = 2;
		}

		RetartFun = new BattleRestart(setReGold);
		
		// The outcome is reported right after computation, before the player has seen any of the
		// playback.
		switch (GameData.fight_type)
		{
		case fightType.PvP_arena: 
			//服务器竞技场挑战结算
			if (Get_isWin())
			{
				GameManager.BattleOtherPlayerResult(true);
			}
			else
			{
				GameManager.BattleOtherPlayerResult(false);
			}
			break;
		case fightType.PvP_skill_chip_snatch:
			
			MsgSnatchEnd mgSnatchEnd = new MsgSnatchEnd();
			
			if(_resultFight == 1)
				mgSnatchEnd.SetResult(true);
			else 
				mgSnatchEnd.SetResult(false);
			
			mgSnatchEnd.Send();
			break;
		case fightType.PvM_Adventure:
		case fightType.PvM_Adventure_boss:
			MapMsgLogic.Get ().sendEndBattleMsg ();
			break;
		} 

		
		//幻包
		(al_state[int_state] as Action).play_animationToEnd((al_state[int_state] as Action).anim_name);
		
		// The call above starts the action at int_state, which ready() left at 1. The cursor then
		// goes back to 0 so Update plays from the intro, and entering the play state resets all
		// card colours to white.
		int_state = 0;
		state_set(GameState.play);

		for (int i = 0; i < gobj_card_LR.Length; i++)
		{
			gobj_card_LR[i].animation.Stop();
		}
	}

	/// <summary>
	/// Computes a fight without playing it and returns a text summary. It repeats the StartSet
	/// steps with IsBeShow off, so no skill or attack animations are queued, then writes the left
	/// fighters' hp back into HeroTeam and settles rewards through GameData.Account.
	/// </summary>
	public string GetBattleResult()
	{
		string battleRes = string.Empty;
		for (int i = 0; i < gobj_card_LR.Length; i++)
		{
			gobj_card_LR[i].transform.localPosition = new Vector3(-15, 0, 0);
			gobj_card_LR[i].transform.localRotation = new Quaternion(0, 0, 0, 0);
		}
		tran_effectFront_L.localPosition = new Vector3(0, -20, 0);
		tran_effectFront_R.localPosition = new Vector3(0, -20, 0);
		
		fight = true;
		al_state.Clear();
		state_set(GameState.appear);
		
		// Unlike StartSet, arena mode here takes its right team size from GameData.f_teamCountR.
		switch (GameData.fight_type)
		{
		case fightType.PvPone:
			
			teamCountL = 1;
			teamCountR = 1;
			break;
		case fightType.PvM_Adventure:
		case fightType.PvM_Adventure_boss:
		case fightType.PvP_arena:
			teamCountL = GameData.teamCountL;
			teamCountR = GameData.f_teamCountR;
			break;
		}
		
		
		
		// Only the left team is rebuilt; the right-side FightMan objects left in team_R by the
		// previous setup are fought as they stand.
		set_gobj_card012();
		
		speed_L = GetSpeed(team_L[headerL]);
		speed_R = GetSpeed(team_R[headerR]);
		
		
		int_state = 0;
		
		ready();

		// Cleared after ready(), which would otherwise turn it back on.
		IsBeShow = false;

		compute_play();
		
		
		// Survivors keep their end-of-fight hp plus 10% of max hp, unless GameData.IsLevelUp is
		// set, in which case they are fully healed and their ratio set to 1.
		for (int i = 0; i < 3; i++)
		{
			if (HeroTeam.Get().RoleTeam[i] != null && team_L[i] != null)
			{
				
				if (!GameData.IsLevelUp)
				{
					// Example: hp 300 with max 1000 gives 300 + 1000 * 10 / 100 = 400, and
					// HPprecent becomes 400 divided by Get_int_SumMaxHp().
					HeroTeam.Get().RoleTeam[i].Set_int_Hp(team_L[i].Get_hp() + team_L[i].Get_int_MaxHp() * 10 / 100);
					HeroTeam.Get().HPprecent[i] = ((float)HeroTeam.Get().RoleTeam[i].Get_int_Hp()) / ((float)HeroTeam.Get().RoleTeam[i].Get_int_SumMaxHp());
				}else
				{
					HeroTeam.Get().RoleTeam[i].FullHP();	//升级的时候满回血
					HeroTeam.Get().HPprecent[i] = 1;
				}
			}
		}
		
		if (GameData.IsLevelUp)
			GameData.IsLevelUp = false;
		
		GameData.Account();
		
		if (Get_isWin())
		{
			battleRes += StaticTableData.GetTips(103019.ToString());
			battleRes += StaticTableData.GetTips(103020.ToString()) + GameData.f_exp + ",";
			battleRes += StaticTableData.GetTips(103020.ToString()) + GameData.f_gold + ",";
			// Drops are listed in order up to the first null entry.
			for (int i = 0; i < GameData.f_DropEquip.Length; i++)
			{
				if (GameData.f_DropEquip[i] == null)
				{
					break;
				}

				battleRes += StaticTableData.GetTips(103021.ToString()) + GameData.f_DropEquip[i].Get_string_Name() + ",";

			}
			return battleRes;
			
		}
		// A loss returns a single tip string instead of the summary.
		return StaticTableData.GetTips(103022.ToString());
	}
	#region 状态
	
	private void appear()
	{
		
	}
	/// <summary>
	/// Replays the same matchup as a new computation. Left fighters are restored with restartPay
	/// and right ones with restart, hp is snapshotted again, and every old Action is reset and
	/// discarded before ready() and compute_play build a fresh queue.
	/// </summary>
	public void restart()
	{
		Time.timeScale = speedAnimation;
		for (int i = 0; i < gobj_card_LR.Length; i++)
		{
			gobj_card_LR[i].transform.localPosition = new Vector3(-15, 0, 0);
			gobj_card_LR[i].transform.localRotation = new Quaternion(0, 0, 0, 0);
		}
		m_UIEnd_w.SetActiveRecursively(false);
		m_UIEnd_l.SetActiveRecursively(false);
		m_UILabel.SetActiveRecursively(false);

		seeL = 0;
		seeR = 0;

		fight = true;

		foreach (FightMan fm in team_L)
		{
			if (fm != null)
			{
				
				fm.restartPay();
			}
		}
		foreach (FightMan fm in team_R)
		{
			if (fm != null)
			{
				fm.restart();
			}
		}
		for (int i = 0; i < 3; i++)
		{
			if (team_L[i] != null)
				hpL[i] = team_L[i].Get_hp();
			if (team_R[i] != null)
				hpR[i] = team_R[i].Get_hp();
		}
		speed_L = GetSpeed(team_L[headerL]);
		speed_R = GetSpeed(team_R[headerR]);

		// Walks backwards, so the earliest Action is reset last, before the list is emptied.
		for (int i = al_state.Count - 1; i >= 0; i--)
		{
			(al_state[i] as Action).ready();
		}
		al_state.Clear();

		ready();
		compute_play();

		if (Get_isWin())
		{
			_resultFight = 1;
		}
		else
		{
			_resultFight = 2;
		}

		// Puts setReGold back as the callback after an earlier rematch request replaced it.
		RetartFun = new BattleRestart(setReGold);

		// Here playback is started at index 0 itself rather than at the action after the intro.
		int_state = 0;
		
		Debug.Log((al_state[int_state] as Action).anim_name);
		(al_state[int_state] as Action).play_animationToEnd((al_state[int_state] as Action).anim_name);
		
		int_state = 0;
		state_set(GameState.play);
		
		// Sends the end-of-battle message on every rematch, without the fight-type switch that
		// StartSet uses.
		MapMsgLogic.Get ().sendEndBattleMsg ();
	}
	
	/// <summary>
	/// Replays the queue already in al_state without recomputing anything; setReGold installs it as
	/// RetartFun when _isRestart is set.
	/// </summary>
	public void restartFight()
	{
		state_set(GameState.play);
		

		int_state = 0;
		(al_state[int_state] as Action).play_animationToEnd((al_state[int_state] as Action).anim_name);
		
		m_UIEnd_l.SetActiveRecursively(false);
		m_UILabel.SetActiveRecursively(false);
	}

	/// <summary>
	/// Replays the computed fight from the start for the ReSee button. The skip button is enabled
	/// in orange, seats and HUD go back to seat 0 from the hp snapshots, and the play state
	/// restores white card colours.
	/// </summary>
	private void re_see()
	{
		
		BtnSkip.GetComponent<UIButton>().isEnabled = true;
		BtnSkip.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(0.99f, 0.6f, 0f, 1);

		Time.timeScale = speedAnimation;
		for (int i = 0; i < gobj_card_LR.Length; i++)
		{
			gobj_card_LR[i].transform.localPosition = new Vector3(-15, 0, 0);
			gobj_card_LR[i].transform.localRotation = new Quaternion(0, 0, 0, 0);
		}
		seeL = 0;
		seeR = 0;

		// Only the first Action is reset before playback restarts at it.
		int_state = 0;
		(al_state[int_state] as Action).ready();
		state_set(GameState.play);
		ready_L();
		ready_R();
		
		m_UIEnd_w.SetActiveRecursively(false);
		m_UIEnd_l.SetActiveRecursively(false);
		m_UILabel.SetActiveRecursively(false);
	}

	/// <summary>
	/// Leaves the battle screen without win handling: adventure fights turn off both battle cameras
	/// and open the adventure result, arena and snatch fights close the current UI, and the cards
	/// return to rest.
	/// </summary>
	private void lose()
	{	
		m_UIEnd_w.SetActiveRecursively(false);
		m_UIEnd_l.SetActiveRecursively(false);
		m_UILabel.SetActiveRecursively(false);

		switch (GameData.fight_type)
		{
		case fightType.PvM_Adventure:
		case fightType.PvM_Adventure_boss:
			Debug.Log("lose");
			if (GameManager.adventure != null)
			{
				_isOpenNextLevel = false;
				
				mCamera.gameObject.active = false;
				mResultBattleCamera.gameObject.active = false;
				GameManager.adventure.ShowResult();
			}
			break;
		case fightType.PvP_arena:
			
			GameManager.CloseNowUI();
			break;
		case fightType.PvP_skill_chip_snatch:
			
			GameManager.CloseNowUI();
			break;
		}
		
		for (int i = 0; i < gobj_card_LR.Length; i++)
		{
			gobj_card_LR[i].transform.localPosition = new Vector3(-15, 0, 0);
			gobj_card_LR[i].transform.localRotation = new Quaternion(0, 0, 0, 0);
		}
	}
	#endregion


	#region 相应按键返回
	/// <summary>
	/// Handles the result and in-battle buttons. ReSee replays, Ok settles and closes the battle,
	/// ReFight asks for a recomputed rematch, and the leave-style buttons exit through lose(). Time
	/// scale is forced back to 1 first, whatever speedAnimation was.
	/// </summary>
	public void choose(FightButtonType a)
	{
		Time.timeScale = 1;
		for (int i = 0; i < gobj_card_LR.Length; i++)
		{
			gobj_card_LR[i].transform.localPosition = new Vector3(-15, 0, 0);
			gobj_card_LR[i].transform.localRotation = new Quaternion(0, 0, 0, 0);
		}
		if (a == FightButtonType.ReSee)
		{
			for (int i = 0; i < 3; i++)
			{
				iLevelUp[i] = 0;
			}
			re_see();
		}
		else if (a == FightButtonType.Ok)
		{
			// Level-up counts are cleared here because endFightRoleInfoShow has already added them
			// to _curRoleLv.
			for (int i = 0; i < 3; i++)
			{
				iLevelUp[i] = 0;
			}
			m_UIEnd_w.SetActiveRecursively(false);
			m_UIEnd_l.SetActiveRecursively(false);
			m_UILabel.SetActiveRecursively(false);
			if (Get_isWin())
			{
				GameData.Set_win(true);
				switch (GameData.fight_type)
				{
				case fightType.PvM_Adventure:
				case fightType.PvM_Adventure_boss:
					
					GameManager.SetAdventureCamera(true);

					// Same hp settlement as GetBattleResult: survivors keep hp plus 10% of max (hp
					// 300 of 1000 becomes 400) unless a level-up fully heals them. It loops to
					// GameData.teamCountL and reads team_L[i] for every seat whose RoleTeam entry
					// is non-null.
					for (int i = 0; i < GameData.teamCountL; i++)
					{
						if (HeroTeam.Get().RoleTeam[i] != null)
						{
							
							if (!GameData.IsLevelUp)
							{
								HeroTeam.Get().RoleTeam[i].Set_int_Hp(team_L[i].Get_hp() + team_L[i].Get_int_MaxHp() * 10 / 100);
								HeroTeam.Get().HPprecent[i] = ((float)HeroTeam.Get().RoleTeam[i].Get_int_Hp()) / ((float)HeroTeam.Get().RoleTeam[i].Get_int_SumMaxHp());
							}else
							{
								HeroTeam.Get().RoleTeam[i].FullHP();	//升级的时候满回血
								HeroTeam.Get().HPprecent[i] = 1;
							}
						}
					}
				
					if (GameData.IsLevelUp)
						GameData.IsLevelUp = false;
				
					GameData.Account();

					Audio.PlayMusic("level");
					break;
				case fightType.PvP_arena:
					Audio.PlayMusic("BG_World");
					// Re-enables the camera of the arena screen before showing the arena tip.
					GameObject ui_world_camera_arena = GameObject.Find("UIArena").transform.FindChild("Camera").gameObject;
					if (ui_world_camera_arena != null)
					{
						ui_world_camera_arena.active = true;
					}
					
					GEquipDraw.ChangeState(StaticTableData.GetTips(109038).ToString());

					break;

				case fightType.PvP_skill_chip_snatch:
					Audio.PlayMusic("BG_World");
					
					GameManager.preCamera.active = true;
					GameManager.tipCamera.active = true;
					// snatchCodeID 0 selects one tip pair and any other value the other.
					if(SnatchLogic.Get().snatchCodeID == 0)
					{
						//抓捕成功
						TipsManager.openMidTip(StaticTableData.GetTips(113008.ToString()), StaticTableData.GetTips(113009.ToString()), null);
					}
					else
					{
						//抢夺成功
						TipsManager.openMidTip(StaticTableData.GetTips(113010.ToString()), StaticTableData.GetTips(113009.ToString()), null);
					}
					break;
				}
			}
			else
			{
				// A loss only records the result and switches music; there is no hp settlement.
				GameData.Set_win(false);
				switch (GameData.fight_type)
				{
				case fightType.PvM_Adventure:
				case fightType.PvM_Adventure_boss:

					GameManager.SetAdventureCamera(true);

					Audio.PlayMusic("level");
					break;
				case fightType.PvP_arena:
				case fightType.PvP_skill_chip_snatch:
					Audio.PlayMusic("BG_World");
					break;
				}
			}
			// Both outcomes close the battle UI and clear the fighting flag.
			GameManager.CloseNowUI();
			GameManager.isFighting = false;
		}
		else if(a == FightButtonType.ReFight)
		{
			// The rematch is not started here: restart is stored as the callback and a restart
			// request is sent.
			RetartFun = new BattleRestart(restart);
			MapMsgLogic.Get().sendBattleRestartMsg();
		}
		else if(a == FightButtonType.BackWorld
			|| a == FightButtonType.ComposeSkill
			|| a == FightButtonType.ConscribeRole
			|| a == FightButtonType.StrengthenEquip)
		{
			// Leave-style buttons clear the fighting flag and exit through lose(); in a snatch
			// fight only BackWorld shows a tip and turns the previous and tip cameras back on, the
			// other buttons turn them off.
			GameManager.isFighting = false;
			lose();
			if (GameData.fight_type == fightType.PvP_skill_chip_snatch)
			{
				
				if (a == FightButtonType.BackWorld)
				{
					TipsManager.openMidTip( StaticTableData.GetTips(113010.ToString()), StaticTableData.GetTips(113009.ToString()), null);
					GameManager.preCamera.active = true;
					GameManager.tipCamera.active = true;
				}
				else
				{
					GameManager.preCamera.active = false;
					GameManager.tipCamera.active = false;
				}
				
			}
		}
	}
	
	public void ShowTips()
	{
		// Opens two tips; confirming the first runs resureStoreGold.
		TipsManager.openTip( StaticTableData.GetTips(110011.ToString()), string.Empty, new TipsManager.ButtonSubmit(resureStoreGold), null);
		TipsManager.openTip(StaticTableData.GetTips(106029.ToString()), string.Empty, null, null);
	}
	public void resureStoreGold()
	{
		// Closes the battle UI and opens the shop with argument -1.
		GameManager.CloseNowUI();
		GameManager.ShowShop(-1);
	}
	
	
	/// <summary>
	/// Fills the rematch cost and gold labels. If _isRestart is set it sends the restart request
	/// once, arms restartFight as the callback and clears the flag, so a second call sends nothing.
	/// </summary>
	public void setReGold()
	{
		m_UILabelReGold.text = _restartGold.ToString();
		mLWinGoldNum.text = GameData.f_gold.ToString();
        mLLoseGoldNum.text = "0";
		
		if (_isRestart)
		{
			MapMsgLogic.Get().sendBattleRestartMsg();
			RetartFun = new BattleRestart(restartFight);
			_isRestart = false;
		}
	}

	private void show(FightMan a)
	{
		for (int i = 0; i < a.Get_al_skill1().Count; i++)
		{
			for (int j = 1; j < (a.Get_al_skill1()[i] as int[]).Length; j++)
			{
			}
		}
		for (int i = 0; i < a.Get_al_skill2().Count; i++)
		{
			for (int j = 1; j < (a.Get_al_skill2()[i] as int[]).Length; j++)
			{
			}
		}
		for (int i = 0; i < a.Get_al_skill3().Count; i++)
		{
			for (int j = 1; j < (a.Get_al_skill3()[i] as int[]).Length; j++)
			{
			}
		}
		for (int i = 0; i < a.Get_al_skill4().Count; i++)
		{
			for (int j = 1; j < (a.Get_al_skill4()[i] as int[]).Length; j++)
			{
			}
		}
		for (int i = 0; i < a.Get_al_skill5().Count; i++)
		{
			for (int j = 1; j < (a.Get_al_skill5()[i] as int[]).Length; j++)
			{
			}
		}
		for (int i = 0; i < a.Get_al_skill6().Count; i++)
		{
			for (int j = 1; j < (a.Get_al_skill6()[i] as int[]).Length; j++)
			{
			}
		}
	}

	/// <summary>
	/// 设置我方卡牌
	/// </summary>
	public void set_gobj_card012()
	{
		// Fills left seats from HeroTeam.RoleTeam. A seat is active only when its role exists and
		// its index is below teamCountL; otherwise its card is hidden and team_L holds null, which
		// compute0 and contral read as empty.
		for (int i = 0; i < team_L.Length; i++)
		{
			if (HeroTeam.Get().RoleTeam[i] == null)
			{
				gobj_card_LR[i].SetActiveRecursively(false);
				team_L[i] = null;
			}
			else if (i >= teamCountL)
			{
				gobj_card_LR[i].SetActiveRecursively(false);
				team_L[i] = null;
			}
			else
			{
				team_L[i] = new FightMan();
				team_L[i].init(HeroTeam.Get().RoleTeam[i], stand_side.left);
				team_L[i].m_number = (stand_number)i;
				gobj_card_LR[i].SetActiveRecursively(true);
				renderer_card_LR[i].material.mainTexture = (Texture)ResData.GetTex(team_L[i].ImageID);
				tk2dTextMesh textMesh = renderer_card_LR[i].gameObject.transform.Find("TextMesh").GetComponent<tk2dTextMesh>();
				string info = HeroTeam.Get().RoleTeam[i].Get_string_Info();
				// Card text longer than 11 characters is split onto two lines: a 15-character text
				// becomes its first 11 characters, a newline, then the last 4.
				if (info.Length > 11)
				{
					info = info.Substring(0, 11) + "\n" + info.Substring(11);
				}
				textMesh.text = info;
				textMesh.ForceBuild();
			}
		}
	}

	/// <summary>
	/// 只设置我方第一张卡牌
	/// </summary>
	public void set_gobj_card0()
	{
		// Rebuilds only left seat 0 from RoleTeam[0] and hides the other left cards; teamCountL is
		// not changed, and RoleTeam[0] must be non-null.
		for (int i = 0; i < team_L.Length; i++)
		{
			gobj_card_LR[i].SetActiveRecursively(false);
			team_L[i] = null;
		}
		team_L[0] = new FightMan();
		team_L[0].init(HeroTeam.Get().RoleTeam[0], stand_side.left);
		team_L[0].m_number = stand_number.No1;
		gobj_card_LR[0].SetActiveRecursively(true);
		renderer_card_LR[0].material.mainTexture = (Texture)ResData.GetTex(team_L[0].ImageID);
	}

	/// <summary>
	/// 设置敌方卡牌
	/// </summary>
	public void set_gobj_card345(RoleCard[] r)
	{
		// Fills right seats from r. r[i] is read for every seat, so r needs at least team_R.Length
		// entries, and the first null card sets teamCountR to its index: with r = {a, null, c}
		// teamCountR becomes 1 and seats 1 and 2 stay hidden even though c exists.
		for (int i = 0; i < team_R.Length; i++)
		{
			if (r[i] == null)
			{
				teamCountR = i;
			}
			if (i < teamCountR)
			{
				team_R[i] = new FightMan();
				team_R[i].init(r[i], stand_side.right);
				team_R[i].m_number = (stand_number)i;
				team_R[i].Set_name(team_R[i].Get_name());
				team_R[i].Add_hp(1);
				gobj_card_LR[i + 3].SetActiveRecursively(true);
				renderer_card_LR[i + 3].material.mainTexture = (Texture)ResData.GetTex(team_R[i].ImageID);
				tk2dTextMesh textMesh = renderer_card_LR[i + 3].gameObject.transform.Find("TextMesh").GetComponent<tk2dTextMesh>();
				string info = r[i].Get_string_Info();
				if (info.Length > 11)
				{
					info = info.Substring(0, 11) + "\n" + info.Substring(11);
				}
				textMesh.text = info;
				textMesh.ForceBuild();
			}
			else
			{
				team_R[i] = null;
				gobj_card_LR[i + 3].SetActiveRecursively(false);
			}
		}
	}

	/// <summary>
	/// 战斗表现准备
	/// </summary>
	private void ready()
	{
		// Resets gauges and HUD for a new playback, queues the intro action at al_state[0] and
		// bumps int_state. The intro follows the larger team: a maximum of one picks 1200310001,
		// two picks 1200310002, anything else 1200310003. Seat 0 must be filled on both sides,
		// since its max hp, portrait, name and skill are read here.
		speedSum_L = 0;
		speedSum_R = 0;
		IsBeShow = true;
		Action t_action = new Action();
		int number_max = teamCountL;
		if (number_max < teamCountR)
		{
			number_max = teamCountR;
		}
		Debug.Log("number_max = " + number_max);
		switch (number_max)
		{
		case 1:
			t_action.set_animation(gameObject, 1200310001, true, action_type.anim, 0);
			break;
		case 2:
			t_action.set_animation(gameObject, 1200310002, true, action_type.anim, 0);
			break;
		default:
			t_action.set_animation(gameObject, 1200310003, true, action_type.anim, 0);
			break;
		}
		add_effect(t_action);
		int_state++;
		seeL = 0;
		seeR = 0;
		vector3Hp_L.x = 1;
		vector3Hp_L.y = 1;
		vector3Hp_L.z = 1;
		vector3Hp_R.x = 1;
		vector3Hp_R.y = 1;
		vector3Hp_R.z = 1;
		// The HUD starts from the seat-0 snapshots; the slider value is hp / max, so 750 of 1000
		// shows 0.75.
		hp_L = hpL[0];
		hp_LMax = team_L[seeL].Get_int_MaxHp();
		hp_R = hpR[0];
		hp_RMax = team_R[seeR].Get_int_MaxHp();
		showLHp.text = hp_L + "/" + hp_LMax;
		showRHp.text = hp_R + "/" + hp_RMax;
		tran_hp_L.sliderValue = hp_L / hp_LMax;
		tran_hp_R.sliderValue = hp_R / hp_RMax;
		headerL = 0;
		headerR = 0;
		HeadPic_L.spriteName = GameData.GetHeadIDWithID(team_L[seeL].ImageID);
		HeadPic_R.spriteName = GameData.GetHeadIDWithID(team_R[seeR].ImageID);
		Name_L.text = team_L[seeL].Get_name();
		Name_R.text = team_R[seeR].Get_name();
		mSkill0L.SetSkill(team_L[seeL].Get_string_skill0());
		mSkill0R.SetSkill(team_R[seeR].Get_string_skill0());
		// All buff icons start hidden; buff Actions in the queue turn them on during playback.
		for (int i = 0; i < buffMax; i++)
		{
			sprite_buff_L[i].enabled = false;
		}
		for (int i = 0; i < buffMax; i++)
		{
			sprite_buff_R[i].enabled = false;
		}
		// The round counter starts at the full limit and counts down as boutNumber Actions play.
		boutNumber.text = GameData.bout_max.ToString();
	}

	/// <summary>
	/// 左侧表现准备
	/// </summary>
	private void ready_L()
	{
		// Restores the left HUD to seat 0 for a replay from the hp snapshot. It also zeroes both
		// gauges and both shown-seat indexes, which ready_R repeats.
		speedSum_L = 0;
		speedSum_R = 0;
		seeL = 0;
		seeR = 0;
		hp_L = hpL[seeL];
		hp_LMax = team_L[seeL].Get_int_MaxHp();
		showLHp.text = hp_L + "/" + hp_LMax;
		tran_hp_L.sliderValue = hp_L / hp_LMax;
		HeadPic_L.spriteName = GameData.GetHeadIDWithID(team_L[seeL].ImageID);
		Name_L.text = team_L[seeL].Get_name();
		mSkill0L.SetSkill(team_L[seeL].Get_string_skill0());
		for (int i = 0; i < buffMax; i++)
		{
			sprite_buff_L[i].enabled = false;
		}
		boutNumber.text = GameData.bout_max.ToString();
	}

	/// <summary>
	/// 右侧表现准备
	/// </summary>
	private void ready_R()
	{
		// Right-side twin of ready_L.
		speedSum_L = 0;
		speedSum_R = 0;
		seeL = 0;
		seeR = 0;
		hp_R = hpR[seeR];
		hp_RMax = team_R[seeR].Get_int_MaxHp();
		showRHp.text = hp_R + "/" + hp_RMax;
		tran_hp_R.sliderValue = hp_R / hp_RMax;
		HeadPic_R.spriteName = GameData.GetHeadIDWithID(team_R[seeR].ImageID);
		Name_R.text = team_R[seeR].Get_name();
		mSkill0R.SetSkill(team_R[seeR].Get_string_skill0());
		for (int i = 0; i < buffMax; i++)
		{
			sprite_buff_R[i].enabled = false;
		}
		boutNumber.text = GameData.bout_max.ToString();
	}

	void Update()
	{
		// Playback first, then input, every frame.
		run();
		contral();
	}
	
	
	/// <summary>
	/// 玩家交互
	/// </summary>
	private void contral()
	{
		// Only while the fight UI is current: a press casts a ray up to 300 units from mCamera
		// through the pointer. Hitting a card shows that fighter's panel if its seat is within the
		// team count; hitting anything else or nothing hides the panel.
		if (GameManager.GetUI() == UiType.Fight)
		{
			if (GameInput.GetTouchEvent().mType == TouchEventType.Press)
			{
				RaycastHit hit;
				if (Physics.Raycast(mCamera.ScreenPointToRay(Input.mousePosition), out hit, 300))
				{
					if (hit.collider.gameObject == gobj_card_LR[0])
					{
						// The seat count keeps the panel from opening for a hidden or empty seat.
						if (teamCountL > 0)
							Set_show(team_L[0]);
					}
					else if (hit.collider.gameObject == gobj_card_LR[1])
					{
						if (teamCountL > 1)
							Set_show(team_L[1]);
					}
					else if (hit.collider.gameObject == gobj_card_LR[2])
					{
						if (teamCountL > 2)
							Set_show(team_L[2]);
					}
					else if (hit.collider.gameObject == gobj_card_LR[3])
					{
						if (teamCountR > 0)
							Set_show(team_R[0]);
					}
					else if (hit.collider.gameObject == gobj_card_LR[4])
					{
						if (teamCountR > 1)
							Set_show(team_R[1]);
					}
					else if (hit.collider.gameObject == gobj_card_LR[5])
					{
						if (teamCountR > 2)
							Set_show(team_R[2]);
					}
					else
					{
						Set_show();
					}
				}
				else
				{
					Set_show();
				}
			}
		}
	}
	private void Set_show(FightMan hit)
	{
		// Shows the info panel with the fighter's name, level, Get_Dc, speed level and the three
		// names from Get_nameM0..Get_nameM2.
		m_UILabel.SetActiveRecursively(true);
		m_UILabelName.text = hit.Get_name();
		m_UILabelLevel.text = hit.Get_int_level().ToString();
		m_UILabel0.text = hit.Get_Dc().ToString();
		m_UILabel6.text = hit.Get_SpeedLv().ToString();
		m_UILabelM0.text = hit.Get_nameM0();
		m_UILabelM1.text = hit.Get_nameM1();
		m_UILabelM2.text = hit.Get_nameM2();
	}

	private void Set_show()
	{
		m_UILabel.SetActiveRecursively(false);
	}

	#region internal

	/// <summary>
	/// 战斗结束
	/// </summary>
	private void endFight()
	{
		switch (GameData.fight_type)
		{
		case fightType.PvPone:
			break;
		case fightType.PvP_arena:
			break;
		case fightType.PvP_skill_chip_snatch:
			break;
		case fightType.PvM_Adventure:
		case fightType.PvM_Adventure_boss:
			break;
		}
		// Builds the result screen once playback ends or Skip is pressed. On a win it resolves up
		// to three drop ids into sprite and name, shows or hides each reward slot and fills the
		// role results; on a loss it shows the lose panel with buttons that depend on the fight
		// type.
		if (Get_isWin())
		{
			m_UIEnd_l.SetActiveRecursively(false);
			m_UIEnd_w.SetActiveRecursively(true);
			m_UILabel.SetActiveRecursively(false);

			UISprite[] tx = new UISprite[3];
			tx[0] = mEndEquip0;
			tx[1] = mEndEquip1;
			tx[2] = mEndEquip2;

			string[] bname = new string[3];
			string[] bidName = new string[3];
			
			bidName[0] = GameData.f_spn0;
			bidName[1] = GameData.f_spn1;
			bidName[2] = GameData.f_spn2;

			bool isEquip = false;


			string itemID;
			
			// Each drop slot holds an id, or "0" for nothing. The first four characters select the
			// table: 1102 equipment, 1103 skill, 1104 item, 1105 skill fragment. The id is
			// replaced by its image name and the display name kept; an id with any other prefix
			// keeps its value and gets no name.
			for (int i = 0; i < bidName.Length; i++)
			{
				itemID = bidName[i];
				if (bidName[i] == "0")
				{
					continue;
				}
				//获取物品/装备/技能名称
				string type = itemID.Substring(0, 4);
				switch (type)
				{
				case "1102":
					bidName[i] = StaticTableData.Get_EquipData_ForKey(itemID).Get_StrValue_ForKey("ImageID");

					bname[i] = StaticTableData.Get_EquipData_ForKey(itemID).Get_StrValue_ForKey("Name");
					tx[i].atlas = EquipAtlas;
					isEquip = true;
					break;
				case "1103":
					tx[i].atlas = SkillAtlas;
					bidName[i] = StaticTableData.Get_SkillData_ForKey(itemID).Get_StrValue_ForKey("CardID");

					bname[i] = StaticTableData.Get_SkillData_ForKey(itemID).Get_StrValue_ForKey("Name");
					break;
				case "1104":
					tx[i].atlas = ItemAtlas;
					string subItemID = itemID;

					Debug.Log("subItemID is " + subItemID);

					bidName[i] = StaticTableData.Get_Item_ForKey(subItemID).Get_StrValue_ForKey("ImageID");
					bname[i] = StaticTableData.Get_Item_ForKey(subItemID).Get_StrValue_ForKey("Name");
					break;
				case "1105":
					tx[i].atlas = SkillxAtlas;
					bidName[i] = StaticTableData.Get_SkillFragmentData_ForKey(itemID).Get_StrValue_ForKey("FragmentPic");
					bname[i] = StaticTableData.Get_SkillFragmentData_ForKey(itemID).Get_StrValue_ForKey("FragmentName");

					break;
				}
				// The resolved values are written back to GameData on every pass, so after the
				// loop GameData holds sprite names for filled slots and "0" for empty ones.
				GameData.f_spn0 = bidName[0];
				GameData.f_spn1 = bidName[1];
				GameData.f_spn2 = bidName[2];
				GameData.f_name1 = bname[0];
				GameData.f_name2 = bname[1];
				GameData.f_name3 = bname[2];

				Debug.Log(GameData.f_spn0);
				Debug.Log(GameData.f_spn1);
				Debug.Log(GameData.f_spn2);

			}
			// Per slot: a filled slot takes its atlas from a UITaskFinish child chosen by
			// GetStuffType. Snatch and arena fights still hide it (zero scale and no name); other
			// fights show the sprite pixel-perfect on a 100 x 150 background.
			if (!GameData.f_spn0.Equals("0"))
			{
				switch (GameData.GetStuffType(GameData.f_spn0))
				{
				case StuffType.Item:
					winPropBK = UnityEngine.GameObject.Find("UITaskFinish").transform.FindChild("prop");
					break;
				case StuffType.Equip:
					winPropBK = UnityEngine.GameObject.Find("UITaskFinish").transform.FindChild("equip");
					break;
				case StuffType.Fragment:
					winPropBK = UnityEngine.GameObject.Find("UITaskFinish").transform.FindChild("Fragement");
					break;
				case StuffType.Skill:
					winPropBK = UnityEngine.GameObject.Find("UITaskFinish").transform.FindChild("skill");
					break;
				default:
					winPropBK = UnityEngine.GameObject.Find("UITaskFinish").transform.FindChild("ui");
					break;
				}
				mEndEquip0.atlas = winPropBK.GetComponent<UIAtlas>();
				if ((GameData.fight_type == fightType.PvP_skill_chip_snatch) || (GameData.fight_type == fightType.PvP_arena))
				{
					mEndEquip0.enabled = false;
					mEndEquipB0.enabled = false;
					mEndEquip0.transform.localScale = Vector3.zero;
					mEndEquipB0.transform.localScale = Vector3.zero;
					mName1.text = string.Empty;
				}
				else
				{
					mEndEquip0.enabled = true;
					mEndEquip0.spriteName = GameData.f_spn0;
					mEndEquipB0.enabled = true;
					mEndEquip0.transform.localScale = Vector3.one;
					mEndEquipB0.transform.localScale = new Vector3(100, 150, 1);
					mEndEquip0.MakePixelPerfect();
					//添加小灰框名字等信息的更改
					mName1.text = GameData.f_name1;
				}
			}
			else
			{
				mEndEquip0.enabled = false;
				mEndEquipB0.enabled = false;
				mEndEquip0.transform.localScale = Vector3.zero;
				mEndEquipB0.transform.localScale = Vector3.zero;
				mName1.text = string.Empty;
			}
			if (!GameData.f_spn1.Equals("0"))
			{
				switch (GameData.GetStuffType(GameData.f_spn1))
				{
				case StuffType.Item:
					winPropBK = UnityEngine.GameObject.Find("UITaskFinish").transform.FindChild("prop");
					break;
				case StuffType.Equip:
					winPropBK = UnityEngine.GameObject.Find("UITaskFinish").transform.FindChild("equip");
					break;
				case StuffType.Fragment:
					winPropBK = UnityEngine.GameObject.Find("UITaskFinish").transform.FindChild("Fragement");
					break;
				case StuffType.Skill:
					winPropBK = UnityEngine.GameObject.Find("UITaskFinish").transform.FindChild("skill");
					break;
				default:
					winPropBK = UnityEngine.GameObject.Find("UITaskFinish").transform.FindChild("ui");
					break;
				}
				mEndEquip1.atlas = winPropBK.GetComponent<UIAtlas>();
				if (GameData.fight_type == fightType.PvP_skill_chip_snatch || GameData.fight_type == fightType.PvP_arena)
				{
					mEndEquip1.enabled = false;
					mEndEquipB1.enabled = false;
					mEndEquip1.transform.localScale = Vector3.zero;
					mEndEquipB1.transform.localScale = Vector3.zero;
					mName2.text = string.Empty;
				}
				else
				{
					mEndEquip1.enabled = true;
					mEndEquip1.spriteName = GameData.f_spn1;
					mEndEquipB1.enabled = true;
					mEndEquip1.transform.localScale = Vector3.one;
					mEndEquipB1.transform.localScale = new Vector3(100, 150, 1);
					mEndEquip1.MakePixelPerfect();
					//添加小灰框名字等信息的更改
					mName2.text = GameData.f_name2;
				}
			}
			else
			{
				mEndEquip1.enabled = false;
				mEndEquipB1.enabled = false;
				mEndEquip1.transform.localScale = Vector3.zero;
				mEndEquipB1.transform.localScale = Vector3.zero;
				mName2.text = string.Empty;
			}
			if (!GameData.f_spn2.Equals("0"))
			{
				switch (GameData.GetStuffType(GameData.f_spn2))
				{
				case StuffType.Item:
					winPropBK = UnityEngine.GameObject.Find("UITaskFinish").transform.FindChild("prop");
					break;
				case StuffType.Equip:
					winPropBK = UnityEngine.GameObject.Find("UITaskFinish").transform.FindChild("equip");
					break;
				case StuffType.Fragment:
					winPropBK = UnityEngine.GameObject.Find("UITaskFinish").transform.FindChild("Fragement");
					break;
				case StuffType.Skill:
					winPropBK = UnityEngine.GameObject.Find("UITaskFinish").transform.FindChild("skill");
					break;
				default:
					winPropBK = UnityEngine.GameObject.Find("UITaskFinish").transform.FindChild("ui");
					break;
				}
				mEndEquip2.atlas = winPropBK.GetComponent<UIAtlas>();
				if (GameData.fight_type == fightType.PvP_skill_chip_snatch || GameData.fight_type == fightType.PvP_arena)
				{
					mEndEquip2.enabled = false;
					mEndEquipB2.enabled = false;
					mEndEquip2.transform.localScale = Vector3.zero;
					mEndEquipB2.transform.localScale = Vector3.zero;
					mName3.text = string.Empty;
				}
				else
				{
					mEndEquip2.enabled = true;
					mEndEquipB2.enabled = true;
					mEndEquip2.spriteName = GameData.f_spn2;
					mEndEquip2.transform.localScale = Vector3.one;
					mEndEquipB2.transform.localScale = new Vector3(100, 150, 1);
					mEndEquip2.MakePixelPerfect();
					//添加小灰框名字等信息的更改
					mName3.text = GameData.f_name3;
				}
			}
			else
			{
				mEndEquip2.enabled = false;
				mEndEquipB2.enabled = false;
				mEndEquip2.transform.localScale = Vector3.zero;
				mEndEquipB2.transform.localScale = Vector3.zero;
				mName3.text = string.Empty;
				
			}
			// With all three slots hidden the labelD node is shown; the tip node is shown either
			// way.
			if (!mEndEquipB2.enabled && !mEndEquip2.enabled && !mEndEquipB1.enabled && !mEndEquip1.enabled
				 && !mEndEquipB0.enabled && !mEndEquip0.enabled)
			{
				m_UIEnd_w.transform.FindChild("1400100080/jiesuanjiemian/lable/labelD").gameObject.SetActiveRecursively(true);
				m_UIEnd_w.transform.FindChild("1400100080/jiesuanjiemian/tip").gameObject.SetActiveRecursively(true);
			}
			else 
			{
				m_UIEnd_w.transform.FindChild("1400100080/jiesuanjiemian/lable/labelD").gameObject.SetActiveRecursively(false);
                m_UIEnd_w.transform.FindChild("1400100080/jiesuanjiemian/tip").gameObject.SetActiveRecursively(true);
			}

			// After an equipment drop, one warning tip appears when the equipment bag holds
			// exactly 100 entries and another when it holds 91 to 99.
			if (isEquip)
			{
				if (Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All).Count == 100)
				{
					GEquipDraw.ChangeState(StaticTableData.GetTips("104066"));
				}
				if (Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All).Count > 90 && Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All).Count < 100)
				{
					Debug.Log("success get equip");
					GEquipDraw.ChangeState(StaticTableData.GetTips("104067"));
				}
			}
			endFightRoleInfoShow();
		}
		else
		{
			// Loss: snatch and arena fights show the three alternative buttons and hide
			// rechallenge with its cost, while other fights show rechallenge with its gold and
			// diamond labels instead. The rechallenge button is hidden only by zero scale.
			m_UIEnd_l.SetActiveRecursively(true);
			endFightRoleInfoShow();
			//switch the result button
			if (GameData.fight_type == fightType.PvP_skill_chip_snatch || GameData.fight_type == fightType.PvP_arena)
			{
				
				m_BtnComposeSkill.active = true;
				m_BtnConscribeRole.active = true;
				m_BtnStrengthenEquip.active = true;
				m_BtnComposeSkill.transform.localScale = Vector3.one;
				m_BtnConscribeRole.transform.localScale = Vector3.one;
				m_BtnStrengthenEquip.transform.localScale = Vector3.one;
				m_BtnReChallenge.transform.localScale = Vector3.zero;
				m_UILabelReGold.gameObject.active = false;

				m_UILabelG.gameObject.active = false;
				m_UILabelG1.gameObject.active = false;
				m_Diamond.gameObject.active = false;
			}
			else
			{
				m_BtnComposeSkill.active = false;
				m_BtnConscribeRole.active = false;
				m_BtnStrengthenEquip.active = false;
				m_BtnComposeSkill.transform.localScale = Vector3.zero;
				m_BtnConscribeRole.transform.localScale = Vector3.zero;
				m_BtnStrengthenEquip.transform.localScale = Vector3.zero;
				m_BtnReChallenge.transform.localScale = Vector3.one;
				m_UILabelReGold.gameObject.active = true;
				m_UILabelG.text = StaticTableData.GetTips(103090).ToString();
				m_UILabelG1.text = StaticTableData.GetTips(103089).ToString();

				m_UILabelG.gameObject.active = true;
				m_UILabelG1.gameObject.active = true;
				m_Diamond.gameObject.active = true;
			}
			
			m_UIEnd_w.SetActiveRecursively(false);
			m_UILabel.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Fills one result card per left seat up to GameData.teamCountL, skipping empty seats. PvE win
	/// cards show level before and after iLevelUp and the experience (or "-" at _heroLevelMax);
	/// arena and snatch wins and all losses show zeros. Each seat's iLevelUp is then added into
	/// GameManager._curRoleLv, so running this twice without clearing iLevelUp adds the gain twice.
	/// </summary>
	private void endFightRoleInfoShow()
	{
		UIResultBattle = new UIResult[GameData.teamCountL];
		for (int i = 0; i < GameData.teamCountL; i++)
		{
			if (HeroTeam.Get().RoleTeam[i] == null)
					continue;
			//结算
			if (Get_isWin())
			{
				UIResultBattle[i] = new UIResult(mObjWinRoleInfo[i]);
				if (GameData.fight_type == fightType.PvP_skill_chip_snatch || GameData.fight_type == fightType.PvP_arena)
				{
					UIResultBattle[i].setResultLvUp("0", 0, 0);
					UIResultBattle[i].setResultExp("0");
					mLWinScoreNum.text = "0";
					mLWinGoldNum.text = "0";
					UIResultBattle[i].setResultArrowhead("SpArrowhead", 0, 0);
				}
				else
				{
					UIResultBattle[i].setResultLvUp((GameManager._curRoleLv[GameManager._roleIndex[i]] + iLevelUp[i]).ToString(), GameManager._curRoleLv[GameManager._roleIndex[i]], GameManager._curRoleLv[GameManager._roleIndex[i]] + iLevelUp[i]);	
					if (GameManager._curRoleLv[GameManager._roleIndex[i]] == GameManager._heroLevelMax)
					{
						UIResultBattle[i].setResultExp("-");
					}
					else
					{
						UIResultBattle[i].setResultExp(GameData.f_Rexp.ToString());
					}
					
					mLWinScoreNum.text = GameData.f_exp.ToString();
                    mLWinGoldNum.text = GameData.f_gold.ToString();
					UIResultBattle[i].setResultArrowhead("SpArrowhead", GameManager._curRoleLv[GameManager._roleIndex[i]], GameManager._curRoleLv[GameManager._roleIndex[i]] + iLevelUp[i]);
				}
				
			}else
			{
				UIResultBattle[i] = new UIResult(mObjLoseRoleInfo[i]);

				UIResultBattle[i].setResultExp("0");
				mLLoseScoreNum.text = "0";
				mLLoseGoldNum.text = "0";
			}
			// The level shown is the value before this fight's gain, which is committed after the
			// face and name are set.
			UIResultBattle[i].setResultLv(GameManager._curRoleLv[GameManager._roleIndex[i]].ToString());
			UIResultBattle[i].setResultFace(GameData.GetHeadIDWithID(HeroTeam.Get().RoleTeam[i].Get_string_HeadID()));
			UIResultBattle[i].setResultFaceFrame("SpEngageHead");
			UIResultBattle[i].setResultName(HeroTeam.Get().RoleTeam[i].Get_string_Name());
			GameManager._curRoleLv[GameManager._roleIndex[i]] = GameManager._curRoleLv[GameManager._roleIndex[i]] + iLevelUp[i];
		}
		
		// Cards for seats beyond the team size are hidden.
		if (Get_isWin())
		{
			for (int j = GameData.teamCountL; j < mObjWinRoleInfo.Length; j++)
			{
				mObjWinRoleInfo[j].SetActiveRecursively(false);
			}
		}else
		{
			for (int j = GameData.teamCountL; j < mObjLoseRoleInfo.Length; j++)
			{
				mObjLoseRoleInfo[j].SetActiveRecursively(false);
			}
		}
	}
	#endregion
	#endregion

	/// <summary>
	/// Outcome recorded by compute0 through Set_isWin; it stays true until a fight is decided
	/// otherwise.
	/// </summary>
	private bool Get_isWin()
	{
		return isWin;
	}

	private void Set_isWin(bool a)
	{
		isWin = a;
	}
	
	private bool isWin = true;					//战斗输赢记录

	#region Method

	/// <summary>
	/// 游戏状态转换
	/// </summary>
	/// <param name="a"></param>
	public void state_set(GameState a)
	{
		// Stores the new state for run. Entering play also resets every vertex colour of all six
		// card meshes to white, undoing the grey that play_act applies when a seat is replaced, so
		// replays start with bright cards.
		m_GameState = a;
		//设置
		switch (m_GameState)
		{
			case GameState.play:
				//幻包
				Debug.Log("set color begin");
				
				
				for (int i = 0; i < renderer_card_LR.Length; i++)
				{
					int t0 = renderer_card_LR[i].gameObject.GetComponent<MeshFilter>().mesh.colors.Length;
					Color[] tColor = new Color[t0];
					for (int i1 = 0; i1 < tColor.Length; i1++)
					{
						tColor[i1] = new Color(1, 1, 1, 1);
					}
					renderer_card_LR[i].gameObject.GetComponent<MeshFilter>().mesh.colors = tColor;
				}
				
				Debug.Log("set color end");
				
				break;
			case GameState.gameSuccess:
				break;
			case GameState.gameOver:
				break;
			case GameState.wait:
				break;
		}
	}
	
	/// <summary>
	/// 游戏
	/// </summary>
	private void run()
	{
		// Called from Update: the play state runs play_act and both Skill0 displays, and the
		// remaining states advance nothing here, so gameSuccess freezes playback.
		switch (m_GameState)
		{
		case GameState.appear: 
			{
				appear();
			}
			break;
		case GameState.play:
			{
				play_act();
				if(mSkill0L != null)
				    mSkill0L.run();
				if(mSkill0R != null)
				    mSkill0R.run();
			}
			break;
		case GameState.gameSuccess:
			break;
		case GameState.gameOver:
			break;
		case GameState.wait:
			break;
		}
		
	}
	
	/// <summary>
	/// 战斗动作表现
	/// </summary>
	private void play_act()
	{
		// Advances playback by at most one Action per frame. A waiting Action holds the cursor
		// until its animation reports finished; a non-waiting one is passed on the next frame.
		// Moving to a new Action starts it and applies its side effect: damage numbers move the HP
		// bar, buff Actions set icons, boutNumber sets the counter, and the seat-change animations
		// grey the old card and switch the HUD to the next seat. Running off the end calls
		// endFight and enters gameSuccess.
		if ((al_state[int_state] as Action).isWaitEnd)	//等待结束
		{
			// play_animationToEnd is called every frame on the current waiting Action, and the
			// cursor moves on once it returns true.
			if ((al_state[int_state] as Action).play_animationToEnd((al_state[int_state] as Action).anim_name))
			{
				int_state++;
				if (int_state < al_state.Count)
				{
					(al_state[int_state] as Action).play_animationToEnd((al_state[int_state] as Action).anim_name);
					if ((al_state[int_state] as Action).bool_number)
					{
						//显示伤害数值
						if ((al_state[int_state] as Action).m_animation == show_number_L.gameObject
							|| (al_state[int_state] as Action).m_animation == show_number_sL.gameObject)
						{
							// Damage numbers subtract from the shown hp; healing arrives as
							// negative numbers. Example: hp_L 80 of 100 and a number of -30 gives
							// 110, which is clamped to 100.
							hp_L -= (al_state[int_state] as Action).int_number;
							if (hp_L < 0)
							{
								hp_L = 0;
							}
							if (hp_L > hp_LMax)
							{
								hp_L = hp_LMax;
							}
							tran_hp_L.sliderValue = hp_L / hp_LMax;
							//统计伤害
							showLHp.text = hp_L + "/" + hp_LMax;
						}
						else if ((al_state[int_state] as Action).m_animation == show_number_R.gameObject
							|| (al_state[int_state] as Action).m_animation == show_number_sR.gameObject)
						{
							hp_R -= (al_state[int_state] as Action).int_number;
							if (hp_R < 0)
							{
								hp_R = 0;
							}
							if (hp_R > hp_RMax)
							{
								hp_R = hp_RMax;
							}
							tran_hp_R.sliderValue = hp_R / hp_RMax;
							//统计伤害
							showRHp.text = hp_R + "/" + hp_RMax;
						}
					}

					//BUFF
					if ((al_state[int_state] as Action).GetAction_type() == action_type.buffL)
					{
						// Icon slots follow the Action's list in order: entry i sets sprite i
						// unless it is "0", slots past the list are hidden, and a null list hides
						// every icon.
						if ((al_state[int_state] as Action).buff != null)
						{
							for (int i = 0; i < buffMax; i++)
							{
								if (i < (al_state[int_state] as Action).buff.Length)
								{
									if (!(al_state[int_state] as Action).buff[i].Equals("0"))
									{
										sprite_buff_L[i].spriteName = (al_state[int_state] as Action).buff[i].ToString();
										sprite_buff_L[i].enabled = true;
									}
									else
									{
										sprite_buff_L[i].enabled = false;
									}
								}
								else
								{
									sprite_buff_L[i].enabled = false;
								}

							}
						}
						else
						{
							for (int i = 0; i < buffMax; i++)
							{
								sprite_buff_L[i].enabled = false;
							}
						}
					}
					else if ((al_state[int_state] as Action).GetAction_type() == action_type.buffR)
					{
						if ((al_state[int_state] as Action).buff != null)
						{
							for (int i = 0; i < buffMax; i++)
							{
								if (i < (al_state[int_state] as Action).buff.Length)
								{
									if (!(al_state[int_state] as Action).buff[i].Equals("0"))
									{
										sprite_buff_R[i].spriteName = (al_state[int_state] as Action).buff[i].ToString();
										sprite_buff_R[i].enabled = true;

									}
									else
									{
										sprite_buff_R[i].enabled = false;
									}
								}
								else
								{
									sprite_buff_R[i].enabled = false;
								}
							}
						}
						else
						{
							for (int i = 0; i < buffMax; i++)
							{
								sprite_buff_R[i].enabled = false;
							}
						}
					}
					else if ((al_state[int_state] as Action).GetAction_type() == action_type.boutNumber)
					{
						boutNumber.text = (al_state[int_state] as Action).int_number.ToString();
					}

					//太极双攻最终状态
					if ((al_state[int_state] as Action).anim_name != null)
					{
						// Seat-change marker: "1200110010" is the animation turnL gives the
						// outgoing left fighter and "1200110013" its right-side form. Reaching it
						// greys that card's mesh and moves the HUD to the next seat, starting from
						// its hp snapshot.
						if ((al_state[int_state] as Action).anim_name.Equals("1200110010"))
						{
							int t0 = (al_state[int_state] as Action).m_animation.transform.Find("renwukaL").GetComponent<MeshFilter>().mesh.colors.Length;
							Color[] tColor = new Color[t0];
							for (int i1 = 0; i1 < tColor.Length; i1++)
							{
								tColor[i1] = Color.gray;
							}
							(al_state[int_state] as Action).m_animation.transform.Find("renwukaL").GetComponent<MeshFilter>().mesh.colors = tColor;

							seeL++;

							hp_LMax = team_L[seeL].Get_int_MaxHp();
							hp_L = hpL[seeL];
							tran_hp_L.sliderValue = hp_L / hp_LMax;
							HeadPic_L.spriteName = GameData.GetHeadIDWithID(team_L[seeL].ImageID);
							Name_L.text = team_L[seeL].Get_name();
							showLHp.text = hp_L + "/" + hp_LMax;
							mSkill0L.SetSkill(team_L[seeL].Get_string_skill0());
						}
						if ((al_state[int_state] as Action).anim_name.Equals("1200110013"))
						{
							int t0 = (al_state[int_state] as Action).m_animation.transform.Find("renwuka").GetComponent<MeshFilter>().mesh.colors.Length;
							Color[] tColor = new Color[t0];
							for (int i1 = 0; i1 < tColor.Length; i1++)
							{
								tColor[i1] = Color.gray;
							}
							(al_state[int_state] as Action).m_animation.transform.Find("renwuka").GetComponent<MeshFilter>().mesh.colors = tColor;

							seeR++;

							hp_RMax = team_R[seeR].Get_int_MaxHp();
							hp_R = hpR[seeR];
							tran_hp_R.sliderValue = hp_R / hp_RMax;
							HeadPic_R.spriteName = GameData.GetHeadIDWithID(team_R[seeR].ImageID);
							Name_R.text = team_R[seeR].Get_name();
							showRHp.text = hp_R + "/" + hp_RMax;
							mSkill0R.SetSkill(team_R[seeR].Get_string_skill0());
						}
                    }
				}
				else	//下一阶段
				{
					// Queue exhausted: show the results and stop playback.
					endFight();
					state_set(GameState.gameSuccess);
				}
			}
		}
		else	//不等待动作结束
		{
			// Non-waiting Action: the cursor moves on this frame without checking whether the
			// current animation has finished.
			int_state++;
			if (int_state < al_state.Count)
			{
				(al_state[int_state] as Action).play_animationToEnd((al_state[int_state] as Action).anim_name);
				if ((al_state[int_state] as Action).bool_number)
				{
					//显示伤害数值
					if ((al_state[int_state] as Action).m_animation == show_number_L.gameObject
						|| (al_state[int_state] as Action).m_animation == show_number_sL.gameObject)
					{
						hp_L -= (al_state[int_state] as Action).int_number;
						if (hp_L < 0)
						{
							hp_L = 0;
						}
						if (hp_L > hp_LMax)
						{
							hp_L = hp_LMax;
						}
						tran_hp_L.sliderValue = hp_L / hp_LMax;
						//统计伤害
						showLHp.text = hp_L + "/" + hp_LMax;
					}
					else if ((al_state[int_state] as Action).m_animation == show_number_R.gameObject
						|| (al_state[int_state] as Action).m_animation == show_number_sR.gameObject)
					{
						hp_R -= (al_state[int_state] as Action).int_number;
						if (hp_R < 0)
						{
							hp_R = 0;
						}
						if (hp_R > hp_RMax)
						{
							hp_R = hp_RMax;
						}
						tran_hp_R.sliderValue = hp_R / hp_RMax;
						//统计伤害
						showRHp.text = hp_R + "/" + hp_RMax;
					}
				}

				//BUFF
				if ((al_state[int_state] as Action).GetAction_type() == action_type.buffL)
				{
					if ((al_state[int_state] as Action).buff != null)
					{
						for (int i = 0; i < buffMax; i++)
						{
							if (i < (al_state[int_state] as Action).buff.Length)
							{
								if (!(al_state[int_state] as Action).buff[i].Equals("0"))
								{
									sprite_buff_L[i].spriteName = (al_state[int_state] as Action).buff[i].ToString();
									sprite_buff_L[i].enabled = true;
								}
								else
								{
									sprite_buff_L[i].enabled = false;
								}
							}
							else
							{
								sprite_buff_L[i].enabled = false;
							}
						}
					}
				}
				else if ((al_state[int_state] as Action).GetAction_type() == action_type.buffR)
				{
					if ((al_state[int_state] as Action).buff != null)
					{
						for (int i = 0; i < buffMax; i++)
						{
							if (i < (al_state[int_state] as Action).buff.Length)
							{
								if (!(al_state[int_state] as Action).buff[i].Equals("0"))
								{
									sprite_buff_R[i].spriteName = (al_state[int_state] as Action).buff[i].ToString();
									sprite_buff_R[i].enabled = true;
								}
								else
								{
									sprite_buff_R[i].enabled = false;
								}
							}
							else
							{
								sprite_buff_R[i].enabled = false;
							}
						}
					}
				}
				else if ((al_state[int_state] as Action).GetAction_type() == action_type.boutNumber)
				{
					boutNumber.text = (al_state[int_state] as Action).int_number.ToString();
				}
				else if ((al_state[int_state] as Action).GetAction_type() == action_type.skillNameL)
				{
					// Skill name pictures are set from this non-waiting path.
					skillName_L.set_picture((al_state[int_state] as Action).skillName);
				}
				else if ((al_state[int_state] as Action).GetAction_type() == action_type.skillNameR)
				{
					skillName_R.set_picture((al_state[int_state] as Action).skillName);
				}
				
				//太极双攻最终状态
				if ((al_state[int_state] as Action).anim_name != null)
				{
					if ((al_state[int_state] as Action).anim_name.Equals("1200110010"))
					{
						int t0 = (al_state[int_state] as Action).m_animation.transform.Find("renwukaL").GetComponent<MeshFilter>().mesh.colors.Length;
						Color[] tColor = new Color[t0];
						for (int i1 = 0; i1 < tColor.Length; i1++)
						{
							tColor[i1] = Color.gray;
						}
						(al_state[int_state] as Action).m_animation.transform.Find("renwukaL").GetComponent<MeshFilter>().mesh.colors = tColor;

						seeL++;
						
						hp_LMax = team_L[seeL].Get_int_MaxHp();
						hp_L = hpL[seeL];
						tran_hp_L.sliderValue = hp_L / hp_LMax;
						HeadPic_L.spriteName = GameData.GetHeadIDWithID(team_L[seeL].ImageID);
						Name_L.text = team_L[seeL].Get_name();
						showLHp.text = hp_L + "/" + hp_LMax;
						mSkill0L.SetSkill(team_L[seeL].Get_string_skill0());
					}
					if ((al_state[int_state] as Action).anim_name.Equals("1200110013"))
					{
						int t0 = (al_state[int_state] as Action).m_animation.transform.Find("renwuka").GetComponent<MeshFilter>().mesh.colors.Length;
						Color[] tColor = new Color[t0];
						for (int i1 = 0; i1 < tColor.Length; i1++)
						{
							tColor[i1] = Color.gray;
						}
						(al_state[int_state] as Action).m_animation.transform.Find("renwuka").GetComponent<MeshFilter>().mesh.colors = tColor;

						seeR++;
						
						hp_RMax = team_R[seeR].Get_int_MaxHp();
						hp_R = hpR[seeR];
						tran_hp_R.sliderValue = hp_R / hp_RMax;
						HeadPic_R.spriteName = GameData.GetHeadIDWithID(team_R[seeR].ImageID);
						Name_R.text = team_R[seeR].Get_name();
						showRHp.text = hp_R + "/" + hp_RMax;
						mSkill0R.SetSkill(team_R[seeR].Get_string_skill0());
					}
				}
			}
			else
			{
				endFight();
				state_set(GameState.gameSuccess);
			}
		}
		// Once the cursor reaches 1 the intro has been passed, and the front effect layers are
		// brought to the origin.
		if (int_state == 1)
		{
			tran_effectFront_L.localPosition = new Vector3(0, 0, 0);
			tran_effectFront_R.localPosition = new Vector3(0, 0, 0);
		}
	}

	/// <summary>
	/// 播放战斗
	/// </summary>
	private void compute_play()
	{
		// Runs compute0 until an outcome is fixed. Every call records one exchange, changes a
		// fighter or ends the fight, and the round limit forces a change or an end within bout_max
		// + 1 calls, so the loop finishes.
		while (fight)
		{
			compute0();
		}
	}
	
	/// <summary>
	/// 战斗方案计算
	/// </summary>
	private void compute0()
	{
		// One step of the fight. Fighters already at 0 hp are settled first (left before right, so
		// if both are down the left side changes fighter or loses); then a round is counted, a
		// timeout is resolved once the limit is passed, and otherwise one side strikes, chosen by
		// speed.
		speed_L = GetSpeed(team_L[headerL]);
		speed_R = GetSpeed(team_R[headerR]);
		
		#region 战斗结束判断
		
		if (team_L[headerL].Get_hp() <= 0)	//防守方阵亡
		{
			// A fallen fighter is replaced only if a next seat exists and is filled. turnL queues
			// the change-over before headerL moves, both current fighters are reset and the round
			// count starts again.
			if (headerL + 1 < teamCountL)
			{
				if (team_L[headerL + 1] != null)
				{
					turnL();
					headerL++;
					speedSum_L = 0;
					speedSum_R = 0;
					team_L[headerL].reset();
					team_R[headerR].reset();
					bout = 0;
					return;
				}
				// No replacement: the side loses.
				fight = false;
				Set_isWin(false);
				state_set(GameState.gameSuccess);
				bout = 0;
				return;
			}
			fight = false;
			Set_isWin(false);
			state_set(GameState.gameSuccess);
			bout = 0;
			return;
			
		}
		else if (team_R[headerR].Get_hp() <= 0)	//先手方阵亡
		{
			if (headerR + 1 < teamCountR)
			{
				if (team_R[headerR + 1] != null)
				{
					turnR();
					headerR++;
					speedSum_L = 0;
					speedSum_R = 0;
					team_L[headerL].reset();
					team_R[headerR].reset();
					bout = 0;
					return;
				}
				fight = false;
				Set_isWin(true);
				state_set(GameState.gameSuccess);
				bout = 0;
				return;
			}
			fight = false;
			Set_isWin(true);
			state_set(GameState.gameSuccess);
			bout = 0;
			return;
		}
		
		#endregion
		
		//如果没有结束,回合数+1
		Action a = new Action();
		// The counter Action shows rounds left before this one is counted: with bout_max 20 the
		// first call shows 20, the twentieth shows 1, and the twenty-first shows 0 and, with bout
		// now 21, triggers the timeout below.
		a.set_bout(GameData.bout_max - bout, action_type.boutNumber);
		add_effect(a);
		bout++;
		if (bout > GameData.bout_max)	//超过回合，回合结束判定
		{
			// Timeout: the left side loses if it has no further seat, even when the right has none
			// either; otherwise the right side loses if it has none; otherwise both sides bring in
			// their next fighter.
			if (headerL + 1 >= teamCountL)	//没有下一个我方角色，失败
			{
				fight = false;
				Set_isWin(false);
				state_set(GameState.gameSuccess);
				bout = 0;
				return;
			}
			if (headerR + 1 >= teamCountR)
			{
				fight = false;
				Set_isWin(true);
				state_set(GameState.gameSuccess);
				bout = 0;
				return;
			}
			if (headerL + 1 < teamCountL)	//下一阶段
			{
				turnL();
				headerL++;
				speedSum_L = 0;
				speedSum_R = 0;
				
				team_L[headerL].reset();
				team_R[headerR].reset();
			}
			// Clears the wait on the last waiting Action queued so far, so playback does not hold
			// there between the two change-overs.
			Overtake();
			if (headerR + 1 < teamCountR)
			{
				turnR();
				headerR++;
				speedSum_L = 0;
				speedSum_R = 0;
				team_L[headerL].reset();
				team_R[headerR].reset();
			}
			bout = 0;
			return;
		}
		
		else	//普通回合
		{
			// Equal speeds alternate strictly through first0.
			if (speed_L == speed_R)	//速度同时的情况下，先后交替
			{
				if (first0)
				{
					// Each branch strikes and then checks only the striker's hp; the other
					// fighter's fall is caught at the top of the next compute0 call.
					hit_run(team_L[headerL], team_R[headerR]);//1攻击
					//判断是否阵亡
					if (team_L[headerL].Get_hp() <= 0)	//防守方阵亡
					{
						if (headerL + 1 < teamCountL)
						{
							if (team_L[headerL + 1] != null)
							{
								turnL();
								headerL++;
								speedSum_L = 0;
								speedSum_R = 0;
								team_L[headerL].reset();
								team_R[headerR].reset();
								bout = 0;
								return;
							}
							fight = false;
							Set_isWin(false);
							state_set(GameState.gameSuccess);
							bout = 0;
							return;
						}
						fight = false;
						Set_isWin(false);
						state_set(GameState.gameSuccess);
						bout = 0;
						return;
					}
					// After every strike both fighters' buffs tick in the same order, left then
					// right: run_buff applies hp changes and expires buffs, then buff_run.
					run_buff(team_L[headerL], team_R[headerR]);	//数值更新
					team_L[headerL].buff_run();
					
					run_buff(team_R[headerR], team_L[headerL]);
					team_R[headerR].buff_run();
				}
				else
				{
					hit_run(team_R[headerR], team_L[headerL]);
					if (team_R[headerR].Get_hp() <= 0)	//防守方阵亡
					{
						if (headerR + 1 < teamCountR)
						{
							if (team_R[headerR + 1] != null)
							{
								turnR();
								headerR++;
								speedSum_L = 0;
								speedSum_R = 0;
								team_L[headerL].reset();
								team_R[headerR].reset();
								bout = 0;
								return;
							}
							fight = false;
							Set_isWin(true);
							state_set(GameState.gameSuccess);
							bout = 0;
							return;
						}
						fight = false;
						Set_isWin(true);
						state_set(GameState.gameSuccess);
						bout = 0;
						return;
					}
					run_buff(team_L[headerL], team_R[headerR]);	//数值更新
					team_L[headerL].buff_run();
					
					run_buff(team_R[headerR], team_L[headerL]);
					team_R[headerR].buff_run();
				}
				first0 = !first0;
			}
			else
			{
				// Unequal speeds use gauges. Example with speed_L 20 and speed_R 10: gauges 20/10,
				// so left strikes and drops to 0; then 20/20 ties, both reset and left strikes
				// with its gauge at -20; then 0/10, so right strikes. The pattern L, L, R repeats,
				// matching the 2:1 ratio.
				speedSum_L += speed_L;
				speedSum_R += speed_R;
				if (speedSum_L > speedSum_R)
				{
					// The striker pays back its own speed, so the other gauge keeps its lead.
					speedSum_L -= speed_L;
					hit_run(team_L[headerL], team_R[headerR]);
					if (team_L[headerL].Get_hp() <= 0)	//防守方阵亡
					{
						if (headerL + 1 < teamCountL)
						{
							if (team_L[headerL + 1] != null)
							{
								turnL();
								headerL++;
								speedSum_L = 0;
								speedSum_R = 0;
								team_L[headerL].reset();
								team_R[headerR].reset();
								bout = 0;
								return;
							}
							fight = false;
							Set_isWin(false);
							state_set(GameState.gameSuccess);
							bout = 0;
							return;
						}
						fight = false;
						Set_isWin(false);
						state_set(GameState.gameSuccess);
						bout = 0;
						return;
					}
					run_buff(team_L[headerL], team_R[headerR]);	//数值更新
					team_L[headerL].buff_run();
					
					run_buff(team_R[headerR], team_L[headerL]);
					team_R[headerR].buff_run();
				}
				else if (speedSum_L < speedSum_R)
				{
					speedSum_R -= speed_R;
					hit_run(team_R[headerR], team_L[headerL]);
					if (team_R[headerR].Get_hp() <= 0)	//防守方阵亡
					{
						if (headerR + 1 < teamCountR)
						{
							if (team_R[headerR + 1] != null)
							{
								turnR();
								headerR++;
								speedSum_L = 0;
								speedSum_R = 0;
								team_L[headerL].reset();
								team_R[headerR].reset();
								bout = 0;
								return;
							}
							fight = false;
							Set_isWin(true);
							state_set(GameState.gameSuccess);
							bout = 0;
							return;
						}
						fight = false;
						Set_isWin(true);
						state_set(GameState.gameSuccess);
						bout = 0;
						return;
					}
					run_buff(team_L[headerL], team_R[headerR]);	//数值更新
					team_L[headerL].buff_run();
					
					run_buff(team_R[headerR], team_L[headerL]);
					team_R[headerR].buff_run();
				}
				else	//两者速度同时刷新速度槽
				{
					// Equal gauges: both are cleared and the left fighter strikes, starting its
					// gauge one speed behind.
					speedSum_L = 0;
					speedSum_R = 0;
					speedSum_L -= speed_L;
					
					hit_run(team_L[headerL], team_R[headerR]);
					if (team_L[headerL].Get_hp() <= 0)	//防守方阵亡
					{
						if (headerL + 1 < teamCountL)
						{
							if (team_L[headerL + 1] != null)
							{
								turnL();
								headerL++;
								speedSum_L = 0;
								speedSum_R = 0;
								team_L[headerL].reset();
								team_R[headerR].reset();
								bout = 0;
								return;
							}
							fight = false;
							Set_isWin(false);
							state_set(GameState.gameSuccess);
							bout = 0;
							return;
						}
						fight = false;
						Set_isWin(false);
						state_set(GameState.gameSuccess);
						bout = 0;
						return;
					}
					run_buff(team_L[headerL], team_R[headerR]);	//数值更新
					team_L[headerL].buff_run();
					
					run_buff(team_R[headerR], team_L[headerL]);
					team_R[headerR].buff_run();
				}
			}
		}
	}
	
	/// <summary>
	/// 清除buff
	/// </summary>
	private void ClearLeftBuffIcon()
	{
		// Queues a left buff Action of six "0" entries, which play_act shows as all icons hidden.
		string[] tempStr = new string[buffMax];
		for (int i = 0; i < tempStr.Length; i++)
		{
			tempStr[i] = "0";
		}
		//buff
		Action t_action = new Action();
		t_action.setBuffL(tempStr);
		add_effect(t_action);
	}
	
	/// <summary>
	/// 清除buff
	/// </summary>
	private void ClearRightBuffIcon()
	{
		// Right-side twin of ClearLeftBuffIcon.
		string[] tempStr = new string[buffMax];
		for (int i = 0; i < tempStr.Length; i++)
		{
			tempStr[i] = "0";
		}
		//buff
		Action t_action = new Action();
		t_action.setBuffR(tempStr);
		add_effect(t_action);
	}

	#region 回合切换
	
	/// <summary>
	/// 左侧回合交替
	/// </summary>
	private void turnL()
	{
		// Queues the left change-over: clear buff icons, one animation per seat, then reset the
		// round counter to bout_max. The outgoing fighter gets 1200110010 with AEndNum 1, the
		// marker play_act uses to switch the HUD; the other seats get 1200110011 and 1200110012.
		// Per headerL: 0 queues seats 2, 1, 0; 1 queues seats 0, 2, 1; 2 queues no animations.
		ClearLeftBuffIcon();
		
		SkillEffect ttt0 = new SkillEffect();
		SkillEffect ttt1 = new SkillEffect();
		SkillEffect ttt2 = new SkillEffect();
		ttt0.Init();
		ttt0.ID = "100000000";
		ttt0.AAnim = "1200110010";
		ttt1.Init();
		ttt1.ID = "100000000";
		ttt1.AAnim = "1200110011";
		ttt2.Init();
		ttt2.ID = "100000000";
		ttt2.AAnim = "1200110012";
		ttt0.AEndNum = 1;
		
		switch (headerL)
		{
		case 0:
			if (team_L[headerL + 2] != null)
			{
				
				add_effect_detail(team_L[headerL + 2], team_L[headerL + 2], ttt2);
			}
			if (team_L[headerL + 1] != null)
			{
				
				add_effect_detail(team_L[headerL + 1], team_L[headerL + 1], ttt1);
			}
			if (team_L[headerL] != null)
			{
				
				add_effect_detail(team_L[headerL], team_L[headerL], ttt0);
			}
			break;
		case 1:
			if (team_L[headerL - 1] != null)
			{
				
				add_effect_detail(team_L[headerL - 1], team_L[headerL - 1], ttt2);
			}
			if (team_L[headerL + 1] != null)
			{
				
				add_effect_detail(team_L[headerL + 1], team_L[headerL + 1], ttt1);
			}
			if (team_L[headerL] != null)
			{
				
				add_effect_detail(team_L[headerL], team_L[headerL], ttt0);
			}
			break;
		case 2:
			break;
		}
		Action b = new Action();
		b.set_bout(GameData.bout_max, action_type.boutNumber);
		add_effect(b);
	}
	
	/// <summary>
	/// 右侧回合交替
	/// </summary>
	private void turnR()
	{
		// Right-side twin of turnL; add_effect_detail turns the three animation names into their
		// right-side forms 1200110013, 1200110014 and 1200110015.
		ClearRightBuffIcon();
		
		SkillEffect ttt0 = new SkillEffect();
		SkillEffect ttt1 = new SkillEffect();
		SkillEffect ttt2 = new SkillEffect();
		ttt0.Init();
		ttt0.ID = "100000000";
		ttt0.AAnim = "1200110010";
		ttt1.Init();
		ttt1.ID = "100000000";
		ttt1.AAnim = "1200110011";
		ttt2.Init();
		ttt2.ID = "100000000";
		ttt2.AAnim = "1200110012";
		ttt0.AEndNum = 1;
		
		switch (headerR)
		{
		case 0:
			if (team_R[headerR + 2] != null)
			{
				
				add_effect_detail(team_R[headerR + 2], team_R[headerR + 2], ttt2);
			}
			if (team_R[headerR + 1] != null)
			{
				
				add_effect_detail(team_R[headerR + 1], team_R[headerR + 1], ttt1);
			}
			if (team_R[headerR] != null)
			{
				
				add_effect_detail(team_R[headerR], team_R[headerR], ttt0);
			}
			break;
		case 1:
			
			if (team_R[headerR - 1] != null)
			{
				add_effect_detail(team_R[headerR - 1], team_R[headerR - 1], ttt2);
			}
			if (team_R[headerR + 1] != null)
			{
				add_effect_detail(team_R[headerR + 1], team_R[headerR + 1], ttt1);
			}
			if (team_R[headerR] != null)
			{
				add_effect_detail(team_R[headerR], team_R[headerR], ttt0);
			}
			break;
		case 2:
			break;
		}
		Action b = new Action();
		b.set_bout(GameData.bout_max, action_type.boutNumber);
		add_effect(b);
	}
	#endregion


	#region 效果切换管理
	/// <summary>
	/// 执行战斗——使用默认技能
	/// </summary>
	/// <param name="hit"></param>
	/// <param name="behit"></param>
	private void useSkill_0_0(FightMan hit, FightMan behit)
	{
		// Runs the fighter's entry skills (list 1) once: each is applied and both halves queued in
		// list order, and bool_useSkill_0 is set even for a null or empty list, so hit_run does
		// not try again.
		if (hit.Get_al_skill1() == null)
		{
			hit.bool_useSkill_0 = true;
			return;
		}
		else if (hit.Get_al_skill1().Count == 0)
		{
			hit.bool_useSkill_0 = true;
			return;
		}
		for (int j = 0; j < hit.Get_al_skill1().Count; j++) //播放当前对象专属动作
		{
			use_skill(hit, behit, hit.Get_ints_skill1(j));

			use_skill_secondHalf(hit, behit, hit.Get_ints_skill1(j));
		}
		hit.bool_useSkill_0 = true;
	}
	
	/// <summary>
	/// 添加普通攻击效果
	/// </summary>
	/// <param name="a"></param>
	private void add_effect_withoutskill(FightMan hit, FightMan behit)
	{
		// Queues the first half of a plain attack from the SkillEffect initialised with "111000".
		if (!IsBeShow)
			return;
		SkillEffect temp = new SkillEffect();
		temp.Init("111000");
		add_effect_detail(hit, behit, temp);
	}

	
	/// <summary>
	/// 添加效果
	/// </summary>
	/// <param name="a"></param>
	private void add_effect(FightMan hit, FightMan behit, Skill skill)
	{
		// Queues the first half of a skill's animation, built from its AnimationId.
		if (!IsBeShow)
			return;

		SkillEffect ttt = new SkillEffect();
		ttt.Init(skill.AnimationId);
		add_effect_detail(hit, behit, ttt);
	}
	
	private void add_effect_detail(FightMan hit, FightMan behit, SkillEffect skillEffectTemp)
	{
		if (!IsBeShow)
			return;

		// Turns the attacker half of a SkillEffect into Actions, skipping any field equal to "0".
		// Camera shake, black backdrop, an effect object on the attacker's side and the skill name
		// (when Aname > 0) come first. AEndNum then orders APs and the card animation and decides
		// which gets true as set_animation's third argument: 1 queues APs then the card (card
		// true), 3 queues the card then APs (APs true), anything else the card then APs, both
		// false.
		if (!skillEffectTemp.Ashake.Equals("0"))
		{
			Action t_effect5 = new Action();
			t_effect5.set_animation(mCamera.gameObject, skillEffectTemp.Ashake, false, action_type.anim, skillEffectTemp.DEndTime);
			add_effect(t_effect5);
		}
		if (!skillEffectTemp.AImage.Equals("0"))
		{
			Action t_effect6 = new Action();
			t_effect6.set_animation(blackBackground, skillEffectTemp.AAnim3, false, action_type.anim, skillEffectTemp.AEndTime);
			add_effect(t_effect6);
		}
		
		if (!skillEffectTemp.AObj1.Equals("0"))
		{
			Action t_effect1 = new Action();
			t_effect1.set_animation(Get_skilleffect(hit.m_stand, skillEffectTemp.AObj1), skillEffectTemp.AAnim1, false, action_type.anim, skillEffectTemp.AEndTime);
			add_effect(t_effect1);
		}

		if (skillEffectTemp.Aname > 0)
		{
			Action t_effect8 = new Action();
			if (hit.m_stand == stand_side.left)
			{
				t_effect8.setSkillNameL(skillEffectTemp.Aname);
			}
			else
			{
				t_effect8.setSkillNameR(skillEffectTemp.Aname);
			}
			add_effect(t_effect8);
		}

		if (skillEffectTemp.AEndNum == 1)
		{	//接收动作受发生方时间轴控制

			if (!skillEffectTemp.APs.Equals("0"))
			{
				Action t_effect2 = new Action();
				t_effect2.set_animation(Get_skilleffect(hit.m_stand, skillEffectTemp.APs), skillEffectTemp.APsAnim, false, action_type.anim, skillEffectTemp.AEndTime);
				t_effect2.SetAdiouName(skillEffectTemp.ID + "0");
				add_effect(t_effect2);
			}
			if (!skillEffectTemp.AAnim.Equals("0"))
			{
				
				Action t_effect = new Action();
				if (hit.m_stand == stand_side.left)
				{
					t_effect.set_animation(gobj_card(hit), skillEffectTemp.AAnim, true, action_type.anim, skillEffectTemp.AEndTime);
				}
				else
				{
					//动作需要更改
					if (skillEffectTemp.AAnim.Equals("1200110010"))
					{
						// Right-side cards use mirrored names: 1200110010, 1200110011 and
						// 1200110012 become 1200110013, 1200110014 and 1200110015. The SkillEffect
						// itself is changed; every caller in this class builds a fresh one per
						// call.
						skillEffectTemp.AAnim = "1200110013";
					}
					if (skillEffectTemp.AAnim.Equals("1200110011"))
					{
						skillEffectTemp.AAnim = "1200110014";
					}
					if (skillEffectTemp.AAnim.Equals("1200110012"))
					{
						skillEffectTemp.AAnim = "1200110015";
					}
					
					t_effect.set_animation(gobj_card(hit), skillEffectTemp.AAnim, true, action_type.anim, skillEffectTemp.AEndTime);
				}
				add_effect(t_effect);
			}
		}
		else if (skillEffectTemp.AEndNum == 3)
		{
			//受击方动作都在攻击方时间轴结束
			if (!skillEffectTemp.AAnim.Equals("0"))
			{
				
				Action t_effect = new Action();
				if (hit.m_stand == stand_side.left)
				{
					t_effect.set_animation(gobj_card(hit), skillEffectTemp.AAnim, false, action_type.anim, skillEffectTemp.AEndTime);
				}
				else
				{
					//动作需要更改
					if (skillEffectTemp.AAnim.Equals("1200110010"))
					{
						skillEffectTemp.AAnim = "1200110013";
					}
					if (skillEffectTemp.AAnim.Equals("1200110011"))
					{
						skillEffectTemp.AAnim = "1200110014";
					}
					if (skillEffectTemp.AAnim.Equals("1200110012"))
					{
						skillEffectTemp.AAnim = "1200110015";
					}
					t_effect.set_animation(gobj_card(hit), skillEffectTemp.AAnim, false, action_type.anim, skillEffectTemp.AEndTime);
				}
				add_effect(t_effect);
			}
			if (!skillEffectTemp.APs.Equals("0"))
			{
				Debug.Log("********* skillEffectTemp.APs = " + skillEffectTemp.APs + ",object = " + Get_skilleffect(hit.m_stand, skillEffectTemp.APs));
				Action t_effect2 = new Action();
				t_effect2.set_animation(Get_skilleffect(hit.m_stand, skillEffectTemp.APs), skillEffectTemp.APsAnim, true, action_type.anim, skillEffectTemp.AEndTime);
				t_effect2.SetAdiouName(skillEffectTemp.ID + "0");
				add_effect(t_effect2);
			}
		}
		else
		{
			//单方面播放效果
			if (!skillEffectTemp.AAnim.Equals("0"))
			{
				
				Action t_effect = new Action();
				if (hit.m_stand == stand_side.left)
				{
					t_effect.set_animation(gobj_card(hit), skillEffectTemp.AAnim, false, action_type.anim, skillEffectTemp.AEndTime);
				}
				else
				{
					//动作需要更改
					if (skillEffectTemp.AAnim.Equals("1200110010"))
					{
						skillEffectTemp.AAnim = "1200110013";
					}
					if (skillEffectTemp.AAnim.Equals("1200110011"))
					{
						skillEffectTemp.AAnim = "1200110014";
					}
					if (skillEffectTemp.AAnim.Equals("1200110012"))
					{
						skillEffectTemp.AAnim = "1200110015";
					}
					t_effect.set_animation(gobj_card(hit), skillEffectTemp.AAnim, false, action_type.anim, skillEffectTemp.AEndTime);
				}
				add_effect(t_effect);
			}
			if (!skillEffectTemp.APs.Equals("0"))
			{

				
				Action t_effect2 = new Action();
				t_effect2.set_animation(Get_skilleffect(hit.m_stand, skillEffectTemp.APs), skillEffectTemp.APsAnim, false, action_type.anim, skillEffectTemp.AEndTime);
				t_effect2.SetAdiouName(skillEffectTemp.ID + "0");
				add_effect(t_effect2);
			}
		}
		
	}

	/// <summary>
	/// 添加普通攻击效果
	/// </summary>
	/// <param name="a"></param>
	private void add_effect_withoutskill_secondHalf(FightMan hit, FightMan behit)
	{
		// Queues the defender half of a plain attack from the same "111000" effect.
		if (!IsBeShow)
			return;

		SkillEffect temp = new SkillEffect();
		temp.Init("111000");
		add_effect_detail_secondHalf(hit, behit, temp);
	}
	
	/// <summary>
	/// 添加效果
	/// </summary>
	/// <param name="a"></param>
	private void add_effect_secondHalf(FightMan hit, FightMan behit, Skill skill)
	{
		if (!IsBeShow)
			return;

		SkillEffect ttt = new SkillEffect();
		ttt.Init(skill.AnimationId);
		add_effect_detail_secondHalf(hit, behit, ttt);
	}
	
	private void add_effect_detail_secondHalf(FightMan hit, FightMan behit, SkillEffect skillEffectTemp)
	{
		if (!IsBeShow)
			return;

		// Defender half, mirroring add_effect_detail with the D fields: effect objects go on the
		// defender's side and card animations on the defender's card, while the skill name still
		// goes to the attacker's side. DPs is tagged with the skill ID plus "1", where the
		// attacker half uses "0".
		if (!skillEffectTemp.Dshake.Equals("0"))
		{
			Action t_effect5 = new Action();
			t_effect5.set_animation(mCamera.gameObject, skillEffectTemp.Dshake, false, action_type.anim, skillEffectTemp.DEndTime);
			add_effect(t_effect5);
		}
		if (!skillEffectTemp.DImage.Equals("0"))
		{
			Action t_effect6 = new Action();
			t_effect6.set_animation(blackBackground, skillEffectTemp.DAnim3, false, action_type.anim, skillEffectTemp.DEndTime);
			add_effect(t_effect6);
		}
		
		if (!skillEffectTemp.DObj1.Equals("0"))
		{
			Action t_effect1 = new Action();
			t_effect1.set_animation(Get_skilleffect(behit.m_stand, skillEffectTemp.DObj1), skillEffectTemp.DAnim1, false, action_type.anim, skillEffectTemp.DEndTime);
			add_effect(t_effect1);
		}
		
		if (skillEffectTemp.Dname > 0)
		{
			Action t_effect8 = new Action();
			if (hit.m_stand == stand_side.left)
			{
				t_effect8.setSkillNameL(skillEffectTemp.Dname);
			}
			else
			{
				t_effect8.setSkillNameR(skillEffectTemp.Dname);
			}
			add_effect(t_effect8);
		}
		
		if (skillEffectTemp.DEndNum == 1)
		{	//接收动作受发生方时间轴控制
			
			if (!skillEffectTemp.DPs.Equals("0"))
			{
				Action t_effect2 = new Action();
				t_effect2.set_animation(Get_skilleffect(behit.m_stand, skillEffectTemp.DPs), skillEffectTemp.DPsAnim, false, action_type.anim, skillEffectTemp.DEndTime);
				t_effect2.SetAdiouName(skillEffectTemp.ID + "1");
				add_effect(t_effect2);
			}
			if (!skillEffectTemp.DAnim.Equals("0"))
			{
				
				Action t_effect = new Action();
				if (behit.m_stand == stand_side.left)
				{
					t_effect.set_animation(gobj_card(behit), skillEffectTemp.DAnim, true, action_type.anim, skillEffectTemp.DEndTime);
				}
				else
				{
					t_effect.set_animation(gobj_card(behit), skillEffectTemp.DAnim, true, action_type.anim, skillEffectTemp.DEndTime);
				}
				add_effect(t_effect);
			}
		}
		else if (skillEffectTemp.DEndNum == 3)
		{
			//受击方动作都在攻击方时间轴结束
			if (!skillEffectTemp.DAnim.Equals("0"))
			{
				Action t_effect = new Action();
				if (behit.m_stand == stand_side.left)
				{
					t_effect.set_animation(gobj_card(behit), skillEffectTemp.DAnim, false, action_type.anim, skillEffectTemp.DEndTime);
				}
				else
				{
					t_effect.set_animation(gobj_card(behit), skillEffectTemp.DAnim, false, action_type.anim, skillEffectTemp.DEndTime);
				}
				add_effect(t_effect);
			}
			if (!skillEffectTemp.DPs.Equals("0"))
			{
				
				Action t_effect2 = new Action();
				t_effect2.set_animation(Get_skilleffect(behit.m_stand, skillEffectTemp.DPs), skillEffectTemp.DPsAnim, true, action_type.anim, skillEffectTemp.DEndTime);
				t_effect2.SetAdiouName(skillEffectTemp.ID + "1");
				add_effect(t_effect2);
			}
		}
		else
		{
			//单方面播放效果
			if (!skillEffectTemp.DAnim.Equals("0"))
			{
				
				Action t_effect = new Action();
				if (behit.m_stand == stand_side.left)
				{
					t_effect.set_animation(gobj_card(behit), skillEffectTemp.DAnim, false, action_type.anim, skillEffectTemp.DEndTime);
				}
				else
				{
					t_effect.set_animation(gobj_card(behit), skillEffectTemp.DAnim, false, action_type.anim, skillEffectTemp.DEndTime);
				}
				add_effect(t_effect);
			}
			if (!skillEffectTemp.DPs.Equals("0"))
			{

				
				Action t_effect2 = new Action();
				t_effect2.set_animation(Get_skilleffect(behit.m_stand, skillEffectTemp.DPs), skillEffectTemp.DPsAnim, false, action_type.anim, skillEffectTemp.DEndTime);
				t_effect2.SetAdiouName(skillEffectTemp.ID + "1");
				add_effect(t_effect2);
			}
		}
		
	}

	/// <summary>
	/// 添加动作表现
	/// </summary>
	/// <param name="a"></param>
	private void add_effect(Action a_temp23)
	{
		if (a_temp23.m_animation != null)
		{
		}
		// Appends unconditionally; this overload is not gated by IsBeShow, so buff icons and round
		// counters are still queued when GetBattleResult computes without animations.
		al_state.Add(a_temp23);
	}
	#endregion

	private GameObject gobj_card(FightMan hit)
	{
		// Maps a fighter to its card: left No1/No2/other to 0/1/2, right to 3/4/5; any
		// stand_number besides No1 and No2 lands on the third seat.
		if (hit.m_stand == stand_side.left)
		{
			if (hit.m_number == stand_number.No1)
			{
				return gobj_card_LR[0];
			}
			else if (hit.m_number == stand_number.No2)
			{
				return gobj_card_LR[1];
			}
			else
			{
				return gobj_card_LR[2];
			}
		}
		else
		{
			if (hit.m_number == stand_number.No1)
			{
				return gobj_card_LR[3];
			}
			else if (hit.m_number == stand_number.No2)
			{
				return gobj_card_LR[4];
			}
			else
			{
				return gobj_card_LR[5];
			}
		}
	}

	/// <summary>
	/// 更改effect中对象父物体
	/// </summary>
	/// <param name="?"></param>
	/// <param name="id"></param>
	/// <returns></returns>
	private GameObject Get_skilleffect(stand_side a, string id)
	{
		// Returns the effect instance named id for a side, creating it on first use. Each cached
		// object examined before the match is re-parented under the layer named by its
		// ParticleSystemInterFace.m_forward (the front layer when it has none), aligned to that
		// layer and moved to its origin. A miss instantiates the prefab from path_effect + id,
		// parents it the same way, appends it and returns it.
		if (a == stand_side.left)
		{
			if (al_effect_L.Count == 0)
			{
				GameObject t_gobj2000 = Instantiate(Resources.Load(path_effect + id)) as GameObject;
				t_gobj2000.name = id;
				//判定改变父类
				if(t_gobj2000.GetComponent<ParticleSystemInterFace>() != null)
				{
                	if (t_gobj2000.GetComponent<ParticleSystemInterFace>().m_forward == forward.Back)
                	{
            	        t_gobj2000.transform.parent = tran_effectBack_L;
        	            t_gobj2000.transform.forward = tran_effectBack_L.forward;
	                }
				 	else if (t_gobj2000.GetComponent<ParticleSystemInterFace>().m_forward == forward.Follow)
                	{
                		t_gobj2000.transform.parent = tran_effectFollow_L;
        	            t_gobj2000.transform.forward = tran_effectFollow_L.forward;
	                }
                	else if (t_gobj2000.GetComponent<ParticleSystemInterFace>().m_forward == forward.All0)
                	{
                		t_gobj2000.transform.parent = tran_effectFrontAll0_L;
        	            t_gobj2000.transform.forward = tran_effectFrontAll0_L.forward;
	                }
    	            else
	                {
		                t_gobj2000.transform.parent = tran_effectFront_L;
	                    t_gobj2000.transform.forward = tran_effectFront_L.forward;
	                }
				}
				else
				{
	                t_gobj2000.transform.parent = tran_effectFront_L;
	                t_gobj2000.transform.forward = tran_effectFront_L.forward;
				}

                t_gobj2000.transform.localPosition = Vector3.zero;
                al_effect_L.Add(t_gobj2000);
				return al_effect_L[0] as GameObject;
			}
			else
			{
				for (int i = 0; i < al_effect_L.Count; i++)
				{
					GameObject t_gobj2000 = al_effect_L[i] as GameObject;
                    if (t_gobj2000.GetComponent<ParticleSystemInterFace>() != null)
					{
						if(t_gobj2000.GetComponent<ParticleSystemInterFace>().m_forward == forward.Back)
                        {
                 	        t_gobj2000.transform.parent = tran_effectBack_L;
        	                t_gobj2000.transform.forward = tran_effectBack_L.forward;
	                    }
                        else if (t_gobj2000.GetComponent<ParticleSystemInterFace>().m_forward == forward.Follow)
                    	{
                    		t_gobj2000.transform.parent = tran_effectFollow_L;
            	            t_gobj2000.transform.forward = tran_effectFollow_L.forward;
	                    }
		                else if(t_gobj2000.GetComponent<ParticleSystemInterFace>().m_forward == forward.All0)
                    	{
                    		t_gobj2000.transform.parent = tran_effectFrontAll0_L;
            	            t_gobj2000.transform.forward = tran_effectFrontAll0_L.forward;
	                    } 
		                else if(t_gobj2000.GetComponent<ParticleSystemInterFace>().m_forward == forward.All1)
                    	{
                    		t_gobj2000.transform.parent = tran_effectFrontAll1_L;
            	            t_gobj2000.transform.forward = tran_effectFrontAll1_L.forward;
	                    }
                        else
	                    {
		                    t_gobj2000.transform.parent = tran_effectFront_L;
	                        t_gobj2000.transform.forward = tran_effectFront_L.forward;
	                    }
					}
                    else
                    { 
	                    t_gobj2000.transform.parent = tran_effectFront_L;
	                    t_gobj2000.transform.forward = tran_effectFront_L.forward;
					}

                    t_gobj2000.transform.localPosition = Vector3.zero;

					// Instances are named after their id at creation, so this name test acts as
					// the cache key.
					if (t_gobj2000.name == id)
					{
						return t_gobj2000;
					}
				}
				
				#region 添加资源
				GameObject t_gobj2000203 = Instantiate(Resources.Load(path_effect + id)) as GameObject;
				t_gobj2000203.name = id;
				if (t_gobj2000203.GetComponent<ParticleSystemInterFace>() != null)
				{
					if (t_gobj2000203.GetComponent<ParticleSystemInterFace>().m_forward == forward.Back)
					{
						t_gobj2000203.transform.parent = tran_effectBack_L;
						t_gobj2000203.transform.forward = tran_effectBack_L.forward;
					}
					else if (t_gobj2000203.GetComponent<ParticleSystemInterFace>().m_forward == forward.Follow)
					{
						t_gobj2000203.transform.parent = tran_effectFollow_L;
						t_gobj2000203.transform.forward = tran_effectFollow_L.forward;
					}
					else if (t_gobj2000203.GetComponent<ParticleSystemInterFace>().m_forward == forward.All0)
                	{
                		t_gobj2000203.transform.parent = tran_effectFrontAll0_L;
        	            t_gobj2000203.transform.forward = tran_effectFrontAll0_L.forward;
	                }
					else if (t_gobj2000203.GetComponent<ParticleSystemInterFace>().m_forward == forward.All1)
                	{
                		t_gobj2000203.transform.parent = tran_effectFrontAll1_L;
        	            t_gobj2000203.transform.forward = tran_effectFrontAll1_L.forward;
	                }
					else
					{
						t_gobj2000203.transform.parent = tran_effectFront_L;
						t_gobj2000203.transform.forward = tran_effectFront_L.forward;
					}
				}
				else
				{
	                t_gobj2000203.transform.parent = tran_effectFront_L;
	                t_gobj2000203.transform.forward = tran_effectFront_L.forward;
				}
                t_gobj2000203.transform.localPosition = Vector3.zero;
				al_effect_L.Add(t_gobj2000203);
				return al_effect_L[al_effect_L.Count - 1] as GameObject;
				#endregion
			}
		}
		else
		{
			if (al_effect_R.Count == 0)
			{
				
				#region 添加资源
				GameObject t_gobj2000 = Instantiate(Resources.Load(path_effect + id)) as GameObject;
                t_gobj2000.name = id;
                if (t_gobj2000.GetComponent<ParticleSystemInterFace>() != null)
                {
                    if (t_gobj2000.GetComponent<ParticleSystemInterFace>().m_forward == forward.Back)
                    { 
                        t_gobj2000.transform.parent = tran_effectBack_R;
				        t_gobj2000.transform.forward = tran_effectBack_R.forward; 
                    }
				 	else if (t_gobj2000.GetComponent<ParticleSystemInterFace>().m_forward == forward.Follow)
                	{
                		t_gobj2000.transform.parent = tran_effectFollow_R;
        	            t_gobj2000.transform.forward = tran_effectFollow_R.forward;
	                }
                	else if (t_gobj2000.GetComponent<ParticleSystemInterFace>().m_forward == forward.All0)
                	{
                		t_gobj2000.transform.parent = tran_effectFrontAll0_R;
        	            t_gobj2000.transform.forward = tran_effectFrontAll0_R.forward;
	                }
                	else if (t_gobj2000.GetComponent<ParticleSystemInterFace>().m_forward == forward.All1)
                	{
                		t_gobj2000.transform.parent = tran_effectFrontAll1_R;
        	            t_gobj2000.transform.forward = tran_effectFrontAll1_R.forward;
	                }
                    else
                    { 
                        t_gobj2000.transform.parent = tran_effectFront_R;
			            t_gobj2000.transform.forward = tran_effectFront_R.forward; 
                    }

                }
                else
                { 
					t_gobj2000.transform.parent = tran_effectFront_R;
			        t_gobj2000.transform.forward = tran_effectFront_R.forward;
				}

                t_gobj2000.transform.localPosition = Vector3.zero;
				al_effect_R.Add(t_gobj2000);
				return al_effect_R[0] as GameObject;
				#endregion
			}
			else
			{
				for (int i = 0; i < al_effect_R.Count; i++)
				{
					GameObject t_gobj2000 = al_effect_R[i] as GameObject;
                    if (t_gobj2000.GetComponent<ParticleSystemInterFace>() != null)
					{
                        if (t_gobj2000.GetComponent<ParticleSystemInterFace>().m_forward == forward.Back)
                        {
					        t_gobj2000.transform.parent = tran_effectBack_R;
					        t_gobj2000.transform.forward = tran_effectBack_R.forward; 
                        }
				 	    else if (t_gobj2000.GetComponent<ParticleSystemInterFace>().m_forward == forward.Follow)
                	    {
                		    t_gobj2000.transform.parent = tran_effectFollow_R;
        	                t_gobj2000.transform.forward = tran_effectFollow_R.forward;
	                    }
                	    else if (t_gobj2000.GetComponent<ParticleSystemInterFace>().m_forward == forward.All0)
                	    {
                		    t_gobj2000.transform.parent = tran_effectFrontAll0_R;
        	                t_gobj2000.transform.forward = tran_effectFrontAll0_R.forward;
	                    }
                	    else if (t_gobj2000.GetComponent<ParticleSystemInterFace>().m_forward == forward.All1)
                	    {
                		    t_gobj2000.transform.parent = tran_effectFrontAll1_R;
        	                t_gobj2000.transform.forward = tran_effectFrontAll1_R.forward;
	                    }
                        else
                        { 
                            t_gobj2000.transform.parent = tran_effectFront_R;
                            t_gobj2000.transform.forward = tran_effectFront_R.forward;
                        }
					}
                    else
                    {
                        t_gobj2000.transform.parent = tran_effectFront_R;
                        t_gobj2000.transform.forward = tran_effectFront_R.forward;
					}
                    
                    t_gobj2000.transform.localPosition = Vector3.zero;
					if (t_gobj2000.name == id)
					{
						return t_gobj2000;
					}
				}
				#region 添加资源
				GameObject t_gobj2000203 = Instantiate(Resources.Load(path_effect + id)) as GameObject;
                t_gobj2000203.name = id;
                if (t_gobj2000203.GetComponent<ParticleSystemInterFace>() != null)
                {
                    if (t_gobj2000203.GetComponent<ParticleSystemInterFace>().m_forward == forward.Back)
                    { 
                        t_gobj2000203.transform.parent = tran_effectBack_R;
				        t_gobj2000203.transform.forward = tran_effectBack_R.forward; 
				    }
				 	else if (t_gobj2000203.GetComponent<ParticleSystemInterFace>().m_forward == forward.Follow)
                	{
                		t_gobj2000203.transform.parent = tran_effectFollow_R;
        	            t_gobj2000203.transform.forward = tran_effectFollow_R.forward;
	                }
                	else if (t_gobj2000203.GetComponent<ParticleSystemInterFace>().m_forward == forward.All0)
                	{
                		t_gobj2000203.transform.parent = tran_effectFrontAll0_R;
        	            t_gobj2000203.transform.forward = tran_effectFrontAll0_R.forward;
	                }
                	else if (t_gobj2000203.GetComponent<ParticleSystemInterFace>().m_forward == forward.All1)
                	{
                		t_gobj2000203.transform.parent = tran_effectFrontAll1_R;
        	            t_gobj2000203.transform.forward = tran_effectFrontAll1_R.forward;
	                }
                    else
                    { 
                        t_gobj2000203.transform.parent = tran_effectFront_R;
			            t_gobj2000203.transform.forward = tran_effectFront_R.forward; 
                    }
                }
                else
                { 
			        t_gobj2000203.transform.parent = tran_effectFront_R;
			        t_gobj2000203.transform.forward = tran_effectFront_R.forward;
				}

                t_gobj2000203.transform.localPosition = Vector3.zero;

				al_effect_R.Add(t_gobj2000203);
				#endregion
				return al_effect_R[al_effect_R.Count - 1] as GameObject;
			}
		}
	}


#region 战斗准备阶段

/// <summary>
/// 总战斗准备阶段
/// </summary>
/// <param name="hit"></param>
/// <param name="act_time"></param>
/// <returns></returns>
private int play_get(FightMan hit, FightMan behit, act_time a)
	{
		// Maps each act_time to skill lists 1 to 7 in enum order and returns an index into that
		// list, or int_skill_no when none fires or the time is not listed.
		switch (a)
		{
			case act_time.start:	//出场动作
				return play_getInt(hit, behit, hit.Get_al_skill1());
				
			case act_time._play:	//攻击前
				return play_getInt(hit, behit, hit.Get_al_skill2());
				
			case act_time.play:		//攻击时
				return play_getInt(hit, behit, hit.Get_al_skill3());
				
			case act_time.play_:	//攻击后
				return play_getInt(hit, behit, hit.Get_al_skill4());
				
			case act_time.against:	//被攻击前
				return play_getInt(hit, behit, hit.Get_al_skill5());
				
			case act_time.behit:	//被攻击后
				return play_getInt(hit, behit, hit.Get_al_skill6());
				
			case act_time.dead:		//死亡
				return play_getInt(hit, behit, hit.Get_al_skill7());
				
			default:
				return int_skill_no;
		}
	}
	
	/// <summary>
	/// 目标技能绝对使用
	/// </summary>
	/// <param name="behit"></param>
	/// <param name="skill"></param>
	/// <returns></returns>
	private bool play_getIF(FightMan hit, FightMan behit, Skill skill)
	{
		// Filters a candidate: only HPLessThan90percent is checked here, rejecting the skill while
		// hp exceeds 90 * MaxHp / 100 (with MaxHp 1000, hp 901 rejects and 900 passes). A
		// surviving candidate then has skill.Use() called, and its result decides.
		switch (skill.CastCondition)
		{
			case Skill.CastConditionType.None:
				break;
			case Skill.CastConditionType.c1:
				break;
			case Skill.CastConditionType.c2:
				break;
			case Skill.CastConditionType.HPLessThan90percent:
				if (hit.Get_hp() > 90 * hit.Get_int_MaxHp() / int_skill_no)
					return false;
				break;
			default:
				break;
		}
		return skill.Use();
	}
	
	/// <summary>
	/// Reused candidate buffer for play_getInt, cleared on every call; it holds indexes into the
	/// list being drawn from.
	/// </summary>
	private ArrayList skillTemp = new ArrayList();
	
	/// <summary>
	/// 技能释放机率判定
	/// </summary>
	/// <param name="asdf"></param>
	/// <param name="b"></param>
	/// <param name="d"></param>
	/// <returns></returns>
	private int play_getInt(FightMan hit, FightMan behit, ArrayList asdf)
	{
		// Picks at most one skill. Candidates passing play_getIF are collected by index; with r
		// drawn in [0, 1], nothing fires when r is below the product of (1 - p) over them,
		// otherwise a second draw picks one in proportion to p. Example p = {0.5, 0.2}: nothing
		// when r < 0.4, else a draw in [0, 0.7] picks the first below 0.5 and the second above. A
		// null or empty list returns int_skill_no, and all p of 0 yields none.
		if (asdf == null)
		{
			return int_skill_no;
		}
		else if (asdf.Count == 0)
		{
			return int_skill_no;
		}
		skillTemp.Clear();
		
		for (int i = 0; i < asdf.Count; i++)
		{
			
			if (play_getIF(hit, behit, (asdf[i] as Skill)))
			{
				skillTemp.Add(i);
			}
		}

		//如果技能目标对象无技能需要释放
		if (skillTemp == null)
		{
			return int_skill_no;
		}
		else if (skillTemp.Count == 0)
		{
			return int_skill_no;
		}
		
		float_temps = new float[skillTemp.Count];
		for (int i = 0; i < float_temps.Length; i++)
		{
			float_temps[i] = (asdf[(int)skillTemp[i]] as Skill).CastProbability;
		}
		
		float_temp = Range(0f, 1f);
		float_temp1 =  1 - float_temps[0];
		for (int i = 1; i < float_temps.Length; i++)
		{
			float_temp1 = float_temp1 * (1 - float_temps[i]);
		}
		if (float_temp < float_temp1)
		{
			return int_skill_no;
		}
		
		float_temp1 = float_temps[0];
		for (int i = 1; i < float_temps.Length; i++)
		{
			float_temp1 += float_temps[i];
		}
		
		
		float_temp = Range(0f, float_temp1);
		float_temp1 = 0;
		
		for (int i = 0; i < float_temps.Length; i++)
		{

			float_temp1 += float_temps[i];
			if (float_temp < float_temp1)
			{
				// Returns the position in the original list, not in the candidate list.
				return (int)skillTemp[i];
			}
		}
		return int_skill_no;
	}
	#endregion
	
	#region hit战斗过程实现
	/// <summary>
	/// hit run
	/// </summary>
	/// <param name="hit"></param>
	/// <param name="behit"></param>
	private void hit_run(FightMan hit, FightMan behit)
	{
		//非战斗 技能之前就存在的技能实现
		if (!hit.bool_useSkill_0)
		{
			// One strike by hit against behit: entry skills once per fighter, then the pre-attack
			// skill (list 2), the attack (list 3 or a plain attack), and the after-attack skill
			// (list 4). The defender may answer with list 5 or list 6 skills. Damage only becomes
			// hp inside Is_dead, so each step is followed by Is_dead(hit, behit) then
			// Is_dead(behit, hit), and the strike ends once either fighter is down.
			useSkill_0_0(hit, behit);
		}
		if (!behit.bool_useSkill_0)
		{
			useSkill_0_0(behit, hit);
		}
		
		
		int i = play_get(hit, behit, act_time._play);	//编号
		
		if (i != int_skill_no)	//有技能
		{
			// A pre-attack skill blocked by Silence or Stun in use_skill_if is simply skipped.
			if (use_skill_if(hit, behit, hit.Get_al_skill2(), i))
			{
				use_skill(hit, behit, hit.Get_al_skill2(), i);
				
				use_skill_secondHalf(hit, behit, hit.Get_al_skill2(), i);
				if (Is_dead(hit, behit))	//hit阵亡
				{
					return;
				}
				else if (Is_dead(behit, hit))	//behit阵亡
				{
					return;
				}
			}
		}
		if (Is_dead(hit, behit))	//hit阵亡
		{
			return;
		}
		else if (Is_dead(behit, hit))	//behit阵亡
		{
			return;
		}
		
		
		i = play_get(hit, behit, act_time.play);	//编号
		if (i != int_skill_no)	//有技能
		{
			// A blocked attack skill falls back to the plain attack in the else branch.
			if (use_skill_if(hit, behit, hit.Get_al_skill3(), i))
			{
				use_skill(hit, behit, hit.Get_al_skill3(), i);

				// Get_behited is set by use_skill when the skill has CanTriggerPassiveSkill; only
				// then may the defender answer with a list-5 skill.
				if (behit.Get_behited())
				{
					int j = play_get(behit, hit, act_time.against);
					if (j != int_skill_no )
					{
						if(use_skill_if(behit, hit, behit.Get_al_skill5(), j))
						{
				
							use_skill(behit, hit, behit.Get_al_skill5(), j);
							
							use_skill_secondHalf(behit, hit, behit.Get_al_skill5(), j);
							// The attack's second half is queued after the reaction; for a Rebound
							// reaction it is requested with the defender in the attacker's place.
							if ((behit.Get_al_skill5()[j] as Skill).Effect == Skill.EffectType.Rebound)
							{
								use_skill_secondHalf(behit, hit, hit.Get_al_skill3(), i);
							}
							else
							{
								
								use_skill_secondHalf(hit, behit, hit.Get_al_skill3(), i);
							}
							if (Is_dead(hit, behit))	//hit阵亡
							{
								return;
							}
							else if (Is_dead(behit, hit))	//behit阵亡
							{
								return;
							}
							// A list-5 reaction ends the strike, so the after-attack step is
							// skipped.
							return;
						}
					}
					else
					{
						use_skill_secondHalf(hit, behit, hit.Get_al_skill3(), i);
						if (Is_dead(hit, behit))	//hit阵亡
						{
							return;
						}
						else if (Is_dead(behit, hit))	//behit阵亡
						{
							return;
						}
						// Without a list-5 reaction the attack's second half goes first, then the
						// defender may use an after-hit skill (list 6).
						int j2 = play_get(behit, hit, act_time.behit);
						if (j2 != int_skill_no )
						{
							if(use_skill_if(behit, hit, behit.Get_al_skill6(), j2))
							{
								// HurtBack is used only if both fighters survived; it works from
								// the defender's hp_memory injury.
								if ((behit.Get_al_skill6()[j2] as Skill).Effect == Skill.EffectType.HurtBack)	//
								{
									if (Is_dead(hit, behit))	//hit阵亡
									{
										return;
									}
									else if (Is_dead(behit, hit))	//behit阵亡
									{
										return;
									}
								}

								use_skill(behit, hit, behit.Get_al_skill6(), j2);
								use_skill_secondHalf(behit, hit, behit.Get_al_skill6(), j2);
								// Simulate makes the defender cast the attacker's attack skill
								// back at it, both halves.
								if ((behit.Get_al_skill6()[j2] as Skill).Effect == Skill.EffectType.Simulate)	//
								{
									use_skill(behit, hit, hit.Get_al_skill3(), i);
									use_skill_secondHalf(behit, hit, hit.Get_al_skill3(), i);
								}
								if (Is_dead(hit, behit))	//hit阵亡
								{
									return;
								}
								else if (Is_dead(behit, hit))	//behit阵亡
								{
									return;
								}
								return;
							}
							else
							{
								
								if (Is_dead(hit, behit))	//hit阵亡
								{
									return;
								}
								else if (Is_dead(behit, hit))	//behit阵亡
								{
									return;
								}
							}
						}
						else
						{
							
							if (Is_dead(hit, behit))	//hit阵亡
							{
								return;
							}
							else if (Is_dead(behit, hit))	//behit阵亡
							{
								return;
							}
						}
					}
					if (Is_dead(hit, behit))	//hit阵亡
					{
						return;
					}
					else if (Is_dead(behit, hit))	//behit阵亡
					{
						return;
					}
				}
				else
				{
					
					use_skill_secondHalf(hit, behit, hit.Get_al_skill3(), i);
					if (Is_dead(hit, behit))	//hit阵亡
					{
						return;
					}
					else if (Is_dead(behit, hit))	//behit阵亡
					{
						return;
					}
				}
			}	//有技能
			else
			{
				
				//只能说普通攻击
				hit_without_skill(hit, behit);

				// Plain attack, with a possible list-5 reaction from the defender.
				int j = play_get(behit, hit, act_time.against);
				if (j != int_skill_no)
				{
					if (use_skill_if(behit, hit, behit.Get_al_skill5(), j))
					{
						if ((behit.Get_al_skill5()[j] as Skill).Effect == Skill.EffectType.Rebound)
						{
							
						}
						else
						{
							// Any reaction other than Rebound ends the strike here: Overtake drops
							// the wait on the last waiting Action so the reaction starts without
							// waiting for it, then the reaction skill is used in full.
							hit_without_skillBe(behit, hit);
							Overtake();
							
							use_skill(behit, hit, behit.Get_al_skill5(), j);
							use_skill_secondHalf(behit, hit, behit.Get_al_skill5(), j);
							if (Is_dead(hit, behit))	//hit阵亡
							{
								return;
							}
							else if (Is_dead(behit, hit))	//behit阵亡
							{
								return;
							}
							return;
						}
					}
				}
				
				
				//普通攻击效果判定
				//无则下降一格
				hit_without_skillBe(hit, behit);
				
				#region don't know use
				
				
				// After-hit skill for a plain attack; a Simulate reaction casts nothing and only
				// the death checks run before the strike ends.
				int behitBuff = play_get(behit, hit, act_time.behit);
				if (behitBuff != int_skill_no)
				{
					if (use_skill_if(behit, hit, behit.Get_al_skill6(), behitBuff))
					{
						if ((behit.Get_al_skill6()[behitBuff] as Skill).Effect == Skill.EffectType.Simulate)
						{
							if (Is_dead(hit, behit))	//hit阵亡
							{
								return;
							}
							else if (Is_dead(behit, hit))	//behit阵亡
							{
								return;
							}
							return;
						}
						
						use_skill(behit, hit, behit.Get_al_skill6(), behitBuff);
						use_skill_secondHalf(behit, hit, behit.Get_al_skill6(), behitBuff);
						if (Is_dead(hit, behit))	//hit阵亡
						{
							return;
						}
						else if (Is_dead(behit, hit))	//behit阵亡
						{
							return;
						}
						return;
					}
				}
				
				#endregion
				
				
				
				if (Is_dead(hit, behit))	//hit阵亡
				{
					return;
				}
				else if (Is_dead(behit, hit))	//behit阵亡
				{
					return;
				}
			}
		}
		else
		{
			//只能说普通攻击
			hit_without_skill(hit, behit);
			
			// No attack skill picked: plain attack, then the same reaction chances as above.
			int j = play_get(behit, hit, act_time.against);
			if (j != int_skill_no)
			{
				if (use_skill_if(behit, hit, behit.Get_al_skill5(), j))
				{
					if ((behit.Get_al_skill5()[j] as Skill).Effect == Skill.EffectType.Rebound)
					{
						
					}
					else
					{
						// The plain attack's second half is queued before the reaction, so it
						// plays first.
						hit_without_skillBe(hit, behit);
						Overtake();
						
						use_skill(behit, hit, behit.Get_al_skill5(), j);
						use_skill_secondHalf(behit, hit, behit.Get_al_skill5(), j);
						if (Is_dead(hit, behit))	//hit阵亡
						{
							return;
						}
						else if (Is_dead(behit, hit))	//behit阵亡
						{
							return;
						}
						return;
					}
				}
			}
			
			
			//普通攻击效果判定
			//无则下降一格
			hit_without_skillBe(hit, behit);
			if (Is_dead(hit, behit))	//hit阵亡
			{
				return;
			}
			else if (Is_dead(behit, hit))	//behit阵亡
			{
				return;
			}
			#region don't know use
			
			// After-hit skill (list 6); HurtBack is used only if both fighters are still standing.
			int behitBuff = play_get(behit, hit, act_time.behit);
			if (behitBuff != int_skill_no)
			{
				if (use_skill_if(behit, hit, behit.Get_al_skill6(), behitBuff))
				{
					if ((behit.Get_al_skill6()[behitBuff] as Skill).Effect == Skill.EffectType.HurtBack)	//
					{
						if (Is_dead(hit, behit))	//hit阵亡
						{
							return;
						}
						else if (Is_dead(behit, hit))	//behit阵亡
						{
							return;
						}
					}
					
					use_skill(behit, hit, behit.Get_al_skill6(), behitBuff);
					use_skill_secondHalf(behit, hit, behit.Get_al_skill6(), behitBuff);
					if (Is_dead(hit, behit))	//hit阵亡
					{
						return;
					}
					else if (Is_dead(behit, hit))	//behit阵亡
					{
						return;
					}
					return;
				}
			}
			
			#endregion
			
			
			
			if (Is_dead(hit, behit))	//hit阵亡
			{
				return;
			}
			else if (Is_dead(behit, hit))	//behit阵亡
			{
				return;
			}
			
		}	//速度槽无技能
		
		
		
		//hit攻击触发效果
		i = play_get(hit, behit, act_time.play_);	//编号
		// After-attack skill (list 4), with the same reaction rules as the attack skill.
		if (i != int_skill_no)	//有技能
		{
			if (use_skill_if(hit, behit, hit.Get_al_skill4(), i))
			{
				use_skill(hit, behit, hit.Get_al_skill4(), i);

				if (behit.Get_behited())
				{
					int j = play_get(behit, hit, act_time.against);
					if (j != int_skill_no )
					{
						if(use_skill_if(behit, hit, behit.Get_al_skill5(), j))
						{
							use_skill(behit, hit, behit.Get_al_skill5(), j);
							
							use_skill_secondHalf(behit, hit, behit.Get_al_skill5(), j);
							if ((behit.Get_al_skill5()[j] as Skill).Effect == Skill.EffectType.Rebound)
							{
								use_skill_secondHalf(behit, hit, hit.Get_al_skill4(), i);
							}
							else
							{
								
								use_skill_secondHalf(hit, behit, hit.Get_al_skill4(), i);
							}
							if (Is_dead(hit, behit))	//hit阵亡
							{
								return;
							}
							else if (Is_dead(behit, hit))	//behit阵亡
							{
								return;
							}
							return;
						}
					}
					else
					{
						use_skill_secondHalf(hit, behit, hit.Get_al_skill4(), i);
						int j1 = play_get(behit, hit, act_time.behit);
						if (j1 != int_skill_no )
						{
							if(use_skill_if(behit, hit, behit.Get_al_skill6(), j1))
							{
								if ((behit.Get_al_skill6()[j1] as Skill).Effect == Skill.EffectType.HurtBack)	//
								{
									if (Is_dead(hit, behit))	//hit阵亡
									{
										return;
									}
									else if (Is_dead(behit, hit))	//behit阵亡
									{
										return;
									}
								}

								use_skill(behit, hit, behit.Get_al_skill6(), j1);
								use_skill_secondHalf(behit, hit, behit.Get_al_skill6(), j1);
								if ((behit.Get_al_skill6()[j1] as Skill).Effect == Skill.EffectType.Simulate)	//
								{
									use_skill(behit, hit, hit.Get_al_skill4(), i);
									use_skill_secondHalf(behit, hit, hit.Get_al_skill4(), i);
								}
								if (Is_dead(hit, behit))	//hit阵亡
								{
									return;
								}
								else if (Is_dead(behit, hit))	//behit阵亡
								{
									return;
								}
								return;
							}
							else
							{
								
								if (Is_dead(hit, behit))	//hit阵亡
								{
									return;
								}
								else if (Is_dead(behit, hit))	//behit阵亡
								{
									return;
								}
							}
						}
						else
						{
							
							if (Is_dead(hit, behit))	//hit阵亡
							{
								return;
							}
							else if (Is_dead(behit, hit))	//behit阵亡
							{
								return;
							}
						}
					}
					if (Is_dead(hit, behit))	//hit阵亡
					{
						return;
					}
					else if (Is_dead(behit, hit))	//behit阵亡
					{
						return;
					}
				}
				else
				{
					
					use_skill_secondHalf(hit, behit, hit.Get_al_skill4(), i);
					if (Is_dead(hit, behit))	//hit阵亡
					{
						return;
					}
					else if (Is_dead(behit, hit))	//behit阵亡
					{
						return;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// 判断死亡（包含复活计算）
	/// </summary>
	/// <param name="hit"></param>
	/// <returns></returns>
	private bool Is_dead(FightMan hit, FightMan behit)
	{
		// Settles one fighter: its pending immediate hp injury is applied, the number queued for
		// display and the record cleared. At 0 hp or less a death skill (list 7) gets one chance;
		// Revive, for instance, sets an injury of -EffectValue * MaxHp (-300 for 0.3 of 1000),
		// which Is_dead1 applies at once. Returns whether hp is still 0 or less.
		hit.Hit_hp(hit.Get_injure(injure.hp_immediate));
		hithp(hit, behit);
		Clear_injure(hit);
		if (hit.Get_hp() <= 0)
		{
			int i = play_get(hit, behit, act_time.dead);	//编号
			
			if (i != int_skill_no)	//有技能
			{
				if (use_skill_if(hit, behit, hit.Get_al_skill7(), i))
				{
					use_skill(hit, behit, hit.Get_al_skill7(), i);
					
					//判断是否死亡
					Is_dead1(hit, behit);
				}
			}
		}
		
		
		if (hit.Get_hp() <= 0)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	/// <summary>
	/// 复活逻辑中不可使用的通用死亡判断 hit攻击时死亡判断
	/// </summary>
	/// <param name="hit"></param>
	/// <returns></returns>
	private bool Is_dead1(FightMan hit, FightMan behit)
	{
		// The same settlement without the death-skill step, so a death skill cannot trigger
		// another one.
		hit.Hit_hp(hit.Get_injure(injure.hp_immediate));
		Debug.Log(hit.Get_name() + " -----------     playing ; hp = " + hit.Get_hp());
		hithp(hit, behit);
		Clear_injure(hit);
		if (hit.Get_hp() <= 0)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	/// <summary>
	/// 清除受伤记录（qs）
	/// </summary>
	/// <param name="hit"></param>
	private void Clear_injure(FightMan hit)
	{
		// Clears the fighter's stored injuries after they have been applied and shown.
		hit.Clear_injure();
	}
	
	/// <summary>
	/// 显示伤害架数值 改自addHp
	/// </summary>
	/// <param name="hit"></param>
	private void hithp(FightMan hit, FightMan behit)
	{
		
		// Queues numbers for the pending injuries. Each number Action is inserted just before the
		// most recent waiting Action, so it plays as playback reaches that animation; with no
		// waiting Action queued nothing is shown. Positive hp damage uses the plain number object
		// and negative hp (healing) the second one; mp changes always use the second one.
		if (hit.Get_injure(injure.hp_immediate) != 0)
		{
			for (int i = al_state.Count - 1; i >= 0; i--)
			{
				if ((al_state[i] as Action).isWaitEnd)
				{
					Action tt_action = new Action();
					if (hit.m_stand == stand_side.left)
					{
						int idamage=hit.Get_injure(injure.hp_immediate);
						if(idamage>0)
							tt_action.set_animation(show_number_L.gameObject, "ShowNumberAnim", false, action_type.anim, 0);
						else
							tt_action.set_animation(show_number_sL.gameObject, "ShowNumberAnim", false, action_type.anim, 0);
						tt_action.set_number(0, false, idamage);
						al_state.Insert(i, tt_action);
					}
					else
					{
						int idamage=hit.Get_injure(injure.hp_immediate);
						if(idamage>0)
							tt_action.set_animation(show_number_R.gameObject, "ShowNumberAnim", false, action_type.anim, 0);
						else
							tt_action.set_animation(show_number_sR.gameObject, "ShowNumberAnim", false, action_type.anim, 0);
						tt_action.set_number(0, false, hit.Get_injure(injure.hp_immediate));
						al_state.Insert(i, tt_action);
					}
					break;
				}
			}
		}
		if (hit.Get_injure(injure.mp_immediate) != 0)
		{
			for (int i = al_state.Count - 1; i >= 0; i--)
			{
				if ((al_state[i] as Action).isWaitEnd)
				{
					Action tt_action = new Action();
					if (hit.m_stand == stand_side.left)
					{
						tt_action.set_animation(show_number_sL.gameObject, "ShowNumberAnim", false, action_type.anim, 0);
						tt_action.set_number(0, false, hit.Get_injure(injure.mp_immediate));
						al_state.Insert(i, tt_action);
					}
					else
					{
						tt_action.set_animation(show_number_sR.gameObject, "ShowNumberAnim", false, action_type.anim, 0);
						tt_action.set_number(0, false, hit.Get_injure(injure.mp_immediate));
						al_state.Insert(i, tt_action);
					}
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// 改 hit 普通攻击
	/// </summary>
	/// <param name="hit"></param>
	/// <param name="behit"></param>
	private void hit_without_skill(FightMan hit, FightMan behit)
	{
		// Plain attack. A stunned attacker does nothing and isUsing stays false, so
		// hit_without_skillBe later queues nothing. Otherwise, unless the defender is Invincible,
		// damage is max(1, Dc - Def) with the profession bonus, scaled by the defender's
		// DamageInputChange and DamageOutputChange and shifted by MaxHp * DamageReduce. Example:
		// Dc 150, Def 50 gives 100; input change 0.2 makes 120; DamageReduce -0.05 with MaxHp 400
		// makes 100.
		if (hit.IsHaveBuff(Buff.EffectType.Stun))
			return;
		

		int c = Get_hitHp(hit, behit);
		hit.set_behited(true);
		if (!behit.IsHaveBuff (Buff.EffectType.Invincible)) {
						if (behit.IsHaveBuff(Buff.EffectType.DamageInputChange))
						{
							c = (int)(c * (1 + behit.GetBuffByType(Buff.EffectType.DamageInputChange).EffectValue));
						}
						if (behit.IsHaveBuff(Buff.EffectType.DamageOutputChange))
						{
							c = (int)(c * (1 + behit.GetBuffByType(Buff.EffectType.DamageOutputChange).EffectValue));
						}
						if (behit.IsHaveBuff(Buff.EffectType.DamageReduce))
						{
							c = (int)(c + behit.Get_int_MaxHp() * behit.GetBuffByType(Buff.EffectType.DamageReduce).EffectValue);
						}
						behit.Add_injure(c);
						// HPExtract heals the attacker by a share of the defender's hp_memory
						// injury: 120 with 0.25 gives an injury of -30.
						if (hit.IsHaveBuff(Buff.EffectType.HPExtract))
						{
							hit.Add_injure((int)(-behit.Get_injure(injure.hp_memory) * hit.GetBuffByType(Buff.EffectType.HPExtract).EffectValue));
						}
				}
		// Set even when the defender is Invincible, so the attack's animation halves are still
		// queued.
		hit.isUsing = true;
		
		add_effect_withoutskill(hit, behit);
	}
	
	/// <summary>
	/// 改 behit 普通攻击
	/// </summary>
	/// <param name="hit"></param>
	/// <param name="behit"></param>
	private void hit_without_skillBe(FightMan hit, FightMan behit)
	{
		// Queues the plain attack's second half only once per first half, consuming isUsing.
		if (hit.isUsing)
		{
			hit.isUsing = false;
		}
		else
		{
			return;
		}
		
		add_effect_withoutskill_secondHalf(hit, behit);
	}
	#endregion
	
	
	#region buff及debuff的使用result, current;
	/// <summary>
	/// 判断是否可使用技能
	/// </summary>
	/// <param name="a"></param>
	/// <param name="b"></param>
	/// <returns></returns>
	private bool use_skill_if(FightMan hit, FightMan behit, ArrayList a, int b)
	{
		//沉默禁用
		if (hit.IsHaveBuff(Buff.EffectType.Silence))
		{
			return false;
		}
		if (hit.IsHaveBuff(Buff.EffectType.Stun))
		{
			return false;
		}
		// Passes when neither Silence nor Stun is on the caster, storing the chosen skill and both
		// buff lists in the temp fields; b must be a valid index into a.
		ints_skill_temp_L = a[b] as Skill;
		
		ints_buff_temp_L = hit.buff_get();
		ints_buff_temp_R = behit.buff_get();
		
		return true;
	}
	
	/// <summary>
	/// 使用技能
	/// </summary>
	/// <param name="a"></param>
	/// <param name="b"></param>
	/// <param name="d"></param>
	/// <param name="d1"></param>
	private bool use_skill(FightMan hit, FightMan behit, ArrayList a, int b)
	{
		return use_skill(hit, behit, a[b] as Skill);
	}
	
	private void use_skill_secondHalf(FightMan hit, FightMan behit, ArrayList a, int b)
	{
		// Second half gated by isUsing: queued only if a first half is still open for this
		// fighter, and the flag is cleared either way.
		if (hit.isUsing)
		{
			hit.isUsing = false;
			
			add_effect_secondHalf(hit, behit, a[b] as Skill);
		}
		else
		{
			hit.isUsing = false;
			return;
		}
	}
	
	private void use_skill_secondHalf(FightMan hit, FightMan behit, Skill sss)
	{
		// Ungated second half, used for entry skills.
		add_effect_secondHalf(hit, behit, sss);
	}
	
	/// <summary>
	/// 使用技能
	/// </summary>
	/// <param name="a"></param>
	/// <param name="b"></param>
	/// <param name="d"></param>
	/// <param name="d1"></param>
	private bool use_skill(FightMan hit, FightMan behit, Skill a)
	{
		// Applies a skill: opens a first half, flags the defender as hit when the skill can
		// trigger passives, runs the effect, adds the skill's buff to itself or the opponent and
		// queues the icon update when buff_add succeeds, and last queues the first half of the
		// skill animation, so the icon Action comes ahead of it.
		hit.isUsing = true;
		//技能是否受反弹（true可被反弹，false不可被反弹）
		if (a.CanTriggerPassiveSkill)
		{
			behit.set_behited(true);
		}
		use_skill_detail(hit, behit, a);
		//上buff前的其他处理
		Debug.Log ("a.BuffId = " + a.BuffId);
		Debug.Log (a.BuffTarget);
		Debug.Log (a.Level);
		//上buff操作
		if (a.BuffId != null && !a.BuffId.Equals("0"))
		{
					if (a.BuffTarget == Skill.TargetType.Me)
					{
							if (hit.buff_add(a.BuffId, a.Level))
							{
									Action t_action = new Action();
									string[] aa = new string[hit.buff_get().Count];
									for (int i = 0; i < aa.Length; i++)
									{
											aa[i] = (hit.buff_get()[i] as Buff).ImageId;
									}
									if (hit.m_stand == stand_side.left)
									{
											t_action.setBuffL(aa);
									}
									else
									{
											t_action.setBuffR(aa);
									}
									add_effect(t_action);
							}
					}
					else if (a.BuffTarget == Skill.TargetType.Opponent)
					{
							if (behit.buff_add(a.BuffId, a.Level))
							{
									Action t_action = new Action();
									string[] aa = new string[behit.buff_get().Count];
									for (int i = 0; i < aa.Length; i++)
									{
											aa[i] = (behit.buff_get()[i] as Buff).ImageId;
									}
									if (behit.m_stand == stand_side.left)
									{
											t_action.setBuffL(aa);
									}
									else
									{
											t_action.setBuffR(aa);
									}
									add_effect(t_action);
							}
					}
		}
		
		//攻击动作
		add_effect(hit, behit, a);
		
		Debug.Log("b");
		return true;
	}
	
	private bool use_skill_detail(FightMan hit, FightMan behit, Skill skillTempUsed)
	{
		// Turns a skill into pending injuries, positive for damage and negative for healing, as
		// Heal and Revive show. When the defender is Invincible nothing is recorded, even for
		// self-targeted effects. Damage formulas use Get_hitHp with EffectValue as a percent.
		if (behit.IsHaveBuff(Buff.EffectType.Invincible))
			return false;
		switch (skillTempUsed.Effect)
		{
		case Skill.EffectType.Combo:
			//多hit，组合伤害
			if(behit.IsHaveBuff(Buff.EffectType.DamageInputChange))
			{
				// Combo: the percent is 100 minus the defender's DamageInputChange as a percent;
				// with 0.2 that is 80, so Dc 200 against Def 50 deals 200 * 80 / 100 - 50 = 110.
				behit.Add_injure(Get_hitHp(hit, behit, 100 - (int)(behit.GetBuffByType(Buff.EffectType.DamageInputChange).EffectValue * 100)));
			}
			else
			{
				behit.Add_injure(Get_hitHp(hit, behit, 100));
			}
			if (hit.IsHaveBuff(Buff.EffectType.HPExtract))
			{
				hit.Add_injure((int)(-behit.Get_injure(injure.hp_memory) * hit.GetBuffByType(Buff.EffectType.HPExtract).EffectValue));
			}
			break;
		//直接伤害
		case Skill.EffectType.Damage:
			
			// Damage: EffectValue 1.5 becomes 150, so Dc 200 against Def 80 gives 220 before the
			// defender's buff adjustments.
			int c2 = Get_hitHp(hit, behit, (int)(skillTempUsed.EffectValue * 100));

			if (behit.IsHaveBuff(Buff.EffectType.DamageInputChange))
			{
				c2 = (int)(c2 * (1 + behit.GetBuffByType(Buff.EffectType.DamageInputChange).EffectValue));
			}
			if (behit.IsHaveBuff(Buff.EffectType.DamageOutputChange))
			{
				c2 = (int)(c2 * (1 + behit.GetBuffByType(Buff.EffectType.DamageOutputChange).EffectValue));
			}
			if (behit.IsHaveBuff(Buff.EffectType.DamageReduce))
			{
				c2 = (int)(c2 + behit.Get_int_MaxHp() * behit.GetBuffByType(Buff.EffectType.DamageReduce).EffectValue);
			}
			behit.Add_injure(c2);
			if (hit.IsHaveBuff(Buff.EffectType.HPExtract))
			{
				hit.Add_injure((int)(-behit.Get_injure(injure.hp_memory) * hit.GetBuffByType(Buff.EffectType.HPExtract).EffectValue));
			}

			break;
		case Skill.EffectType.HurtBack:
			//反伤和伤害，用一个属性储存
			int damgeTemp = hit.Get_injure(injure.hp_memory);
			// HurtBack: the caster's hp_memory injury is passed back negated to itself and
			// positive to the opponent, with EffectValue as the percent argument.
			hit.Add_injure(injure.hp_immediate, -damgeTemp, (int)(skillTempUsed.EffectValue * 100));
			behit.Add_injure(injure.hp_immediate, damgeTemp, (int)(skillTempUsed.EffectValue * 100));
			break;
		// AvoidDamage: negates the caster's hp_memory injury through the percent argument.
		case Skill.EffectType.AvoidDamage:
			//免伤害
			hit.Add_injure(injure.hp_immediate, -hit.Get_injure(injure.hp_memory), (int)(skillTempUsed.EffectValue * 100));
			break;
		case Skill.EffectType.HPExtract:
			//吸血
			UnityEngine.Debug.Log("Skill.EffectType.HPExtract-------------------------------------------");
			// HPExtract skill: damage as for Damage, then the caster gets an immediate injury
			// equal to minus the defender's hp_memory at 100 percent, on top of any HPExtract
			// buff.
			int c3= Get_hitHp(hit, behit, (int)(skillTempUsed.EffectValue * 100));
				UnityEngine.Debug.Log(c3);
			if (behit.IsHaveBuff(Buff.EffectType.DamageInputChange))
			{
				c3 = (int)(c3 * (1 + behit.GetBuffByType(Buff.EffectType.DamageInputChange).EffectValue));
			}
				UnityEngine.Debug.Log(c3);
			if (behit.IsHaveBuff(Buff.EffectType.DamageOutputChange))
			{
				c3 = (int)(c3 * (1 + behit.GetBuffByType(Buff.EffectType.DamageOutputChange).EffectValue));
			}
				UnityEngine.Debug.Log(c3);
			if (behit.IsHaveBuff(Buff.EffectType.DamageReduce))
			{
				c3 = (int)(c3 + behit.Get_int_MaxHp() * behit.GetBuffByType(Buff.EffectType.DamageReduce).EffectValue);
			}
				UnityEngine.Debug.Log(c3);
			behit.Add_injure(c3);
			if (hit.IsHaveBuff(Buff.EffectType.HPExtract))
			{
				hit.Add_injure((int)(-behit.Get_injure(injure.hp_memory) * hit.GetBuffByType(Buff.EffectType.HPExtract).EffectValue));
			}
			hit.Add_injure(injure.hp_immediate, -behit.Get_injure(injure.hp_memory), 100);
			break;
		// Dodge: sets the caster's injury to 0.
		case Skill.EffectType.Dodge:
			//闪避
			hit.Set_injure(0);
			break;
		// Revive: replaces the caster's injury with -EffectValue * MaxHp, e.g. -500 for 0.5 of
		// 1000.
		case Skill.EffectType.Revive:
			//复活
			//血量直接刷成百分比
			hit.Set_injure((int)(-skillTempUsed.EffectValue * hit.Get_int_MaxHp()));
			break;	
		// ClearSelf removes the caster's first buff whose IsUseful is false and queues the new
		// icon list; ClearOpponent below removes the opponent's first buff whose IsUseful is true.
		// At most one buff goes per use.
		case Skill.EffectType.ClearSelf:
					//自身解除负面效果
					if (hit.buff_get().Count == 0)
					{
						break;
					}
					for (int i = 0; i < hit.buff_get().Count; i++)
					{
						if (!(hit.buff_get()[i] as Buff).IsUseful)
						{
							hit.buff_remove(i);
							
							Action t_action = new Action();
							string[] aa = new string[hit.buff_get().Count];
							for (int i1 = 0; i1 < aa.Length; i1++)
							{
								aa[i1] = (hit.buff_get()[i1] as Buff).ImageId;
							}
							if (hit.m_stand == stand_side.left)
							{
								t_action.setBuffL(aa);
							}
							else
							{
								t_action.setBuffR(aa);
							}
							
							add_effect(t_action);
							break;
						}
					}
					break;
		case Skill.EffectType.ClearOpponent:
					//敌方解除正面效果
					if (behit.buff_get().Count == 0)
					{
						break;
					}
					for (int i = 0; i < behit.buff_get().Count; i++)
					{
						if ((behit.buff_get()[i] as Buff).IsUseful)
						{
							behit.buff_remove(i);
							
							Action t_action = new Action();
							string[] aa = new string[behit.buff_get().Count];
							for (int i1 = 0; i1 < aa.Length; i1++)
							{
								aa[i1] = (behit.buff_get()[i1] as Buff).ImageId;
							}
							if (behit.m_stand == stand_side.left)
							{
								t_action.setBuffL(aa);
							}
							else
							{
								t_action.setBuffR(aa);
							}
							
							add_effect(t_action);
							break;
						}
					}
					break;
		// Blank3: both fighters get the caster's hp_memory times EffectValue as injury, e.g. 200 *
		// 0.5 = 100 each.
		case Skill.EffectType.Blank3:
			//敌我双方减失的血量的百分比
			behit.Add_injure((int)(hit.Get_injure(injure.hp_memory) * skillTempUsed.EffectValue));
			hit.Add_injure((int)(hit.Get_injure(injure.hp_memory) * skillTempUsed.EffectValue));
			break;
		// Rebound: the caster's hp_memory injury is moved onto the opponent and the caster's own
		// injury set to 0.
		case Skill.EffectType.Rebound:
			//反弹
			behit.Add_injure(hit.Get_injure(injure.hp_memory));
			hit.Set_injure(0);
			break;
		// SelfBlow: the caster takes max(1, hp * percent / 100 - opponent Def); hp 500,
		// EffectValue 0.5 and Def 50 give 200.
		case Skill.EffectType.SelfBlow:
			//自爆
			hit.Add_injure(Get_hitHp(hit, behit, (int)(skillTempUsed.EffectValue * 100), hit.Get_hp()));
			break;
		// Heal: an injury of -MaxHp * EffectValue, e.g. -250 for 0.25 of 1000.
		case Skill.EffectType.Heal:
			//hp回复
			hit.Add_injure((int)(-hit.Get_int_MaxHp() * skillTempUsed.EffectValue));
			break;
		// HPExchange: with caster hp 300 and opponent hp 700 the opponent's injury becomes 400 and
		// the caster's -400, which swaps the two values if applied as hp minus injury.
		case Skill.EffectType.HPExchange:
			//交换hp
			int c = hit.Get_hp();
			int d = behit.Get_hp();
			behit.Set_injure(d - c);
			hit.Set_injure(c - d);
			break;
		// Simulate does nothing here; hit_run replays the attacker's skill for it.
		case Skill.EffectType.Simulate:
			//模仿
			break;
		// Blank6: the opponent gets an mp injury of minus its MaxMp, scaled by the percent
		// argument.
		case Skill.EffectType.Blank6:
			//anti-mana
			behit.Add_injure(injure.mp_immediate, -behit.Get_int_MaxMp(), (int)(skillTempUsed.EffectValue * 100));
			break;
		default:
			break;
		}
		return true;
	}
	
	/// <summary>
	/// 超过一下action的自动攻击
	/// </summary>
	private void Overtake()
	{
		// Clears the wait flag on the last waiting Action in the queue, so playback passes it
		// without waiting for its animation to end; at most one Action changes.
		for (int i = al_state.Count - 1; i >= 0; i--)
		{
			if ((al_state[i] as Action).isWaitEnd)
			{
				(al_state[i] as Action).isWaitEnd = false;
				return;
			}
		}
	}
	#endregion
	
	#region buff
	private Buff GetBuffWithType(ArrayList albuff, buff_type bt)
	{
		return null;
	}
	
	/// <summary>
	/// buff运行
	/// </summary>
	/// <param name="hit"></param>
	/// <param name="behit"></param>
	private void run_buff(FightMan hit, FightMan behit)
	{
		// Ticks a fighter's buffs once. Each HPChange buff adds an injury of -(EffectValue * 100)
		// * MaxHp / 100, e.g. 0.05 with MaxHp 1000 gives -50, and a negative EffectValue damages.
		// A buff whose ReduceDuration returns false is removed and an icon update queued, with i
		// stepped back so the next buff is not skipped. Both fighters are then settled through
		// Is_dead.
		if (hit.buff_get().Count == 0)
		{
			return;
		}
		for (int i = 0; i < hit.buff_get().Count; i++)
		{
			int dsn = 0;
			if (hit.buff_get(i).Effect == Buff.EffectType.HPChange)
			{
				dsn += (int)(hit.buff_get(i).EffectValue * 100);
				hit.Add_injure(-dsn * hit.Get_int_MaxHp() / int_skill_no);
			}
			dsn = 0;
			if (!(hit.buff_get()[i] as Buff).ReduceDuration())
			{
				hit.buff_get().RemoveAt(i);
				
				Action t_action = new Action();
				string[] aa2 = new string[hit.buff_get().Count];
				for (int i2 = 0; i2 < aa2.Length; i2++)
				{
					aa2[i2] = (hit.buff_get()[i2] as Buff).ImageId;
				}
				if (hit.m_stand == stand_side.left)
				{
					t_action.setBuffL(aa2);
				}
				else
				{
					t_action.setBuffR(aa2);
				}
				add_effect(t_action);
				
				i--;
			}
			
		}
		if (Is_dead(hit, behit))	//hit阵亡
		{
			return;
		}
		else if (Is_dead(behit, hit))	//behit阵亡
		{
			return;
		}
	}
	private void run_hp(FightMan hit, FightMan behit, float aa, float ab)
	{
	}
	#endregion
	//输出战斗动作
	
	private string Get_animationName(int a)
	{
		switch (a)
		{
		case 0:	//待机
			return "action";
		}
		return "action";
	}
	
	//计算伤害=攻击力-防御力
	private int Get_Dc(FightMan f)
	{
		return f.Get_Dc();
	}
	private int Get_Def(FightMan f)
	{
		return f.Get_Def();
	}
	
	/// <summary>
	/// 获取出手速度
	/// </summary>
	/// <param name="f"></param>
	/// <returns></returns>
	private int GetSpeed(FightMan f)
	{
		return f.Get_SpeedLv();
	}
	
	private float Get_SpeedRate(FightMan f)
	{
		return 1.2f * f.Get_SpeedLv() / GetLevelExchange(f);
	}
	
	private float Get_K(FightMan f)
	{
		return 2000;
	}
	
	private float GetLevelExchange(FightMan f)
	{
		return 50 * f.Get_int_level() + 150;
	}
	






	/// <summary>
	/// 获取一般伤害
	/// </summary>
	/// <param name="hit"></param>
	/// <param name="behit"></param>
	/// <returns></returns>
	private int Get_hitHp(FightMan hit, FightMan behit)
	{
		// Plain-attack damage: max(1, Dc - Def), so a defender whose Def meets or exceeds Dc still
		// takes 1. The profession adjustment applies only here, not in the percent overloads.
		int c1 = Mathf.Max(1, hit.Get_Dc() - behit.Get_Def());
		if (GameData.ProfessionRight(hit.Profession, behit.Profession))
		{
			c1 = GameData.GetProfessionGeniusInjure(c1);
		}
		return c1;
	}
	
	/// <summary>
	/// 获取暴击带攻总伤害
	/// </summary>
	/// <param name="hit"></param>
	/// <param name="behit"></param>
	/// <param name="i"></param>
	/// <returns></returns>
	private int Get_hitHp(FightMan hit, FightMan behit, int c)
	{
		// Skill damage: max(1, Dc * c / 100 - Def) in integer arithmetic; Dc 205 at 50 percent is
		// 102 before Def.
		int c1 = Mathf.Max(1, hit.Get_Dc() * c / 100 - behit.Get_Def());
		return c1;
	}
	
	/// <summary>
	/// 获取带攻击防御的纯暴击伤害
	/// </summary>
	/// <param name="hit"></param>
	/// <param name="behit"></param>
	/// <param name="i"></param>
	/// <returns></returns>
	private int Get_hitHp(FightMan hit, FightMan behit, int c, int d)
	{
		// Like the percent overload but scaled from d instead of Dc; SelfBlow passes the caster's
		// hp.
		int c1 = Mathf.Max(1, d * c / 100 - behit.Get_Def());
		return c1;
	}
	
	
	#region 随机数预处理
	/// <summary>
	/// 范围函数浮点
	/// </summary>
	/// <param name="a"></param>
	/// <param name="b"></param>
	/// <returns></returns>
	private float Range(float a, float b)
	{
		// Float draw from UnityEngine.Random, which includes both ends for floats.
		return UnityEngine.Random.Range(a, b);
	}
	
	/// <summary>
	/// 范围函数整数
	/// </summary>
	/// <param name="a"></param>
	/// <param name="b"></param>
	/// <returns></returns>
	private int Range(int a, int b)
	{
		return UnityEngine.Random.Range(a, b);
	}
	#endregion
	#endregion

	//跳过
	public void Skip()
	{
		// Jumps to the result screen: endFight builds it at once, and gameSuccess stops run from
		// advancing the queue.
		endFight();
		state_set(GameState.gameSuccess);
	}
}
