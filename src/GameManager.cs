/*
 * Acts as a static hub for game state, scene loading and UI panels. Start registers network
 * message handlers, shows the loading overlay and sets up subsystems. Update ticks the network,
 * closes the overlay once no level is loading, and then starts each state's script once. Panels
 * register into m_Ui by their UiType number. OpenUI and CloseNowUI keep a back-chain in
 * LastUiType, so closing the top panel gives input back to the panel beneath it. Set_state hides
 * every panel, clears that chain, shows the loading overlay and loads the scene for the new state.
 */
using UnityEngine;
using System;

public class GameManager : MonoBehaviour {

    /// <summary>
    /// Filled by RegisterGameObject when the W_ChooseMap panel registers.
    /// </summary>
    public static ChooseMap m_ChooseMap;//choose map   
    /// <summary>
    /// Filled when the Fight panel registers. StartGrabbing and ReFight call it without a null
    /// check, so the Fight panel must register first.
    /// </summary>
    public static Fight m_Fight;
    /// <summary>
    /// Assigned in BackWorldMap from the object named "mapWorldManage". Most callers skip their
    /// work when it is null.
    /// </summary>
    public static MapWorldManage worldManage;//world map

    public static Adventure adventure;
    public static Pay mPay;

    //=========================================
    // Description : current buff
    //=========================================
    public static float _buffValue;
    public static float _deBuffValue;    
    public static float _bombValue;
    public static float _healValue;

    //=========================================
    // Description : skip fight
    //=========================================
    public static int _skipFight;   //是否可跳过战斗 1：可 非1：不可

    public static UILabel mGold;
    public static UILabel mDiamond;

    public static GameObject mObjLoading;
    public static UILabel mLblTip;
    /// <summary>
    /// Found once in Start. SetScreenCover uses it directly, so Start must have run before any
    /// panel opens or closes.
    /// </summary>
    static GameObject mObjScreenCover;
    
    public static GameObject preCamera;
    public static GameObject tipCamera;

    //=======================================
    // Description : role level max in the
    // current fight.
    //=======================================
    public static int _heroLevelMax;

    // Use this for initialization
    void Start()
    {
        mObjScreenCover = GameObject.Find("UIScreenCover");
        RegMsg();
        GameData.GetProWithID("1234123456");
        // Opening the overlay sets IsLoading. The first Update in which no level is loading then
        // closes it.
        OpenUILoading();

        GameScript.Init();
        Audio.Init();
        ActorUIManager.init();
        TaskManager.getInstance().initNGUIGameObject();     //任务系统
        GameOutUIManager.initOutGameObject();              //限时活动     
        Time.timeScale = 1;
        // The config value is read as a string and converted. Convert.ToInt32 throws a
        // FormatException if the text is not an integer.
        GameData.VIPLevelCount = Convert.ToInt32(StaticTableData.Get_Config_ForKey("VIPMax").Get_StrValue_ForKey("Value"));
        VIPUIManager.GetInstance().Init();

        GameData.ReChallengeRise = Convert.ToInt32(StaticTableData.Get_Config_ForKey("ReChallengeRise").Get_StrValue_ForKey("Value"));
    }

    /// <summary>
    /// The starting state is login, whose Update case does nothing beyond the network tick and
    /// GameScript.
    /// </summary>
    static state m_state = state.login;//登陆界面
    
    public static void Login()
    {
        Set_state(state.login);
    }

