/*
 * Handles the engage store and engaged-actor messages through one shared instance. regMsg
 * registers prototypes of eight message types in MyNetMsg's m_MsgFac, keyed by id. Each send
 * method builds a fresh message and returns Send's result, and the recv methods parse replies with
 * JsonForIOS into EngageData and refresh EngageUIManager. A store list reply also sends a
 * flash-time request, and a code 3 hire reply lets the player confirm a resend with result "2".
 */
using UnityEngine;
using LitJson;
using System.Collections;
using System;
using System.Text.RegularExpressions;

public class EngageMsgLogic
{
    private static EngageMsgLogic _instance;

    //是否请求缘分商店数据成功
    public static bool _isLoadStoreFinish = false;

    //可任命的武将数量
    public int EngageAppointNum = 0;

    //宝石不足时缘分商店返回值为3的确定进行2次许可
    int Dcount;

    public EngageMsgLogic()
    {
    }

    /// <summary>
    /// Creates the instance on the first call and returns that same one afterwards, so its fields
    /// are shared by every caller.
    /// </summary>
    public static EngageMsgLogic Get()
    {
        if (_instance == null)
        {
            _instance = new EngageMsgLogic();
        }
        return _instance;
    }
    //把Json的string数组化
    public string[] getArrayFromJson(string strData, int front, int end)
    {
        // Splits the raw text on every "}" and rebuilds the first "count" pieces as object
        // strings. Piece 0 loses its first front characters, or its first end characters when
        // count is 10 or more; later pieces drop a leading comma, and each gets its "}" back.
        // Pieces past count are returned as split, without the brace.
        string[] strList = strData.Split('}');
        int iC = Convert.ToInt32(JsonForIOS.GetValue(strData, "count"));
        for (int i = 0; i < iC; i++)
        {
            if (i == 0)
            {
                if (iC < 10)
                {
                    strList[0] = strList[0].ToString().Substring(front) + "}";
                }
                else
                {
                    strList[0] = strList[0].ToString().Substring(end) + "}";
                }
            }
            else if (strList[i].ToString().StartsWith(","))
            {
                strList[i] = strList[i].ToString().Substring(1) + "}";
            }
            else
            {
                strList[i] = strList[i].ToString() + "}";
            }
        }
        return strList;
    }
    /// <summary>
    /// Adds one prototype of each message type, keyed by its m_ID as a string, e.g. "27" for
    /// EngageStoreMsg and "30" for EngagePackageMsg.
    /// </summary>
    public void regMsg()
    {
        EngageStoreMsg msg1 = new EngageStoreMsg();
        MyNetMsg.Get().m_MsgFac.Add(msg1.m_ID.ToString(), msg1);

        EngageHrieMsg msg2 = new EngageHrieMsg();
        MyNetMsg.Get().m_MsgFac.Add(msg2.m_ID.ToString(), msg2);

        EngageFireMsg msg3 = new EngageFireMsg();
        MyNetMsg.Get().m_MsgFac.Add(msg3.m_ID.ToString(), msg3);

        EngagePackageMsg msg4 = new EngagePackageMsg();
        MyNetMsg.Get().m_MsgFac.Add(msg4.m_ID.ToString(), msg4);

        EngageJoinTeamMsg msg5 = new EngageJoinTeamMsg();
        MyNetMsg.Get().m_MsgFac.Add(msg5.m_ID.ToString(), msg5);

        EngageLeaveTeamMsg msg6 = new EngageLeaveTeamMsg();
        MyNetMsg.Get().m_MsgFac.Add(msg6.m_ID.ToString(), msg6);

        EngageFlashTimeMsg msg7 = new EngageFlashTimeMsg();
        MyNetMsg.Get().m_MsgFac.Add(msg7.m_ID.ToString(), msg7);

        EngageFlashCardMsg msg8 = new EngageFlashCardMsg();
        MyNetMsg.Get().m_MsgFac.Add(msg8.m_ID.ToString(), msg8);
    }


    public bool sendEngageStoreListMsg()
    {
        EngageStoreMsg msg = new EngageStoreMsg();
        return msg.Send();
    }

