/*
 * Holds a player's arena team of up to three role cards along with name, level, rank and VIP
 * fields. CheckFate collects every Role-type fate listed by the fielded cards. It finds the fates
 * whose listed roles are all fielded and adds each one's percentage bonus to the "Other" stats of
 * the cards that list it. Both working lists are emptied at the end of each call.
 */
using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// 战斗对象
/// </summary>
public class ArenaTeam
{
    public bool VIP;        // 判断玩家是否VIP
    public int VIPLv;       // 判断玩家VIP等级
    public string TeamName = string.Empty; // 玩家名称
    public int TeamLevel = 1; // 玩家等级    
    public string TeamGrid;        // 队伍R_ID
    public string TeamGid;        // 队伍ID
    public string TeamRid; 
    public int int_Ranking; // 玩家排名

    /// <summary>
    /// Three slots; a null entry is an empty slot and is skipped by every loop here.
    /// </summary>
    public RoleCard[] RoleTeam = new RoleCard[3];   // 上阵武将

    // 为计算缘分的变量
    ArrayList AList_Fate = new ArrayList();         // 缘分集合
    /// <summary>
    /// Filled during CheckFate and cleared at its end; entry i pairs with FateIds[i], which names
    /// the fate it came from.
    /// </summary>
    public ArrayList FatePowerS = new ArrayList();  // 缘分属性

    // 全队回满血量
    public void TeamFullHP()
    {
        foreach (RoleCard RC in RoleTeam)
        {
            if (RC != null)
            {
                RC.FullHP();
            }
        }
    }

    //检测上阵武将缘分是否生效
    public void CheckFate()
    {
        // Parallel to FatePowerS; both get one entry for each active fate, in the same order.
        ArrayList FateIds = new ArrayList();

        foreach (RoleCard RC in RoleTeam)
        {
            if (RC != null)
            {
                foreach (object obj in RC.AList_Fate)
                {
                    string s = obj as string;
                    if (s != null && s != string.Empty && s != "0")
                    {
                        // Only fates whose table Type is Role are gathered, and a fate listed by
                        // several cards is kept once.
                        ENUM_FateType FateType1 = (ENUM_FateType)Convert.ToInt32(StaticTableData.Get_FateData_ForKey(s).Get_StrValue_ForKey("Type"));
                        if (FateType1 == ENUM_FateType.Role && !AList_Fate.Contains(s))
                        {
                            AList_Fate.Add(s);
                        }
                    }
                }
            }
        }

        foreach (object obj in AList_Fate)
        {
            string s = obj as string;
            if (s != null && s != string.Empty && s != "0")
            {
                TableData Fate_TD = StaticTableData.Get_FateData_ForKey(s);
                // A fate is active only when every listed role id is fielded; empty or "0" entries
                // are skipped and not required.
                string[] RIDS = Fate_TD.Get_StrValue_ForKey("RoleID").Split(',');

                int Num = 0;
                int Need = 0;
                foreach (string rid in RIDS)
                {
                    if (rid != null && rid != string.Empty && rid != "0")
                    {
                        Need++;
                        foreach (RoleCard RC in RoleTeam)
                        {

                            if (RC != null && rid.Equals(RC.Get_string_ID()))
                            {
                                Num++;
                            }
                        }
                    }
                }

                // Need > 0 keeps a fate with no usable role ids from counting as active; e.g.
                // RoleID "101,102,0" needs two cards and activates only when both are fielded.
                if (Need > 0 && Num == Need)
                {
                    EquipSuitPower ESP = new EquipSuitPower();
                    ESP.e_PowerType = (ENUM_SuitPower)Convert.ToInt32(Fate_TD.Get_StrValue_ForKey("FateType"));
                    ESP.Value = Convert.ToInt32(Fate_TD.Get_StrValue_ForKey("FateValue"));
                    FatePowerS.Add(ESP);
                    FateIds.Add(s);
                }
            }
        }

        for (int i = 0; i < FatePowerS.Count; i++)
        {

            if (FatePowerS[i] != null)
            {
                EquipSuitPower ESP = (EquipSuitPower)FatePowerS[i];
                foreach (RoleCard RC in RoleTeam)
                {
                    if (RC != null)
                    {
                        // The break after the first match gives each card at most one bonus per
                        // fate, and only cards that list the fate themselves receive it.
                        for (int k = 0; k < RC.AList_Fate.Count; k++)
                        {
                            if (RC.AList_Fate[k].ToString() == FateIds[i].ToString())
                            {
                                switch (ESP.e_PowerType)
                                {
                                    case ENUM_SuitPower.HP:
                                        // Adds a rounded percentage of the base stat to the extra
                                        // stat; e.g. MaxHp 1000 with Value 15 adds 150. Each call
                                        // adds again, because the current extra value is read and
                                        // increased.
                                        RC.Set_int_OtherMaxHp(RC.Get_int_OtherMaxHp() + Mathf.RoundToInt((RC.Get_int_MaxHp() * ESP.Value / 100.0f)));
                                        break;
                                    case ENUM_SuitPower.Atk:
                                        RC.Set_int_OtherAtk(RC.Get_int_OtherAtk() + Mathf.RoundToInt((RC.Get_int_Atk() * ESP.Value / 100.0f)));
                                        break;
                                    case ENUM_SuitPower.Def:
                                        RC.Set_int_OtherDef(RC.Get_int_OtherDef() + Mathf.RoundToInt((RC.Get_int_Def() * ESP.Value / 100.0f)));
                                        break;
                                    case ENUM_SuitPower.Speed:
                                        RC.Set_int_OtherSpeed(RC.Get_int_OtherSpeed() + Mathf.RoundToInt((RC.Get_int_Speed() * ESP.Value / 100.0f)));
                                        break;
                                    case ENUM_SuitPower.ExpAdd:
                                        // ExpAdd fates are counted as active but change no stat
                                        // here.
                                        break;
                                }

                                break;
                            }
                        }
                    }
                }
            }
        }

        Debug.Log("role fate count is " + AList_Fate.Count);

        AList_Fate.Clear();
        FatePowerS.Clear();
    }
}
