/*
 * Builds the request for an activity action and handles the server's reply. Callers set the aid
 * and func_id through SetId and SetFuncId before sending. The reply's code either takes the
 * success path or shows a tip popup. On success for two listed activity ids, the reply's func_id
 * becomes a Reward for ActivityManager, and the reply's count goes to the static delegate that
 * UpdatePray sets in its Awake, so an UpdatePray must have awakened before such a reply arrives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DoActivityMsg : MyNetMsg
{
    /// <summary>
    /// func_id starts as "0", so a request built without SetFuncId still sends a value for it.
    /// </summary>
    private string id, func_id = "0";

    public DoActivityMsg()
    {
        m_ID = 130;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("aid", id);
        FormatValueToJson("func_id", func_id);
        return EndFormat();
    }

    static Dictionary<string, int> bk;

    /// <summary>
    /// The local id below is the aid echoed in the reply, not the field set by SetId.
    /// </summary>
    public override void Execute(string strData)
    {
        Debug.Log(strData);
        string id = JsonForIOS.GetValue(strData, "aid");
        switch (JsonForIOS.GetValue(strData, "code"))
        {
            case "0":
                GEquipDraw.ChangeState(StaticTableData.GetTips(200004));
                if (id.Equals("101002") || id.Equals("101003"))
                {
                    string card_id = JsonForIOS.GetValue(strData, "func_id");
                        Debug.Log("card_id = " + card_id);
                        if (!card_id.Equals("0"))
                        {
                            // The first four characters of card_id give the reward type:
                            // "11030005" gives "1103", stored as mType 1103. A card_id shorter
                            // than four characters makes Substring throw.
                            string strTypeId = card_id.Substring(0, 4);
                            Reward theReward = new Reward();

                            theReward = new Reward();           // 更新活动奖励物品
                            theReward.mType = Convert.ToInt32(strTypeId);
                            theReward.mNum = 1;
                            // Only types "1102" and "1103" get an image id and name from a table;
                            // any other type leaves mId and mName unset.
                            if (strTypeId == "1102")
                            {
                                theReward.mId = StaticTableData.Get_EquipData_ForKey(card_id).Get_StrValue_ForKey("ImageID");
                                theReward.mName = StaticTableData.Get_EquipData_ForKey(card_id).Get_StrValue_ForKey("Name");
                            }
                            if (strTypeId == "1103")
                            {
                                theReward.mId = StaticTableData.Get_SkillData_ForKey(card_id).Get_StrValue_ForKey("CardID");
                                theReward.mName = StaticTableData.Get_SkillData_ForKey(card_id).Get_StrValue_ForKey("Name");
                            }

                            Debug.Log("id + name = " + theReward.mId + theReward.mName);

                            ActivityManager.setRewardData(theReward);
                        }

                        // Runs for both activity ids whether or not a card was returned.
                        UpdatePray.updateDelgate(JsonForIOS.GetValue(strData, "count"), id);
                }

                break;
            case "1":
                TipsManager.openMidTip(StaticTableData.GetTips(200001));
                break;
            case "2":
                TipsManager.openMidTip(StaticTableData.GetTips(200002));
                break;
            case "3":
                TipsManager.openMidTip(StaticTableData.GetTips(200003));
                break;
            case "5":
                TipsManager.openMidTip(StaticTableData.GetTips(200007));
                break;
            case "7":
                TipsManager.openMidTip(StaticTableData.GetTips(200006));
                break;
            // Codes with no case here show no tip.
            default:
                return;
        }
    }

    public override MyNetMsg Clone()
    {
        return new DoActivityMsg();
    }

    public void SetId(string id)
    {
        this.id = id;
    }

    public void SetFuncId(string funcId)
    {
        func_id = funcId;
    }
}