    public void recvEngageStoreListMsg(string strData)
    {
        //剩余刷新的次数
        Debug.Log(strData);
        int iC = Convert.ToInt32(JsonForIOS.GetValue(strData, "count"));
        // Clearing first means this reply fully replaces any earlier store entries rather than
        // adding to them.
        EngageData.getInstance().clearStorePool();

        //这句主要是把一些主要内容，从另外一堆内容中分隔出来。
        //例如:Id初始坐标计数时间{刷新次数}
        //{[0]:{ tid"："1000","price"："2000"},["is_hire":1],{tid"："1000","price"："2000","is_hire":1},{tid"："1000","price"："2000","is_hire":1},{tid"："1000","price"："2000","is_hire":1},{tid"："1000","price"："2000"}],count"：5,{refresh_count":91}}
        int first = strData.IndexOf('[');
        // Only the text between the first "[" and the first "]" is parsed, so the store list must
        // be the first bracketed array in the message and its entries must hold no nested arrays.
        int end = strData.IndexOf(']');
        string newStr = strData.Substring(first + 1, end - first - 1);

        //主要是把一些不必要的内容给切开
        //例如：["{tid:1000pice:2000","is_hire":1}", "{tid:1000price:2000,"is_hire":1}","{tid:1000price:2000,"is_hire":1}","{tid:1000price:2000,"is_hire":1}","{tid:1000price:2000}"]
        Regex re = new Regex("},");
        // Splitting on "}," strips the closing brace from every entry but the last; the loop below
        // appends "}" to every piece, the last included.
        string[] strArr = re.Split(newStr);
        string[] strList = re.Split(newStr);


        for (int i = 0; i < strList.Length; i++)
        {
            strList[i] = strList[i] + "}";
            EngageActor CurrActor = new EngageActor();

            //武将基础Id
            CurrActor._tId = JsonForIOS.GetValue(strList[i], "tid");
            //宝石价格
            CurrActor._price = JsonForIOS.GetInt32(strList[i], "price");
            //是否确任
            if (JsonForIOS.GetInt32(strList[i], "is_hire") == 1)
            {
                CurrActor._isEngaged = true;
            }
            else
            {
                CurrActor._isEngaged = false;
            }
            // Genius, description, name, picture and image ids all come from the static role table
            // row keyed by the same tid.
            CurrActor._genius1 = StaticTableData.Get_RoleData_ForKey(JsonForIOS.GetValue(strList[i], "tid")).Get_StrValue_ForKey("Genius");
            CurrActor._Info = StaticTableData.Get_RoleData_ForKey(JsonForIOS.GetValue(strList[i], "tid")).Get_StrValue_ForKey("Description");
            CurrActor._name = StaticTableData.Get_RoleData_ForKey(JsonForIOS.GetValue(strList[i], "tid")).Get_StrValue_ForKey("Name");
            CurrActor._Hid = StaticTableData.Get_RoleData_ForKey(JsonForIOS.GetValue(strList[i], "tid")).Get_StrValue_ForKey("PicID");
            CurrActor._headId = StaticTableData.Get_RoleData_ForKey(JsonForIOS.GetValue(strList[i], "tid")).Get_StrValue_ForKey("ImageID");
            EngageData.getInstance().updateEngageStorePool(JsonForIOS.GetValue(strList[i], "tid"), CurrActor);
        }
        //添加完成后显示数组里内容

        Debug.Log("EngageData.getInstance()._storeList.count is " + EngageData._storeList.Count);
        // The UI is refreshed only after the loop, so the store screen is drawn from the complete
        // pool.
        EngageUIManager.initEngageUIObj();
        EngageUIManager.updateEngageStorePool();


        EngageData.FreeRefresh_count = JsonForIOS.GetInt32(strData, "refresh_count");
        EngageUIManager.updateCardNum(EngageData.FreeRefresh_count.ToString());
        // Every store load chains a flash-time request; its reply sets EngageData's current time
        // in recvEngageFlashTimeMsg.
        Get().sendEngageFlashTimeMsg();
        
        // The load flag turns true only here, after the pool, the counter and the timer request
        // are done.
        _isLoadStoreFinish = true;

        ((GameObject)EngageUIManager._buttonManager[0]).collider.enabled = true;

        // The first button's collider is re-enabled and the EngageArmy screen opened last, once
        // all store state is set.
        GameManager.OpenUI(UiType.EngageArmy);
    }

