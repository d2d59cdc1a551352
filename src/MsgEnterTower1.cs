/*
 * Same request and reply shape as MsgEnterTower, but under id 137 and reading train_* fields
 * instead of treasure_* ones. Its status choice has only Free and Continue, and it passes mode 2
 * to TowerManager. Code 2 shows a tip chosen by VIP level. Code 3 builds a tip from several reply
 * values, and its confirm button sends an energy increase request.
 */
using UnityEngine;
using LitJson;

public class MsgEnterTower1 : MyNetMsg
{

    private string funcId;
    public MsgEnterTower1()
    {
        // TowerManager registers this handler under this id as a string key.
        m_ID = 137;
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
        int tId = JsonForIOS.GetInt32(strData, "train_id");
        string address = JsonForIOS.GetValue(strData, "train_step");
        int tCount = JsonForIOS.GetInt32(strData, "train_count");
        int tCountMax = JsonForIOS.GetInt32(strData, "train_count_max");
        int tCost = JsonForIOS.GetInt32(strData, "train_point");
        int tVectory = JsonForIOS.GetInt32(strData, "train_vectory");
        int player_dir = JsonForIOS.GetInt32(strData, "train_orientation");
        switch (code)
        {
            case 0:
                switch (type)
                {
                    case 1://获取信息
						TowerManager.Status status = 0;
						// Free needs an id at or below 301001 with step "0"; e.g. id 301000 with
						// step "0" is Free, while id 301003 is Continue.
						if(tId <= 301001 && address == "0")
							status = TowerManager.Status.Free;
						else
							status = TowerManager.Status.Continue;
                        // The floor is the id minus 301000; the cost passed is train_point, which
                        // the mode 2 panel shows in its description and in the Charge price label.
                        TowerManager.getInstance().UpdateStatus(2,status, tId - 301000, tCost, tCount, tCountMax);
                        TowerManager.getInstance().OpenUI();
                        break;
                    case 2://进入
                        // The same entry path as the treasure variant: tile, direction and level
                        // go into GameData before the state switch.
                        GameData.tileId = address.ToString();
                        GameData.playerDir = player_dir;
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

                TipsManager.openMidTip(StaticTableData.GetTips(101040), string.Empty, CloseUI);
                break;
            case 2:
                // Code 2 picks its tip by VIP level, 120014 below 4 and 120015 from 4 up, with no
                // callback attached.
                TipsManager.openMidTip(GameData.VIPLevel < 4 ? StaticTableData.GetTips(120014) : StaticTableData.GetTips(120015), string.Empty, null);
                break;
            case 3:
                // Concatenates tip texts with the reply's diamond, point and vip values and shows
                // the count as point_count/point_count_max, e.g. 3/10.
                TipsManager.openTip(StaticTableData.GetTips("103071") + "\n" + 
                                    StaticTableData.GetTips("113021") +  JsonForIOS.GetInt32(strData, "diamond") + StaticTableData.GetTips("113022") + JsonForIOS.GetInt32(strData, "point") + StaticTableData.GetTips("113026") + "\n"+ 
                                    StaticTableData.GetTips("113024") + StaticTableData.GetTips("118004")+ JsonForIOS.GetInt32(strData, "vip") + "," + StaticTableData.GetTips("113025") + "(" + JsonForIOS.GetInt32(strData, "point_count") + "/" + JsonForIOS.GetInt32(strData, "point_count_max") + ")",
                                    string.Empty, IncreaseEnergy, null);
                break;
        }
    }

    public void IncreaseEnergy()
    {
        // Sends a separate RoleEnergyIncreaseMsg with type "1", whose reply is handled by that
        // class.
        RoleEnergyIncreaseMsg msg = new RoleEnergyIncreaseMsg();
        msg.SetType("1");
        msg.Send();
    }

    public override MyNetMsg Clone()
    {
        return (new MsgEnterTower1());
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
