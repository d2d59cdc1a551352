/*
 * Runs the snatch flow through one lazily created instance. Reg registers the list, start and end
 * messages in m_MsgFac, and SendSnatchList asks for candidates for the selected skill fragment. A
 * list reply fills three grab-panel rows. A start reply either offers to buy energy or rebuilds
 * the opponent slots in GameData and starts grabbing. An end reply shows a tip on code 0 and
 * stores its code in snatchCodeID.
 */
using UnityEngine;
using System;
using System.Text.RegularExpressions;
using System.Collections;

public class SnatchLogic
{
    public int snatchCodeID;
    public SnatchLogic()
    {
    }

    static SnatchLogic instance;//单例对象

    /// <summary>
    /// 获取单例对象
    /// </summary>
    /// <returns></returns>
    public static SnatchLogic Get()
    {
        if (instance == null)
        {
            instance = new SnatchLogic();
        }
        return instance;
    }

    /// <summary>
    /// Registers one prototype per message type, keyed by its m_ID as a string.
    /// </summary>
    public void Reg()
    {
        MsgSnatchList msgSnatchList = new MsgSnatchList();
        MyNetMsg.Get().m_MsgFac.Add(msgSnatchList.m_ID.ToString(), msgSnatchList);

        MsgSnatchStart msgSnatchStart = new MsgSnatchStart();
        MyNetMsg.Get().m_MsgFac.Add(msgSnatchStart.m_ID.ToString(), msgSnatchStart);


        MsgSnatchEnd msgSnatchEnd = new MsgSnatchEnd();
        MyNetMsg.Get().m_MsgFac.Add(msgSnatchEnd.m_ID.ToString(), msgSnatchEnd);
    }
    /// <summary>
    /// 发送协议-请求幸运星列表
    /// </summary>
    public static void SendSnatchList()
    {
        MsgSnatchList msgSnatchList = new MsgSnatchList();

        //格式化请求数据

        string id =SkillResearch.GetInstance().GetSkillFormula(ActorUIManager.mCurSelectSkillIndex).GetSkill().Id;
        // The skill and the fragment both come from the skill formula at mCurSelectSkillIndex. The
        // fragment index is the static MsgSnatchList.index, so it must be set before this call.
        string starId = SkillResearch.GetInstance().GetSkillFormula(ActorUIManager.mCurSelectSkillIndex).GetFragment(MsgSnatchList.index).Id;
        msgSnatchList.SetTarget(id,starId);
        msgSnatchList.Send();
    }
    /// <summary>
    /// 发送协议-增加角色体力
    /// </summary>
    public void IncreaseEnergy()
    {
        // Used as the confirm callback of the code 1 tip in RecvSnatchStart.
        RoleEnergyIncreaseMsg mgRoleEnergyIncrease = new RoleEnergyIncreaseMsg();
        mgRoleEnergyIncrease.SetType("2");
        mgRoleEnergyIncrease.Send();
    }
    /// <summary>
    /// 接收结果协议-开始幸运星
    /// </summary>
    /// <param name="strData"></param>
    public void RecvSnatchStart(string strData)
    {
        int code = JsonForIOS.GetInt32(strData, "code");

        // On code 1, the tip combines table strings with the diamond, energy, vip and energy-limit
        // values from the reply. It offers IncreaseEnergy on confirm, then returns so grabbing
        // never starts.
        if (code == 1)
        {
            string text = StaticTableData.GetTips("113017")  //消息1 - 体力不足！
                + "\n"
                + StaticTableData.GetTips("113021")                     //消息2 - 您现在拥有钻石
                + JsonForIOS.GetInt32(strData, "diamond")
                + StaticTableData.GetTips("113022")                     //消息3 - 体力
                + JsonForIOS.GetInt32(strData, "energy")
                + StaticTableData.GetTips("113023")                     //消息4 - 休息后,每隔10分钟可以恢复1点体力!
                + "\n"
                + StaticTableData.GetTips("113024")                     //消息5 - VIP
                + StaticTableData.GetTips("118004")                     //消息6 - 等级
                + JsonForIOS.GetInt32(strData, "vip")
                + ","
                + StaticTableData.GetTips("113025")                     //消息7 - 体力上限增加至
                + "(" + JsonForIOS.GetInt32(strData, "energy_count") + "/" + JsonForIOS.GetInt32(strData, "energy_count_max") + ")";

            TipsManager.openTip(text, string.Empty, IncreaseEnergy, null);
            return;
        }
        else
        {
            // Any other code rebuilds the opponent team. The count and the three slots are reset
            // first, so slots that are missing from the reply or have tid "0" stay empty.
            GameData.f_teamCountR = 0;
            GameData.f_teamM[0] = null;
            GameData.f_teamM[1] = null;
            GameData.f_teamM[2] = null;

            // The role list is cut out by hand: the text between the first '[' and the first ']'
            // is split on "},", and each piece gets its brace back. For [{"tid":"5"},{"tid":"0"}],
            // piece 0 is {"tid":"5"}. This only works if no role object contains a ']'.
            int headPos = strData.IndexOf('[');
            int tailPos = strData.IndexOf(']');

            string data = strData.Substring(headPos + 1, tailPos - headPos - 1);
            Regex regex = new Regex("\\},");

            string[] roleStrs = regex.Split(data);
            // Piece i fills slot i, so the reply must not list more roles than f_teamM has slots.
            for (int i = 0; i < roleStrs.Length; i++)
            {
                roleStrs[i] += "}";

                string tid = JsonForIOS.GetValue(roleStrs[i], "tid");
                if (tid == "0")
                {
                    GameData.f_teamM[i] = null;
                    continue;
                }

                RoleData data1 = new RoleData();


                data1.fid = JsonForIOS.GetInt32(roleStrs[i], "fid");


                data1.Grid = JsonForIOS.GetValue(roleStrs[i], "grid");

                data1.ID = JsonForIOS.GetValue(roleStrs[i], "tid");

                data1.Level = JsonForIOS.GetInt32(roleStrs[i], "hero_level");


                // The five equip key arrays and the four skill key arrays are indexed by j, up to
                // the lengths of EquipS_EquipList and SkillS, which must not exceed them.
                string[] equipIDS = new string[] { "weapon_uid", "cuirass_uid", "armet_uid", "glove_uid", "ornament_uid" };
                string[] equipKeys = new string[] { "weapon_tid", "cuirass_tid", "armet_tid", "glove_tid", "ornament_tid" };
                string[] equipLevels = new string[] { "weapon_lv", "cuirass_lv", "armet_lv", "glove_lv", "ornament_lv" };
                for (int j = 0; j < data1.EquipS_EquipList.Length; j++)
                {
                    // An equip uid of "0" marks an empty slot and leaves that entry unset.
                    if (JsonForIOS.GetValue(roleStrs[i], equipIDS[j]) == "0")
                    {
                        continue;
                    }

                    EquipData equipData = new EquipData();
                    equipData.string_Grid = JsonForIOS.GetValue(roleStrs[i], equipIDS[j]);
                    equipData.EquipID = JsonForIOS.GetValue(roleStrs[i], equipKeys[j]);

                    equipData.int_Level = JsonForIOS.GetInt32(roleStrs[i], equipLevels[j]);
                    equipData.fid = JsonForIOS.GetInt32(roleStrs[i], "fid");
                    data1.EquipS_EquipList[j] = equipData;
                }


                string[] skillIDS = new string[] { "skill1_uid", "skill2_uid", "skill3_uid", "skill4_uid" };
                string[] skillKeys = new string[] { "skill1_tid", "skill2_tid", "skill3_tid", "skill4_tid" };
                string[] skillLevels = new string[] { "skill1_lv", "skill2_lv", "skill3_lv", "skill4_lv" };
                for (int j = 0; j < data1.SkillS.Length; j++)
                {
                    string skillID = JsonForIOS.GetValue(roleStrs[i], skillIDS[j]);
                    string skillKey = JsonForIOS.GetValue(roleStrs[i], skillKeys[j]);
                    // Convert.ToInt32 returns 0 for a null string and throws on text that is not a
                    // number.
                    int skillLevel = Convert.ToInt32(JsonForIOS.GetValue(roleStrs[i], skillLevels[j]));
                    // Only the skill tid is checked here; TeamSeatMsg checks the uid as well.
                    if (skillKey != "0")
                        data1.SkillS[j] = new Skill(skillID, skillKey, skillLevel);
                }
                RoleCard card = RoleCard.CreatRoleCardWithPlayerData(data1);
                // Opponent cards start at full HP.
                card.FullHP();
                GameData.f_teamM[i] = card;

                // Counts only the filled slots.
                GameData.f_teamCountR++;
            }
        }

        // Reached only for codes other than 1.
        GameManager.StartGrabbing();
        ActorUIManager.CloseGrabPanel();
    }
    /// <summary>
    /// 接收结果协议-结束幸运星
    /// </summary>
    /// <param name="data"></param>
    public void RecvSnatchEnd(string data)
    {
        // The code text is converted to a number; the tip appears only for code 0, but the tip
        // camera is hidden for every code.
        snatchCodeID = Convert.ToInt32(JsonForIOS.GetValue(data, "code"));
        if (snatchCodeID == 0)
        {
            TipsManager.openMidTip(StaticTableData.GetTips(113008.ToString()), StaticTableData.GetTips(113009.ToString()), null);
        }
        GameManager.tipCamera.active = false;
    }
    /// <summary>
    /// 接收结果协议-幸运星列表
    /// </summary>
    /// <param name="data"></param>
    public void RecvSnatchList(string data)
    {
        // The energy labels are filled from HeroTeam before panel 3 opens.
        ActorUIManager.lGrabEnergyCurrent.text = HeroTeam.Get().TeamEnergy.ToString();
        ActorUIManager.lGrabEnergyMax.text = HeroTeam.Get().TeamEnergyMax.ToString();
        ActorUIManager.openPanelByIndex(3);

        // Rows 0 to 2 take the reply arrays r1, r2 and r3 in that order.
        for (int i = 0; i < 3; i++)
        {
            ArrayList horsePairs = JsonForIOS.GetArray(data, "r" + (i + 1));
            ActorUIManager.UpdateGrabPanel(horsePairs, i);
        }
    }
}
