/*
 * Builds a status effect from the buff table row for an ID and turns the table's integer
 * hundredths into a float effect value scaled by level. The constructor reads every field once.
 * After that the buff exposes them read-only, and only its remaining duration changes, through
 * ReduceDuration, whose return value tells the caller whether to keep the buff.
 */
using System;

public class Buff
{
    private string id;                  // ID
    private string name;                // 名字
    private string imageId;             // 图片ID
    private string animationId;         // 特效ID
    private bool isUseful;              // 是否为有益Buff
    private bool canDispel;             // 是否可被驱散
    private int duration;               // 持续回合数
    private EffectType effect;          // 效果类型

    // -------- 以下属性随技能等级提升而提升 --------
    private float effectValueBase;      // 基础效果值
    private float effectValueIncrement; // 递增效果值
    private float effectValue;          // 当前效果值

    public Buff(string id, int level)
    {
        // 初始化属性，详见《PVR 角色数据协议》
        TableData data = StaticTableData.Get_BuffData_ForKey(id);
        this.id = id;
        this.name = data.Get_StrValue_ForKey("Name");
        this.imageId = data.Get_StrValue_ForKey("PicID");
        this.animationId = data.Get_StrValue_ForKey("EffectID");
        // Only the exact string "1" counts as true; any other cell value gives false.
        this.isUseful = (data.Get_StrValue_ForKey("Useful") == "1" ? true : false);
        this.canDispel = (data.Get_StrValue_ForKey("Dispel") == "1" ? true : false);
        // ReduceDuration counts down this value. A negative value keeps the buff until the battle
        // ends, and zero ends it at the first check.
        this.duration = Convert.ToInt32(data.Get_StrValue_ForKey("Last"));
        this.effect = (EffectType)Convert.ToInt32(data.Get_StrValue_ForKey("EffectNumber"));
        // Table values are stored as hundredths, so "500" becomes 5.0. Convert.ToInt32 throws if
        // the cell is not an integer string.
        this.effectValueBase = Convert.ToInt32(data.Get_StrValue_ForKey("EffectValue")) / 100.0f;
        this.effectValueIncrement = Convert.ToInt32(data.Get_StrValue_ForKey("EffectValueAdd")) / 100.0f;
        // Level 1 yields the base, and each level above adds one increment. Example: base "500",
        // increment "50" and level 3 give 5.0 + 0.5 × 2 = 6.0.
        this.effectValue = this.effectValueBase + this.effectValueIncrement * (level - 1);
    }

    public string Id
    {
        get
        {
            return this.id;
        }
    }

    public string Name
    {
        get
        {
            return this.name;
        }
    }

    public string ImageId
    {
        get
        {
            return this.imageId;
        }
    }

    public string AnimationId
    {
        get
        {
            return this.animationId;
        }
    }

    public bool IsUseful
    {
        get
        {
            return this.isUseful;
        }
    }

    public bool CanDispel
    {
        get
        {
            return this.canDispel;
        }
    }

    public int Duration
    {
        get
        {
            return this.duration;
        }
    }

    public EffectType Effect
    {
        get
        {
            return this.effect;
        }
    }

    public float EffectValue
    {
        get
        {
            return this.effectValue;
        }
    }

    /// <summary>
    /// 减少持续回合数
    /// </summary>
    /// <returns>true 还没撤销，期待下个回合； false 撤销</returns>
    public bool ReduceDuration()
    {
        // 如果小于 0， 则直到战斗结束时撤销
        if (this.duration < 0)
        {
            return true;
        }

        // 如果等于 0，则撤销
        else if (this.duration == 0)
        {
            // A buff built with zero duration, or one already counted down, reports removal
            // without changing the count.
            return false;
        }

        // 如果大于 0，减 1 回合
        else
        {
            // Example: duration 3 gives true, true, then false on the third call. Later calls stay
            // false through the branch above.
            this.duration--;
            if (this.duration <= 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }

    /// <summary>
    /// The constructor casts the table's EffectNumber straight to this type, so a code with no
    /// member here still yields an EffectType value.
    /// </summary>
    public enum EffectType
    {
        None = 0,

        #region 属性修正
        AtkIncrease = 101,              // 攻击力增强
        DefIncrease = 102,              // 防御力增强  
        CritIncrease = 103,             // 爆击强化
        AccuracyIncrease = 104,         // 命中强化
        DodgeIncrease = 105,            // 闪避强化
        SpeedIncrease = 106,            // 攻速强化
        BreakIncrease = 107,            // 破击强化
        MasteryIncrease = 108,          // 精通强化
        AllIncrease = 109,              // 全能强化
        #endregion

        #region 生命值改变
        HPChange = 201,                 // HP持续性变化
        Blank0 = 202,                   // 占位
        DamageInputChange = 203,        // 受到伤害比例变化
        DamageOutputChange = 204,       // 造成伤害比例变化
        #endregion

        #region 特殊
        HPExtract = 401,                // 伤害化治疗
        DamageReduce = 402,             // 抵挡一定伤害
        DamageChangeForSkill = 403,       // 对部分技能和装备的效果进行必要的强化或弱化
        Stun = 404,                     // 眩晕
        Invincible = 405,               // 无敌
        Invincibility = 407,
        Silence = 406                  // 沉默
        #endregion
    }
}
