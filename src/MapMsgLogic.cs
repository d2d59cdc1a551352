/*
 * Lazily created singleton for the map and battle messages. It registers their prototypes in
 * MyNetMsg's factory, builds and sends each request, and applies the matching server replies to
 * GameData, GameManager and the fight UI. Each recv method is reached from its message class's
 * Execute, and several act only when the reply's code field reports success. The static tileId and
 * playerDir are shared input for the chance and end-battle sends, which copy them into the
 * outgoing message.
 */
using System;
using System.Collections;
using UnityEngine ;


public class MapMsgLogic
{
    /// <summary>
    /// Created on the first call to Get and then shared by every message class that forwards its
    /// reply here.
    /// </summary>
    private static MapMsgLogic _instance;

	/// <summary>
	/// Step and orientation for the chance and end-battle messages. Callers must set them before
	/// those sends, because each send copies whatever is stored at that moment.
	/// </summary>
	public static string tileId;
	public static string playerDir;
    public MapMsgLogic()
	{

	}
	
	/// <summary>
	/// The first call creates the instance; every later call returns that same object.
	/// </summary>
	public static MapMsgLogic Get()
	{
		if( _instance == null )
		{
            _instance = new MapMsgLogic();
		}

		return _instance;
	}
	
	/// <summary>
	/// Puts one prototype of each map and battle message into MyNetMsg.Get().m_MsgFac, keyed by its
	/// m_ID written as a decimal string, so a reply can be matched to its message class by ID.
	/// </summary>
	public void regMsg()
    {
        EnterMapMsg tempMsgEM = new EnterMapMsg();
        MyNetMsg.Get().m_MsgFac.Add(tempMsgEM.m_ID.ToString(), tempMsgEM);

        ChanceDEMoneyMsg tempMsgCDEM = new ChanceDEMoneyMsg();
        MyNetMsg.Get().m_MsgFac.Add(tempMsgCDEM.m_ID.ToString(), tempMsgCDEM);

        ChanceMoenyMsg tempMsgCM = new ChanceMoenyMsg();
        MyNetMsg.Get().m_MsgFac.Add(tempMsgCM.m_ID.ToString(), tempMsgCM);

        ChanceEquipMsg tempMsgCE = new ChanceEquipMsg();
        MyNetMsg.Get().m_MsgFac.Add(tempMsgCE.m_ID.ToString(), tempMsgCE);

        ChanceItemMsg tempMsgCI = new ChanceItemMsg();
        MyNetMsg.Get().m_MsgFac.Add(tempMsgCI.m_ID.ToString(), tempMsgCI);

        EndBattleMsg tempMsgEB = new EndBattleMsg();
        MyNetMsg.Get().m_MsgFac.Add(tempMsgEB.m_ID.ToString(), tempMsgEB);

        StartBattleMsg tempMsgSB = new StartBattleMsg();
        MyNetMsg.Get().m_MsgFac.Add(tempMsgSB.m_ID.ToString(), tempMsgSB);

        RestarFightMsg tempMgsRF = new RestarFightMsg();
        MyNetMsg.Get().m_MsgFac.Add(tempMgsRF.m_ID.ToString(), tempMgsRF);

        MapAliveMsg tempMsgMA = new MapAliveMsg();
        MyNetMsg.Get().m_MsgFac.Add(tempMsgMA.m_ID.ToString(), tempMsgMA);

        MapUseItemMsg tempMsgMUI = new MapUseItemMsg();
        MyNetMsg.Get().m_MsgFac.Add(tempMsgMUI.m_ID.ToString(), tempMsgMUI);

        LeavelMapMsg tempMsgLM = new LeavelMapMsg();
        MyNetMsg.Get().m_MsgFac.Add(tempMsgLM.m_ID.ToString(), tempMsgLM);

        MapBuildingMsg tempMsgMB = new MapBuildingMsg();
        MyNetMsg.Get().m_MsgFac.Add(tempMsgMB.m_ID.ToString(), tempMsgMB);

        MapBuildingListMsg tempMsgMBS = new MapBuildingListMsg();
        MyNetMsg.Get().m_MsgFac.Add(tempMsgMBS.m_ID.ToString(), tempMsgMBS);

        OtherTileMsg tempMsgOT = new OtherTileMsg();
        MyNetMsg.Get().m_MsgFac.Add(tempMsgOT.m_ID.ToString(), tempMsgOT);

	}



