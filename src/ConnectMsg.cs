/*
 * Opens the handshake by sending the client version string from DataManager's global data. The
 * reply goes to MyMsgLogic.RecvConnectMsg, which checks the connection type to decide whether a
 * login or a reconnect follows.
 */
using LitJson;
using UnityEngine;

public class ConnectMsg : MyNetMsg
{
    public ConnectMsg()
    {
        m_ID = 1;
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

        FormatValueToJson("version", DataManager.Get().GetGlobalData().m_strVesrion, JsonType.String);

        return EndFormat();
    }

    /// <summary>
    /// 执行消息回复逻辑
    /// </summary>
    /// <param name="strData"></param>
    public override void Execute(string strData)
    {
        MyMsgLogic.Get().RecvConnectMsg(strData);
    }

    /// <summary>
    /// Clone
    /// </summary>
    /// <returns></returns>
    public override MyNetMsg Clone()
    {
        return new ConnectMsg();
    }

}
