/*
 * Hero card that combines base stats from the role table with equipment, suit and fate bonuses and
 * a Value score. Base stats sit in the BPCard fields, and every bonus is summed into the Other
 * fields, so HP limits use int_MaxHp + OtherMaxHp. Building from server data follows a fixed
 * order. LoadStaticTableData sets base stats, Genius[0] and the fate ID list, then each equipment
 * piece adds flat stats and suit counts. Skills and the genius add to Value, and AddSuitsPower and
 * AddFatesPower then turn the gathered entries into percentage bonuses. ResetDataWithPlayerData
 * repeats this after ClearOtherAttrib.
 */
using System.Collections;
using UnityEngine;

//英雄类
public class RoleCard : BPCard
{
    /// <summary>
    /// Team slot number. It is used as int_fid − 1 into HeroTeam.HPprecent and compared with
    /// EquipCard.fid in AddEquip, so values outside 1 to 3 make those array reads throw.
    /// </summary>
    public int int_fid;
    private string string_Gid;                      //所属账户id
    private string string_Rid;                      //所属角色id    

    private ENUM_Profession e_Profession;           //职业
    private ENUM_RoleType e_RoleType;

    private string string_HeadID;                   //头像ID
    private string string_Info;                     //英雄信息
    private int int_Hp;
    private int int_Exp;                            //英雄当前经验
    private int int_LVExp;                          //英雄当前级别经验
    public float ExpMagnification;                  //经验倍率

    private int int_EngageQuality;                  //所装装备品质
    /// <summary>
    /// Copied from server data and reported by Get_int_SkillNum, while the skills array itself has
    /// four slots.
    /// </summary>
    private int int_SkillNum = 4;                   //技能槽数量

    /// <summary>
    /// Indexed by equipment category − 1, not by arrival order, so each category owns one slot.
    /// </summary>
    private EquipCard[] RoleEquipS = new EquipCard[5];   //英雄实际装备集合    
    /// <summary>
    /// Slot 0 holds the hero's genius, and slots 1 to 3 hold the server's skills.
    /// </summary>
    private Skill[] skills = new Skill[4];
    private Skill[] Genius = new Skill[2]; //0英雄本身天赋，1装备的天赋技能

    /// <summary>
    /// Suit bonuses gathered by UpdataOtherAttrib, one entry per bonus type, applied by
    /// AddSuitsPower.
    /// </summary>
    private ArrayList SuitPowerS = new ArrayList();  //英雄关联套装
    /// <summary>
    /// LoadStaticTableData appends fate IDs here without clearing, and ClearOtherAttrib empties the
    /// list. HeroTeam.CheckFate reads it to find role fates.
    /// </summary>
    public ArrayList AList_Fate = new ArrayList();     //英雄关联属性ID  List
    public ArrayList FatePowerS = new ArrayList();     //英雄关联属性   List

    //-----------------------------------------------------------
    private RoleCard(string aRoleID, int aLevel)
    {
        int_Level = aLevel;
        string_ID = aRoleID;
    }

    //技能
    public Skill[] Get_SkillList()
    {
        return skills;
    }

    //装备
    public EquipCard[] Get_EquipCardS_EquipList()
    {
        return RoleEquipS;
    }

    //玩家唯一ID    
    public string Get_string_Gid()
    {
        return string_Gid;
    }
    public void Set_string_Gid(string aGid) { string_Gid = aGid; }

    //角色ID
    public string Get_string_Rid()
    {
        return string_Rid;
    }
    public void Set_string_Rid(string aRid) { string_Rid = aRid; }

    //职业
    public ENUM_Profession Get_enum_Profession()
    {
        return e_Profession;
    }
    public void Set_enum_Profession(ENUM_Profession aProfession) { e_Profession = aProfession; }


    //信息
    public string Get_string_Info()
    {
        return string_Info;
    }

    //头像
    public string Get_string_HeadID()
    {
        return string_HeadID;
    }

    //英雄ID
    public string Get_stringID()
    {
        return string_ID;
    }

    //装备槽
    public int Get_int_EngageQuality()
    {
        return int_EngageQuality;
    }
    public void Set_int_EngageQuality(int aEngageQuality) { int_EngageQuality = aEngageQuality; }

    //生命值
    public int Get_int_Hp()
    {
        return int_Hp;
    }