    /// <summary>
    /// Returns whatever Send reports. The map level is read from GameData.mapLevel when the message
    /// is formatted.
    /// </summary>
    public bool sendEnterMapMsg()
    {
        EnterMapMsg tempMsg = new EnterMapMsg();
        return tempMsg.Send();
    }
    public void recvEnterMapMsg(string strData)
    {
        UnityEngine.Debug.Log(strData);
        // Only the success code and the out-of-energy code have any effect; every other code is
        // logged and ignored.
        int code = JsonForIOS.GetInt32(strData, "code");
        if (code == (int)ClientErrCode.ERROR_SUCCESS)
        {
            // These values stay in GameManager; recvEndBattleMsg later reads _skipFight to decide
            // whether the skip button is enabled on a normal map.
            GameManager._buffValue = JsonForIOS.GetInt32(strData, "buff");
            GameManager._deBuffValue = JsonForIOS.GetInt32(strData, "debuff");
            GameManager._healValue = JsonForIOS.GetInt32(strData, "heal");
            GameManager._bombValue = JsonForIOS.GetInt32(strData, "bomb");
            GameManager._skipFight = JsonForIOS.GetInt32(strData, "map_opened_skip");
            GameManager.CloseUiAll(UiType.W_ChooseMap);

            GameManager.Set_state(state.AdventureMap);
        }
        else if (code == (int)ClientErrCode.ERROR_ENEGEY_NOENEGEY)
        {

            // The prompt joins table texts with the reply's diamond, point and vip values and a
            // point_count/point_count_max pair; for example, point_count 2 with max 5 appears as
            // （2/5）.
            string Tipsstr = StaticTableData.GetTips("103071") + "\n" + StaticTableData.GetTips("113021")
                + JsonForIOS.GetInt32(strData, "diamond") + StaticTableData.GetTips("113022") 
                + JsonForIOS.GetInt32(strData, "point") +StaticTableData.GetTips("113026")+ "\n" +
                StaticTableData.GetTips("113024") + StaticTableData.GetTips("118004")
                + JsonForIOS.GetInt32(strData, "vip") +  "，"
                +StaticTableData.GetTips("113025")+ "（" + JsonForIOS.GetInt32(strData, "point_count")
                + "/" + JsonForIOS.GetInt32(strData, "point_count_max")+ "）";
           // IncreaseEnergy is handed to the tip as a callback rather than called here.
           TipsManager.openTip(Tipsstr, string.Empty, IncreaseEnergy, null);

        }
    }
    /// <summary>
    /// Sends RoleEnergyIncreaseMsg with type "1"; the result of Send is not returned to the caller.
    /// </summary>
    public void IncreaseEnergy()
    {
        RoleEnergyIncreaseMsg tempMsg = new RoleEnergyIncreaseMsg();
        tempMsg.SetType("1");
        tempMsg.Send();
    }
    /// <summary>
    /// Copies the static tileId and playerDir into the message, so they must be current before this
    /// call; the other chance sends and sendEndBattleMsg follow the same pattern.
    /// </summary>
    public bool sendChanceMoneyMsg()
    {
        ChanceMoenyMsg tempMsg = new ChanceMoenyMsg();
        tempMsg.SetTileId(MapMsgLogic.tileId, MapMsgLogic.playerDir);
        return tempMsg.Send();
    }
    public void recvChanceMoneyMsg(string strData)
    {
        UnityEngine.Debug.Log(strData);
        int retCode = JsonForIOS.GetInt32(strData, "code");
        // Nonzero codes are ignored. On success, the data array must hold at least count entries,
        // and each entry must convert to an int.
        if(retCode == 0)
        {
            int bIsmg = JsonForIOS.GetInt32(strData, "ismg");

            int chance = JsonForIOS.GetInt32(strData, "chance");
            int count = JsonForIOS.GetInt32(strData, "count");
            ArrayList aListrewardCount = JsonForIOS.GetArray(strData, "data");
            // For example, count 3 with data ["5","0","2"] gives [5,0,2]; count 0 passes an empty
            // array to setGainReward.
            int[] rewardCount = new int[count];
            for (int i = 0; i < count; i++)
            {
                rewardCount[i] = Convert.ToInt32(aListrewardCount[i].ToString());
            }
            GameData.setGainReward(rewardCount, chance);

            // ShowTreasure(true) runs only when ismg is exactly 1; decordeSever runs after either
            // branch.
            if (bIsmg == 1)
            {

                GameManager.ShowTreasure(true);//显示魔王宝箱
            }
            else
            {
                GameManager.ShowTreasure(false);//普通宝箱
            }
            SelectCard_btn_Script.decordeSever();
        }
        
    }
    public bool sendChanceDEMoneyMsg()
    {
        ChanceDEMoneyMsg tempMsg = new ChanceDEMoneyMsg();
        tempMsg.SetTileId(MapMsgLogic.tileId, MapMsgLogic.playerDir);
        return tempMsg.Send();
    }
    /// <summary>
    /// Decodes rewards the same way as recvChanceMoneyMsg but skips the ismg check and the
    /// ShowTreasure call.
    /// </summary>
    public void recvChanceDEMoneyMsg(string strData)
    {
        UnityEngine.Debug.Log(strData);
        int retCode = JsonForIOS.GetInt32(strData, "code");
        if(retCode == 0)
        {
            int chance = JsonForIOS.GetInt32(strData, "chance");
            int count = JsonForIOS.GetInt32(strData, "count");
            ArrayList aListrewardCount = JsonForIOS.GetArray(strData, "data");
            int[] rewardCount = new int[count];
            for (int i = 0; i < count; i++)
            {
                rewardCount[i] = Convert.ToInt32(aListrewardCount[i].ToString());
            }
            GameData.setGainReward(rewardCount, chance);

            SelectCard_btn_Script.decordeSever();
        }
        
    }
    public bool sendChanceEquipMsg()
    {
        ChanceEquipMsg tempMsg = new ChanceEquipMsg();
        tempMsg.SetTileId(MapMsgLogic.tileId, MapMsgLogic.playerDir);
        return tempMsg.Send();
    }
    /// <summary>
    /// Same decoding as recvChanceDEMoneyMsg: the rewards and chance go to GameData.setGainReward,
    /// then decordeSever runs.
    /// </summary>
    public void recvChanceEquipMsg(string strData)
    {
        UnityEngine.Debug.Log(strData);
        int retCode = JsonForIOS.GetInt32(strData, "code");
        if(retCode == 0)
        {
            int chance = JsonForIOS.GetInt32(strData, "chance");
            int count = JsonForIOS.GetInt32(strData, "count");
            ArrayList aListrewardCount = JsonForIOS.GetArray(strData, "data");
            int[] rewardCount = new int[count];
            for (int i = 0; i < count; i++)
            {
                rewardCount[i] = Convert.ToInt32(aListrewardCount[i].ToString());
            }
            GameData.setGainReward(rewardCount, chance);

            SelectCard_btn_Script.decordeSever();
        }
    }
    public bool sendChanceItemMsg()
    {
        ChanceItemMsg tempMsg = new ChanceItemMsg();
        tempMsg.SetTileId(MapMsgLogic.tileId, MapMsgLogic.playerDir);
        return tempMsg.Send();
    }
    /// <summary>
    /// Rewards are decoded as in recvChanceDEMoneyMsg; after setGainReward, decordeSever runs.
    /// </summary>
    public void recvChanceItemMsg(string strData)
    {
        UnityEngine.Debug.Log(strData);
        int retCode = JsonForIOS.GetInt32(strData, "code");
        if(retCode == 0)
        {
            int bIsmg = JsonForIOS.GetInt32(strData, "ismg");

            int chance = JsonForIOS.GetInt32(strData, "chance");
            int count = JsonForIOS.GetInt32(strData, "count");
            ArrayList aListrewardCount = JsonForIOS.GetArray(strData, "data");
            int[] rewardCount = new int[count];
            for (int i = 0; i < count; i++)
            {
                rewardCount[i] = Convert.ToInt32(aListrewardCount[i].ToString());
            }
            GameData.setGainReward(rewardCount, chance);

            SelectCard_btn_Script.decordeSever();
        }
    }

