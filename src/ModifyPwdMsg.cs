/*
 * Sends the account, current password and new password from the temporary form info, and logs the
 * account. The reply goes to MyMsgLogic.RecvModifyPwdMsg. On success that method copies the new
 * password into the stored user info and the login label.
 */
using LitJson;
using UnityEngine;

public class ModifyPwdMsg : MyNetMsg
{
    public ModifyPwdMsg()
    {
        m_ID = 7;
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
        FormatValueToJson("new_pwd", DataManager.Get().m_tempInfo.m_strNewPwd, JsonType.String);
        Debug.Log(DataManager.Get().m_tempInfo.m_strAccount);
        return EndFormat();
    }

    /// <summary>
    /// 执行消息回复逻辑
    /// </summary>
    /// <param name="strData"></param>
    public override void Execute(string strData)
    {
        MyMsgLogic.Get().RecvModifyPwdMsg(strData);
    }

    /// <summary>
    /// Clone
    /// </summary>
    /// <returns></returns>
    public override MyNetMsg Clone()
    {
        return new ModifyPwdMsg();
    }
}
