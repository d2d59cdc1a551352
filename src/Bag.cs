/*
 * Keeps the player's inventory as a lazily created singleton. Equipment cards and skills sit in
 * capped ArrayLists, props sit in two parallel arrays of ids and counts, and the class also holds
 * money, diamonds and a live value. Callers reach it through GetBagInstance. The prop arrays stay
 * null until initPropBag or updatePropBag runs, and addProp needs them set. Spending diamonds and
 * using a prop go out through GameData and the message logic classes rather than editing local
 * totals.
 */
using System;
using System.Collections;
using UnityEngine;

public class Bag
{
    public enum BagStaticIdType { PROP_102 = 1104000001 }
    private const int EQUIP_COUNT_MAX = 100;

    private const int SKILL_COUNT_MAX = 99;

    private int int_RoleBagMoney;

    private int int_Diamond;

    /// <summary>
    /// _propBagId[i] and _propBagIdNum[i] describe the same prop. updatePropBag replaces both
    /// arrays together, so their lengths match.
    /// </summary>
    public string[] _propBagId;

    public int[] _propBagIdNum;

    /// <summary>
    /// Id of the prop last passed to delProp. It is stored statically before the use-item message
    /// is sent.
    /// </summary>
    public static string _curUseId;

    public int _aLiveVlue;

    private ArrayList EquipCardBag = new ArrayList();

    private ArrayList skills = new ArrayList();

    public int PROP_MAXNUM = 999;

    private static Bag Bag_Instance = null;

    /// <summary>
    /// Capacity only presizes the lists. The actual limits are enforced in AddEquipCard and
    /// AddSkill.
    /// </summary>
    private Bag()
    {
        this.EquipCardBag.Capacity = 100;
        this.skills.Capacity = 99;
    }

    public bool AddEquipCard(EquipCard aEquip)
    {
        // The full check is == 100 and runs before the null check, so a full bag rejects even a
        // null card and logs the full-bag message. Above 90 items the method only logs a warning
        // and still adds the card.
        if (this.EquipCardBag.Count == 100)
        {
            UnityEngine.Debug.Log("背包达到上限 无法加入装备");
            return false;
        }
        if (this.EquipCardBag.Count > 90)
        {
            UnityEngine.Debug.Log("背包中的装备即将达到上限 请尽快整理");
        }
        if (aEquip == null)
        {
            UnityEngine.Debug.Log("AddEquip--Equip is null");
            return false;
        }
        this.EquipCardBag.Add(aEquip);
        return true;
    }

    public bool addProp(string id, int num)
    {
        // Only ids already in the bag are increased; an unknown id returns false and adds nothing.
        // Counts are capped at PROP_MAXNUM, so 995 + 10 gives 999.
        for (int i = 0; i < this._propBagId.Length; i++)
        {
            if (this._propBagId[i] == id)
            {
                this._propBagIdNum[i] += num;
                if (this._propBagIdNum[i] >= this.PROP_MAXNUM)
                {
                    this._propBagIdNum[i] = this.PROP_MAXNUM;
                }
                return true;
            }
        }
        return false;
    }

    public bool AddSkill(Skill skill)
    {
        if (this.skills.Count >= 99)
        {
            return false;
        }
        this.skills.Add(skill);
        return true;
    }

    public void Clear()
    {
        this.ClearEquipCard();
        this.ClearSkill();
    }

    public void ClearEquipCard()
    {
        this.EquipCardBag.Clear();
    }

    public void ClearSkill()
    {
        this.skills.Clear();
    }

    public ArrayList Get_AList_EquipBag(ENUM_EquipType aType)
    {
        ArrayList equipCardBags;
        ENUM_EquipType eNUMEquipType = aType;
        if (eNUMEquipType == ENUM_EquipType.ENUM_EquipType_All)
        {
            // The All type returns the live list itself, so changes the caller makes reach the
            // bag. Filtered results are a new list.
            return this.EquipCardBag;
        }
        equipCardBags = new ArrayList();
        foreach (EquipCard current in this.EquipCardBag)
        {
            // Category and type are compared as ints, so the two enums must share their numbering.
            if ((int)current.Get_enum_Category() != (int)aType)
            {
                continue;
            }
            equipCardBags.Add(current);
        }
        return equipCardBags;
    }

    public Skill[] GetAllSkills()
    {
        Skill[] skillArray = new Skill[this.skills.Count];
        // The array is a copy of the list, but the Skill objects in it are shared with the bag.
        this.skills.CopyTo(skillArray);
        return skillArray;
    }

    public ArrayList GetAListAllSkills()
    {
        // Returns the live list, not a copy.
        return this.skills;
    }

    public Skill GetSkill(int index)
    {
        if (index < 0 || index >= this.skills.Count)
        {
            return null;
        }
        return this.skills[index] as Skill;
    }

    public Skill GetSkill(string skillId)
    {
        foreach (Skill current in this.skills)
        {
            if (current.Id != skillId)
            {
                continue;
            }
            return current;
        }
        return null;
    }

    public int GetSkillCount()
    {
        return this.skills.Count;
    }

    public Skill GetSkillByUId(string uId)
    {
        // Searches a shallow clone and returns the first skill whose UId matches, or null.
        ArrayList arrayLists = this.skills.Clone() as ArrayList;
        for (int i = 0; i < arrayLists.Count; i++)
        {
            if (((Skill)arrayLists[i]).UId == uId)
            {
                return (Skill)arrayLists[i];
            }
        }
        return null;
    }

