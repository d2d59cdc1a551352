/*
 * Sends message 59 carrying the store id set through SetId, under the key "store_id". It reports
 * the reply's "code" to the player with a table tip. Clone returns a fresh message with no id, so
 * SetId must be called before sending.
 */
using UnityEngine;

public class ArenaShopBuyMsg : MyNetMsg {

    string id;


    public ArenaShopBuyMsg()
    {
        m_ID = 59;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("store_id", id, LitJson.JsonType.String);

        return EndFormat();
    }

    public override void Execute(string strData)
    {
        Debug.Log(strData);

        // Code "0" sends tip 108004 to GEquipDraw.ChangeState, and codes "1" to "3" open a middle
        // tip. Any other code, or a missing code, shows nothing.
        switch (JsonForIOS.GetValue(strData, "code"))
        {
            case "0":
                GEquipDraw.ChangeState(StaticTableData.GetTips(108004));
                break;
            case "1":
                TipsManager.openMidTip(StaticTableData.GetTips(108007), string.Empty, null);
                break;
            case "2":
                TipsManager.openMidTip(StaticTableData.GetTips(108012), string.Empty, null);
                break;
            case "3":
                TipsManager.openMidTip(StaticTableData.GetTips(109037), string.Empty, null);
                break;
        }
    }

    public override MyNetMsg Clone()
    {
        return new ArenaShopBuyMsg();
    }

    public void SetId(string id)
    {
        this.id = id;
    }
}