    public void Set_int_Hp(int aHp)
    {
        int_Hp = aHp;
        // Clamps HP between 1 and the total maximum. Example: with MaxHp 1000 and OtherMaxHp 200,
        // 1500 becomes 1200 and −5 becomes 1.
        int_Hp = Mathf.Max(1, Mathf.Min(int_Hp, int_MaxHp + OtherMaxHp));
    }

    //经验
    public int Get_int_Exp()
    {
        return int_Exp;
    }

    public void Set_int_Exp(int aExp)
    {
        if (aExp < 0)
        {
            Debug.Log("Set_int_Exp is error");
            return;
        }
    }

    //当前级别当前经验
    public int Get_int_LvExp()
    {
        return int_LVExp;
    }
    public void Set_int_LvExp(int aLvExp) { int_LVExp = aLvExp; }

    //角色类型
    public void SetRoleType(ENUM_RoleType aType)
    {
        e_RoleType = aType;
    }
    public ENUM_RoleType GetRoleType()
    {
        return e_RoleType;
    }

    //技能槽
    public int Get_int_SkillNum()
    {
        return int_SkillNum;
    }

    //天赋 技能 包含 实际天赋和备选天赋
    public Skill[] Get_SkillS_Genius()
    {
        return Genius;
    }

    public void FullHP()
    {
        // Uses the total maximum, so the result includes every bonus added to OtherMaxHp so far.
        int_Hp = int_MaxHp + OtherMaxHp;
        Debug.Log("HP is " + int_Hp + "MaxHP is " + (int_MaxHp + OtherMaxHp));
    }

    //通过 静态数据  角色ID 创建角色卡
    public static RoleCard CreatRoleCard(string aRoleID, int aLevel)
    {
        // Loads only table data. No equipment, skills or bonuses are added and no input check is
        // made, so int_Hp stays 0 until FullHP or Set_int_Hp.
        RoleCard RC = new RoleCard(aRoleID, aLevel);
        RC.LoadStaticTableData();
        return RC;
    }

    //通过 数据服务器数据 创建角色卡
    public static RoleCard CreatRoleCardWithPlayerData(RoleData aRoleData)
    {
        // Invalid data logs a message and returns null, so callers must check the result.
        if (aRoleData == null || aRoleData.ID == null || aRoleData.ID == string.Empty || aRoleData.Level == 0)
        {
            Debug.Log("Creat role error");
            return null;
        }

        RoleCard RC = new RoleCard(aRoleData.ID, aRoleData.Level);
        RC.string_Grid = aRoleData.Grid;
        RC.string_Gid = aRoleData.Gid;
        RC.string_Rid = aRoleData.Rid;
        RC.string_ID = aRoleData.ID;
        RC.int_fid = aRoleData.fid;
        RC.int_Exp = aRoleData.Exp;
        RC.int_LVExp = aRoleData.LVExp;
        RC.int_EngageQuality = aRoleData.EngageQuality;
        RC.int_SkillNum = aRoleData.SkillNum;

        // Must run after int_Level and string_ID are set, since base stats and Value come from
        // them. It also resets Value, so the additions below must come after it.
        RC.LoadStaticTableData();

        //英雄装备数据
        for (int i = 0; i < RC.RoleEquipS.Length; i++)
        {
            // EquipS_EquipList needs at least five entries. UpdataOtherAttrib runs before the
            // piece is stored because its suit count starts at 1 for the new piece and then adds
            // matches already in RoleEquipS; storing first would count the piece twice.
            if (aRoleData.EquipS_EquipList[i] != null)
            {
                EquipCard EC = EquipCard.CreatEquipCardWithData(aRoleData.EquipS_EquipList[i]);
                RC.UpdataOtherAttrib(EC);
                RC.RoleEquipS[(int)EC.Get_enum_Category() - 1] = EC;
                RC.Value += EC.Get_int_Value();
            }
        }

        //英雄技能
        for (int i = 0; i < RC.skills.Length - 1; i++)
        {
            // Server skills 0 to 2 fill slots 1 to 3, keeping slot 0 for the genius, so SkillS
            // needs at least three entries.
            if (aRoleData.SkillS[i] != null)
            {
                RC.skills[i + 1] = aRoleData.SkillS[i];
                RC.Value += RC.skills[i + 1].Evaluation;
            }
        }

        //英雄天赋 
        if (aRoleData.GeniusLevel < 1) { aRoleData.GeniusLevel = 1; }
        // The genius level was raised to at least 1 and written back into the caller's RoleData.
        // Genius[0] exists only when the role table's Genius cell is not "0".
        if (RC.Genius[0] != null)
        {
            RC.Genius[0].SetLevel(aRoleData.GeniusLevel);
            RC.skills[0] = RC.Genius[0];
            RC.Value += RC.skills[0].Evaluation;
        }

        //套装属性
        RC.AddSuitsPower();
        // Both run last because they need the filled equipment slots, SuitPowerS, the fate list
        // and the base stats their percentages are taken from.
        RC.AddFatesPower();
        return RC;
    }