    public Skill[] GetSkillsExceptId(string[] ids)
    {
        ArrayList arrayLists = this.skills.Clone() as ArrayList;
        string[] strArrays = ids;
        for (int i = 0; i < strArrays.Length; i++)
        {
            string str = strArrays[i];
            // Null and "0" entries are skipped. Every other id removes every skill with that Id.
            // The index advances only when nothing was removed, so neighbouring matches are not
            // missed.
            if (str != null && !(str == "0"))
            {
                int num = 0;
                while (num < arrayLists.Count)
                {
                    if (((Skill)arrayLists[num]).Id != str)
                    {
                        num++;
                    }
                    else
                    {
                        arrayLists.RemoveAt(num);
                    }
                }
            }
        }
        Skill[] skillArray = new Skill[arrayLists.Count];
        arrayLists.CopyTo(skillArray);
        return skillArray;
    }

    public Skill[] GetSkillsExceptUId(string uId)
    {
        ArrayList arrayLists = this.skills.Clone() as ArrayList;
        // Walks backwards so that RemoveAt does not shift items still to be visited. It drops the
        // given UId and every skill whose RelationIndex is 0 or more.
        for (int i = arrayLists.Count - 1; i >= 0; i--)
        {
            if (((Skill)arrayLists[i]).UId == uId || ((Skill)arrayLists[i]).RelationIndex >= 0)
            {
                arrayLists.RemoveAt(i);
            }
        }
        Skill[] skillArray = new Skill[arrayLists.Count];
        arrayLists.CopyTo(skillArray);
        return skillArray;
    }

    public int getCurPropNum(string id)
    {
        // Null prop arrays and unknown ids both count as 0.
        if (this._propBagId == null)
        {
            return 0;
        }
        for (int i = 0; i < this._propBagId.Length; i++)
        {
            if (this._propBagId[i] == id)
            {
                return this._propBagIdNum[i];
            }
        }
        return 0;
    }

    public int Get_int_Diamond()
    {
        return this.int_Diamond;
    }

    public int Get_int_Money()
    {
        return this.int_RoleBagMoney;
    }

    public int getLiveValue()
    {
        return this._aLiveVlue;
    }

    public static Bag GetBagInstance()
    {
        // Created on the first call and reused after that.
        if (Bag.Bag_Instance == null)
        {
            Bag.Bag_Instance = new Bag();
        }
        return Bag.Bag_Instance;
    }

    public void initPropBag()
    {
        // Resets the prop bag to two empty arrays, so lookups find nothing and addProp returns
        // false until updatePropBag supplies ids.
        this._propBagId = new string[0];
        this._propBagIdNum = new int[0];
        for (int i = 0; i < 0; i++)
        {
            this._propBagId[i] = string.Concat("10000", 1 + i % 8);
            this._propBagIdNum[i] = 0;
        }
    }

    public bool IsSkillExist(string skillId)
    {
        foreach (Skill current in this.skills)
        {
            if (current.Id != skillId)
            {
                continue;
            }
            return true;
        }
        return false;
    }

    public bool IsSkillExist(Skill skill)
    {
        foreach (Skill current in this.skills)
        {
            if (current != skill)
            {
                continue;
            }
            return true;
        }
        return false;
    }

    public void make_int_Diamond(int aDiamond)
    {
        this.int_Diamond += aDiamond;
    }

    public void make_int_Money(int aMoney)
    {
        this.int_RoleBagMoney += aMoney;
    }

    public bool Spend_int_Diamond(int aDiamond, int type)
    {
        // Checks only the local balance. On success it writes the negative amount to
        // GameData.f_Diamond and sends a gold message; this method does not change int_Diamond
        // itself.
        if (this.int_Diamond < aDiamond)
        {
            return false;
        }
        GameData.f_Diamond = -aDiamond;
        RoleMsgLogic.Get().sendRoleGoldMsg();
        return true;
    }

    public bool Spend_int_Money(int aMoney)
    {
        // An exact balance is allowed: 100 money can spend 100 and leaves 0.
        if (this.int_RoleBagMoney < aMoney)
        {
            return false;
        }
        this.int_RoleBagMoney -= aMoney;
        return true;
    }

    public void RemoveSkill(int index)
    {
        if (index < 0 || index >= this.skills.Count)
        {
            return;
        }
        this.skills.RemoveAt(index);
    }

    public void RemoveSkill(Skill skill)
    {
        // Removes the first occurrence by reference and does nothing if the skill is absent.
        this.skills.Remove(skill);
    }

    public bool delProp(string id, int num)
    {
        if (this._propBagId == null)
        {
            return false;
        }
        // Set before the stock check, so it changes even when the method returns false.
        Bag._curUseId = id;
        if (this.getCurPropNum(id) <= 0)
        {
            return false;
        }
        MapMsgLogic.Get().sendMapUseItemMsg();
        return true;
    }

    public void Set_int_Diamond(int aDiamond)
    {
        this.int_Diamond = aDiamond;
    }

    public void Set_int_Money(int aMoney)
    {
        this.int_RoleBagMoney = aMoney;
    }

    public void setLiveValue(int alive)
    {
        this._aLiveVlue = alive;
    }

    public void updatePropBag(string[] id, int[] num)
    {
        // The length comes from id. num must be at least as long, or indexing throws.
        int length = id.Length;
        this._propBagId = new string[length];
        this._propBagIdNum = new int[length];
        int num1 = 0;
        while (num1 < length)
        {
            this._propBagId[num1] = id[num1];
            this._propBagIdNum[num1] = num[num1];
            num1++;
        }
    }
}