    //注册消息
    public void RegMsg()
    {
        ///为了自定义消息加入数据管理器
        DataManager.Get().CheckDevice();

        MyNetLogic.Get().init();
        MyNetMsg.Get().RegMsg();
        RoleMsgLogic.Get().regMsg();
        ETotemMsgLogic.Get().regMsg();
        EquipMsgLogic.Get().regMsg();
        EngageMsgLogic.Get().regMsg();
        LoginMsgLogic.Get().regMsg();
        StoreMsgLogic.Get().regMsg();
        TaskMsgLogic.Get().regMsg();
        MapMsgLogic.Get().regMsg();
        SkillMsgLogic.Get().regMsg();
        SnatchLogic.Get().Reg();
        DiamondShopMsgLogic.Get().regMsg();
        ArenaViewEmulantLogic.Get().regMsg();
        GiftShopLogic.Get().regMsg();
        SeatMsgLogic.Get().regMsg();
        MessMsgLogic.Get().regMsg();

        // Each message object is added to the factory keyed by its m_ID turned into a string, by
        // appending an empty string.
        MsgAdventureResult mar = new MsgAdventureResult();
        MyNetMsg.Get().m_MsgFac.Add(mar.m_ID + "", mar);

        MsgComposeSkill mcs = new MsgComposeSkill();
        MyNetMsg.Get().m_MsgFac.Add(mcs.m_ID + "", mcs);

        TeamSeatMsg seat = new TeamSeatMsg();
        MyNetMsg.Get().m_MsgFac.Add(seat.m_ID+"",seat);

        MapSceneOpenedMsg msoMsg = new MapSceneOpenedMsg();
        MyNetMsg.Get().m_MsgFac.Add(msoMsg.m_ID+"",msoMsg);

        RoleVIPUpgardeMsg vipUpgradeMsg = new RoleVIPUpgardeMsg();
        MyNetMsg.Get().m_MsgFac.Add(vipUpgradeMsg.m_ID + "", vipUpgradeMsg);

        RoleEnergyIncreaseMsg energyIncreaseMsg = new RoleEnergyIncreaseMsg();
        MyNetMsg.Get().m_MsgFac.Add(energyIncreaseMsg.m_ID + "", energyIncreaseMsg);
    }

    void Update()
    {
        // The network ticks every frame, before the loading check, so messages are still handled
        // while a scene loads.
        MyNetLogic.Get().tick();
        
        if (IsLoading)
        {
            // While a level is still loading, the rest of Update is skipped, including GameScript
            // and the state scripts.
            if (Application.isLoadingLevel == true)
            {
                return;
            }
            else
            {
                CloseUILoading();
                // On the first frame after a world map load, buildings and the progress sign are
                // updated. Set_state cannot do this itself because the scene is not loaded yet
                // when it returns.
                if (m_state == state.WorldMap)
                {
                    worldManage.UpdateBuilding();

					worldManage.LocateProgressSign();
                }
            }

        }

        // When GameScript.Update returns true, the state scripts are not started on that frame.
        if (GameScript.Update())
        {
            return;
        }
        switch (m_state)
        {
            case state.login:
                break;
            case state.WorldMap:
                
                if (!isBegin)
                {
                    // The world script runs only once no activity panel, gift camera or panel is
                    // open. For example, a level-up MessageBox opened by Set_state delays it until
                    // that box is closed.
                    if (!GameOutUIManager._isopen && !LoginGiftManager._cameraGift.active && nowUi == UiType.None)
                    {
                        GameScript.Execute("World");
                        // isBegin stays true until the next Set_state, so the script runs once per
                        // entry into a state.
                        isBegin = true;
                    }
                }
                break;
            case state.AdventureMap:
                if (!isBegin)
                {
                    // mapLevel names both the scene that Set_state loaded and the script run here.
                    GameScript.Execute(GameData.mapLevel);
                    isBegin = true;
                }
                break;
        }
    }

    /// <summary>
    /// 登记当前可操作NGUI
    /// </summary>
    /// <param name="g">登记的Enable类游戏额对象</param>
    /// <param name="s">登记的枚举</param>
    public static void RegisterGameObject(EnableBase g, UiType s)
    {
        // A new registration overwrites any earlier panel in the same slot. The UiType number must
        // be between 0 and 40, or the array index throws.
        m_Ui[(int)s] = g;

        switch (s)
        {
            case UiType.DetailEquip: { } break;
            // Caching these components lets the static helpers reach the choose-map and fight
            // panels directly.
            case UiType.W_ChooseMap: { m_ChooseMap = g.gameObject.GetComponent<ChooseMap>(); } break;
            case UiType.Fight: { m_Fight = g.gameObject.GetComponent<Fight>(); } break;
        }

    }

