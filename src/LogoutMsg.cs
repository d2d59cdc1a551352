using UnityEngine;
using LitJson;

/// <summary>
/// Logout message, ID 4. It has an empty body.
/// </summary>
public class LogoutMsg : MyNetMsg
{
    public LogoutMsg()
    {
        m_ID = 4;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    /// <summary>
    /// JSON消息格式化函数
    /// </summary>
    /// <returns></returns>
    public override string FormatJsonMsg()
    {
        BeginFormat();
        // Resets the connection tick when the message is formatted, which happens before it is
        // sent.
        MyNetLogic._connTick = 0;
        return EndFormat();
    }

    /// <summary>
    /// 执行消息回复逻辑
    /// </summary>
    /// <param name="strData"></param>
    public override void Execute(string strData)
    {

    }

    /// <summary>
    /// Clone
    /// </summary>
    /// <returns></returns>
    public override MyNetMsg Clone()
    {
        return new LogoutMsg();
    }
}
