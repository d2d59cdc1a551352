/*
 * Holds the display settings for one skill effect in two parallel field groups, prefixed A and D.
 * Init(key) loads both groups from the skill effect table row for that key, and Init() resets
 * every string to "0" and every number to 0.
 */
using UnityEngine;

public class SkillEffect {
    public string ID = "0";
    public string AAnim;
    public string AImage;
    public string AAnim3;
    public string APs;
    public string APsAnim;
    public string AObj1;
    public string AAnim1;
    public string Ashake;
    public int Aname;
    public int AEndNum;
    public int AEndTime;
    public string DAnim;
    public string DImage;
    public string DAnim3;
    public string DPs;
    public string DPsAnim;
    public string DObj1;
    public string DAnim1;
    public string Dshake;
    public int Dname;
    public int DEndNum;
    public int DEndTime;

    /// <summary>
    /// Resets everything first, so a key with no table row leaves all the defaults while ID still
    /// records the key.
    /// </summary>
    public void Init(string s) {
        TableData a = StaticTableData.Get_SkillEffectData_ForKey(s);
        Init();
        ID = s;
        if (a == null) {
            return;
        }
        AAnim = a.Get_StrValue_ForKey("AAnim");
        AImage = a.Get_StrValue_ForKey("AImage");
        AAnim3 = a.Get_StrValue_ForKey("AAnim3");
        APs = a.Get_StrValue_ForKey("APs");
        APsAnim = a.Get_StrValue_ForKey("APsAnim");
        AObj1 = a.Get_StrValue_ForKey("AObj1");
        AAnim1 = a.Get_StrValue_ForKey("AAnim1");
        Ashake = a.Get_StrValue_ForKey("Ashake");
        // Convert.ToInt32 turns a null value into 0 but throws on text that is not a whole number.
        // If it throws, the fields assigned before this point keep their new values.
        Aname = System.Convert.ToInt32(a.Get_StrValue_ForKey("Aname"));
        AEndNum = System.Convert.ToInt32(a.Get_StrValue_ForKey("AEndNum"));
        AEndTime = System.Convert.ToInt32(a.Get_StrValue_ForKey("AEndTime"));

        DAnim = a.Get_StrValue_ForKey("DAnim");
        DImage = a.Get_StrValue_ForKey("DImage");
        DAnim3 = a.Get_StrValue_ForKey("DAnim3");
        DPs = a.Get_StrValue_ForKey("DPs");
        DPsAnim = a.Get_StrValue_ForKey("DPsAnim");
        DObj1 = a.Get_StrValue_ForKey("DObj1");
        DAnim1 = a.Get_StrValue_ForKey("DAnim1");
        Dshake = a.Get_StrValue_ForKey("Dshake");
        Dname = System.Convert.ToInt32(a.Get_StrValue_ForKey("Dname"));
        DEndNum = System.Convert.ToInt32(a.Get_StrValue_ForKey("DEndNum"));
        DEndTime = System.Convert.ToInt32(a.Get_StrValue_ForKey("DEndTime"));
    }

    /// <summary>
    /// The default state used when no row exists. ID becomes "0" here, and Init(string) replaces it
    /// afterwards.
    /// </summary>
    public void Init() {
        ID = "0";
        AAnim = "0";
        AImage = "0";
        AAnim3 = "0";
        APs = "0";
        APsAnim = "0";
        AObj1 = "0";
        AAnim1 = "0";
        Ashake = "0";
        Aname = 0;
        AEndNum = 0;
        AEndTime = 0;
        DAnim = "0";
        DImage = "0";
        DAnim3 = "0";
        DPs = "0";
        DPsAnim = "0";
        DObj1 = "0";
        DAnim1 = "0";
        Dshake = "0";
        Dname = 0;
        DEndNum = 0;
        DEndTime = 0;
    }
}
