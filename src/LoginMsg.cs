/*
 * Builds the login request from static fields shared by every instance, plus live data from
 * DataManager, the device and the selected server. The reply goes to MyMsgLogic.RecvLoginMsg.
 * FormatJsonMsg first refreshes some statics according to the login type, then writes every field.
 * Because the statics persist, a value set during one login is sent again by later logins unless
 * it is overwritten.
 */
using LitJson;
using UnityEngine;

public class LoginMsg : MyNetMsg
{
    /// <summary>
    /// These public statics can be set from outside before Send, and they keep their values between
    /// logins.
    /// </summary>
    public static string account;
    public static string pwd;
    public static string server_type;
    public static string condition;
    /// <summary>
    /// Set only inside FormatJsonMsg. When the branch that sets it is skipped, the previous value,
    /// or null, is sent as cur_s_id.
    /// </summary>
    private static string serverId;
    public static string gsId;

    public static string mac_address;

    public LoginMsg()
    {
        m_ID = 2;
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
        // For these login types the stored user info supplies the credentials (Game Center's are its
        // player's). If a field is null, the temporary info typed in the form is used instead.
        if (DataManager.Get().m_nCurLoginType == (int)LOGIN_TYPE.LT_BLUEEAGLE ||
            DataManager.Get().m_nCurLoginType == (int)LOGIN_TYPE.LT_360 ||
            DataManager.Get().m_nCurLoginType == (int)LOGIN_TYPE.LT_GAMECENTERLOGIN)
        {
            account = DataManager.Get().GetUserInfo().m_strAccount;
            pwd = DataManager.Get().GetUserInfo().m_strPassword;
            if(null == account)
            {
                account = DataManager.Get().m_tempInfo.m_strAccount;
            }
            if(null == pwd)
            {
                pwd = DataManager.Get().m_tempInfo.m_strPassword;
            }
        }
        else if (DataManager.Get().m_nCurLoginType == (int)LOGIN_TYPE.LT_91)
        {
            // 91 and UC logins only set server_type; account and pwd stay as the statics already
            // hold them.
            server_type = "91server";
        }
        //uc环境
        else if (DataManager.Get().m_nCurLoginType == (int)LOGIN_TYPE.LT_UC)
        {
            server_type = "ucserver";
        }
        // Only connection type 2 adds md5_str. For every login type except UC, it also takes
        // serverId from the server list at the index LoginManager holds.
        if (MyGameNet.Get().m_nConnectType == 2)
        {
            FormatValueToJson("md5_str", MyMsgLogic.md5_str, JsonType.String);
            if (DataManager.Get().m_nCurLoginType != (int)LOGIN_TYPE.LT_UC)
            {
                int index = LoginManager.getInstacne()._severIndex;
                serverId = LoginData.getInstance()._sever[index]._sServerId;
            }
        }
        FormatValueToJson("account", account, JsonType.String);
        FormatValueToJson("pwd", pwd, JsonType.String);
        FormatValueToJson("version", DataManager.Get().GetGlobalData().m_strVesrion, JsonType.String);

        FormatValueToJson("server_type", server_type, JsonType.String);
        FormatValueToJson("game_id", "608", JsonType.String);
        FormatValueToJson("condition", condition, JsonType.String);
        FormatValueToJson("udid", DataManager.Get().GetUserInfo().m_strDUID, JsonType.String);
        // Login type and run device are sent as their integer values in string form.
        FormatValueToJson("login_type", DataManager.Get().m_nCurLoginType.ToString(), JsonType.String);
        FormatValueToJson("platform_type", DataManager.Get().m_nCurRunDevice.ToString(), JsonType.String);
        FormatValueToJson("cur_s_id", serverId, JsonType.String);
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
        MyMsgLogic.Get().RecvLoginMsg(strData);
    }

    /// <summary>
    /// Clone
    /// </summary>
    /// <returns></returns>
    public override MyNetMsg Clone()
    {
        return new LoginMsg();
    }

}
