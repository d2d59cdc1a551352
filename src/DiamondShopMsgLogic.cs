/*
 * Handles the diamond shop's messages through one lazily created instance. regMsg registers a
 * prototype of the purchase and goods messages in MyNetMsg's m_MsgFac, keyed by their ID strings.
 * The send methods build and send fresh messages, and the recv methods turn replies into UI. A
 * goods reply fills DiamondShopUI and opens it, and a purchase reply maps its code to a tip or a
 * state change.
 */
using System.Collections;
using UnityEngine;

public class DiamondShopMsgLogic
{
    private static DiamondShopMsgLogic _instance;

    public DiamondShopMsgLogic()
    {
    }

    public static DiamondShopMsgLogic Get()
    {
        if (_instance == null)
        {
            _instance = new DiamondShopMsgLogic();
        }
        return _instance;
    }

    public void regMsg()
    {
        DiamondShopMsg mesG = new DiamondShopMsg();
        // The key is the ID in string form, e.g. "123" for DiamondShopMsg.
        MyNetMsg.Get().m_MsgFac.Add(mesG.m_ID.ToString(), mesG);

        DiamondShopGoodsMsg mesgoods = new DiamondShopGoodsMsg();
        MyNetMsg.Get().m_MsgFac.Add(mesgoods.m_ID.ToString(), mesgoods);

    }

    public bool sendDiamondShopBuyMsg()
    {
        DiamondShopMsg mesG = new DiamondShopMsg();
        return mesG.Send();
    }
    public bool sendDiamondShopGoodsMsg()
    {
        DiamondShopGoodsMsg mesG = new DiamondShopGoodsMsg();
        return mesG.Send();
    }

    public void recvDiamondShopBuyMsg(string strData)
    {
        Debug.Log("strData = " + strData);
        int errcode = JsonForIOS.GetInt32(strData, "code");
        // Only codes 0 to 5 are handled; any other code falls through with no UI.
        switch (errcode)
        {
            case 0:
                GEquipDraw.ChangeState(StaticTableData.GetTips("105023"));
                break;
            case 1:
                TipsManager.openMidTip(StaticTableData.GetTips(108007.ToString()), string.Empty, null);
                break;
            case 2:
                GEquipDraw.ChangeState(StaticTableData.GetTips("110011"));
                break;
            case 3:
                // Code 3 opens a confirm tip whose callback, resureStoreGold, closes the current
                // UI and opens the shop.
                TipsManager.openTip(StaticTableData.GetTips(110011.ToString()), string.Empty, resureStoreGold, null);
                break;
            case 4:
                // The tip text puts the reply's vip value between two table strings.
                string tip = StaticTableData.GetTips(118007.ToString()) + JsonForIOS.GetValue(strData, "vip") + StaticTableData.GetTips(118008.ToString());
                TipsManager.openMidTip(tip, string.Empty, null);
                break;
            case 5:
                TipsManager.openMidTip(StaticTableData.GetTips(118009.ToString()), string.Empty, null);
                break;
        }
    }

    public void recvDiamondShopGoodsMsg(string strData)
    {
        Debug.Log("strData = " + strData);
        ArrayList item_ls = JsonForIOS.GetArray(strData, "item_ls");
        ArrayList price_ls = JsonForIOS.GetArray(strData, "price_ls");
        ArrayList count = JsonForIOS.GetArray(strData, "count");
        ArrayList store_ls = JsonForIOS.GetArray(strData, "store_ls");
        ArrayList num_ls = JsonForIOS.GetArray(strData, "num_ls");
        // Init runs before OpenUI so the UI already holds its five parallel lists when it opens.
        DiamondShopUI.Get().Init(item_ls, price_ls, count, store_ls, num_ls);
        GameManager.OpenUI(UiType.DiamondShop);
    }

    public void resureStoreGold()
    {
        GameManager.CloseNowUI();
        GameManager.ShowShop(-1);
    }
}
