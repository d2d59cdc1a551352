/*
 * Drives the world-map screen: it fills the player header labels, routes building and button taps
 * to the game's UI openers, and keeps a registry of map buildings. Static setters store stamina
 * and energy countdowns, and Update turns them into countdown text and counts each frame. Update
 * also runs a pending Refresh, the level-up prompts and the unread-message badge. Awake registers
 * this instance with GameManager and copies some instance labels into statics, so the static state
 * and these labels stay shared across the scene.
 */
using System;
using UnityEngine;
using System.Collections;

public class MapWorldManage : MonoBehaviour
{
	public Camera       mainCamera;					// 主相机
	public UICamera		uiCamera;					// UI相机
	public UILabel      playerName;              //主角名
	public UILabel playerVip;							// 玩家VIP
	public UILabel playerLv;							// 玩家等级
	public UILabel playerAbility;						// 玩家AbilityPoint
	public UILabel playerAbilityMax;						// 玩家AbilityPointMax
	public UILabel playerEnergy;						// 玩家Energy
	public UILabel playerEnergyMax;						// 玩家EnergyMax
	public UILabel playerEnergyAlive;						// 玩家EnergyAlive
	/// <summary>
	/// Static copies of the energy labels, set in Awake; Update writes the static energy counts
	/// into them each frame.
	/// </summary>
	public static UILabel playerEnergyClone;               //克隆
	public static UILabel playerEnergyMaxClone;			//克隆

	/// <summary>
	/// Energy countdown state written by setEnergyTime and read by Update; _startEnergyTime marks
	/// when the countdown began.
	/// </summary>
	public static int _maxEnergyTime;
	public static int _curEnergyAlive;
	public static int _maxEnergyAlive;
	
	public UISlider		playerExp;						// 玩家Exp
	public UILabel      mLblExp;						// 玩家Exp数值
	public UILabel      playerGold;						// 玩家Gold
	public UILabel      playerDiamond;					// 玩家Diamond
	public UILabel		aLive;

	public static  float  _startTime;
	public static  float  _startEnergyTime;
	public float   startTime;
	
	/// <summary>
	/// Stamina countdown state written by setCurTime; Update writes _curAlive and _maxAlive over
	/// whatever Refresh put in the same labels.
	/// </summary>
	public static int _maxTime;
	public static int _curAlive;
	public static int _maxAlive;
	public static UILabel      playerAbilityClone;               //克隆
	public static UILabel      playerAbilityMaxClone;			//克隆
  	

	/// <summary>
	/// Set by Awake, CloseInput and OpenInput, then cleared by Update, which calls Refresh once on
	/// the next frame.
	/// </summary>
	private bool        isRefresh;

	/// <summary>
	/// MapItem entries added through SetMapItem, which keeps at most one entry per m_Build value.
	/// </summary>
	public System.Collections.ArrayList          alMapItem = new System.Collections.ArrayList();
	/// <summary>
	/// Gates every map, shop, tavern, arena and tower handler below except to_StarUp.
	/// </summary>
	public bool					isEnable					= true;

    /// <summary>
    /// Keys are a building's enum value as a decimal string; a present key lights that building in
    /// UpdateBuilding.
    /// </summary>
    public static Hashtable buildingActivity = new Hashtable(); //保存所有建筑是否有activity
	public static string sceneProgress="000000";

	
	/// <summary>
	/// Takes Time.time as the countdown start, so the remaining time is counted from this call, not
	/// from when the server sent it.
	/// </summary>
	public static void setCurTime(int maxTime, int alive, int aliveMax)
	{
		_maxTime	=	maxTime;
		_startTime	=	Time.time;
		_curAlive	=	alive;
		_maxAlive	=	aliveMax;
	}

	public static void setEnergyTime(int maxEnergyTime, int curEnergyAlive, int maxEnergyAlive)
	{
		_maxEnergyTime	=	maxEnergyTime;
		_startEnergyTime	=	Time.time;
		_curEnergyAlive	=	curEnergyAlive;
		_maxEnergyAlive	=	maxEnergyAlive;
	}

	#region 初始化

