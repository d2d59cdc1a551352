/*
 * Holds one combatant's battle state, built from a RoleCard by init. It keeps base stats, boosts
 * for the left side, hit points, buffs, a damage record array and skills sorted by the moment they
 * fire. The base values int_Dc, int_Def and int_SpeedLv hold the boosted stats. Skill percentages
 * and restart overwrite the int_skill_ working copies instead. Get_Dc, Get_Def and Get_SpeedLv add
 * buff bonuses computed from the current buff list on each call, with a floor of 1. restart and
 * restartPay reset hit points, buffs and working stats, then rebuild the trigger lists from the
 * packed skill array that init saved.
 */
using UnityEngine;
using System.Collections;

public class FightMan
{
    public string ImageID;
    public ENUM_Profession Profession;
    private string string_Name = string.Empty;
    //	名字
    private string string_Name_M0 = string.Empty;
    //	名字接头
    private string string_Name_M1 = string.Empty;
    //	名字主干
    private string string_Name_M2 = string.Empty;
    //	名字结尾

    private int int_Level;
    //	等级
    private int int_MaxHp;
    //	最大生命
    private int int_MaxMp;
    //	魔法
    private int int_Hp;
    //	当前生命

    public int int_Dc;
    //	攻击
    public int int_Def;
    //	防御
    public int int_SpeedLv;
    //	速度
    private int int_skill_Hp;
    //	生命
    public int int_skill_Dc;
    //	攻击
    public int int_skill_Def;
    //	防御
    public int int_skill_SpeedLv;
    //	速度
    public int int_buff_Dc;
    //	攻击
    public int int_buff_Def;
    //	防御
    public int int_buff_SpeedLv;
    //	速度
    private ENUM_MLv e_MLV;
    //	魔法等级
    //返回伤害２类，生命值，魔法值
    private int[] ints_injure = new int[10];


    private int[] skills = new int[8];
    /// <summary>
    /// Holds the card's non-null skills packed to the front, and any slots after them stay null.
    /// restart rebuilds the trigger lists from this array.
    /// </summary>
    private Skill[] ints_skill0;

    //	战斗开始时
    private ArrayList al_skill1 = new ArrayList();

    //	攻击前
    private ArrayList al_skill2 = new ArrayList();

    //	攻击中
    private ArrayList al_skill3 = new ArrayList();

    //	攻击后
    private ArrayList al_skill4 = new ArrayList();

    //	受击中
    private ArrayList al_skill5 = new ArrayList();

    //	受击后
    private ArrayList al_skill6 = new ArrayList();

    //	濒死
    private ArrayList al_skill7 = new ArrayList();

    //	BUFF
    private ArrayList al_buff = new ArrayList();

    //	次数
    private int times = 0;

    /// <summary>
    /// Hit_hp resets this to false on each call; set_behited is what sets it true.
    /// </summary>
    private bool behited = false;

    public stand_side m_stand;

    //	位置
    public stand_number m_number;

    public int int_use_skill = 100;

    //	是否成功使用
    public bool bool_useSkill_0 = false;

    public bool isUsing = false;

    public FightMan()
    {
    }