    /// <summary>
    /// aResult goes into the message's result field before sending; resureAgain passes "2" as the
    /// second confirmation after a code 3 reply.
    /// </summary>
    public bool sendEngageHireMsg(string aResult)
    {
        EngageHrieMsg msg = new EngageHrieMsg();
        msg.result = aResult;
        return msg.Send();
    }

    public void recvEngageHireMsg(string strData)
    {
        Debug.Log(strData);
        // Each code is checked separately and at most one matches. Code 0 calls
        // EngageUIManager.updatePos, codes 1 and 2 show fixed tips, code 3 asks for confirmation
        // and code 5 offers the gem store; any other code does nothing.
        int i = Convert.ToInt32(JsonForIOS.GetValue(strData, "code"));
        if (i == 0)
        {
            EngageUIManager.updatePos();
            Debug.Log("成功");
        }
        if (i == 1)
        {
            TipsManager.openTip(StaticTableData.GetTips(110008.ToString()), string.Empty, null, null);
        }

        if (i == 2)
        {
            TipsManager.openTip(StaticTableData.GetTips(110004.ToString()), string.Empty, null, null);
        }

        if (i == 3)
        {
            int iP = JsonForIOS.GetInt32(strData, "num");
            Dcount = JsonForIOS.GetInt32(strData, "dcount");
            // Dcount keeps this reply's "dcount" and is used only for this text. For num 50 and
            // dcount 2, the tip reads tip110024 + "50" + tip110025 + "2" + tip110026; confirming
            // calls resureAgain.
            TipsManager.openTip(StaticTableData.GetTips("110024") + iP + StaticTableData.GetTips("110025") + Dcount + StaticTableData.GetTips("110026"), string.Empty, resureAgain, null);
            Debug.Log("钻石不够");
        }
        if (i == 5)
        {
            TipsManager.openTip(StaticTableData.GetTips(110011.ToString()), string.Empty, resureStoreGold, null);
        }
    }

    public bool sendEngageFireMsg()
    {
        EngageFireMsg msg = new EngageFireMsg();
        return msg.Send();
    }
    public void recvEngageFireMsg(string strData)
    {
        Debug.Log(strData);
        int i = Convert.ToInt32(JsonForIOS.GetValue(strData, "code"));
        if (i == 0)
        {
            Debug.Log("成功");
            // The actor removed is whichever key mSelectEngageIndex points at when the reply
            // arrives, so the selection must not change between sending and receiving; non-zero
            // codes leave the pool untouched.
            EngageData.getInstance().unEngageOneActor(ActorUIManager.mEngageKeys[ActorUIManager.mSelectEngageIndex]);
            ActorUIManager.initEngageTabListData();
        }
    }


    public bool sendEngagePackageMsg()
    {
        EngagePackageMsg msg = new EngagePackageMsg();
        return msg.Send();
    }

