/*
 * Sends an arena challenge request that carries the opponent's id, the opponent's rank and the
 * player's own rank, then acts on the code in the reply. Code 0 rebuilds the opponent's team from
 * the reply, with each hero's equipment and skills, and starts a battle against it. Codes 1 and 3
 * show a tip, and code 2 offers an energy purchase whose confirm button calls IncreaseEnergy.
 * SetId must be called before the message is sent, because FormatJsonMsg only writes the stored
 * fields.
 */
using UnityEngine;
using LitJson;

public class ArenaChallengeMsg : MyNetMsg
{

    string rid;
    string rank;
    string myRank;

    public ArenaChallengeMsg()
    {
        m_ID = 57;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("d_gid", rid, JsonType.String);
        FormatValueToJson("d_ranking", rank, JsonType.String);
        FormatValueToJson("ranking", myRank, JsonType.String);
        return EndFormat();
    }

    public override void Execute(string strData)
    {
        Debug.Log(strData);
        int code = JsonForIOS.GetInt32(strData, "code");
        switch (code)
        {
            case 0:
			
			ArenaTeam team = new ArenaTeam();
			team.TeamGid = JsonForIOS.GetValue(strData, "gid");
			// The hero list is cut out by hand. The text between the first '[' and the first ']'
			// is split on "},", which removes each object's closing brace, so the brace is put
			// back on every piece before its fields are read.
			int index=strData.IndexOf('[');
			int end=strData.IndexOf(']');
			string strTemp=strData.Substring(index+1,end-index-1);
			string[] strDetail=strTemp.Split (new string[]{"},"},System.StringSplitOptions.None);
			for(int i=0;i<strDetail.Length;i++)
			{
				strDetail[i]+="}";
				string _tid=JsonForIOS.GetValue(strDetail[i],"tid");
			
				// A tid of "0" marks an empty team slot, so slot i stays null and the heroes keep
				// their positions by index.
				if(_tid=="0")
				{
					team.RoleTeam[i]=null;
					continue;
				}
				RoleData temp=new RoleData();
                            
				temp.fid =JsonForIOS.GetInt32(strDetail[i],"fid");
				temp.Grid = JsonForIOS.GetValue(strDetail[i], "grid");
				temp.ID = JsonForIOS.GetValue(strDetail[i], "tid");
				temp.Level = JsonForIOS.GetInt32(strDetail[i], "hero_level");
				temp.GeniusLevel = JsonForIOS.GetInt32(strDetail[i], "genius_lv");
				
				string[]equipUid=new string[]{"weapon_uid","cuirass_uid","armet_uid","glove_uid","ornament_uid"};
				string[] equipTid=new string[]{"weapon_tid","cuirass_tid","armet_tid","glove_tid","ornament_tid"};
				string[] equipLv=new string[]{"weapon_lv","cuirass_lv","armet_lv","glove_lv","ornament_lv"};
				
				// Equipment slots follow the order of the key arrays (weapon, cuirass, armet,
				// glove, ornament). A uid of "0" leaves that slot untouched, and each item takes
				// the hero's fid.
				for(int j=0;j<temp.EquipS_EquipList.Length;j++)
				{
                    if (JsonForIOS.GetValue(strDetail[i], equipUid[j]) == "0")
						continue;
					EquipData _equip=new EquipData();
					_equip.string_Grid=JsonForIOS.GetValue (strDetail[i],equipUid[j]);
					_equip.EquipID=JsonForIOS.GetValue(strDetail[i],equipTid[j]);
					_equip.int_Level=JsonForIOS.GetInt32(strDetail[i],equipLv[j]);
					_equip.fid = JsonForIOS.GetInt32(strDetail[i], "fid");
					temp.EquipS_EquipList[j]=_equip;
				}
				
				string[]skillUid=new string[]{"skill1_uid","skill2_uid","skill3_uid","skill4_uid"};
				string[]skillTid=new string[]{"skill1_tid","skill2_tid","skill3_tid","skill4_tid"};
				string[]skillLv=new string[]{"skill1_lv","skill2_lv","skill3_lv","skill4_lv"};
				// A skill is created only when its tid is not "0", but its level is parsed for
				// every slot.
				for(int j=0;j<temp.SkillS.Length;j++)
				{
					
					string tempUid=JsonForIOS.GetValue(strDetail[i],skillUid[j]);
					string tempTid=JsonForIOS.GetValue(strDetail[i],skillTid[j]);
					int tempLevel=System.Convert.ToInt32(JsonForIOS.GetValue(strDetail[i],skillLv[j]));
					if(tempTid!="0")
						temp.SkillS[j]=new Skill(tempUid,tempTid,tempLevel);
				}
				
				Debug.Log(" role is null new");
				RoleCard tempRole=RoleCard.CreatRoleCardWithPlayerData(temp);
				team.RoleTeam[i]=tempRole;
			}
			// The arena camera is hidden and the team is healed to full before the battle starts.
			ArenaManager.GetInstance ().ArenaCamera.active = false;
			
			team.TeamFullHP();
			GameManager.BattleOtherPlayer(team.RoleTeam);
                    break;

            case 1:
                TipsManager.openMidTip(StaticTableData.GetTips(109041).ToString(), string.Empty, null);
                break;

            case 2:

                // The prompt shows the diamond cost, the energy gained, the VIP level and
                // energy_count out of energy_count_max, joined from tip-table strings.
                string str = StaticTableData.GetTips("113017") + "\n"
                    + StaticTableData.GetTips("113021") + JsonForIOS.GetInt32(strData, "diamond") + StaticTableData.GetTips("113022") + JsonForIOS.GetInt32(strData, "energy") + StaticTableData.GetTips("113023") + "\n"
                    + StaticTableData.GetTips("113024") + StaticTableData.GetTips("118004") + JsonForIOS.GetInt32(strData, "vip") + "," + StaticTableData.GetTips("113025") + "(" + JsonForIOS.GetInt32(strData, "energy_count") + "/" + JsonForIOS.GetInt32(strData, "energy_count_max") + ")";

                TipsManager.openTip(str, string.Empty, IncreaseEnergy, null);
                break;
			case 3:
			TipsManager.openMidTip(StaticTableData.GetTips(109039).ToString(), string.Empty, null);
			break;
        }
    }

    /// <summary>
    /// Confirm callback for the code 2 prompt: sends an energy increase request with type "2".
    /// </summary>
    public void IncreaseEnergy()
    {
        RoleEnergyIncreaseMsg msg = new RoleEnergyIncreaseMsg();
        msg.SetType("2");
        msg.Send();
    }

    public override MyNetMsg Clone()
    {
        return new ArenaChallengeMsg();
    }

    public void SetId(string rid, string rank, string myRank)
    {
        this.rid = rid;
        this.rank = rank;
        this.myRank = myRank;
    }

    public void resureStoreGold()
    {
        GameManager.CloseNowUI();
        GameManager.ShowShop(-1);
    }
}
