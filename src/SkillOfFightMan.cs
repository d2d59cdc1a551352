/*
 * Holds one skill's table row. Field initializers supply defaults, with Name and Description taken
 * from the tips table. init then overwrites them from a TableData row and stores the seat array.
 */
using UnityEngine;

public class SkillOfFightMan
{
    public string Name = StaticTableData.GetTips("103022");
    public string CardID = "100101101";
    public string EffectID = "200101101";
    public string SerialID = "0";
    public int ID = 0;
    public int RelatedID = 302;
    public int Moment = 1;
    public int Probability = 10;
    public int SPCost = 10;
    public int Condition = 0;
    public int Limit = 0;
    public int CBR = 0;
    public int CBH = 0;
    public int Trigger = 0;
    public int AddID;
    public skill_type Num1;
    public int Value1 = 201;
    public skill_type Num2;
    public int Value2 = 0;
    public skill_type Num3;
    public int Value3 = 0;
    public int[] skill_seat;
    public string Description = StaticTableData.GetTips("103023");

    public void init(TableData a, int[] bbb)
    {
        Debug.Log("a.Get_StrValue_ForKey(Name) = " + a.Get_StrValue_ForKey("Name"));
        Debug.Log(a.Get_StrValue_ForKey("CardID"));
        Debug.Log(a.Get_StrValue_ForKey("EffectID"));
        Debug.Log(a.Get_StrValue_ForKey("SerialID"));
        Name = a.Get_StrValue_ForKey("Name");
        CardID = a.Get_StrValue_ForKey("CardID");
        EffectID = a.Get_StrValue_ForKey("EffectID");
        SerialID = a.Get_StrValue_ForKey("SerialID");
        // Numeric columns go through Convert.ToInt32, so a null value gives 0 and non-numeric text
        // throws. If init throws partway, the fields set before that point keep their new values.
        AddID = System.Convert.ToInt32(a.Get_StrValue_ForKey("AddID"));
        RelatedID = System.Convert.ToInt32(a.Get_StrValue_ForKey("RelatedID"));
        Moment = System.Convert.ToInt32(a.Get_StrValue_ForKey("Moment"));
        Probability = System.Convert.ToInt32(a.Get_StrValue_ForKey("Probability"));
        Condition = System.Convert.ToInt32(a.Get_StrValue_ForKey("Condition"));
        Limit = System.Convert.ToInt32(a.Get_StrValue_ForKey("Limit"));
        CBR = System.Convert.ToInt32(a.Get_StrValue_ForKey("CBR"));
        CBH = System.Convert.ToInt32(a.Get_StrValue_ForKey("CBH"));
        SPCost = System.Convert.ToInt32(a.Get_StrValue_ForKey("SPCost"));
        Trigger = System.Convert.ToInt32(a.Get_StrValue_ForKey("Trigger"));
        // The enum cast accepts any integer, including values that have no named skill_type
        // member.
        Num1 = (skill_type) System.Convert.ToInt32(a.Get_StrValue_ForKey("Num1"));
        Value1 = System.Convert.ToInt32(a.Get_StrValue_ForKey("Value1"));
        Num2 = (skill_type) System.Convert.ToInt32(a.Get_StrValue_ForKey("Num2"));
        Value2 = System.Convert.ToInt32(a.Get_StrValue_ForKey("Value2"));
        Num3 = (skill_type) System.Convert.ToInt32(a.Get_StrValue_ForKey("Num3"));
        Value3 = System.Convert.ToInt32(a.Get_StrValue_ForKey("Value3"));
        Description = a.Get_StrValue_ForKey("Description");
        // Keeps the caller's array reference, so later changes to bbb also show up here.
        skill_seat = bbb;
    }
}