    public static void Set_state(state a)
    {
        Audio.StopMusic();
        Audio.StopAllSound();//所有场景转换之前先停止当前播放音效
        // The login type is set to Local on every state change.
        DataManager.Get().m_nCurLoginType = (int)LoginType.Local;

        // Every panel is hidden and the whole back-chain is reset to None, so the next OpenUI
        // starts an empty chain.
        for (int i = 0; i < m_Ui.Length; i++)
        {
            if (m_Ui[i] != null)
            {
                m_Ui[i].Set_Show(false);
            }
            LastUiType[i] = UiType.None;
        }
        // If the overlay is already open, for example at startup, this call does nothing.
        OpenUILoading();
		for (int i = 0; i < m_Ui.Length; i++)
        {
            if (m_Ui[i] != null)
            {
                m_Ui[i].Set_Show(false);
            }
		}
		nowUi = UiType.None;
        // The new state is stored before the switch. GetState and the loading branch in Update
        // therefore see it while the scene loads.
        m_state = a;

        switch (a)
        {
            case state.login:
                GameData.ClearPlayerData();
                if (PlayerPrefs.GetString("isFirst") == string.Empty)
                {
                    PlayerPrefs.SetString("isFirst", "isFirst");
                }

                if (DataManager.Get().m_nCurLoginType == (int)LoginType.UCSDK)
                {
                    Application.LoadLevel("Login_91");
                }
                else if (DataManager.Get().m_nCurLoginType == (int)LoginType.Local)
                {
                    Application.LoadLevel("Login");
                }
                else
                {
                    Application.LoadLevel("Login");
                }
                
                // The fight panel may not be registered yet on first login, hence the null check
                // here. The WorldMap branch has the same check.
                if (m_Ui[(int)UiType.Fight] != null)
                {
                    // This puts the fight panel back to wait, so a fight left running does not go
                    // on behind the new scene.
                    m_Ui[(int)UiType.Fight].gameObject.GetComponent<Fight>().state_set(GameState.wait);
                }
                Time.timeScale = 1;
                break;
            case state.WorldMap:
                // Buffs, blessing, tile and facing are cleared, and the team is healed, each time
                // the world map is entered.
                GameData.Buff = null;
                GameData.Debuff = null;
                GameData.IsBlessed = false;

                GameData.tileId = string.Empty;
                GameData.playerDir = 0;
                isBegin = false;
                if (m_Ui[(int)UiType.Fight] != null)
                {
                    m_Ui[(int)UiType.Fight].gameObject.GetComponent<Fight>().state_set(GameState.wait);
                }
                Time.timeScale = 1;
                //恢复血量
                GameData.HealAll();
                Application.LoadLevel("WorldMap");
                Audio.PlayMusic("BG_World");

                // Refresh is called here only when no level load is reported. Otherwise the
                // loading branch in Update refreshes the buildings after the load.
                if (!Application.isLoadingLevel)
                    Refresh();

                // This runs after the panel chain was cleared, so a level-up MessageBox becomes
                // the only open panel.
                ShowLevelUpMessage();
                // The level cap is read again from config on every entry to the world map.
                _heroLevelMax = Convert.ToInt32(StaticTableData.Get_Config_ForKey("HeroLvMax").Get_StrValue_ForKey("Value"));
                break;
            case state.AdventureMap:
                isBegin = false;
                Time.timeScale = 1;
                Application.LoadLevel(GameData.mapLevel);
                // The "Work" scene is loaded additively on top of the map level.
                Application.LoadLevelAdditive("Work");
                Audio.PlayMusic("level");     
                Log.ClearUserLog();
                break;
            // Tower does not reset isBegin, and Update has no Tower case, so no script is started
            // for this state.
            case state.Tower:
                Time.timeScale = 1;
                Application.LoadLevel(GameData.mapLevel);
                Application.LoadLevelAdditive("Work");
                Audio.PlayMusic("level");
                Log.ClearUserLog();
                break;
        }

        // The HP percentages of three heroes go back to full on every state change, so HPprecent
        // needs at least three entries.
        HeroTeam.Get().HPprecent[0] = 1f;
        HeroTeam.Get().HPprecent[1] = 1f;
        HeroTeam.Get().HPprecent[2] = 1f;
        Debug.Log("HPprecent  reset");
        nowUi = UiType.None;
    }

