/*
 * Requests the player's team with an empty body. In Execute it rebuilds HeroTeam from the reply:
 * first the team gid and level, then one RoleCard per listed role, updating existing cards in
 * place. Each card's HP is set to the stored fraction of its maximum, and GameData.teamCountL
 * counts filled slots up to 3. Afterwards the actor UI, the genius skill list, and the Player
 * object on the adventure map or in the tower are refreshed.
 */
using UnityEngine;

using System;
using System.Text.RegularExpressions;

public class TeamSeatMsg : MyNetMsg
{
    public TeamSeatMsg()
    {
        m_ID = 105;
    }

    /// <summary>
    /// JSON消息格式化函数
    /// </summary>
    /// <returns></returns>
    public override string FormatJsonMsg()
    {
        BeginFormat();


        return EndFormat();
    }

    /// <summary>
    /// 执行消息回复逻辑
    /// </summary>
    /// <param name="strData"></param>
    public override void Execute(string strData)
    {
        Debug.Log("recv team seat - " + strData);

        // Reset first so the count reflects only this reply.
        GameData.teamCountL = 0;

        HeroTeam.Get().Team_Gid = JsonForIOS.GetValue(strData, "gid");
        HeroTeam.Get().TeamLevel = JsonForIOS.GetInt32(strData, "level");
        // Roles are cut out as in SnatchLogic.RecvSnatchStart: the text between the first '[' and
        // the first ']' is split on "},", and each piece gets its brace back. Piece i maps to
        // RoleTeam[i].
        int headPos = strData.IndexOf('[');
        int tailPos = strData.IndexOf(']');

        string data = strData.Substring(headPos + 1, tailPos - headPos - 1);
        Regex regex = new Regex("\\},");
        string[] roleStrs = regex.Split(data);
        for (int i = 0; i < roleStrs.Length; i++)
        {
            roleStrs[i] += "}";
            
            string tid = JsonForIOS.GetValue(roleStrs[i], "tid");
            // A tid of "0" clears the slot and drops any card it held.
            if (tid == "0")
            {
                HeroTeam.Get().RoleTeam[i] = null;
                continue;
            }
            
            RoleData data1 = new RoleData();

            
            data1.fid = JsonForIOS.GetInt32(roleStrs[i], "fid");
            
            data1.ID = JsonForIOS.GetValue(roleStrs[i], "tid");
            data1.Level = JsonForIOS.GetInt32(roleStrs[i], "hero_level");
            data1.Exp = JsonForIOS.GetInt32(roleStrs[i], "exp_hero");
            data1.LVExp = JsonForIOS.GetInt32(roleStrs[i], "exp_max");
            data1.GeniusLevel = JsonForIOS.GetInt32(roleStrs[i], "genius_lv");
            
            string[] equipIDS = new string[] {"weapon_uid","cuirass_uid", "armet_uid", "glove_uid" ,"ornament_uid"};
            string[] equipKeys = new string[] {"weapon_tid","cuirass_tid", "armet_tid", "glove_tid" , "ornament_tid" };
            string[] equipLevels = new string[] { "weapon_lv", "cuirass_lv", "armet_lv", "glove_lv", "ornament_lv" };
            // The equip and skill key arrays are indexed up to the lengths of EquipS_EquipList and
            // SkillS. An equip uid of "0" skips that entry.
            for (int j = 0; j < data1.EquipS_EquipList.Length; j++)
            {
                if (JsonForIOS.GetValue(roleStrs[i], equipIDS[j]) == "0")
                {
                    continue;
                }
                EquipData equipData = new EquipData();
                equipData.string_Grid = JsonForIOS.GetValue(roleStrs[i], equipIDS[j]);
                equipData.EquipID =JsonForIOS.GetValue(roleStrs[i], equipKeys[j]);

                equipData.int_Level = JsonForIOS.GetInt32(roleStrs[i], equipLevels[j]);
                equipData.fid = JsonForIOS.GetInt32(roleStrs[i], "fid");
                data1.EquipS_EquipList[j] = equipData;
            }
            
            
            string[] skillIDS = new string[] { "skill1_uid", "skill2_uid", "skill3_uid", "skill4_uid"};
            string[] skillKeys = new string[] {"skill1_tid", "skill2_tid", "skill3_tid", "skill4_tid"};
            string[] skillLevels = new string[] {"skill1_lv", "skill2_lv", "skill3_lv", "skill4_lv"};
            for (int j = 0; j < data1.SkillS.Length; j++)
            {
                string skillID = JsonForIOS.GetValue(roleStrs[i], skillIDS[j]);
                string skillKey = JsonForIOS.GetValue(roleStrs[i], skillKeys[j]);
                int skillLevel = Convert.ToInt32(JsonForIOS.GetValue(roleStrs[i], skillLevels[j]));
                
                // A skill is created only when neither its uid nor its tid is "0".
                if (skillID != "0" && skillKey!="0")
                    data1.SkillS[j] = new Skill(skillID, skillKey, skillLevel);
            }

            
            // An existing card is reset with the new data instead of being replaced, so the same
            // RoleCard object stays in the slot.
            if (HeroTeam.Get().RoleTeam[i] != null)
            {
                Debug.Log(" role not null Reset");

                HeroTeam.Get().RoleTeam[i].ResetDataWithPlayerData(data1);
                // HP is the rounded sum max HP times HPprecent[i]; for example, 400 × 0.25 gives
                // 100. HPprecent must have an entry for every slot.
                HeroTeam.Get().RoleTeam[i].Set_int_Hp(Mathf.RoundToInt(HeroTeam.Get().RoleTeam[i].Get_int_SumMaxHp() * HeroTeam.Get().HPprecent[i]));
            }
            else
            {
                Debug.Log(" role is null new");
                RoleCard card = RoleCard.CreatRoleCardWithPlayerData(data1);
                card.Set_int_Hp(Mathf.RoundToInt(card.Get_int_SumMaxHp() * HeroTeam.Get().HPprecent[i]));
                
                HeroTeam.Get().RoleTeam[i] = card;
                
            }
            // Capped at 3 even if more filled roles arrive.
            if (GameData.teamCountL < 3)
            {
                GameData.teamCountL++;
            }
            
        }
        // The UI is refreshed only after every slot is rebuilt; setSelectActorInfo takes the head
        // index plus one.
        ActorUIManager.setSelectActorInfo((ActorUIManager.mCurSelectHead+1));
        ActorDataManager.DataWithRolePanel(ActorUIManager.mCurSelectHead);

        // When panel 8 is showing and IsGenius is set, the current role's first genius skill
        // becomes both the chosen skill and the upgrading skill, and the skill list is rebuilt.
        if (((GameObject)ActorUIManager.mPanelList[8]).active && ActorDataManager.IsGenius)
        {
            Debug.Log("isGenius is true");
            ActorDataManager.ChooseSkill = ActorDataManager.role.Get_SkillS_Genius()[0];
            ActorUIManager.skillUpgrading = ActorDataManager.role.Get_SkillS_Genius()[0];
            ActorUIManager.initUpdateSkillList(false);
        }

        // On the adventure map or in the tower, the scene's Player object updates its teammates
        // from the new team.
        if (GameManager.GetState() == state.AdventureMap || GameManager.GetState()==state.Tower)
        {
            GameObject.Find("Player").GetComponent<Adventure>().UpdateTeamMates();
        }
    }

    /// <summary>
    /// Clone
    /// </summary>
    /// <returns></returns>
    public override MyNetMsg Clone()
    {
        return new TeamSeatMsg();
    }
}
