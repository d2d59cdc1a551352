/*
 * Buys one gift-shop item using the store_id from StoreData's prop list at
 * BtnGiftShopBuy._curGiftBuyId. The reply goes to GiftShopLogic.recvGiftShopBuyMsg, which reads
 * that same index again.
 */
using LitJson;

public class GiftShopBuyMsg : MyNetMsg
{
    public GiftShopBuyMsg()
    {
        m_ID = 139;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    override public string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("store_id", StoreData.getInstance()._propList[BtnGiftShopBuy._curGiftBuyId]._storeId, JsonType.Int);
        return EndFormat();
    }

    override public void Execute(string strData)
    {
        GiftShopLogic.Get().recvGiftShopBuyMsg(strData);
    }

    override public MyNetMsg Clone()
    {
        return new GiftShopBuyMsg();
    }
}