    public static state GetState()
    {
        return m_state;
    }

    public static UiType GetUI()
    {
        return nowUi;
    }

    /// <summary>
    /// nowUi is the top panel of the stack. None means no panel is open.
    /// </summary>
    static UiType nowUi = UiType.None;
    /// <summary>
    /// LastUiType[u] holds the panel beneath u, and None ends the chain. Its size matches m_Ui, and
    /// both are indexed by the UiType number.
    /// </summary>
    static UiType[] LastUiType = new UiType[41];

    public static EnableBase[] m_Ui = new EnableBase[41];

    //关闭界面上input
    public static void CloseUiInput(UiType s)
    {
        if (m_Ui[(int)s] != null)
        {
            // Only input is turned off. The panel stays visible under whatever opens on top.
            m_Ui[(int)s].Set_Input(false);
        }
    }

    //打开界面上input
    public static void OpenUiInput(UiType s)
    {
        if (m_Ui[(int)s] != null)
        {
            m_Ui[(int)s].Set_Input(true);
        }
    }

    //关闭界面
    public static void CloseUiAll(UiType s)
    {
        if (m_Ui[(int)s] != null)
        {
            m_Ui[(int)s].Set_Show(false);
            m_Ui[(int)s].Set_Input(false);
            // A MessageBox leaves the screen cover as it is. That lets it close over another panel
            // without removing that panel's cover.
            if (s != UiType.MessageBox)
            {
                SetScreenCover(false);
            }
        }
    }

    public static void OpenUiAll(UiType s)
    {
        if (m_Ui[(int)s] != null)
        {
            // The GameObject is activated before Set_Show and Set_Input, so a panel whose object
            // was deactivated becomes visible again.
            m_Ui[(int)s].gameObject.active = true;
            
            m_Ui[(int)s].Set_Show(true);

            m_Ui[(int)s].Set_Input(true);
            if (s != UiType.MessageBox)
            {
                SetScreenCover(true);
            }
        }
    }

    public static void OpenUI(UiType ui)
    {
        if (worldManage != null)
        {
            // World map input is closed on every call, even when the early return below fires.
            worldManage.CloseInput();
        }
        // Reopening the top panel or asking for None leaves the chain unchanged.
        if (nowUi == ui || ui == UiType.None) return;
        // A panel already in the back-chain is taken out of it before it moves to the front.
        for (UiType u = nowUi; u != UiType.None; u = LastUiType[(int)u])
        {
            if (LastUiType[(int)u] == ui)
            {
                LastUiType[(int)u] = LastUiType[(int)ui];
                break;
            }
        }
        LastUiType[(int)ui] = nowUi;
        nowUi = ui;
        // If a panel lies beneath, only its input is turned off. If none does, on the world map
        // the map's input is turned off instead.
        if (LastUiType[(int)ui] != UiType.None)
        {
            CloseUiInput(LastUiType[(int)ui]);
        }
        else
        {
            switch (m_state)
            {
                case state.WorldMap:
                    if (worldManage != null)
                    {
                        worldManage.CloseInput();
                    }
                    break; 
                case state.AdventureMap:
                    
                    break; 
            }
        }
        // OpenUiAll shows the panel and enables its input.
        OpenUiAll(nowUi);
    }

    public static void CloseNowUI()
    {
        CloseUiAll(nowUi);
        // Closing mirrors OpenUI. Input goes back to the panel beneath, or to the world map when
        // the chain ends.
        if (LastUiType[(int)nowUi] != UiType.None)
        {
            OpenUiInput(LastUiType[(int)nowUi]);
        }
        else
        {
            switch (m_state)
            {
                case state.WorldMap:
                    if (worldManage != null)
                    {
                        worldManage.OpenInput();
                    }
                    // nowUi still names the panel being closed at this point, so this check
                    // detects the Task panel.
                    if (nowUi == UiType.Task) //从任务界面进去的话，再重新执行英雄对话
                    {
                        GameScript.Execute("World");
                    }
                    break;
            }
        }
        // The stack is popped. The panel beneath becomes current, or None.
        nowUi = LastUiType[(int)nowUi];

    }

