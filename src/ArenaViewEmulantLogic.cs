/*
 * Holds the arena-team viewing state as a lazily created singleton and handles its network
 * exchange. regMsg registers an ArenaViewEmulantMsg prototype under its message ID so replies
 * reach RecvArenaViewEmulant, and SendArenaViewEmulant sends rid and rank. RecvArenaViewEmulant
 * parses the reply text by hand into an ArenaTeam of RoleCard objects, sets isArenaViewEmulant and
 * hands the team to ArenaViewEmulant for display; closeArenaViewEmulant clears the flag again.
 */
using System;
using UnityEngine;

public class ArenaViewEmulantLogic
{
    public string rid;
    public String rank;
    public bool isArenaViewEmulant = false;
    public ArenaTeam ATeam;
    /// <summary>
    /// Index of the highlighted head, 0 to 2 as in ArenaViewEmulantRoleSelect; ArenaViewEmulant
    /// uses it to pick which selector is active.
    /// </summary>
    public int ArenaViewEmulantSelectRole = 0;
    public enum ArenaViewEmulantRoleSelect { RoleOne = 0, RoleTwo = 1, RoleThree = 2 }
    //------------------------------------------------------
    public static ArenaViewEmulantLogic _instance = null;
    public static ArenaViewEmulantLogic Get()
    {
        if (_instance == null)
        {
            _instance = new ArenaViewEmulantLogic();
        }
        return _instance;
    }

    /// <summary>
    /// 注册消息
    /// </summary>
    public void regMsg()
    {
        ArenaViewEmulantMsg msg = new ArenaViewEmulantMsg();
        // The message ID becomes the string key in m_MsgFac, e.g. 131 is stored as "131".
        MyNetMsg.Get().m_MsgFac.Add(msg.m_ID.ToString(), msg);
    }
    /// <summary>
    /// 发送请求
    /// </summary>
    public void SendArenaViewEmulant()
    {
        ArenaViewEmulantMsg msg = new ArenaViewEmulantMsg();
        msg.SetId(rid,rank);
        msg.Send();
    }
    /// <summary>
    /// 接收返回
    /// </summary>
    public void RecvArenaViewEmulant(string strData)
    {
        // Code 0 builds and shows the team and code 1 shows a tip; any other code is ignored.
        int code = JsonForIOS.GetInt32(strData,"code");
        switch (code)
        {
            case 0:
                // The role list is cut out between the first '[' and the first ']' and split on
                // "},", which strips the closing brace that the loop appends again. This relies on
                // the role list being the first bracketed array in the reply and holding no nested
                // arrays.
                int indexOne = strData.IndexOf('[');
                int indexTwo = strData.IndexOf(']');
                string str = strData.Substring(indexOne + 1,indexTwo - indexOne - 1);
                string[] newstr = str.Split(new string[] { "}," }, StringSplitOptions.None);
                ATeam = new ArenaTeam();
                ATeam.TeamGid = JsonForIOS.GetValue(strData,"gid");
                // Piece i fills ATeam.RoleTeam[i]; a tid of "0" marks an empty slot and stores
                // null.
                for (int i = 0; i < newstr.Length; i++)
                {
                    newstr[i] +="}";
                    string tid = JsonForIOS.GetValue(newstr[i], "tid");
                    if (tid =="0")
                    {
                        ATeam.RoleTeam[i] = null;
                    }
                    else
                    {
                        RoleData r = new RoleData();
                        r.fid = JsonForIOS.GetInt32(newstr[i], "fid");
                        r.Grid = JsonForIOS.GetValue(newstr[i], "grid");
                        r.ID = JsonForIOS.GetValue(newstr[i], "tid");
                        r.Level = JsonForIOS.GetInt32(newstr[i], "hero_level");
                        r.GeniusLevel = JsonForIOS.GetInt32(newstr[i], "genius_lv");
                        string[] equipsGidList = new string[] { "weapon_uid", "cuirass_uid", "armet_uid", "glove_uid", "ornament_uid" };
                        string[] equipsTidList = new string[] { "weapon_tid", "cuirass_tid", "armet_tid", "glove_tid", "ornament_tid" };
                        string[] equipsLevelList = new string[] { "weapon_lv", "cuirass_lv", "armet_lv", "glove_lv", "ornament_lv" };
                        // Equipment keys are read in the fixed order weapon, cuirass, armet,
                        // glove, ornament, matching index j; a slot whose tid is "0" stays as
                        // RoleData created it.
                        for (int j = 0; j < r.EquipS_EquipList.Length; j++)
                        {
                            if (JsonForIOS.GetValue(newstr[i], equipsTidList[j]) != "0")
                            {
                              
                                EquipData ed = new EquipData();
                                ed.string_Grid = JsonForIOS.GetValue(newstr[i], equipsGidList[j]);
                                ed.EquipID = JsonForIOS.GetValue(newstr[i], equipsTidList[j]);
                                ed.int_Level = JsonForIOS.GetInt32(newstr[i], equipsLevelList[j]);
                                ed.fid = JsonForIOS.GetInt32(newstr[i], "fid");
                                r.EquipS_EquipList[j] = ed;
                            }
                        }
                        string[] skillGidList = new string[] { "skill1_uid", "skill2_uid", "skill3_uid", "skill4_uid" };
                        string[] skillTidList = new string[] { "skill1_tid", "skill2_tid", "skill3_tid", "skill4_tid" };
                        string[] skillLevelList = new string[] { "skill1_lv", "skill2_lv", "skill3_lv", "skill4_lv" };
                        for (int j = 0; j < r.SkillS.Length; j++)
                        {
                            string skillGid = JsonForIOS.GetValue(newstr[i], skillGidList[j]);
                                string skillTid = JsonForIOS.GetValue(newstr[i], skillTidList[j]);
                                // The level is converted before the tid check, so a non-numeric
                                // level value throws from Convert.ToInt32 even when that skill is
                                // empty.
                                int level = System.Convert.ToInt32(JsonForIOS.GetValue(newstr[i], skillLevelList[j]));
                            if (skillTid !="0")
                            {
                                r.SkillS[j] = new Skill(skillGid, skillTid, level);
                            }
                        }
                        Debug.Log(" role is null new");
                        RoleCard card = RoleCard.CreatRoleCardWithPlayerData(r);
                        ATeam.RoleTeam[i] = card;
                    }
                }
                // The flag is set before display; init has to precede show, and the first role is
                // displayed.
                isArenaViewEmulant = true;
                ArenaViewEmulant.Get().initArenaViewEmulant();
                ArenaViewEmulant.Get().showArenaViewEmulant(ATeam.RoleTeam, 0);
                break;
            case 1:
                TipsManager.openMidTip(StaticTableData.GetTips(109041).ToString(), string.Empty, null);          
                break;
        }
    }
}