    public void recvEngagePackageMsg(string strData)
    {
        Debug.Log(strData);
        int iC = Convert.ToInt32(JsonForIOS.GetValue(strData, "count"));

        // The loop below rebuilds the first count pieces the same way getArrayFromJson does with
        // front 32 and end 33.
        string[] strList = strData.Split('}');

        for (int i = 0; i < iC; i++)
        {
            if (i == 0)
            {
                if (iC < 10)
                {
                    strList[0] = strList[0].ToString().Substring(32) + "}";
                }
                else
                {
                    strList[0] = strList[0].ToString().Substring(33) + "}";
                }
            }
            else if (strList[i].ToString().StartsWith(","))
            {
                strList[i] = strList[i].ToString().Substring(1) + "}";
            }
            else
            {
                strList[i] = strList[i].ToString() + "}";
            }
        }
        ArrayList dataList = JsonForIOS.GetArray(strData, "base_data");

        //解析武将基础数据
        int iCount = dataList.Count;

        // The engage pool is cleared before refilling, so entries missing from this reply
        // disappear.
        EngageData.getInstance().clearEngagePool();

        // One array is refilled for each entry and passed to updateEngagePool; only indexes 2, 4,
        // 5 and 7 to 15 are set, and the rest stay null.
        string[] tempList = new string[18];

        for (int i = 0; i < iC; i++)
        {
            tempList[2] = JsonForIOS.GetValue(strList[i], "rank");
            tempList[4] = JsonForIOS.GetValue(strList[i], "price");	//武将价格
            tempList[5] = JsonForIOS.GetValue(strList[i], "fid");	//基础形象来源武将fid编号
            tempList[7] = JsonForIOS.GetValue(strList[i], "hero_level");	//武将等级
            tempList[8] = JsonForIOS.GetValue(strList[i], "exp_hero");	//武将当前经验
            tempList[9] = JsonForIOS.GetValue(strList[i], "exp_max");	//武将升级最大经验值
            tempList[10] = JsonForIOS.GetValue(strList[i], "tid");	//武将基础数据编号
            int iL = JsonForIOS.GetInt32(strList[i], "hero_level");
            TableData tD = StaticTableData.Get_RoleData_ForKey(tempList[10]);
            // Each stat is base + (level - 1) * Add / 100, rounded. HP 500, HPAdd 230 and level 4
            // give 500 + 3 * 2.3 = 506.9, stored as "507"; at level 1 the base is used as is.
            float fP = Convert.ToInt32(tD.Get_StrValue_ForKey("HPAdd")) / 100f;
            tempList[11] = (Mathf.RoundToInt((Convert.ToInt32(tD.Get_StrValue_ForKey("HP")) + (iL - 1) * fP))).ToString(); //生命
            float fK = Convert.ToInt32(tD.Get_StrValue_ForKey("AtkAdd")) / 100f;
            tempList[12] = (Mathf.RoundToInt((Convert.ToInt32(tD.Get_StrValue_ForKey("Atk")) + (iL - 1) * fK))).ToString(); //攻击		
            float fF = Convert.ToInt32(tD.Get_StrValue_ForKey("DefAdd")) / 100f;
            tempList[13] = (Mathf.RoundToInt((Convert.ToInt32(tD.Get_StrValue_ForKey("Def")) + (iL - 1) * fF))).ToString(); //防御
            float fJ = Convert.ToInt32(tD.Get_StrValue_ForKey("SpeedAdd")) / 100f;
            tempList[14] = (Mathf.RoundToInt((Convert.ToInt32(tD.Get_StrValue_ForKey("Speed")) + (iL - 1) * fJ))).ToString(); //速度
            float fC = Convert.ToInt32(tD.Get_StrValue_ForKey("ValueAdd")) / 100f;
            tempList[15] = (Mathf.RoundToInt((Convert.ToInt32(tD.Get_StrValue_ForKey("Value")) + (iL - 1) * fC))).ToString(); //残血
            EngageData.getInstance().updateEngagePool(tempList);
        }
        EngageUIManager.updateEngageStorePool();
    }

    public bool sendEngageJoinTeamMsg()
    {
        EngageJoinTeamMsg msg = new EngageJoinTeamMsg();
        return msg.Send();
    }

    public void recvEngageJoinTeamMsg(string strData)
    {
        Debug.Log(strData);
    }


    public bool sendEngageLeaveTeamMsg()
    {
        EngageLeaveTeamMsg msg = new EngageLeaveTeamMsg();
        return msg.Send();
    }

    public void recvEngageLeavelTeamMsg(string strData)
    {
        Debug.Log(strData);
    }

    public bool sendEngageFlashTimeMsg()
    {
        EngageFlashTimeMsg msg = new EngageFlashTimeMsg();
        return msg.Send();
    }

    public void recvEngageFlashTimeMsg(string strData)
    {
        Debug.Log(strData);
        int iTime = Convert.ToInt32(JsonForIOS.GetValue(strData, "data"));
        EngageData.getInstance().setTimeCurTime(iTime);
    }