    public static void CloseAllUI()
    {
        if (m_Ui != null)
        {
            // Every registered panel is hidden and loses input. Unlike Set_state, this leaves the
            // back-chain entries as they are and resets only nowUi.
            foreach (EnableBase g in m_Ui)
            {
                if (g != null)
                {
                    g.Set_Show(false);
                    g.Set_Input(false);
                }
            }

            nowUi = UiType.None;
        }
    }

    public static bool isOpenUI()
    {
        return nowUi != UiType.None;
    }

    public static void UpdateUI()
    { }

    /// <summary>
    /// Each part is refreshed only if its reference has been set.
    /// </summary>
    public static void Refresh()
    {
        if (worldManage != null)
            worldManage.Refresh();

        if (mPay != null)
            mPay.Refresh();

        if (adventure != null)
            adventure.UpdateTeamMates();
    }

    public static void SetHP()
    {
        UpdateUI();
    }
    public static void SetBuff()
    {
    }
    public static void GetBuff()
    {
    }
		// Description : 获取战力
		public static void GetBP(int a)
    {
        EquipCard[] beqc = new EquipCard[6];
    }

    public static void Battle(BattleType type)
    {
        switch (type)
        {
            case BattleType.Normal: { Debug.Log(BattleType.Normal); } break;
            case BattleType.Deputy: { Debug.Log(BattleType.Deputy); } break;
            case BattleType.Boss: { Debug.Log(BattleType.Boss); } break;
        }
        // The fight music starts and the fight type is set before StartFight, and the Fight panel
        // must be registered.
        Audio.PlayMusic("fight");
        GameData.fight_type = fightType.PvM_Adventure;
        m_Ui[(int)UiType.Fight].gameObject.GetComponent<Fight>().StartFight();//我们的战斗界面开始战斗
        
        // The fight is started before its panel is pushed onto the UI stack.
        GameManager.OpenUI(UiType.Fight);

        // The adventure scene's camera is turned off while the fight panel shows.
        SetAdventureCamera(false);
    }

    /// <summary>
    /// Guards OpenUILoading and CloseUILoading, so each acts only once per loading period.
    /// </summary>
    public static bool IsLoading = false;
    /// <summary>
    /// Reset to false by Set_state and set to true once the state's script has been started in
    /// Update.
    /// </summary>
    static bool isBegin = false;
    public static bool isBoss = false;//是否为Boss来的buff提示
    public static int[] _curRoleLv = new int[] { 1, 1, 1 };
    public static int[] _roleIndex = new int[] { 0, 1, 2 };
    /// <summary>
    /// BackWorldMap reads this to pick a follow-up. 0 opens the combined skill panel, 1 opens
    /// EngageArmy, 2 opens PlayerEquip, and any other value does nothing more.
    /// </summary>
    public static int _resultExitType = -1;
    public static bool isFighting = false;
    public static bool sIsLevelUp = false;

    /// <summary>
    /// 隐藏游戏场景
    /// </summary>
    /// <param name="visible">隐藏移动为或不可见</param>
    public static void SetAdventureCamera(bool visible)
    {
        // The camera is found lazily by path and then cached. A Unity object destroyed by a scene
        // load compares equal to null, so after a reload the lookup runs again.
        if (camAdventure == null)
        {
            camAdventure = GameObject.Find("Player").transform.Find("Main Camera").camera;
        }

        if (camAdventure != null)
        {
            camAdventure.gameObject.SetActiveRecursively(visible);
        }
    }

    static Camera camAdventure;