	void Awake()
	{
		isRefresh = true;
		// Both start times are static, so this resets any countdown start set before this
		// component woke.
		_startTime		=	Time.time;
		_startEnergyTime = Time.time;

		playerAbilityClone		=	playerAbility;
		playerAbilityMaxClone		=	playerAbilityMax;
		playerEnergyClone = playerEnergy;
		playerEnergyMaxClone	=	playerEnergyMax;

		playerLv.text = HeroTeam.Get().TeamLevel.ToString();
		// The instance is registered before OpenInput, and OpenInput calls Refresh at once, so
		// every header label must already be assigned.
		GameManager.worldManage = this;
		OpenInput();
		// Makes _roleIndex the identity map for the first teamCountL slots and records each role's
		// current level under that index.
		for(int i=0;i<GameData.teamCountL;++i)
		{
			GameManager._roleIndex[i]=i;
			GameManager._curRoleLv[GameManager._roleIndex[i]]=HeroTeam.Get().RoleTeam[GameManager._roleIndex[i]].Get_int_Level();
		}

		//from table
		UIWorldMap_Button0_Label.text  =  StaticTableData.GetTips(101062.ToString ());
		GameObject.Find("UI Root (2D)WorldMap").transform.FindChild("Camra/AnchorTopLeft/Panel/world player/AbilityWord").GetComponent<UILabel>().text  = StaticTableData.GetTips(103091.ToString ());
		GameObject.Find("UI Root (2D)WorldMap").transform.FindChild("Camra/AnchorTopLeft/Panel/world player/Vigour/VigourName/LVigourWord").GetComponent<UILabel>().text  = StaticTableData.GetTips(103092.ToString ());
	}

	#endregion

	#region 自身更新

    void Update()
    {
        if(isRefresh)
        {
            isRefresh = false;
            this.Refresh();
        }
		if(Time.time - startTime > 5f)
		{
			startTime = Time.time;
		}


        //使用属性动态刷新！不推荐使用物体方法！
        if (aLive != null)
        {
			// The first three characters of the countdown string are dropped before it is appended
			// to the tip text.
			aLive.text  =   StaticTableData.GetTips(103072.ToString())  + Util.getEngageUpdateTime(_maxTime, _startTime).Substring(3);
            if (playerAbilityClone != null)
            {
                playerAbilityClone.text = string.Empty + _curAlive;
                playerAbilityMaxClone.text = "/" + _maxAlive;
            }

        }

		if (playerEnergyAlive != null)
		{
			playerEnergyAlive.text = StaticTableData.GetTips(103072.ToString()) + Util.getEngageUpdateTime(_maxEnergyTime, _startEnergyTime).Substring(3);
			if(playerEnergyClone != null)
			{
				playerEnergyClone.text = string.Empty + _curEnergyAlive;
				playerEnergyMaxClone.text = "/" + _maxEnergyAlive;
			}
		}
		
		//升级提示显示
		if (GameManager.isBoss)
		{
			GameManager.isBoss = false;
			GameManager.ShowLevelUpMessage();
		}
		// Unlike isBoss, this flag is not cleared here, so the message call repeats on every frame
		// while it stays true.
		if (GameManager.sIsLevelUp){
			GameManager.ShowLevelUpMessage();
		}

		// The badge and its count show only while unread messages exist; the label shows the list
		// size.
		if(MessMsgLogic.NotReadMsgAlist.Count!=0)
		{
			LblBj.SetActiveRecursively(true);
			LblCount.SetActiveRecursively(true);
			LblCount.GetComponent<UILabel>().text = MessMsgLogic.NotReadMsgAlist.Count.ToString();
		}
		else
		{
			LblBj.SetActiveRecursively(false);
			LblCount.SetActiveRecursively(false);
		}

	}

    /// <summary>
    /// Only turns items on: a building missing from buildingActivity keeps its current state.
    /// </summary>
    public void UpdateBuilding()
    {
        foreach (MapItem item in alMapItem)
        {
			if(item != null)
			{
				if (buildingActivity.ContainsKey(((int)item.m_Build).ToString()))
				{
					item.SetItem(true);
				}
			}


        }
    }
	
	#endregion
	
	#region 输入开启与关闭
	
	public void CloseInput()
	{
		isRefresh = true;
		uiCamera.enabled = false;
	}
	