    public bool sendStartBattleMsg()
    {
        StartBattleMsg tempMsg = new StartBattleMsg();
        return tempMsg.Send();
    }
    /// <summary>
    /// Fills the enemy team GameData.f_teamM from mon_base, a flat array with 13 entries per
    /// monster, and then starts a normal battle.
    /// </summary>
    public void recvStartBattleMsg(string strData)
    {
        UnityEngine.Debug.Log("recv monster data - " + strData);
        ArrayList roleData = JsonForIOS.GetArray(strData, "mon_base");
        //敌方
        GameData.f_teamCountR = 0;
        // i advances 13 entries per record and j one slot, and the loop stops when either the
        // array or f_teamM runs out. For example, 26 entries reach at most slots 0 and 1. A record
        // whose id at i+1 is "0" is skipped, but j still advances, so that slot keeps its previous
        // content and is not counted in f_teamCountR.
        for (int i = 0, j = 0; i < roleData.Count && j < GameData.f_teamM.Length; i+=13, j++)
        {
            if (roleData[i + 1].ToString() != "0")
            {
                UnityEngine.Debug.Log("roleData[i+2] is " + roleData[i + 2]);
                GameData.f_teamM[j] = RoleCard.CreatRoleCard(roleData[i + 1].ToString(), Convert.ToInt32(roleData[i + 2]));

                // Skill slot 0 comes from the role table's Genius value, and slots 1 to 3 come
                // from entries i+5, i+7 and i+9. An empty or "0" id leaves its slot unset.
                string spiritId = StaticTableData.Get_RoleData_ForKey(roleData[i + 1].ToString()).Get_StrValue_ForKey("Genius");
                if (spiritId != string.Empty && spiritId != "0")
                {
                    GameData.f_teamM[j].SetSkill(new Skill(string.Empty, spiritId, 1), 0);
                }

                string skillId = roleData[i + 5].ToString();
                if (skillId != string.Empty && skillId != "0")
                {
                    GameData.f_teamM[j].SetSkill(new Skill(string.Empty, skillId, 1), 1);
                }

                skillId = roleData[i + 7].ToString();
                if (skillId != string.Empty && skillId != "0")
                {
                    GameData.f_teamM[j].SetSkill(new Skill(string.Empty, skillId, 1), 2);
                }

                skillId = roleData[i + 9].ToString();
                if (skillId != string.Empty && skillId != "0")
                {
                    GameData.f_teamM[j].SetSkill(new Skill(string.Empty, skillId, 1), 3);
                }

                // FullHP runs after the skills are set, and only filled slots increase
                // f_teamCountR, which was reset to 0 before the loop.
                GameData.f_teamM[j].FullHP();
                GameData.f_teamCountR++;
            }
        }
        // The battle starts even when no slot was filled.
        GameManager.Battle(BattleType.Normal);

    }
    //结束战斗 并 上传战斗结果
    public bool sendEndBattleMsg()
    {
        // The message body also carries Fight._resultFight, which EndBattleMsg.FormatJsonMsg
        // reads.
        EndBattleMsg tempMsg = new EndBattleMsg();
        tempMsg.SetTileId(MapMsgLogic.tileId, MapMsgLogic.playerDir);
        return tempMsg.Send();
    }
    public void recvEndBattleMsg(string strData)
    {
        UnityEngine.Debug.Log(strData);

        int code = JsonForIOS.GetInt32(strData, "code");
        // The failed-evaluation code stores the restart gold and updates the skip button. Every
        // other code goes down the reward path. Both paths end in Fight.RetartFun.
        if (code == (int)ClientErrCode.ERROR_PVE_RESULT_FAILD)//战斗评价不通过，刷新战斗
        {
            int gold = JsonForIOS.GetInt32(strData, "gold");
            Fight._restartGold = gold;
            // The skip-button rule is the same in both branches. On adventure fights with a normal
            // map, the button is enabled when the map level is below MapWorldManage.sceneProgress
            // (e.g. 105 against 108) or when _skipFight is 1, and greyed out otherwise. Map states
            // 2 and 3 always enable it, and any other state leaves it unchanged. Non-adventure
            // fights always disable it.
            if (GameData.fight_type == fightType.PvM_Adventure ||
                GameData.fight_type == fightType.PvM_Adventure_boss)
            {
                int mapState = JsonForIOS.GetInt32(strData, "map_state");
                switch (mapState)
                {
                    case (int)Fight.mapState.normalMap:
                        if (Convert.ToInt32(GameData.mapLevel) < Convert.ToInt32(MapWorldManage.sceneProgress))
                        {
                            Fight._instance.BtnSkip.GetComponent<UIButton>().isEnabled = true;
                            Fight._instance.BtnSkip.transform.Find("Label").GetComponent<UILabel>().color = new UnityEngine.Color(0.99f, 0.6f, 0f, 1f);
                        }
                        else if (GameManager._skipFight == 1)
                        {
                            Fight._instance.BtnSkip.GetComponent<UIButton>().isEnabled = true;
                            Fight._instance.BtnSkip.transform.Find("Label").GetComponent<UILabel>().color = new UnityEngine.Color(0.99f, 0.6f, 0f, 1f);
                        }
                        else
                        {
                            Fight._instance.BtnSkip.GetComponent<UIButton>().isEnabled = false;
                            Fight._instance.BtnSkip.transform.Find("Label").GetComponent<UILabel>().color = UnityEngine.Color.gray;
                        }
                        break;
                    case 2:
                    case 3:
                        Fight._instance.BtnSkip.GetComponent<UIButton>().isEnabled = true;
                        Fight._instance.BtnSkip.transform.Find("Label").GetComponent<UILabel>().color = new UnityEngine.Color(0.99f, 0.6f, 0f, 1f);
                        break;
                }
            }
            else
            {
                Fight._instance.BtnSkip.GetComponent<UIButton>().isEnabled = false;
                Fight._instance.BtnSkip.transform.Find("Label").GetComponent<UILabel>().color = UnityEngine.Color.gray;
            }
            Fight.RetartFun();
        }
        else
        {
            // Each reward list is summed over its first *_c entries; for example, exp_c 2 with exp
            // ["10","15"] gives 25. The array must hold at least that many entries.
            int exp_c = JsonForIOS.GetInt32(strData, "exp_c");
            ArrayList aListExp = JsonForIOS.GetArray(strData, "exp");
            int exp = 0;
            for (int i = 0; i < exp_c; i++)
            {
                exp += Convert.ToInt32(aListExp[i].ToString());
            }

            int exphero_c = JsonForIOS.GetInt32(strData, "exp_hero_c");
            ArrayList aListHeroExp = JsonForIOS.GetArray(strData, "exp_hero");
            int heroexp = 0;
            for (int i = 0; i < exphero_c; i++)
            {
                heroexp += Convert.ToInt32(aListHeroExp[i].ToString());
            }

            GameData.setExpShow(exp, heroexp);
            int money_c = JsonForIOS.GetInt32(strData, "money_c");
            ArrayList aListMoney = JsonForIOS.GetArray(strData, "money");
            int money = 0;
            for (int i = 0; i < money_c; i++)
            {
                money += Convert.ToInt32(aListMoney[i].ToString());
            }
            GameData.setGoldShow(money);
            int equip_c = JsonForIOS.GetInt32(strData, "equip_c");
            ArrayList aListEquip = JsonForIOS.GetArray(strData, "equip");
            GameData.setEquipShow(aListEquip);
            // The reply fields fid1 to fid3 fill iLevelUp[0] to iLevelUp[2].
            for (int i = 0; i < 3; ++i)
            {
                GameManager.m_Fight.iLevelUp[i] = JsonForIOS.GetInt32(strData, "fid" + (i + 1));
            }
            if (GameData.fight_type == fightType.PvM_Adventure ||
                GameData.fight_type == fightType.PvM_Adventure_boss)
            {
                int mapState = JsonForIOS.GetInt32(strData, "map_state");
                switch (mapState)
                {
                    case (int)Fight.mapState.normalMap:

                        if (Convert.ToInt32(GameData.mapLevel) < Convert.ToInt32(MapWorldManage.sceneProgress))
                        {
                            Fight._instance.BtnSkip.GetComponent<UIButton>().isEnabled = true;
                            Fight._instance.BtnSkip.transform.Find("Label").GetComponent<UILabel>().color = new UnityEngine.Color(0.99f, 0.6f, 0f, 1f);
                        }
                        else if (GameManager._skipFight == 1)
                        {

                            Fight._instance.BtnSkip.GetComponent<UIButton>().isEnabled = true;
                            Fight._instance.BtnSkip.transform.Find("Label").GetComponent<UILabel>().color = new UnityEngine.Color(0.99f, 0.6f, 0f, 1f);
                        }
                        else
                        {
                            Fight._instance.BtnSkip.GetComponent<UIButton>().isEnabled = false;
                            Fight._instance.BtnSkip.transform.Find("Label").GetComponent<UILabel>().color = UnityEngine.Color.gray;
                        }
                        break;
                    case 2:
                    case 3:
                        Fight._instance.BtnSkip.GetComponent<UIButton>().isEnabled = true;
                        Fight._instance.BtnSkip.transform.Find("Label").GetComponent<UILabel>().color = new UnityEngine.Color(0.99f, 0.6f, 0f, 1f);
                        break;
                }
            }
            else
            {
                Fight._instance.BtnSkip.GetComponent<UIButton>().isEnabled = false;
                Fight._instance.BtnSkip.transform.Find("Label").GetComponent<UILabel>().color = UnityEngine.Color.gray;
            }
            Fight.RetartFun();
        }
    }
    //重开吧
    public bool sendBattleRestartMsg()
    {
        RestarFightMsg tempMgsR = new RestarFightMsg();
        return tempMgsR.Send();
    }
    /// <summary>
    /// The code is passed to GameManager.ReFight without being checked here.
    /// </summary>
    public void recvBattleRestartMsg(string strData)
    {
        UnityEngine.Debug.Log(strData);
        int retCode = JsonForIOS.GetInt32(strData, "code");
        GameManager.ReFight(retCode);
    }
    /// <summary>
    /// 请求地图有活动的信息
    /// </summary>
    /// <returns></returns>
    public bool sendMapAliveMsg()
    {
        MapAliveMsg tempMsg = new MapAliveMsg();
        return tempMsg.Send();
    }
    /// <summary>
    /// 接收地图有活动的信息
    /// </summary>
    /// <param name="strData"></param>
    public void recvMapAliveMsg(string strData)
    {
        UnityEngine.Debug.Log(strData);
        // mapid_ls and point are parallel arrays; each must hold at least mapid_c entries, and
        // every element must be a string because of the casts. For example, mapid_c 2 sets points
        // for two maps.
        int scoreC = JsonForIOS.GetInt32(strData, "mapid_c");
        ArrayList aListItemid = JsonForIOS.GetArray(strData, "mapid_ls");
        ArrayList aListPoint = JsonForIOS.GetArray(strData, "point");
        for (int i = 0; i < scoreC; i++)
        {
            int mapId = Convert.ToInt32((string)aListItemid[i]);
            int atcPoint = Convert.ToInt32((string)aListPoint[i]);
            GameData.SetMapAtcPoint(mapId, atcPoint);
        }
    }