    //=====================================
    // Description : pvp
    //=====================================
    public static void BattleOtherPlayer(RoleData[] pd)
    {
        // Each RoleData is wrapped in a RoleCard at the same index, so the card array has the same
        // length as the input.
        RoleCard[] brc = new RoleCard[pd.Length];
        for (int i = 0; i < pd.Length; i++)
        {
            brc[i] = RoleCard.CreatRoleCardWithPlayerData(pd[i]);
        }
        GameData.fight_type = fightType.PvP_arena;
        m_Ui[(int)UiType.Fight].gameObject.GetComponent<Fight>().BattleOtherPlayer(brc);
        OpenUI(UiType.Fight);
        Audio.PlayMusic("fight");
    }
    //=====================================
    // Description : pvp
    //=====================================
    public static void BattleOtherPlayer(RoleCard[] a)
    {
        m_Ui[(int)UiType.Fight].gameObject.GetComponent<Fight>().BattleOtherPlayer(a);
        OpenUI(UiType.Fight);
        Audio.PlayMusic("fight");
    }

    public static void BattleOtherPlayerResult(bool result)
    {
        ArenaChallengeResultMsg msg = new ArenaChallengeResultMsg();
        // The result message carries the target's id and rank from the arena manager, plus the
        // player's own rank as a string.
        msg.SetId(ArenaRankManager.GetInstance().targetId, ArenaRankManager.GetInstance().targetRank, HeroTeam.Get().rank.ToString(), result);
        msg.Send();
    }

    //===============商店=============
    public static void ShowShop(int a)
    {
        StoreManager.getInstance().openStore(a);
        OpenUI(UiType.Store);

    }

