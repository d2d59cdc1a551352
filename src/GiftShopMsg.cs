/*
 * Sends message 138 with an empty body to ask for the gift shop list; the reply goes to
 * GiftShopLogic.recvGiftShopMsg, which fills and opens the shop.
 */
using LitJson;
using UnityEngine;

public class GiftShopMsg : MyNetMsg
{
    public GiftShopMsg()
    {
        m_ID = 138;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    override public string FormatJsonMsg()
    {
        BeginFormat();
        return EndFormat();
    }

    override public void Execute(string strData)
    {
        GiftShopLogic.Get().recvGiftShopMsg(strData);
    }

    override public MyNetMsg Clone()
    {
        return new GiftShopMsg();
    }
}