    //消耗道具
    public bool sendMapUseItemMsg()
    {
        MapUseItemMsg tempMsg = new MapUseItemMsg();
        return tempMsg.Send();
    }
    //回包
    public void recvMapUseItemMsg(string strData)
    {
        UnityEngine.Debug.Log("receMapUseItemMsg" + strData);
        int retCode = JsonForIOS.GetInt32(strData, "code");
        int funcId = JsonForIOS.GetInt32(strData, "funcid");

        // Code 0 runs the success delegate of the button matching funcid, and for 103 it also adds
        // the "Angel" tile buff. Code 2 runs the matching charge delegate. Unknown funcids and
        // other codes change nothing.
        if (retCode == 0)
        {
            switch (funcId)
            {
                case 101:
                    BtnRollMagicDice.mSucDelgate();
                    break;
                case 102:
                    BtnDrinkHealingPotion.mSucDelgate();
                    break;
                case 103:
                    BtnGetAngelBlessing.mSucDelgate();
                    // The buff is added only after the blessing button's success delegate has run.
                    TileBuff.Get().AddBuff("Angel");
                    break;
                default:
                    break;
            }
        }
        else if (retCode == 1)
        {
            switch (funcId)
            {
                case 101:
                    break;
                case 102:
                    break;
                case 103:
                    break;
                default:
                    break;
            }
        }
        else if (retCode == 2)
        {
            switch (funcId)
            {
                case 101:
                    BtnRollMagicDice.mChargeDelgate();
                    break;
                case 102:
                    BtnDrinkHealingPotion.mChargeDelgate();
                    break;
                case 103:
                    BtnGetAngelBlessing.mChargeDelgate();
                    break;
                default:
                    break;
            }
        }


    }

    /// <summary>
    /// 离开地图消息
    /// </summary>
    /// <returns></returns>
    public bool sendLeavelMapMsg()
    {
        LeavelMapMsg tempMsg = new LeavelMapMsg();
        return tempMsg.Send();
    }
    /// <summary>
    /// 接收离开地图的消息
    /// </summary>
    /// <param name="strData"></param>
    public void recvLeavelMapMsg(string strData)
    {
        // Tile buffs are cleared whatever the reply contains.
        TileBuff.Get().ClearBuff();
        UnityEngine.Debug.Log(strData);
    }

}
