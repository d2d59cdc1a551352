/*
 * Requests the actor list for the chosen server: the body carries the server id at LoginManager's
 * current index in LoginData's server list, and the reply goes to LoginMsgLogic.recvActorListMsg.
 */
using System;
using LitJson;
using UnityEngine;

public class ActorListMsg : MyNetMsg
{
    public ActorListMsg()
    {
        m_ID = 20;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    override public string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("server_id", LoginData.getInstance()._sever[LoginManager.getInstacne()._severIndex]._sServerId, JsonType.String);
        return EndFormat();
    }

    override public void Execute(string strData)
    {
        LoginMsgLogic.Get().recvActorListMsg(strData);
    }

    override public MyNetMsg Clone()
    {
        return new ActorListMsg();
    }
}