	/// <summary>
	/// Refreshes at once and also flags isRefresh, so Refresh runs a second time on the next
	/// Update.
	/// </summary>
	public void OpenInput()
	{
		isRefresh = true;
		uiCamera.enabled = true;
		Refresh();
	}
	
	#endregion
	
	//刷新
	public void Refresh()
	{
		for (int i = 0; i < HeroTeam.Get().RoleTeam.Length; i++)
		{
			if (HeroTeam.Get().RoleTeam[i] == null)
				continue;
		}
		playerName.text    =    HeroTeam.Get().TeamName;
		playerVip.text = StaticTableData.GetTips(118004.ToString()) + GameData.VIPLevel;
		playerAbility.text = HeroTeam.Get().TeamAbility.ToString();
		playerAbilityMax.text = "/" + HeroTeam.Get().TeamAbilityMax;
		playerEnergy.text = HeroTeam.Get().TeamEnergy.ToString();
		playerEnergyMax.text = "/" + HeroTeam.Get().TeamEnergyMax;
		mLblExp.text = HeroTeam.Get().TeamExp + "/" + HeroTeam.Get().TeamLVExp;
		playerLv.text = HeroTeam.Get().TeamLevel.ToString();
		playerGold.text = Bag.GetBagInstance().Get_int_Money().ToString();
		playerDiamond.text = Bag.GetBagInstance().Get_int_Diamond().ToString();
	}
	

  
	/// <summary>
	/// Dispatches a UI request; a is the task or shop index for Task and Store and is ignored by
	/// the other cases.
	/// </summary>
	public void choose(UiType ID,int a)
	{
		switch(ID)
		{
		case UiType.ETotem:
			GameManager.OpenUI(ID);
			break;
		case UiType.Task:
			GameManager.ShowTask(a);
			break;
		case UiType.T_ChooseBP:
			GameManager.OpenUI(ID);
			break;
		case UiType.Store:
			GameManager.ShowShop(a);
			break;
		// Logout is sent before the disconnect, so it leaves over the still-open connection; the
		// net layer is then reinitialised and the loading overlay cleared.
		case UiType.Exit:
			GameManager.Set_state(state.login);
			MyMsgLogic.Get().SendLogout();
			MyNetLogic.Get().Disconnect();
			MyNetLogic.Get().init();
			Waitting.connSucc(false);
			Waitting.endLoad();
			break;
		case UiType.EveryDayLogin:
			// The daily login panel opens only while its reward has not been taken.
			if(!LoginGiftManager._isGetReward)
			{
				GameManager.OpenUI(ID);
			}
			break;
		
		case UiType.PlayerEquip:
			// Selects the first actor panel before the equipment UI opens.
			ActorUIManager.openPanelByIndex(0);
			GameManager.OpenUI(ID);
			break;
		default:
			GameManager.OpenUI(ID);
			break;
		}
	}

	/// <summary>
	/// Applies bb to every item with a matching building; an empty or null list does nothing.
	/// </summary>
	public void SetItemOpen(build bu,bool bb)
	{
		if(alMapItem == null)return;
		if(alMapItem.Count == 0)return;
		for(int i=0;i<alMapItem.Count;i++)
		{
			if(((MapItem)alMapItem[i]).m_Build == bu)
			{
				((MapItem)alMapItem[i]).SetItem(bb);
			}
		}
	}
	
    /// <summary>
    /// Registers mi unless an item with the same m_Build is already present, so a later duplicate
    /// is dropped and the first one kept.
    /// </summary>
    public void SetMapItem(MapItem mi)
    {
        if (alMapItem == null)
        {
            alMapItem = new System.Collections.ArrayList();
            alMapItem.Add(mi);
        }
        else
        {
			for(int i=(alMapItem.Count-1);i >= 0;i--)
			{
				if(((MapItem)alMapItem[i]).m_Build == mi.m_Build)
				{
					return;
				}
			}
            alMapItem.Add(mi);
        }
    }
	