    public bool sendEngageFlashCardMsg()
    {
        EngageFlashCardMsg msg = new EngageFlashCardMsg();
        return msg.Send();
    }

    public void recvEngageFlashCardMsg(string strData)
    {
        Debug.Log(strData);
        int iCode = Convert.ToInt32(JsonForIOS.GetValue(strData, "code"));
        // Code 0 with a nonzero count hides the hero details and starts the appoint effect, and
        // code 1 offers the gem store. Any other code shows tip 104086 through
        // GEquipDraw.ChangeState.
        if (iCode == 0)
        {
            int i = JsonForIOS.GetInt32(strData, "count");
            // GameObject.Find only finds active objects, so the UI Engage camera must be active
            // here, and its grid must hold children HeroItem0 to HeroItem3.
            if (i != 0)
            {
                //需要更新UI的HeroItem
                GameObject goU = GameObject.Find("UI Engage/Camera");
                GameObject goHeroItem;
                //锁定UI上的显示效果
                for (int j = 0; j < 4; j++)
                {
                    // Each found part is both hidden and stored in EngageUIManager's arrays at
                    // slots 0 to 3, where it stays after this call.
                    goHeroItem = goU.transform.FindChild("Anchor/Panel/Clipped0/UIGrid/HeroItem" + j).gameObject;

                    EngageUIManager.objActorSprite[j] = goHeroItem.transform.FindChild("HeroInfo/ActorSprite").gameObject;
                    EngageUIManager.objActorSprite[j].active = false;

                    EngageUIManager.objInfo_v[j] = goHeroItem.transform.FindChild("HeroInfo/Info_v").gameObject;
                    EngageUIManager.objInfo_v[j].active = false;

                    EngageUIManager.objName_v[j] = goHeroItem.transform.FindChild("HeroInfo/Name_v").gameObject;
                    EngageUIManager.objName_v[j].active = false;

                    EngageUIManager.objNeed_v[j] = goHeroItem.transform.FindChild("HeroInfo/Need_v").gameObject;
                    EngageUIManager.objNeed_v[j].active = false;

                    EngageUIManager.objSkill_v[j] = goHeroItem.transform.FindChild("HeroInfo/Skill_v").gameObject;
                    EngageUIManager.objSkill_v[j].active = false;

                    EngageUIManager.objRoleOrnament[j] = goHeroItem.transform.FindChild("HeroInfo/ornament").gameObject;
                    EngageUIManager.objRoleOrnament[j].active = false;
                }
                EngageAppointNum = i;
                // The effect counter restarts at 0 for each new appoint; the effect object and its
                // particle play only if objEngageAppointEff has been set.
                EngageUIManager.PlayEngageEffCount = 0;
                if (EngageAppointNum != 0)
                {
                    EngageUIManager.isPlayEngageAppointEff = true;
                    if (EngageUIManager.objEngageAppointEff!=null)
                    {
                        EngageUIManager.objEngageAppointEff.SetActiveRecursively(true);
                        EngageUIManager.objEngageAppointParticle.GetComponent<ParticleSystem>().Play();
                    }
                }
            }
        }
        else if (iCode == 1)
        {
            TipsManager.openTip(StaticTableData.GetTips(110011.ToString()), string.Empty, resureStoreGold, null);
        }
        else
        {
            GEquipDraw.ChangeState(StaticTableData.GetTips(104086).ToString());
        }
    }

    //第二次提醒
    public void resureAgain()
    {
        // Passed as the confirm callback of the code 3 hire tip; it resends the hire request with
        // result "2".
        EngageMsgLogic.Get().sendEngageHireMsg("2");
    }
    //储蓄宝石
    public void resureStoreGold()
    {
        ((GameObject)EngageUIManager._cameraManager[0]).active = false;
        // The first engage camera has just been hidden; the current UI then closes before the
        // store opens with argument -1.
        GameManager.CloseNowUI();
        StoreManager.getInstance().openStore(-1);
    }
}
