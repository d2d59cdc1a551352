/*
 * Drives the gift shop through one shared instance. regMsg registers the list and buy prototypes,
 * the list reply fills StoreData and GiftShopUI and opens the shop screen, and the buy reply maps
 * result codes to tips. Both the buy message and the buy reply index StoreData's prop list with
 * BtnGiftShopBuy._curGiftBuyId, so the list must be loaded and that index kept until the reply.
 */
using System.Collections;
using UnityEngine;

public class GiftShopLogic
{
    private static GiftShopLogic _instance;

    public GiftShopLogic() { }

    public static GiftShopLogic Get()
    {
        if (_instance == null)
        {
            _instance = new GiftShopLogic();
        }
        return _instance;
    }

    /// <summary>
    /// Registers GiftShopMsg and GiftShopBuyMsg under the strings "138" and "139".
    /// </summary>
    public void regMsg()
    {
        GiftShopMsg msg = new GiftShopMsg();
        MyNetMsg.Get().m_MsgFac.Add(msg.m_ID.ToString(), msg);
        GiftShopBuyMsg msg1 = new GiftShopBuyMsg();
        MyNetMsg.Get().m_MsgFac.Add(msg1.m_ID.ToString(), msg1);
    }

    //=======================================礼包商店=======================================
    public bool sendGiftShopMsg()
    {
        GiftShopMsg msg = new GiftShopMsg();
        return msg.Send();
    }
    public void recvGiftShopMsg(string strData)
    {
        Debug.Log("recv strData = " + strData);
        // store_c sets how many entries are read, so item_ls, price_ls and store_ls need at least
        // that many elements; for example, store_c 3 reads indexes 0 to 2.
        int iNum = System.Convert.ToInt32(JsonForIOS.GetValue(strData, "store_c"));
        string[] strPropIdList = new string[iNum];
        string[] strStoreIdList = new string[iNum];
        int[] iCurrPrice = new int[iNum];
        int[] iGoldType = new int[iNum];
        ArrayList AL_item = JsonForIOS.GetArray(strData, "item_ls");
        ArrayList AL_price = JsonForIOS.GetArray(strData, "price_ls");
        ArrayList AL_count = JsonForIOS.GetArray(strData, "count");
        ArrayList AL_store = JsonForIOS.GetArray(strData, "store_ls");
        ArrayList AL_num = JsonForIOS.GetArray(strData, "num_ls");
        ArrayList AL_canBuy = JsonForIOS.GetArray(strData, "can_buy_ls");
        for (int i = 0; i < iNum; i++)
        {
            strPropIdList[i] = AL_item[i].ToString();
            iGoldType[i] = 0; //直接金币购买
            strStoreIdList[i] = AL_store[i].ToString();
            iCurrPrice[i] = System.Convert.ToInt32(AL_price[i].ToString());
        }
        // StoreData gets the parsed ids and prices, while GiftShopUI gets the raw lists, including
        // count, num_ls and can_buy_ls, which are not parsed here.
        StoreData.getInstance().updateStoreProp(strPropIdList, iGoldType, strStoreIdList, iCurrPrice);
        GiftShopUI.Get().init(AL_store, AL_item, AL_price, AL_count, AL_num, AL_canBuy);
        GameManager.OpenUI(UiType.GiftShop);
    }

    //返回购买道具
    public bool sendGiftShopBuyMsg()
    {
        GiftShopBuyMsg msg = new GiftShopBuyMsg();
        return msg.Send();
    }
    public void recvGiftShopBuyMsg(string strData)
    {
        Debug.Log("recv strData = " + strData);
        int iCode = JsonForIOS.GetInt32(strData, "code");
        // Codes 1, 2, 4 and 5 show mid tips, code 3 offers to open the gem shop through
        // resureStoreGold, and any code outside 0 to 5 shows nothing.
        switch (iCode)
        {
            case 0:
                string strPropId = StoreData.getInstance()._propList[BtnGiftShopBuy._curGiftBuyId]._unqPropId;
                string strName = StaticTableData.Get_Item_ForKey(System.Convert.ToInt32(strPropId).ToString()).Get_StrValue_ForKey("Name");
                StoreUIManager.updateMoeny();
                GEquipDraw.ChangeState(StaticTableData.GetTips(105023.ToString()));
                break;
            case 1:
                TipsManager.openMidTip(StaticTableData.GetTips(121034.ToString()), string.Empty, null);
                break;
            case 2:
                TipsManager.openMidTip(StaticTableData.GetTips(121035.ToString()), string.Empty, null);
                break;
            case 3:
                TipsManager.openTip(StaticTableData.GetTips(121036.ToString()), string.Empty, resureStoreGold, null);
                break;
            case 4:
                TipsManager.openMidTip(StaticTableData.GetTips(121037.ToString()), string.Empty, null);
                break;
            case 5:
                TipsManager.openMidTip(StaticTableData.GetTips(121039.ToString()), string.Empty, null);
                break;
        }
    }
    //储蓄宝石
    public void resureStoreGold()
    {
        // Runs as the confirm callback of the code 3 tip; the current UI closes before the shop
        // opens with argument -1.
        GameManager.CloseNowUI();
        GameManager.ShowShop(-1);
    }
}