    //增加角色数值加成 属性 套件
    public void AddFatesPower()
    {
        // Only Equip-type fates are handled here, while HeroTeam.CheckFate applies role fates.
        // Each worn piece whose ID appears in the fate's EquipID list adds one entry, so two
        // matching pieces add the bonus twice.
        foreach (object fate in AList_Fate)
        {
            string FateID = fate as string;
            if (FateID != null && FateID != string.Empty && FateID != "0")
            {
                TableData data = StaticTableData.Get_FateData_ForKey(FateID);
                ENUM_FateType FType = (ENUM_FateType)System.Convert.ToInt32(data.Get_StrValue_ForKey("Type"));

                if (FType == ENUM_FateType.Equip)
                {
                    string[] equips = data.Get_StrValue_ForKey("EquipID").Split(',');
                    foreach (string str in equips)
                    {
                        if (str != null && str != string.Empty && str != "0")
                            foreach (EquipCard EC in RoleEquipS)
                            {
                                if (EC != null && str.Equals(EC.Get_string_ID()))
                                {
                                    EquipSuitPower SuitPower = new EquipSuitPower();
                                    SuitPower.e_PowerType = (ENUM_SuitPower)System.Convert.ToInt32(data.Get_StrValue_ForKey("FateType"));
                                    SuitPower.Value = System.Convert.ToInt32(data.Get_StrValue_ForKey("FateValue"));
                                    FatePowerS.Add(SuitPower);
                                }
                            }
                    }
                }
            }
        }
        // Every entry in FatePowerS is applied, including entries left from an earlier call, since
        // only ClearOtherAttrib empties the list.
        for (int i = 0; i < FatePowerS.Count; i++)
        {
            if (FatePowerS[i] != null)
            {
                EquipSuitPower SuitPower = (EquipSuitPower)FatePowerS[i];
                switch (SuitPower.e_PowerType)
                {
                    case ENUM_SuitPower.HP:
                        // Bonuses are percentages of the base stat, not of the total. Example:
                        // MaxHp 1000 and Value 10 add 100 to OtherMaxHp.
                        OtherMaxHp += Mathf.RoundToInt(int_MaxHp * SuitPower.Value / 100.0f);
                        break;
                    case ENUM_SuitPower.Atk:
                        OtherAtk += Mathf.RoundToInt(int_Atk * SuitPower.Value / 100.0f);
                        break;
                    case ENUM_SuitPower.Def:
                        OtherDef += Mathf.RoundToInt(int_Def * SuitPower.Value / 100.0f);
                        break;
                    case ENUM_SuitPower.Speed:
                        OtherSpeed += Mathf.RoundToInt(int_Speed * SuitPower.Value / 100.0f);
                        break;
                    default:
                        break;
                }
            }
        }
    }
    public void AddSuitsPower()
    {
        // Applies each suit entry as a percentage of base stats. Example: Atk 200 with a merged
        // Value of 15 adds 30 to OtherAtk. Entries are not removed here, so a second call adds
        // them again.
        for (int i = 0; i < SuitPowerS.Count; i++)
        {
            if (SuitPowerS[i] != null)
            {
                EquipSuitPower SuitPower = (EquipSuitPower)SuitPowerS[i];
                switch (SuitPower.e_PowerType)
                {
                    case ENUM_SuitPower.HP:
                        OtherMaxHp += Mathf.RoundToInt(int_MaxHp * SuitPower.Value / 100.0f);
                        break;
                    case ENUM_SuitPower.Atk:
                        OtherAtk += Mathf.RoundToInt(int_Atk * SuitPower.Value / 100.0f);
                        break;
                    case ENUM_SuitPower.Def:
                        OtherDef += Mathf.RoundToInt(int_Def * SuitPower.Value / 100.0f);
                        break;
                    case ENUM_SuitPower.Speed:
                        OtherSpeed += Mathf.RoundToInt(int_Speed * SuitPower.Value / 100.0f);
                        break;
                    default:
                        break;
                }
            }
        }
    }
    //通过 数据服务器数据 重置角色外观
    public void ResetDataWithPlayerData(RoleData aRoleData)
    {
        if (aRoleData == null || aRoleData.ID == null || aRoleData.ID == string.Empty || aRoleData.Level == 0)
        {
            Debug.Log("Reset role error");
            return;
        }

        // Zeroes the Other fields and Value and empties equipment, skills, suit and fate lists, so
        // the rebuild below does not stack on the old one. Genius and int_Hp are left as they
        // were.
        ClearOtherAttrib();
        int_Level = aRoleData.Level;
        string_Grid = aRoleData.Grid;
        string_Gid = aRoleData.Gid;
        string_Rid = aRoleData.Rid;
        string_ID = aRoleData.ID;
        int_fid = aRoleData.fid;
        int_Exp = aRoleData.Exp;
        int_LVExp = aRoleData.LVExp;
        int_EngageQuality = aRoleData.EngageQuality;
        int_SkillNum = aRoleData.SkillNum;

        // The steps below match CreatRoleCardWithPlayerData and follow the same ordering rules.
        LoadStaticTableData();

        //英雄装备数据
        for (int i = 0; i < RoleEquipS.Length; i++)
        {
            if (aRoleData.EquipS_EquipList[i] != null)
            {
                EquipCard EC = EquipCard.CreatEquipCardWithData(aRoleData.EquipS_EquipList[i]);
                UpdataOtherAttrib(EC);
                RoleEquipS[(int)EC.Get_enum_Category() - 1] = EC;
                Value += EC.Get_int_Value();
            }
        }

        //英雄技能
        for (int i = 0; i < skills.Length - 1; i++)
        {
            if (aRoleData.SkillS[i] != null)
            {
                skills[i + 1] = aRoleData.SkillS[i];
                Value += skills[i + 1].Evaluation;
            }
        }

        //英雄天赋 
        if (aRoleData.GeniusLevel < 1) { aRoleData.GeniusLevel = 1; }
        if (Genius[0] != null)
        {
            Genius[0].SetLevel(aRoleData.GeniusLevel);
            skills[0] = Genius[0];
            Value += skills[0].Evaluation;
        }

        //套装属性
        AddSuitsPower();
        AddFatesPower();
    }