    public void init(RoleCard roleCard, stand_side a)
    {
        m_stand = a;
        Profession = roleCard.Get_enum_Profession();
        ImageID = roleCard.Get_string_HID();
        this.string_Name = roleCard.Get_string_Name();
        this.int_Level = roleCard.Get_int_Level();
        // Hit points start from the card's current value, not its maximum; restart later raises
        // them to the maximum.
        this.int_MaxHp = roleCard.Get_int_SumMaxHp();
        this.int_Hp = roleCard.Get_int_Hp();
        this.int_Dc = roleCard.Get_int_SumAtk();
        this.int_Def = roleCard.Get_int_SumDef();
        this.int_SpeedLv = roleCard.Get_int_SumSpeed();

        // Only the left side gets the blessing boost and the stored buff and debuff. The right
        // side keeps the card's summed stats.
        if (a == stand_side.left)
        {
            if (GameData.IsBlessed)
            {
                int PowerUpPercent = System.Convert.ToInt32(StaticTableData.Get_Config_ForKey("BleChallengeRise").Get_StrValue_ForKey("Value"));
                Debug.Log("PowerUpPercent is " + PowerUpPercent);
                // The boost is a rounded percentage of the stat: at 10 percent, int_Dc 87 gives
                // 870 / 100f = 8.7, which rounds to 9, so the stat becomes 96. The boost is
                // applied before the flat buff below.
                this.int_Dc += Mathf.RoundToInt(this.int_Dc * PowerUpPercent / 100.0f);
                this.int_Def += Mathf.RoundToInt(this.int_Def * PowerUpPercent / 100.0f);
                this.int_SpeedLv += Mathf.RoundToInt(this.int_SpeedLv * PowerUpPercent / 100.0f);
            }
            if (GameData.Buff != null)
            {
                Debug.Log("Buff is not null");
                // Adds a flat value to the one stat that the buff's type selects; any other type
                // changes nothing.
                switch (GameData.Buff.mType)
                {
                    case AttributeType.ATK:
                        Debug.Log("ATK");
                        this.int_Dc += GameData.Buff.mValue;
                        break;
                    case AttributeType.DEF:
                        Debug.Log("DEF");
                        this.int_Def += GameData.Buff.mValue;
                        break;
                    case AttributeType.SPD:
                        Debug.Log("SPD");
                        this.int_SpeedLv += GameData.Buff.mValue;
                        break;
                    default:
                        break;
                }
            }
            if (GameData.Debuff != null)
            {
                Debug.Log("deBuff is not null");
                // Works the same way as the buff: mValue is added to the stat that matches mType.
                switch (GameData.Debuff.mType)
                {
                    case AttributeType.ATK:
                        Debug.Log("ATK");
                        this.int_Dc += GameData.Debuff.mValue;
                        break;
                    case AttributeType.DEF:
                        Debug.Log("DEF");
                        this.int_Def += GameData.Debuff.mValue;
                        break;
                    case AttributeType.SPD:
                        Debug.Log("SPD");
                        this.int_SpeedLv += GameData.Debuff.mValue;
                        break;
                    default:
                        break;
                }
            }
        }
        Debug.Log("roles value is " + roleCard.Get_int_SumAtk() + "fightman value is " + this.int_Dc);
        Debug.Log("roles value is " + roleCard.Get_int_SumDef() + "fightman value is " + this.int_Def);
        Debug.Log("roles value is " + roleCard.Get_int_SumSpeed() + "fightman value is " + this.int_SpeedLv);

        // The working copies start equal to the boosted bases. Skill percentages and restart then
        // overwrite these copies and leave the bases alone.
        this.int_skill_Hp = this.int_Hp;
        this.int_skill_Dc = this.int_Dc;
        this.int_skill_Def = this.int_Def;
        this.int_skill_SpeedLv = this.int_SpeedLv;
        // The array is sized to the full card list, but only entries that are non-null and not
        // equal to "0" are packed in, so trailing slots can stay null.
        this.ints_skill0 = new Skill[roleCard.Get_SkillList().Length];
        int count = 0;
        for (int i = 0; i < roleCard.Get_SkillList().Length; i++)
        {
            if (roleCard.Get_SkillList()[i] != null && !roleCard.Get_SkillList()[i].Equals("0"))
            {
                ints_skill0[count] = roleCard.Get_SkillList()[i];
                count++;
            }
        }
        // Here the trigger lists are built from the card's own list. restart uses the packed copy
        // instead, and skill_set filters both the same way.
        this.skill_set(roleCard.Get_SkillList());
    }

    public void Set_name(string s)
    {
        string_Name = s;
    }

    public string Get_name()
    {
        return this.string_Name;
    }

    public void reset()
    {
    }

    public void restart()
    {
        this.bool_useSkill_0 = false;
        this.al_buff.Clear();
        this.times = 0;
        // Hit points return to the maximum and the working stats to the base values, which drops
        // any skill percentage. The buffs and the count are cleared too.
        this.int_Hp = this.int_MaxHp;
        this.int_skill_Dc = this.int_Dc;
        this.int_skill_Def = this.int_Def;
        this.int_skill_SpeedLv = this.int_SpeedLv;
        this.skill_set(this.ints_skill0);
    }

