/*
 * Sends a pending purchase from DataManager.m_PayProductInfo as three integer fields, paygid, ppid
 * and paygrid, followed by its m_strData. The reply goes to MyMsgLogic.RecvPayProductMsg, which
 * drops the stored info unless the order is reported unavailable.
 */
using UnityEngine;
using LitJson;

public class PayProductMsg : MyNetMsg
{
    public PayProductMsg()
    {
        m_ID = 12;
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

        FormatValueToJson("paygid", DataManager.Get().m_PayProductInfo.m_nGlobalID.ToString(), JsonType.Int);
        FormatValueToJson("ppid", DataManager.Get().m_PayProductInfo.m_nPPID.ToString(), JsonType.Int);
        FormatValueToJson("paygrid", DataManager.Get().m_PayProductInfo.m_nGRid.ToString() + string.Empty,JsonType.Int);
        // m_strData is added word for word after a comma to the text being built, so it must
        // already be formatted as further JSON members.
        m_strMsg = m_strMsg + "," + DataManager.Get().m_PayProductInfo.m_strData;

        return EndFormat();
    }

    /// <summary>
    /// 执行消息回复逻辑
    /// </summary>
    /// <param name="strData"></param>
    public override void Execute(string strData)
    {
        MyMsgLogic.Get().RecvPayProductMsg(strData);
    }

    /// <summary>
    /// Clone
    /// </summary>
    /// <returns></returns>
    public override MyNetMsg Clone()
    {
        return new PayProductMsg();
    }
}