    /// <summary>
    /// Returns the first item whose m_Build equals bu, or null when none matches.
    /// </summary>
    public MapItem GetMapItem(build bu)
    {
        if (alMapItem == null) return null;
        if (alMapItem.Count == 0) return null;
        for (int i = 0; i < alMapItem.Count; i++)
        {
            if (((MapItem)alMapItem[i]).m_Build == bu)
            {
                return (MapItem)alMapItem[i];
            }
        }
        return null;
    }

	#region Choose
	/// <summary>
	/// Each to_MapPlay handler follows one rule: id N selects MapType.num(N-101), then opens map
	/// selection with N and 3, so 105 selects num4.
	/// </summary>
	public void to_MapPlay_101()
	{
		if(isEnable)
		{
			GameData.Set_MapType (MapType.num0);
			GameManager.OpenUI (UiType.W_ChooseMap);
			GameManager.InitMapSelectUI (101,3);
		}
	}
	

	public void to_MapPlay_102()
	{
		if(isEnable)
		{
			GameData.Set_MapType (MapType.num1);
			GameManager.OpenUI (UiType.W_ChooseMap);
			GameManager.InitMapSelectUI (102,3);
		}
	}

	public void to_MapPlay_103()
	{
		if(isEnable)
		{
			GameData.Set_MapType (MapType.num2);
			GameManager.OpenUI (UiType.W_ChooseMap);		
			GameManager.InitMapSelectUI (103,3);
		}
	}

	public void to_MapPlay_104()
	{
		if(isEnable)
		{
			GameData.Set_MapType (MapType.num3);
			GameManager.OpenUI (UiType.W_ChooseMap);
			GameManager.InitMapSelectUI (104,3);	

		}
	}
	
	public void to_MapPlay_105()
	{
		if(isEnable)
		{
			GameData.Set_MapType (MapType.num4);
			GameManager.OpenUI (UiType.W_ChooseMap);
			GameManager.InitMapSelectUI (105,3);
		}
	}

	public void to_MapPlay_106()
	{
		if(isEnable)
		{
			GameData.Set_MapType (MapType.num5);
			GameManager.OpenUI (UiType.W_ChooseMap);
			GameManager.InitMapSelectUI (106,3);	

		}
	}
	
	public void to_MapPlay_107()
	{
		if(isEnable)
		{
			GameData.Set_MapType (MapType.num6);
			GameManager.OpenUI (UiType.W_ChooseMap);	
			GameManager.InitMapSelectUI (107,3);
		}
	}

	public void to_MapPlay_108()
	{
		if(isEnable)
		{
			GameData.Set_MapType (MapType.num7);
			GameManager.OpenUI (UiType.W_ChooseMap);		
			GameManager.InitMapSelectUI (108,3);
		}
	}

	public void to_MapPlay_109()
	{
		if(isEnable)
		{
			GameData.Set_MapType (MapType.num8);
			GameManager.OpenUI (UiType.W_ChooseMap);	
			GameManager.InitMapSelectUI (109,3);
		}
	}
	
	public void to_MapPlay_110()
	{
		if(isEnable)
		{
			GameData.Set_MapType (MapType.num9);
			GameManager.OpenUI (UiType.W_ChooseMap);	
			GameManager.InitMapSelectUI (110,3);
		}
	}

	public void to_MapPlay_111()
	{
		if(isEnable)
		{
			GameData.Set_MapType (MapType.num10);
			GameManager.OpenUI (UiType.W_ChooseMap);	
			GameManager.InitMapSelectUI (111,3);
		}
	}
	
	public void to_MapPlay_112()
	{
		if(isEnable)
		{
			GameData.Set_MapType (MapType.num11);
			GameManager.OpenUI (UiType.W_ChooseMap);
			GameManager.InitMapSelectUI (112,3);
		}
	}

	/// <summary>
	/// Shop buttons 201001 to 201004 open shop indexes 0 to 3.
	/// </summary>
	public void to_Shop_201001()
	{
		if(isEnable)
		{
			GameManager.ShowShop(0);
		}
	}
	
	public void to_Shop_201002()
	{
		if(isEnable)
		{
			GameManager.ShowShop(1);
		}
	}

	public void to_Shop_201003()
	{
		if(isEnable)
		{
			GameManager.ShowShop(2);
		}
	}
	
	public void to_Shop_201004()
	{
		if(isEnable)
		{
			GameManager.ShowShop(3);
		}
	}