    public void restartPay()
    {
        this.bool_useSkill_0 = false;
        this.al_buff.Clear();
        this.times = 0;
        this.int_Hp = this.int_MaxHp;
        // Same reset, but each working stat gains GameData.ReChallengeRise percent of its base,
        // using integer division. For example, base 80 at 20 percent gives 80 + 1600 / 100 = 96.
        this.int_skill_Dc = this.int_Dc + this.int_Dc * GameData.ReChallengeRise / 100;
        this.int_skill_Def = this.int_Def + this.int_Def * GameData.ReChallengeRise / 100;
        this.int_skill_SpeedLv = this.int_SpeedLv + this.int_SpeedLv * GameData.ReChallengeRise / 100;
        this.skill_set(this.ints_skill0);
    }

    public int Get_int_level()
    {
        return this.int_Level;
    }

    public int Get_int_MaxHp()
    {
        return this.int_MaxHp;
    }

    public int Get_int_MaxMp()
    {
        return this.int_MaxMp;
    }

    //	恢复体力-----------------------------------------------
    public void re_Add_hp(int a)
    {
        // Sets hit points to a percentage of the maximum. For example, 50 with a maximum of 300
        // gives 150.
        this.int_Hp = a * this.int_MaxHp / 100;
    }

    //	恢复体力
    public void Add_hp(int a)
    {
        // Adds a flat amount to hit points and caps the result at the maximum.
        this.int_Hp += a;
        if (this.int_Hp > this.int_MaxHp)
        {
            this.int_Hp = this.int_MaxHp;
        }
    }

    public int Get_hp()
    {
        return this.int_Hp;
    }

    //	清除体力
    public void Clear_hp()
    {
        this.int_Hp = 0;
    }

    //	攻击力------------------------------------------------
    public void Add_Dc(int a)
    {
        // Replaces the working attack with a percentage of the base instead of adding to it. For
        // example, 150 with int_Dc 80 gives 120.
        this.int_skill_Dc = a * this.int_Dc / 100;
    }

    public int Get_Dc()
    {
        // Recomputed from the buff list on every call. For example, a working attack of 50 plus an
        // AtkIncrease buff of 0.2 gives 50 + 10 = 60. Any total of 1 or less returns 1.
        this.int_buff_Dc = this.Get_alLv(Buff.EffectType.AtkIncrease);
        if ((this.int_skill_Dc + this.int_buff_Dc) > 1)
        {
            return this.int_skill_Dc + this.int_buff_Dc;
        }
        else
        {
            return 1;
        }
    }

    //	防御-------------------------------------------------
    public void Add_Def(int a)
    {
        // Applies the same percentage-of-base rule as Add_Dc, here to defence.
        this.int_skill_Def = a * this.int_Def / 100;
    }

    public int Get_Def()
    {
        this.int_buff_Def = this.Get_alLv(Buff.EffectType.DefIncrease);
        if ((this.int_skill_Def + this.int_buff_Def) > 1)
        {
            return this.int_skill_Def + this.int_buff_Def;
        }
        else
        {
            return 1;
        }
    }

    //	速度--------------------------------------------------
    public int Get_alLv(Buff.EffectType a)
    {
        // Sums EffectValue times the current working stat over every buff whose effect matches or
        // is AllIncrease. Each term is truncated to an int.
        int num = 0;
        for (int i = 0; i < this.buff_get().Count; i++)
        {
            if ((this.buff_get(i).Effect == Buff.EffectType.AllIncrease) || (this.buff_get(i).Effect == a))
            {
                num += (int)(this.buff_get(i).EffectValue * this.Get_alLv_v(a));
            }
        }
        return num;
    }

    public float Get_alLv_v(Buff.EffectType type)
    {
        // Maps an effect type to its working stat. Any other type gives 0, which makes that buff's
        // bonus 0.
        switch (type)
        {
            case Buff.EffectType.AtkIncrease:
                return this.int_skill_Dc;

            case Buff.EffectType.DefIncrease:
                return this.int_skill_Def;

            case Buff.EffectType.SpeedIncrease:
                return this.int_skill_SpeedLv;
        }
        return 0f;
    }

