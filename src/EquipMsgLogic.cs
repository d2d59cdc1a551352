/*
 * Handles equipment messages through one shared instance. regMsg registers prototypes of five
 * message types in MyNetMsg's m_MsgFac, keyed by id. Each send method builds a fresh message and
 * returns Send's result, and the recv methods parse replies with JsonForIOS and update the
 * equipment screens. The outgoing bodies read shared state: ActorDataManager.ChooseEquipCard for
 * sell and star-up, and the static SrcEquip and wearEquip for wear. That state must be set before
 * sending and kept until the reply.
 */
using System;
using LitJson;
using UnityEngine;

public class EquipMsgLogic
{
    private static EquipMsgLogic _instance;

    //武穴transform
    public static EquipCard SrcEquip;

    //拖过去的装备
    public static EquipCard wearEquip;

    public static int isWearEquip;

    public EquipMsgLogic()
    {
    }

    /// <summary>
    /// Creates the instance on the first call and returns the same one afterwards.
    /// </summary>
    public static EquipMsgLogic Get()
    {
        if (_instance == null)
        {
            _instance = new EquipMsgLogic();
        }
        return _instance;
    }



    /// <summary>
    /// Registers the sell, wear, volume sell, star-up and star-up config prototypes under the
    /// strings "42", "41", "76", "75" and "90".
    /// </summary>
    public void regMsg()
    {
        EquipSellMsg msg1 = new EquipSellMsg();
        MyNetMsg.Get().m_MsgFac.Add(msg1.m_ID.ToString(), msg1);

        EquipWearMsg msg6 = new EquipWearMsg();
        MyNetMsg.Get().m_MsgFac.Add(msg6.m_ID.ToString(), msg6);

        EquipVolumeSell msg8 = new EquipVolumeSell();
        MyNetMsg.Get().m_MsgFac.Add(msg8.m_ID.ToString(), msg8);

        EquipAddStarMsg msg10 = new EquipAddStarMsg();
        MyNetMsg.Get().m_MsgFac.Add(msg10.m_ID.ToString(), msg10);

        EquipStarUpConfigMsg msg24 = new EquipStarUpConfigMsg();
        MyNetMsg.Get().m_MsgFac.Add(msg24.m_ID.ToString(), msg24);

    }

    //把Json的string数组化
    public string[] getArrayFromJson(string strData, int front, int end)
    {
        // Does the same rebuild as EngageMsgLogic.getArrayFromJson. The first count pieces of the
        // "}" split get their brace back, and piece 0 loses its first front characters, or its
        // first end characters when count is 10 or more.
        string[] strList = strData.Split('}');
        int iC = Convert.ToInt32(JsonForIOS.GetValue(strData, "count"));
        for (int i = 0; i < iC; i++)
        {
            if (i == 0)
            {
                if (iC < 10)
                {
                    strList[0] = strList[0].ToString().Substring(front) + "}";
                }
                else
                {
                    strList[0] = strList[0].ToString().Substring(end) + "}";
                }
            }
            else if (strList[i].ToString().StartsWith(","))
            {
                strList[i] = strList[i].ToString().Substring(1) + "}";
            }
            else
            {
                strList[i] = strList[i].ToString() + "}";
            }
        }
        return strList;
    }


    //=======================================装备穿戴=======================================
    public bool sendEquipWearMsg()
    {
        EquipWearMsg msg = new EquipWearMsg();
        return msg.Send();
    }
    public void recvEquipWearMsg(string strData)
    {
        Debug.Log("recvEquipWearMsg = " + strData);
    }

    //=======================================装备卖出=======================================
    public bool sendEquipSellMsg()
    {
        EquipSellMsg msg = new EquipSellMsg();
        // EquipSellMsg reads ChooseEquipCard's grid when the body is formatted, so a card must be
        // chosen first.
        return msg.Send();
    }

    public void recvEquipSellMsg(string strData)
    {
        Debug.Log("recvEquipSellMsg = " + strData);
        int iCode = JsonForIOS.GetInt32(strData, "code");
        // Code 0 closes panel 2 and shows tip 104068 followed by "+" and the price, e.g. "+150"
        // for price 150; code 2 and any other code show two different mid tips.
        if (iCode == 0)
        {
            int price = JsonForIOS.GetInt32(strData, "price");

            ActorUIManager.closePanelByIndex(2);
            GEquipDraw.ChangeState(StaticTableData.GetTips("104068") + "+" + price);

        }
        else if (iCode == 2)
        {
            TipsManager.openMidTip(StaticTableData.GetTips("104069"), string.Empty, null);
        }
        else
        {
            TipsManager.openMidTip(StaticTableData.GetTips("101040"), string.Empty, null);
        }
    }

