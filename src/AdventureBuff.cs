/*
 * Builds a random stat modifier from one of three attribute types, with its value scaled from the
 * first team member's summed stat. The static constructor runs before the class is first used and
 * fills AttributeNames with three tip strings from StaticTableData. CreateRandomBuff reads
 * HeroTeam and the GameManager percentages, so both must be ready before it is called.
 */
using System;
using UnityEngine;

public class AdventureBuff
{
    /// <summary>
    /// Holds exactly three entries, filled once by the static constructor.
    /// </summary>
    public static string[] AttributeNames;

    public AttributeType mType;

    public int mValue;

    static AdventureBuff()
    {
        string[] tips = new string[] { StaticTableData.GetTips(104009.ToString()), StaticTableData.GetTips(104013.ToString()), StaticTableData.GetTips(104015.ToString()) };
        AdventureBuff.AttributeNames = tips;
    }

    public AdventureBuff()
    {
    }

    public static AdventureBuff CreateRandomBuff(RoleCard role, bool isDebuff)
    {
        AdventureBuff adventureBuff = new AdventureBuff();
        // Random.Range with int arguments excludes the upper bound, so this picks 0, 1 or 2, which
        // are the three cases below. A type outside those cases would leave mValue at 0.
        adventureBuff.mType = (AttributeType)UnityEngine.Random.Range(0, 3);
        switch (adventureBuff.mType)
        {
            case AttributeType.ATK:
            {
                if (!isDebuff)
                {
                    // Example: a summed attack of 250 with _buffValue 20 gives 250 * 0.2 = 50, and
                    // the cast truncates toward zero. The debuff branches negate the truncated
                    // product, so the same inputs with _deBuffValue 20 give -50.
                    adventureBuff.mValue = (int)((float)HeroTeam.Get().RoleTeam[0].Get_int_SumAtk() * (GameManager._buffValue / 100f));
                }
                else
                {
                    adventureBuff.mValue = -(int)((float)HeroTeam.Get().RoleTeam[0].Get_int_SumAtk() * (GameManager._deBuffValue / 100f));
                }
                break;
            }
            case AttributeType.DEF:
            {
                if (!isDebuff)
                {
                    adventureBuff.mValue = (int)((float)HeroTeam.Get().RoleTeam[0].Get_int_SumDef() * (GameManager._buffValue / 100f));
                }
                else
                {
                    adventureBuff.mValue = -(int)((float)HeroTeam.Get().RoleTeam[0].Get_int_SumDef() * (GameManager._deBuffValue / 100f));
                }
                break;
            }
            case AttributeType.SPD:
            {
                if (!isDebuff)
                {
                    adventureBuff.mValue = (int)((float)HeroTeam.Get().RoleTeam[0].Get_int_SumSpeed() * (GameManager._buffValue / 100f));
                }
                else
                {
                    adventureBuff.mValue = -(int)((float)HeroTeam.Get().RoleTeam[0].Get_int_SumSpeed() * (GameManager._deBuffValue / 100f));
                }
                break;
            }
        }
        return adventureBuff;
    }
}
