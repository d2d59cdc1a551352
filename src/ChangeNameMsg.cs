using System;
using LitJson;
using UnityEngine;

/// <summary>
/// Sends the new player name exactly as typed.
/// </summary>
public class ChangeNameMsg : MyNetMsg
{
    public ChangeNameMsg()
    {
        m_ID = 85;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    override public string FormatJsonMsg()
    {
        BeginFormat();
        // The text is sent as is, with no trimming or length check in this method.
        FormatValueToJson("name", ReNameManager.getInstance()._renameInput.text, JsonType.String);
        return EndFormat();
    }

    override public void Execute(string strData)
    {
        LoginMsgLogic.Get().recvChangeNameMsg(strData);
    }

    override public MyNetMsg Clone()
    {
        return new ChangeNameMsg();
    }
}