    //=======================================装备提升=======================================
    public bool sendUpgradeStarMsg()
    {
        // EquipAddStarMsg reads ChooseEquipCard at format time, and the reply rebuilds that same
        // card.
        EquipAddStarMsg msg = new EquipAddStarMsg();
        return msg.Send();
    }
    public void recvUpgradeStarMsg(string strData)
    {
        Debug.Log(strData);
        int iCode = JsonForIOS.GetInt32(strData, "code");
        string strMsg = string.Empty;
        if (iCode == 0)
        {
            int iLevel = JsonForIOS.GetInt32(strData, "level");
            // Level 1 uses tip 105024 and any other level uses tip 105025, each followed by the
            // level, e.g. tip105025 + "3".
            if (iLevel == 1)
            {
                strMsg = StaticTableData.GetTips(105024) + iLevel;
            }
            else
            {
                strMsg = StaticTableData.GetTips(105025) + iLevel;
            }

            //动态变化装备属性
            string unique_id = ActorDataManager.ChooseEquipCard.Get_string_Grid();
            EquipCard oldCard = ActorDataManager.ChooseEquipCard;
            // The card is rebuilt from its id and the new equip_level, which drops its unique id,
            // fid and fpos, so those saved above are put back.
            ActorDataManager.ChooseEquipCard = EquipCard.CreatEquipCard(ActorDataManager.ChooseEquipCard.Get_string_ID(), JsonForIOS.GetInt32(strData, "equip_level"));
            ActorDataManager.ChooseEquipCard.Set_string_Grid(unique_id);
            ActorDataManager.ChooseEquipCard.fid = oldCard.fid;
            ActorDataManager.ChooseEquipCard.fpos = oldCard.fpos;
            ActorUIManager.ShowEffect();
        }
        else if (iCode == 3)
        {
            //升级E1的时候宝石不足
            if (EquipAddStarMsg.multiLevelUp)
            {
                // Code 3 resets the repeat state only when a repeated upgrade was running; other
                // failure codes reset it unconditionally.
                EquipAddStarMsg.multiLevelUp = false;
                EquipAddStarMsg.LevelUpCount = 10;
            }
            strMsg = StaticTableData.GetTips(105030);
        }
        else
        {
            strMsg = StaticTableData.GetTips(105026);
            EquipAddStarMsg.multiLevelUp = false;
            EquipAddStarMsg.LevelUpCount = 10;

        }
        // These steps run for every code, so the hero's stats are recomputed even after a failed
        // upgrade.
        GEquipDraw.resetData();
        GEquipDraw.ChangeState(strMsg);
        //重新计算武将的属性值
        ActorDataManager.DataWithEquipLevelUp();
    }

    //=======================================装备E0=======================================
    public bool sendVolumeSellMsg()
    {
        EquipVolumeSell msg = new EquipVolumeSell();
        return msg.Send();
    }

    public void recvEquipVolumeSellMsg(string strData)
    {
        Debug.Log("recvEquipVolumeSellMsg = " + strData);
        int iCode = JsonForIOS.GetInt32(strData, "code");
        // Here code 1 gives the tip 104069 case, which single sell reports with code 2; code 0
        // hides panel 13 only if it is showing.
        if (iCode == 0)
        {
            int price = JsonForIOS.GetInt32(strData, "price");

            if (((GameObject)ActorUIManager.mPanelList[13]).active)
            {
                ((GameObject)ActorUIManager.mPanelList[13]).SetActiveRecursively(false);
            }
            GEquipDraw.ChangeState(StaticTableData.GetTips("104068") + "+" + price);

        }
        else if (iCode == 1)
        {
            TipsManager.openMidTip(StaticTableData.GetTips("104069"), string.Empty, null);
        }
        else
        {
            TipsManager.openMidTip(StaticTableData.GetTips("101040"), string.Empty, null);
        }
    }

    //=======================================装备打星星界面展示属性=======================================
    public bool sendEquipStarUpConfigMsg()
    {
        EquipStarUpConfigMsg msg = new EquipStarUpConfigMsg();
        return msg.Send();
    }
    public void recvEquipStarUpConfigMsg(string strData)
    {

    }
}