    public void Add_SpeedLv(int a)
    {
        // Applies the same percentage-of-base rule as Add_Dc, here to speed.
        this.int_skill_SpeedLv = a * this.int_SpeedLv / 100;
    }

    public int Get_SpeedLv()
    {
        this.int_buff_SpeedLv = this.Get_alLv(Buff.EffectType.SpeedIncrease);
        if ((this.int_skill_SpeedLv + this.int_buff_SpeedLv) > 1)
        {
            return this.int_skill_SpeedLv + this.int_buff_SpeedLv;
        }
        else
        {
            return 1;
        }
    }

    //	数字相关-------------------------------------

    public string Get_nameM0()
    {
        return this.string_Name_M0;
    }

    public string Get_nameM1()
    {
        return this.string_Name_M1;
    }

    public string Get_nameM2()
    {
        return this.string_Name_M2;
    }

    public void Set_injure(int b)
    {
        // Sets slot 0 without copying it to slot 2, unlike Add_injure.
        this.ints_injure[0] = b;
    }

    public void Add_injure(int b)
    {
        // Slots 0 and 1 accumulate damage, and slots 2 and 3 mirror them after each add. The
        // mirrors keep the last totals after Clear_injure zeroes slots 0 and 1.
        this.ints_injure[0] += b;
        this.ints_injure[2] = this.ints_injure[0];
    }

    public void Add_injure(injure a, int b, int c)
    {
        // Adds b percent of c with integer division; for example, b 200 and c 150 add 300. The
        // mirror sits two slots after the injure index, so that index must be below 8.
        this.ints_injure[(int)a] += (b * c) / 100;
        this.ints_injure[(int)a + 2] = this.ints_injure[(int)a];
    }

    public void Add_injuremp(int b)
    {
        this.ints_injure[1] += b;
        this.ints_injure[3] = this.ints_injure[1];
    }

    public void Set_injure(injure a, int b, int c)
    {
        // Overwrites the slot with the same percentage but leaves its mirror slot unchanged.
        this.ints_injure[(int)a] = (b * c) / 100;
    }

    public int Get_injure(injure a)
    {
        return this.ints_injure[(int)a];
    }

    public int[] Get_injure()
    {
        // Returns the array itself, so callers see and can change the live values.
        return this.ints_injure;
    }

    public void Clear_injure()
    {
        this.ints_injure[0] = 0;
        this.ints_injure[1] = 0;
    }

    public void Clear_injure(injure a)
    {
        this.ints_injure[(int)a] = 0;
    }

    //	Times_-------------------------------------
    public int Times_get()
    {
        return this.times;
    }

    public void Times_reset()
    {
        this.times = 0;
    }

    //	读取skill-table数组，并以状态分类存储数组
    public void skill_set(Skill[] skill)
    {
        // All seven lists are emptied before refilling, so a repeated call does not stack onto the
        // previous contents.
        al_skill1.Clear();
        al_skill2.Clear();
        al_skill3.Clear();
        al_skill4.Clear();
        al_skill5.Clear();
        al_skill6.Clear();
        al_skill7.Clear();
        for (int i = 0; i < skill.Length; i++)
        {
            // Skips null entries and ids that are empty or "0". Each kept skill is stored as its
            // Clone().
            if (skill[i] != null && skill[i].Id != string.Empty && skill[i].Id != "0")
            {
                skill_set_(skill[i].Clone());
            }
        }
    }

    private void skill_set_(Skill a)
    {
        // Files the skill under its cast moment; a skill with a moment not listed here is dropped.
        switch (a.CastMoment)
        {
            case Skill.CastMomentType.BattleBeginning:
                this.al_skill1.Add(a);
                break;

            case Skill.CastMomentType.BeforeCasting:
                this.al_skill2.Add(a);
                break;

            case Skill.CastMomentType.DuringCasting:
                this.al_skill3.Add(a);
                break;

            case Skill.CastMomentType.AfterCasting:
                this.al_skill4.Add(a);
                break;

            case Skill.CastMomentType.DuringAcception:
                this.al_skill5.Add(a);
                break;

            case Skill.CastMomentType.AfterAcception:
                this.al_skill6.Add(a);
                break;

            case Skill.CastMomentType.Dying:
                this.al_skill7.Add(a);
                break;
        }
    }