    //复制角色返回
    public RoleCard Clone()
    {
        // The new card gets fresh arrays but shares the same EquipCard and Skill objects, so
        // changing an equipped card or skill affects both. Fields not copied here, such as
        // int_fid, the genius and the fate lists, keep their defaults.
        RoleCard newRoleCard = new RoleCard(string_ID, int_Level);
        newRoleCard.string_HID = string_HID;
        newRoleCard.string_Name = string_Name;

        newRoleCard.int_Hp = int_Hp;
        newRoleCard.int_MaxHp = int_MaxHp;
        newRoleCard.int_Atk = int_Atk;
        newRoleCard.int_Def = int_Def;
        newRoleCard.int_Speed = int_Speed;
        newRoleCard.OtherMaxHp = OtherMaxHp;
        newRoleCard.OtherAtk = OtherAtk;
        newRoleCard.OtherDef = OtherDef;
        newRoleCard.OtherSpeed = OtherSpeed;

        for (int i = 0; i < RoleEquipS.Length; i++)
        {
            newRoleCard.RoleEquipS[i] = RoleEquipS[i];
        }

        for (int i = 0; i < skills.Length; i++)
        {
            newRoleCard.skills[i] = skills[i];
        }

        return newRoleCard;
    }

    //等级提升
    public void Set_int_Level(int aLevel)
    {
        int_Level = aLevel;

        // LoadStaticTableData replaces Genius[0] with a new level-1 skill, so the current one is
        // saved and put back to keep its level.
        Skill oldGenius = Genius[0];
        // This also resets Value to the table value for the new level and appends the fate IDs
        // again. The Other bonuses are left unchanged.
        LoadStaticTableData();
        Genius[0] = oldGenius;
        // Value is rebuilt from equipment values and skill evaluations. Skills slot 0 already
        // holds the genius, so it is counted once.
        for (int i = 0; i < RoleEquipS.Length; i++)
        {
            if (RoleEquipS[i] != null) { Value += RoleEquipS[i].Get_int_Value(); }
        }
        for (int i = 0; i < skills.Length; i++)
        {
            if (skills[i] != null) { Value += skills[i].Evaluation; }
        }
    }

