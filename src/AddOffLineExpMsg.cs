/*
 * Sends message 96 with an empty JSON body, and Execute does nothing with the reply; Clone returns
 * a fresh instance.
 */
using UnityEngine;

public class AddOffLineExpMsg : MyNetMsg
{
    public AddOffLineExpMsg()
    {
        m_ID = 96;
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
    }

    override public MyNetMsg Clone()
    {
        return new AddOffLineExpMsg();
    }
}