    //	Get_skill---------------------------------------
    public Skill[] Get_string_skill0()
    {
        return this.ints_skill0;
    }

    public ArrayList Get_al_skill1()
    {
        return this.al_skill1;
    }

    public ArrayList Get_al_skill2()
    {
        return this.al_skill2;
    }

    public ArrayList Get_al_skill3()
    {
        return this.al_skill3;
    }

    public ArrayList Get_al_skill4()
    {
        return this.al_skill4;
    }

    public ArrayList Get_al_skill5()
    {
        return this.al_skill5;
    }

    public ArrayList Get_al_skill6()
    {
        return this.al_skill6;
    }

    public ArrayList Get_al_skill7()
    {
        return this.al_skill7;
    }

    //	Get端
    public Skill Get_int_skill0(int a)
    {
        return ints_skill0[a];
    }

    public Skill Get_ints_skill1(int a)
    {
        // The as cast gives null for an entry that is not a Skill, and an index past the end
        // throws.
        return al_skill1[a] as Skill;
    }

    public Skill Get_ints_skill2(int a)
    {
        return al_skill2[a] as Skill;
    }

    public Skill Get_ints_skill3(int a)
    {
        return al_skill3[a] as Skill;
    }

    public Skill Get_ints_skill4(int a)
    {
        return al_skill4[a] as Skill;
    }

    public Skill Get_ints_skill5(int a)
    {
        return al_skill5[a] as Skill;
    }

    public Skill Get_ints_skill6(int a)
    {
        return al_skill6[a] as Skill;
    }

    public Skill Get_ints_skill7(int a)
    {
        return al_skill7[a] as Skill;
    }

    //	BUFF----------------------------------------
    public bool buff_add(string id, int level)
    {
        // If a buff with the same id exists, it is removed, the new one is appended at the end and
        // false is returned. Otherwise the new buff is appended and true is returned.
        Buff a = new Buff(id, level);
        for (int i = 0; i < al_buff.Count; i++)
        {
            if (((Buff)al_buff[i]).Id == id)
            {
                al_buff.RemoveAt(i);
                al_buff.Add(a);
                return false;
            }
        }
        al_buff.Add(a);

        return true;
    }

    public ArrayList buff_get()
    {
        return this.al_buff;
    }

    public void buff_remove(int a)
    {
        this.al_buff.RemoveAt(a);
    }

    public Buff buff_get(int a)
    {
        return (Buff)this.al_buff[a];
    }

    public void buff_run()
    {
        // Zeroes the cached bonuses. Get_Dc, Get_Def and Get_SpeedLv refill them from the buff
        // list when they are called.
        this.int_buff_Dc = 0;
        this.int_buff_Def = 0;
        this.int_buff_SpeedLv = 0;
    }

    //	动作
    public void a101()//普通攻击 A
    {
    }

    public void a102()//普通攻击被击
    {
    }

    public bool Hit_hp(int a)
    {
        set_behited(false);
        // A negative amount heals and is capped at the maximum. Returns false once hit points
        // reach 0 or less, clamping them to 0, and true otherwise.
        this.int_Hp -= a;
        if (this.int_Hp <= 0)
        {
            this.int_Hp = 0;
            return false;
        }
        else
        {
            if (this.int_Hp > this.int_MaxHp)
            {
                this.int_Hp = this.int_MaxHp;
            }
            return true;
        }
    }

    public void set_behited(bool b)
    {
        behited = b;
    }

    public bool Get_behited()
    {
        return behited;
    }

    public bool IsHaveBuff(Buff.EffectType type)
    {
        // Invincibility is reported as absent whatever the buff list holds; GetBuffByType does the
        // same.
        if (type == Buff.EffectType.Invincibility)
        {
            return false;
        }
        foreach (Buff buff in al_buff)
        {
            if (buff.Effect == type)
            {
                return true;
            }
        }
        return false;
    }

    public Buff GetBuffByType(Buff.EffectType type)
    {
        if (type == Buff.EffectType.Invincibility)
        {
            return null;
        }
        foreach (Buff buff in al_buff)
        {
            if (buff.Effect == type)
            {
                return buff;
            }
        }
        return null;
    }
}
