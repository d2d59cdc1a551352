/*
 * Sends the account, password, mail and phone from the first four BoundManager._boundList entries.
 * Each entry is cast to UILabel and has one trailing caret stripped, and the reply goes to
 * LoginMsgLogic.recvBoundInfoMsg.
 */
using LitJson;
using UnityEngine;

public class BoundInfoMsg : MyNetMsg
{
    public BoundInfoMsg()
    {
        m_ID = 8;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    override public string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("account", StripCaret(((UILabel)BoundManager._boundList[0]).text), JsonType.String);
        FormatValueToJson("pwd", StripCaret(((UILabel)BoundManager._boundList[1]).text), JsonType.String);
        FormatValueToJson("mail", StripCaret(((UILabel)BoundManager._boundList[2]).text), JsonType.String);
        FormatValueToJson("phone", StripCaret(((UILabel)BoundManager._boundList[3]).text), JsonType.String);        
        return EndFormat();
    }

    /// <summary>
    /// Removes only one trailing "|": "abc|" gives "abc", "ab||" gives "ab|", and null passes
    /// through unchanged.
    /// </summary>
    private static string StripCaret(string text)
    {
        if (text != null && text.EndsWith("|"))
        {
            return text.Substring(0, text.Length - 1);
        }
        return text;
    }

    override public void Execute(string strData)
    {
        LoginMsgLogic.Get().recvBoundInfoMsg(strData);
    }

    override public MyNetMsg Clone()
    {
        return new BoundInfoMsg();
    }
}