    //加载角色基本信息，包含 天赋
    public void LoadStaticTableData()
    {
        TableData data = StaticTableData.Get_RoleData_ForKey(string_ID);

        e_Quality = (ENUM_Quality)System.Convert.ToInt32(data.Get_StrValue_ForKey("Quality"));
        string_Info = data.Get_StrValue_ForKey("Description");      //英雄信息
        string_Name = data.Get_StrValue_ForKey("Name");             //卡牌名字ID
        string_HID = data.Get_StrValue_ForKey("PicID");             //英雄卡牌ID
        string_HeadID = data.Get_StrValue_ForKey("ImageID");        //英雄头像ID

        float HPrate = System.Convert.ToInt32(data.Get_StrValue_ForKey("HPAdd")) / 100.0f;
        // Uses the same formula as EquipCard: base + (level − 1) × rate, with the rate in
        // hundredths, rounded. Example: HP "800", HPAdd "1200" and level 11 give 800 + 10 × 12 =
        // 920.
        int_MaxHp = Mathf.RoundToInt(System.Convert.ToInt32(data.Get_StrValue_ForKey("HP")) +
                                               (int_Level - 1) * HPrate);           //英雄初始生命值

        float Atkrate = System.Convert.ToInt32(data.Get_StrValue_ForKey("AtkAdd")) / 100.0f;
        int_Atk = Mathf.RoundToInt(System.Convert.ToInt32(data.Get_StrValue_ForKey("Atk")) +
                                                (int_Level - 1) * Atkrate);       //英雄卡初始攻击力

        float Defrate = System.Convert.ToInt32(data.Get_StrValue_ForKey("DefAdd")) / 100.0f;
        int_Def = Mathf.RoundToInt(System.Convert.ToInt32(data.Get_StrValue_ForKey("Def")) +
                                                (int_Level - 1) * Defrate);       //英雄初始防御力

        float Speedrate = System.Convert.ToInt32(data.Get_StrValue_ForKey("SpeedAdd")) / 100.0f;
        int_Speed = Mathf.RoundToInt(System.Convert.ToInt32(data.Get_StrValue_ForKey("Speed")) +
                                                (int_Level - 1) * Speedrate);     //英雄初始速度

        float Valuerate = System.Convert.ToInt32(data.Get_StrValue_ForKey("ValueAdd")) / 100.0f;
        Value = Mathf.RoundToInt(System.Convert.ToInt32(data.Get_StrValue_ForKey("Value")) +
                                           (int_Level - 1) * Valuerate);         //价值

        //英雄本身天赋
        string Geniusstr = data.Get_StrValue_ForKey("Genius");
        // A cell of "0" means no genius, and Genius[0] then keeps whatever it held before.
        if (!Geniusstr.Equals("0"))
        {
            Genius[0] = new Skill("1", Geniusstr, 1);
        }

        //角色关联属性ID
        string[] FateList = data.Get_StrValue_ForKey("Fate").Split(',');
        Debug.Log("fate is " + data.Get_StrValue_ForKey("Fate"));
        // Each comma-separated entry is added as is, including empty strings and "0", which
        // readers of the list skip.
        for (int i = 0; i < FateList.Length; i++)
        {
            AList_Fate.Add(FateList[i]);
        }

        //经验倍率
        ExpMagnification = (float)System.Convert.ToDouble(data.Get_StrValue_ForKey("ExpMagnification")) / 100.0f;
    }

    /// <summary>
    /// Leaves Genius, int_Hp and the identity fields untouched.
    /// </summary>
    private void ClearOtherAttrib()
    {
        for (int i = 0; i < RoleEquipS.Length; i++)
        {
            RoleEquipS[i] = null;
        }

        for (int i = 0; i < skills.Length; i++)
        {
            skills[i] = null;
        }

        SuitPowerS.Clear();

        AList_Fate.Clear();
        FatePowerS.Clear();

        OtherMaxHp = 0;
        OtherAtk = 0;
        OtherDef = 0;
        OtherSpeed = 0;
        Value = 0;
    }