    public static void InitMapSelectUI(int LevelId, int sceneSum)
    {
        // These parts are found by fixed paths in the W_MapSelect panel's hierarchy, so renaming
        // any node in those paths breaks the lookup.
        Transform AllMap = m_Ui[(int)UiType.W_MapSelect].gameObject.transform.Find("Camera/Anchor/Panel/StroyShow/Show/4Map");
        Transform AllMapChoose = m_Ui[(int)UiType.W_MapSelect].gameObject.transform.Find("Camera/Anchor/Panel/StroyShow/btnLevel");

        Transform title = m_Ui[(int)UiType.W_MapSelect].gameObject.transform.Find("Camera/Anchor/Panel/StroyShow/Show/3Buy/Lable/lable");
        Transform chapterName = m_Ui[(int)UiType.W_MapSelect].gameObject.transform.Find("Camera/Anchor/Panel/StroyShow/Show/2Level/MapLable");// 章节标题

        GameObject mapAnime = AllMap.transform.FindChild("SpMasterCardNew").gameObject;   // 地图通关动画logo

        // LevelId % 100 gives the chapter number. For LevelId 103 that is 3, which selects tip
        // keys 103049 and 103061.
        title.GetComponent<UILabel>().text = StaticTableData.GetTips(103047 + (LevelId % 100) - 1);  // 章节简介
        chapterName.GetComponent<UILabel>().text = StaticTableData.GetTips(103059 + (LevelId % 100) - 1);  // 章节名称

        
        // Scene i, counting from 0, uses panel mapb{i}, button btnChoose{i+1} and map key
        // LevelId*1000+i+1. For LevelId 103 and i 0, the key is "103001".
        for (int i = 0; i < sceneSum; i ++)
        {
            Transform map = AllMap.Find("mapb" + i);
            Transform mapChoose = AllMapChoose.Find("btnChoose" + (i + 1));
            TableData tab = StaticTableData.Get_MapData_ForKey(Convert.ToString(LevelId * 1000 + i + 1));
            map.transform.FindChild("mapLevel/SpMapPic").GetComponent<UISprite>().spriteName = "Map" + LevelId%100;    // 图片

            map.transform.FindChild("mapLevel/LMapLevel" + i).GetComponent<UILabel>().text = (LevelId % 100) + "~" + (i + 1);// 关卡
            map.transform.FindChild("mapLevel/LMapthewValue").GetComponent<UILabel>().text = tab.Get_StrValue_ForKey("ActPoint");// 消耗体力

            // boss
            string BossID = tab.Get_StrValue_ForKey("BOSSRoleID");
            map.transform.FindChild("mapBoss/SpMapBossFace").GetComponent<UISprite>().spriteName = StaticTableData.Get_RoleData_ForKey(BossID).Get_StrValue_ForKey("ImageID"); // 头像
            map.transform.FindChild("mapBoss/LMapBossName").GetComponent<UILabel>().text = StaticTableData.Get_RoleData_ForKey(BossID).Get_StrValue_ForKey("Name"); // 名称

            // equip
            string[] equipList = tab.Get_StrValue_ForKey("BossEquip").Split(',');
            // BossEquip is a comma-separated list. Entry n fills slots SpMapProp_n and
            // LMapPropName_n, so those slots must exist for every entry.
            for (int n = 0; n < equipList.Length; n++)
            {
                map.transform.FindChild("mapProp/SpMapProp_" + n).GetComponent<UISprite>().spriteName = StaticTableData.Get_EquipData_ForKey(equipList[n]).Get_StrValue_ForKey("ImageID"); // 图标
                map.transform.FindChild("mapProp/LMapPropName_" + n).GetComponent<UILabel>().text = StaticTableData.Get_EquipData_ForKey(equipList[n]).Get_StrValue_ForKey("Name"); // 名称
            }

            // 设关卡灰
            if (Convert.ToInt32(MapWorldManage.sceneProgress) < LevelId * 1000 + i + 1)
            {
                mapChoose.GetComponent<UIButton>().isEnabled = false;
                mapChoose.transform.Find("In").GetComponent<UILabel>().color = Color.gray;
                mapChoose.transform.Find("Button").GetComponent<UISprite>().spriteName = "ButtonForbidden";
            }
            else
            {
                mapChoose.GetComponent<UIButton>().isEnabled = true;
                mapChoose.transform.Find("Button").GetComponent<UISprite>().spriteName = "ButtonDown";
                mapChoose.transform.Find("In").GetComponent<UILabel>().color = new Color(0.99f, 0.6f, 0.0f, 1.0f);

                // The first three characters of the progress name the chapter. When they match
                // LevelId, the logo is moved over each unlocked scene in turn and ends on the last
                // one. With "103002" it sits over mapb1.
                if (Convert.ToInt32(MapWorldManage.sceneProgress.Substring(0, 3)) == LevelId)
                {
                    mapAnime.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                    mapAnime.transform.localPosition = new Vector3(map.localPosition.x + 50, map.localPosition.y + 210, map.localPosition.z);
                    mapAnime.GetComponent<Animation>().wrapMode = WrapMode.Loop;
                    mapAnime.GetComponent<Animation>().Play();
                }
                else
                {
                    // In another chapter, scale zero hides the logo instead of deactivating it.
                    mapAnime.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
                }
            }
        }


    }

    public static void ShowTreasure(bool aIsDiamond)
    {
        if (m_Ui[(int)UiType.SelectTreasure] != null)
        {
            m_Ui[(int)UiType.SelectTreasure].gameObject.GetComponent<EnableSelectTreasure>().InitTreasure(aIsDiamond);
        }
    }
    public static void ShowTask(int a)
    {
        if (m_Ui[(int)UiType.Task] != null)
        {
            m_Ui[(int)UiType.Task].gameObject.GetComponent<EnableTask>().ShowTask(a);
        }
    }
    public static void OpenUILoading()
    {
        // An open overlay is never reopened. For example, Set_state calls this while the startup
        // overlay may still be showing.
        if (IsLoading)	//已处于loading状态时,不重新打开loading
            return;

        IsLoading = true;

        if (mObjLoading == null)
        {
            // The overlay camera and its tip label are found on first use and then reused.
            mObjLoading = GameObject.Find("UILoading").transform.Find("Camera").gameObject;
        }
        if (mLblTip == null)
        {
            mLblTip = mObjLoading.transform.Find("AnchorCenter/Panel/LblTip").GetComponent<UILabel>();
        }
        // Random.Range with integers excludes its maximum, so the tip key is between 112001 and
        // 112006.
        mLblTip.text = StaticTableData.GetTips((112000 + UnityEngine.Random.Range(1, 7)).ToString());
        mObjLoading.SetActiveRecursively(true);

        //打开loading界面后刷新相关panel
        mObjLoading.transform.Find("AnchorCenter/Panel").GetComponent<UIPanel>().Refresh();
        mObjLoading.transform.Find("AnchorBottomRight/Panel").GetComponent<UIPanel>().Refresh();
    }
    public static void CloseUILoading()
    {
        if (!IsLoading)	//未处于loading状态时,不再关闭
            return;

        IsLoading = false;
        // This relies on mObjLoading, which only OpenUILoading sets. The IsLoading guard ensures
        // it has been set.
        mObjLoading.SetActiveRecursively(false);
    }

