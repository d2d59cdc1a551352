/*
 * Sends message 30 with an empty JSON body and hands the reply to
 * EngageMsgLogic.recvEngagePackageMsg, which rebuilds the engage pool from it.
 */
using LitJson;
using UnityEngine;

public class EngagePackageMsg : MyNetMsg
{
    public EngagePackageMsg()
    {
        m_ID = 30;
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
        EngageMsgLogic.Get().recvEngagePackageMsg(strData);
    }

    override public MyNetMsg Clone()
    {
        return new EngagePackageMsg();
    }
}
