/*
 * Builds a keep-alive message whose only JSON field is alive set to "1", and ignores the reply
 * because Execute is empty. MyMsgLogic.SendAliveMsg creates and sends a fresh instance on each
 * call.
 */
using UnityEngine;
using LitJson;

public class AliveMsg : MyNetMsg
{
    public AliveMsg()
    {
        m_ID = 3;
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

        FormatValueToJson("alive", "1", JsonType.String);
        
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
        return new AliveMsg();
    }
}