    /// <summary>
    /// 返回地图
    /// </summary>
    public static void BackWorldMap()
    {

        // Set_state runs first, clearing panels and starting the world map load. Then the cover is
        // removed and the leave-map message is sent.
        Set_state(state.WorldMap);
        SetScreenCover(false);
        MapMsgLogic.Get().sendLeavelMapMsg();
        
        if (_resultExitType == 0)
        {

            GameObject goManage = GameObject.Find("mapWorldManage");
            if (goManage != null)
            {
                worldManage = goManage.GetComponent<MapWorldManage>();
            }

            ActorUIManager.openComSkillPanel();
        }
        else if (_resultExitType == 1)
        {
            GameObject goManage = GameObject.Find("mapWorldManage");
            if (goManage != null)
            {
                worldManage = goManage.GetComponent<MapWorldManage>();
            }
            worldManage.choose(UiType.EngageArmy, 0);
        }
        else if (_resultExitType == 2)
        {
            GameObject goManage = GameObject.Find("mapWorldManage");
            if (goManage != null)
            {
                worldManage = goManage.GetComponent<MapWorldManage>();
            }

            worldManage.choose(UiType.PlayerEquip, 0);
        }

    }

    /// <summary>
    /// 强制返回世界地图
    /// </summary>
    public static void GoToWorldMap()
    {
        // Player data is reloaded before the world map state, which heals the team from this data.
        GameData.LoadPlayerData();
        Debug.Log("GameData.GoToWorldMap");
        Set_state(state.WorldMap);
    }

    //通知战斗界面请求战斗结果
    public static string GetBattleResult(BattleType type)
    {
        return m_Ui[(int)UiType.Fight].GetComponent<Fight>().GetBattleResult();
    }

    public static void ClearLocalData()
    {

    }

    public static void RegisterMapItem(MapItem mi)
    {
        if (worldManage != null)
            worldManage.SetMapItem(mi);
    }


    public static void SetScreenCover(bool visible)
    {
        // Visibility is applied recursively to the whole screen-cover object.
        mObjScreenCover.SetActiveRecursively(visible);
    }

    public static void ShowLevelUpMessage()
    {
        // The level-up flag is used once. While isBoss is set, the message stays pending for a
        // later call.
        if (sIsLevelUp && !isBoss)
        {
            sIsLevelUp = false;
            OpenUI(UiType.MessageBox);
        }
    }

    public static void StartGrabbing()
    {
        GameData.fight_type = fightType.PvP_skill_chip_snatch;         
        // The role info camera is turned off. The tip camera is stored for later. The fight panel
        // is then pushed before the fight starts.
        preCamera = GameObject.Find("UI ROLE INFO").transform.Find("Camera").gameObject;
		preCamera.active = false;
        tipCamera = GameObject.Find("UI Tip").transform.Find("Camera").gameObject;
        OpenUI(UiType.Fight);
        m_Fight.StartFight();
    }

    public static void ReFight(int code)
    {
        // Code 3 shows tips. Codes 0, 1, 2 and 4 restart the fight. Any other code does nothing.
        switch (code)
        {
            case 0:
                m_Fight.restart();
                break;
            case 1:
                m_Fight.restart();
                break;
            case 2:
                m_Fight.restart();
                break;
            case 3:
                m_Fight.ShowTips();
                break;
            case 4:
                m_Fight.restart();
                break;
        }
    }
}