    //装备槽 拖入装备
    public bool AddEquip(EquipCard aEquip)
    {
        if (aEquip == null)
        {
            Debug.Log("AddEquip   equip  is null! ");
            return false;
        }
        Debug.Log("Equip.fid is " + aEquip.fid);
        // A nonzero fid equal to this hero's means the piece is already on this hero, so a tip is
        // shown and nothing changes.
        if (aEquip.fid!=0 &&aEquip.fid == this.int_fid)
        {                                                   
            TipsManager.openMidTip(StaticTableData.GetTips("105031"), string.Empty, null);//界面显示穿戴信息
            return false;
        }
        else
        {
            // Records the current HP ratio so UpdataOtherAttrib can restore HP in proportion after
            // the maximum changes.
            HeroTeam.Get().HPprecent[this.int_fid - 1] = (float)this.int_Hp / (float)(this.int_MaxHp + this.OtherMaxHp);
            // The piece now in the target slot, possibly null, is passed with the new one to
            // GameData.IsWearEquip.
            EquipCard EC1 = RoleEquipS[(int)aEquip.Get_enum_Category() - 1];            
            GameData.IsWearEquip(EC1, aEquip, true);
        }

        return true;
    }
    //装备槽 拖入装备 更新其他属性值
    public void UpdataOtherAttrib(EquipCard aEquip)
    {
        if (aEquip == null)
        {
            return;
        }

        OtherMaxHp += aEquip.Get_int_SumMaxHp();
        OtherAtk += aEquip.Get_int_SumAtk();
        OtherDef += aEquip.Get_int_SumDef();
        OtherSpeed += aEquip.Get_int_SumSpeed();

        //更新 装备属性（套装属性）
        if (aEquip.Get_str_SuitID() != "0")
        {
            // The new piece counts as 1, plus each stored piece of the same suit, so a lone piece
            // gets no bonus. Example: two suit pieces already worn give SuitNum 3, which reads
            // Power3 and Value3.
            int SuitNum = 1;
            for (int i = 0; i < RoleEquipS.Length; i++)
            {
                if ((RoleEquipS[i] != null) && (RoleEquipS[i].Get_str_SuitID() == aEquip.Get_str_SuitID()))
                {
                    SuitNum += 1;
                }
            }
            if (SuitNum > 1)
            {
                EquipSuitPower SuitPower = new EquipSuitPower();
                string PowerString = "Power" + SuitNum;
                SuitPower.e_PowerType = (ENUM_SuitPower)System.Convert.ToInt32(StaticTableData.Get_EquipSuitData_ForKey(aEquip.Get_str_SuitID()).Get_StrValue_ForKey(PowerString));
                string ValueString = "Value" + SuitNum;
                SuitPower.Value = System.Convert.ToInt32(StaticTableData.Get_EquipSuitData_ForKey(aEquip.Get_str_SuitID()).Get_StrValue_ForKey(ValueString));

                bool IsExist = false;
                // Bonuses of the same type merge into one entry. Example: with Value2 10 and
                // Value3 5 both for Atk, the third piece leaves one Atk entry of 15.
                for (int i = 0; i < SuitPowerS.Count; i++)
                {
                    if (((EquipSuitPower)SuitPowerS[i]).e_PowerType == SuitPower.e_PowerType)
                    {
                        IsExist = true;
                        ((EquipSuitPower)SuitPowerS[i]).Value += SuitPower.Value;
                        break;
                    }
                }
                if (!IsExist) { SuitPowerS.Add(SuitPower); }
            }
        }


        // HP follows the saved ratio of the new total maximum and never drops below 1. Example:
        // ratio 0.5 and total max 1210 give 605.
        int_Hp = Mathf.RoundToInt((int_MaxHp + OtherMaxHp) * HeroTeam.Get().HPprecent[int_fid - 1]);
        if (int_Hp <= 0)
        {
            int_Hp = 1;
        }
    }

    //技能槽安装技能
    public void SetSkill(Skill skill, int slotIndex)
    {
        // 合法性判断
        if (skills != null && slotIndex >= 0 && slotIndex < skills.Length)
        {
            // Indexes outside 0 to 3 skip this assignment without any message, and a null skill
            // clears the slot.
            skills[slotIndex] = skill;
        }
    }

    //获取技能槽的数量
    public int GetSkillSlotCount()
    {
        if (skills != null)
        {
            // Returns the array length, 4, not int_SkillNum, and gives −1 only if the array is
            // null.
            return skills.Length;
        }

        return -1;
    }
}
