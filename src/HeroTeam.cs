/*
 * Holds the player's team: identity, level and energy counters, up to three fielded heroes and an
 * HP ratio for each slot, shared through a single instance that Get creates on first use. RoleCard
 * reads and writes HPprecent at its int_fid − 1 to keep HP proportional when equipment changes its
 * maximum. CheckFate applies stat bonuses for role fate entries whose listed heroes are all
 * fielded. It uses AList_Fate and FatePowerS as scratch lists and empties both before returning.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

//战队数据 
public class HeroTeam
{
    public string TeamName = "batman";      //战队名字
    public int TeamLevel = 1;               //战队等级    
    public int TeamExp = 0;                 //战队经验

    public int TeamLVExp = 0;               //战队当前级别的     
    public int TeamAbility = 0;             //战队能力值 
    public int TeamAbilityMax;              //战队上限能力值
    public int TeamEnergy = 0;              //战队体力值
    public int TeamEnergyMax;               //战队体力值上限
    public int rank = 0;                    //战队 排名
    public string Team_Grid;                //战队唯一ID
    public string Team_Gid;                 //对战平台 账号id
    public string Team_Rid;                 //对战平台 角色id

    /// <summary>
    /// Slots may be null, and every loop here skips empty slots.
    /// </summary>
    public RoleCard[] RoleTeam = new RoleCard[3];   //英雄     
    /// <summary>
    /// Ratios start at full HP (1.0). The index is a hero's int_fid − 1, so fid values must be 1 to
    /// 3.
    /// </summary>
    public float[] HPprecent = new float[3] { 1, 1, 1 }; //英雄hp百分比 记录

    private static HeroTeam instance = null;    //

    private ArrayList AList_Fate = new ArrayList();     //英雄关联属性ID  List
    public ArrayList FatePowerS = new ArrayList();      //英雄关联属性   List

    public HeroTeam()
    {        
    }

    //增加战队经验
    public void AddExp(int aExp)
    {
        // Only accumulates the value; no level or TeamLVExp update happens here.
        TeamExp += aExp;      
    }

    //恢复战队英雄满血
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

    //生成实例对象
    public static HeroTeam Get()
    {
        // The first call creates the instance and later calls return the same one. The public
        // constructor can still make separate teams.
        if (instance == null)
        {
            instance = new HeroTeam();
        }

        return instance;
    }

    //查询英雄关联套装属性
    public void CheckFate()
    {
        foreach (RoleCard RC in RoleTeam)
        {
            if (RC != null)
            {
                foreach (object fate in RC.AList_Fate)
                {
                    string FateID = fate as string;
                    if (FateID != null && FateID != string.Empty && FateID != "0")
                    {
                        // Each fate ID is looked up to read its Type, and only Role fates are
                        // gathered. Contains keeps one entry per ID even when several heroes list
                        // it.
                        ENUM_FateType FType = (ENUM_FateType)System.Convert.ToInt32(StaticTableData.Get_FateData_ForKey(FateID).Get_StrValue_ForKey("Type"));

                        if (FType == ENUM_FateType.Role && !AList_Fate.Contains(FateID))
                        {
                            AList_Fate.Add(FateID);
                        }
                    }
                }
            }
        }
        foreach (object fate in AList_Fate)
        {
            string FateID = fate as string;
            if (FateID != null && FateID != string.Empty && FateID != "0")
            {
                TableData data = StaticTableData.Get_FateData_ForKey(FateID);
                // RoleID is a comma list of required hero IDs. Example: "12,15,0" gives need 2,
                // and with heroes 12 and 15 fielded, i reaches 2 and the bonus applies.
                string[] roles = data.Get_StrValue_ForKey("RoleID").Split(',');
                int i = 0;
                int need = 0;
                foreach (string str in roles)
                {
                    if (str != null && str != string.Empty && str != "0")
                    {
                        need++;
                        foreach (RoleCard RC in RoleTeam)
                        {
                            if (RC != null && str.Equals(RC.Get_string_ID()))
                            {
                                i++;
                            }
                        }
                    }
                }
                // Every listed hero ID must match a fielded hero; empty or "0" entries are skipped
                // and not required. A hero ID that appears twice in the list can also make the
                // count match wrongly.
                if (need > 0 && i == need)
                {
                    EquipSuitPower fatePower = new EquipSuitPower();
                    fatePower.e_PowerType = (ENUM_SuitPower)System.Convert.ToInt32(data.Get_StrValue_ForKey("FateType"));
                    fatePower.Value = System.Convert.ToInt32(data.Get_StrValue_ForKey("FateValue"));
                    FatePowerS.Add(fatePower);
                }
                else
                {
                    FatePowerS.Add(null);
                }
            }
        }
        // FatePowerS holds one entry for each gathered fate, null where it is incomplete, so index
        // i names the same fate in FatePowerS and AList_Fate.
        for (int i = 0; i < FatePowerS.Count; i++)
        {
            if (FatePowerS[i] != null)
            {
                EquipSuitPower SuitPower = (EquipSuitPower)FatePowerS[i];
                foreach (RoleCard RC in RoleTeam)
                {
                    if (RC != null)
                    {
                        // Only heroes that list this fate themselves receive it. A required,
                        // fielded hero that does not list it gets nothing.
                        for (int j = 0; j < RC.AList_Fate.Count; j++)
                        {
                            if (RC.AList_Fate[j].ToString() == AList_Fate[i].ToString())
                            {
                                switch (SuitPower.e_PowerType)
                                {
                                    case ENUM_SuitPower.HP:
                                        // The bonus is a percentage of the hero's base stat added
                                        // to its Other value. Example: MaxHp 1000 and Value 10 add
                                        // 100. Other values are not reset here, so each call adds
                                        // on top of them.
                                        RC.Set_int_OtherMaxHp(RC.Get_int_OtherMaxHp() + Mathf.RoundToInt(RC.Get_int_MaxHp() * SuitPower.Value / 100.0f));
                                        break;
                                    case ENUM_SuitPower.Atk:
                                        RC.Set_int_OtherAtk(RC.Get_int_OtherAtk() + Mathf.RoundToInt(RC.Get_int_Atk() * SuitPower.Value / 100.0f));
                                        break;
                                    case ENUM_SuitPower.Def:
                                        RC.Set_int_OtherDef(RC.Get_int_OtherDef() + Mathf.RoundToInt(RC.Get_int_Def() * SuitPower.Value / 100.0f));
                                        break;
                                    case ENUM_SuitPower.Speed:
                                        RC.Set_int_OtherSpeed(RC.Get_int_OtherSpeed() + Mathf.RoundToInt(RC.Get_int_Speed() * SuitPower.Value / 100.0f));
                                        break;
                                    default:
                                        break;
                                }
                                // Leaves the hero's list after the first match, so a hero listing
                                // the same fate twice still gains it once.
                                break;
                            }
                        }
                    }
                }
            }
        }
        Debug.Log("role fate count is " + AList_Fate.Count);
        // Both lists are emptied so the next call starts again from the current team.
        AList_Fate.Clear();
        FatePowerS.Clear();
    }
}
