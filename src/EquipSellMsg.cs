/*
 * Sells the chosen equipment card by sending its grid as a string "unique_id"; the reply goes to
 * EquipMsgLogic.recvEquipSellMsg, which closes the panel and shows the price.
 */
using LitJson;
using UnityEngine;

public class EquipSellMsg : MyNetMsg
{
    public EquipSellMsg()
    {
        m_ID = 42;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    override public string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("unique_id", ActorDataManager.ChooseEquipCard.Get_string_Grid(), JsonType.String);
        return EndFormat();
    }

    override public void Execute(string strData)
    {
        EquipMsgLogic.Get().recvEquipSellMsg(strData);
    }

    override public MyNetMsg Clone()
    {
        return new EquipSellMsg();
    }

}
