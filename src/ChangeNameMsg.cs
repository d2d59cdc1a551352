/*
 * Sends the rename input text as "name" and hands the server's reply to
 * LoginMsgLogic.recvChangeNameMsg.
 */
using System;
using LitJson;
using UnityEngine;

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
        // A trailing "|" caret is left out, as checkRenameInput leaves it out before checking.
        string name = ReNameManager.getInstance()._renameInput.text;
        // The text must not be null, since EndsWith would throw; for "Bob|" the Substring keeps
        // the first three characters, giving "Bob".
        if (name.EndsWith("|"))
        {
            name = name.Substring(0, name.Length - 1);
        }
        FormatValueToJson("name", name, JsonType.String);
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
