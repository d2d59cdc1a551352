/*
 * Sends message 27 with an empty JSON body and hands the reply to
 * EngageMsgLogic.recvEngageStoreListMsg, which refills the store pool and opens its screen.
 */
using LitJson;
using UnityEngine;

public class EngageStoreMsg : MyNetMsg
{
    public EngageStoreMsg()
    {
        m_ID = 27;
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
        EngageMsgLogic.Get().recvEngageStoreListMsg(strData);
    }

    override public MyNetMsg Clone()
    {
        return new EngageStoreMsg();
    }
}