	public void to_tavern_202001()
	{
		if(isEnable)
		{
			// The current store id is saved into _perStoreId before it is replaced, so the
			// previous store is kept; tavern 202001 to 202004 set ids 1 to 4.
			TaskManager.getInstance()._perStoreId=TaskManager.getInstance()._curStoreId;
			TaskManager.getInstance()._curStoreId = 1;
			GameManager.ShowTask(0);
		}
	}

	public void to_tavern_202002()
	{
		if(isEnable)
		{
			TaskManager.getInstance()._perStoreId=TaskManager.getInstance()._curStoreId;
			TaskManager.getInstance()._curStoreId=2;
			GameManager.ShowTask(0);
		}
	}

	public void to_tavern_202003()
	{
		if(isEnable)
		{
			TaskManager.getInstance()._perStoreId=TaskManager.getInstance()._curStoreId;
			TaskManager.getInstance()._curStoreId=3;
			GameManager.ShowTask(0);
		}
	}
	
	public void to_tavern_202004()
	{
		if(isEnable)
		{
			TaskManager.getInstance()._perStoreId=TaskManager.getInstance()._curStoreId;
			TaskManager.getInstance()._curStoreId=4;
			GameManager.ShowTask(0);
		}
	}
	public void to_EngageArmy_204001()
	{
		if(isEnable)
		{
			EngageManager.getInstance().openEngageUI();
		}
	}
	/// <summary>
	/// Goes through choose, whose default case opens the UI, and has no isEnable check.
	/// </summary>
	public void to_StarUp()
	{
		choose (UiType.StarUp, 0);
	}
	public void to_Arena()
	{
		if(isEnable)
		{
			GameManager.OpenUI (UiType.Arena);
		}
	}

    public void toCardPlant()
    {
        if (isEnable)
        {
            GameManager.OpenUI(UiType.ETotem);
        }
    }

	public void toComSkillPanel()
	{
		if(isEnable)
		{
			ActorUIManager.openComSkillPanel();
		}
	}
	//塔
	public void to_Tower1()
	{
		if(isEnable)
		{

			// The unlock level is read from the config table as a string and parsed; for example,
			// a value of 10 with team level 9 shows the locked tip and returns.
			int levelCount=System.Convert.ToInt32 (StaticTableData.Get_Config_ForKey("TrainOpen").Get_StrValue_ForKey("Value"));
			if(HeroTeam.Get().TeamLevel<levelCount)
			{
				TipsManager.openMidTip(StaticTableData.GetTips("120017"), "", null);
				return;
			}
			else
			{
				// type 2 here and 1 in to_Tower2 select the tower mode before the shared Tower UI
				// opens.
				EnableTower.GetInstance().type=2;
				GameManager.OpenUI(UiType.Tower);
			}
		}
	}
	public void to_Tower2()
	{
		if(isEnable)
		{
			int levelCount=System.Convert.ToInt32 (StaticTableData.Get_Config_ForKey("TreasureOpen").Get_StrValue_ForKey("Value"));
			if(HeroTeam.Get().TeamLevel<levelCount)
			{
				TipsManager.openMidTip(StaticTableData.GetTips("120017"), "", null);
				return;
			}
			else
			{
				EnableTower.GetInstance().type=1;
				GameManager.OpenUI(UiType.Tower);
			}
		}
	}
	#endregion

	public GameObject progressSign;
	/// <summary>
	/// Builds a building id from "1030" plus the second and third characters of sceneProgress; the
	/// default "000000" gives 103000. The sign moves onto each matching item but keeps its own z.
	/// </summary>
	public void LocateProgressSign()
	{
		int buildEnum=System.Convert.ToInt32("1030"+MapWorldManage.sceneProgress.Substring(1,2));
		foreach (MapItem item in alMapItem){
			if((int)item.m_Build==buildEnum)
			{
				Vector3 trgPos=item.gameObject.transform.position;
				Vector3 srcPos=progressSign.transform.position;
				trgPos.z=srcPos.z;
				progressSign.transform.position=trgPos;
			}
		}
	}
	public GameObject LblBj;
	public GameObject LblCount;
	public UILabel UIWorldMap_Button0_Label ;
}
