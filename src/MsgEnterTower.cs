/*
 * Builds a request for message id 135 that carries a function string in the "type" field, and
 * handles the reply by its code and type. A type 1 reply fills the tower panel through
 * TowerManager and opens it. A type 2 reply stores the entry tile, direction, level and item
 * counts in GameData and GameManager, then switches the game state. Non-zero codes show tips that
 * use the callbacks defined below.
 */
using UnityEngine;
using LitJson;

public class MsgEnterTower : MyNetMsg
{

    private string funcId;
    public MsgEnterTower()
    {
        // The id is also the key TowerManager registers this handler under.
        m_ID = 135;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("type", funcId, JsonType.String);
        return EndFormat();
    }

    public override void Execute(string strData)
    {
        Debug.Log(strData);
        int code = JsonForIOS.GetInt32(strData, "code");
        int type = JsonForIOS.GetInt32(strData, "type");
        int tId = JsonForIOS.GetInt32(strData, "treasure_id");
        string address = JsonForIOS.GetValue(strData, "treasure_step");
        int tCount = JsonForIOS.GetInt32(strData, "treasure_count");
        int tCountMax = JsonForIOS.GetInt32(strData, "treasure_count_max");
        int tCost = JsonForIOS.GetInt32(strData, "treasure_gold");
        int tVectory = JsonForIOS.GetInt32(strData, "treasure_vectory");
        int player_dir = JsonForIOS.GetInt32(strData, "treasure_orientation");
        switch (code)
        {
            case 0:
                switch (type)
                {
                    case 1://获取信息
						TowerManager.Status status = 0;
						// Charge needs tVectory 2 and a positive cost; Free needs an id at or
						// below 201001 with step "0"; anything else is Continue, e.g. id 201005
						// with step "12".
						if(tVectory == 2 && tCost > 0)
							status = TowerManager.Status.Charge;
						else if(tId <= 201001 && address == "0")
							status = TowerManager.Status.Free;
						else
							status = TowerManager.Status.Continue;
                        // The floor is the id minus 201000, so id 201005 shows floor 5; the
                        // leading 1 selects the treasure layout in UpdateStatus.
                        TowerManager.getInstance().UpdateStatus(1,status, tId - 201000, tCost,tCount,tCountMax);
                        TowerManager.getInstance().OpenUI();
                        break;
                    case 2://进入
                        GameData.tileId = address.ToString();
                        GameData.playerDir = player_dir;
                        // Tower-type UI is closed and every level value is stored before Set_state
                        // runs last.
                        GameManager.CloseUiAll(UiType.Tower);
                        GameData.mapLevel = tId.ToString();
                        GameManager._buffValue = JsonForIOS.GetInt32(strData, "buff");
                        GameManager._deBuffValue = JsonForIOS.GetInt32(strData, "debuff");
                        GameManager._healValue = JsonForIOS.GetInt32(strData, "heal");
                        GameManager._bombValue = JsonForIOS.GetInt32(strData, "bomb");
                        GameManager.Set_state(state.Tower);
                        break;
                }
                break;
            case 1:

                // Code 1 shows a one-button tip that closes the current UI.
                TipsManager.openMidTip(StaticTableData.GetTips(101040), string.Empty, CloseUI);
                break;
            case 2:
                // Code 2 shows a two-button tip whose confirm closes the current UI and opens the
                // shop.
                TipsManager.openTip(StaticTableData.GetTips(110011), string.Empty, resureStoreGold, CloseUI);
                break;
        }
    }

    public override MyNetMsg Clone()
    {
        return (new MsgEnterTower());
    }

    public void SetFunc(string id)
    {
        funcId = id;
    }

    public void CloseUI()
    {
        GameManager.CloseNowUI();
    }

    public void resureStoreGold()
    {
        GameManager.CloseNowUI();
        GameManager.ShowShop(-1);
    }
}
