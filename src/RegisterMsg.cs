/*
 * Registers an account using the account and password from the temporary form info, the stored
 * device ID, and the current login type and run device. It also sends the OS, unique device
 * identifier and model that Unity's SystemInfo reports. The reply goes to MyMsgLogic.RecvLoginMsg,
 * the same handler a login reply uses, so registering and logging in share
 * LoginMsgLogic.recvLoginMsg.
 */
using LitJson;
using UnityEngine;

public class RegisterMsg : MyNetMsg
{
    public RegisterMsg()
    {
        m_ID = 6;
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

        FormatValueToJson("account", DataManager.Get().m_tempInfo.m_strAccount, JsonType.String);
        FormatValueToJson("pwd", DataManager.Get().m_tempInfo.m_strPassword, JsonType.String);
        FormatValueToJson("udid", DataManager.Get().GetUserInfo().m_strDUID, JsonType.String);
        FormatValueToJson("login_type", DataManager.Get().m_nCurLoginType.ToString(), JsonType.String);
        FormatValueToJson("platform_type", DataManager.Get().m_nCurRunDevice.ToString(), JsonType.String);
        FormatValueToJson("os", SystemInfo.operatingSystem, JsonType.String);
        FormatValueToJson("uid", SystemInfo.deviceUniqueIdentifier, JsonType.String);
        FormatValueToJson("model", SystemInfo.deviceModel, JsonType.String);
        return EndFormat();
    }

    /// <summary>
    /// 执行消息回复逻辑
    /// </summary>
    /// <param name="strData"></param>
    public override void Execute(string strData)
    {
        // Registering has no reply handler of its own.
        MyMsgLogic.Get().RecvLoginMsg(strData);
    }

    /// <summary>
    /// Clone
    /// </summary>
    /// <returns></returns>
    public override MyNetMsg Clone()
    {
        return new RegisterMsg();
    }
}
