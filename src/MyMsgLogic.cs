/*
 * Drives the connect, login, register, password change, keep-alive, logout and payment exchanges
 * through one lazily created instance. Each Send method builds a fresh message and returns its
 * Send result, and the message classes' Execute methods call back into the Recv methods here. An
 * accepted connect on the game connection leads straight into login or reconnect. LoginMsgLogic's
 * isReconnect_gameSever flag picks which one.
 */
using LitJson;
using UnityEngine;

public class MyMsgLogic
{
    /// <summary>
    /// Static so that LoginMsg can read it; it is sent as md5_str only on connection type 2.
    /// </summary>
    public static string md5_str;

    public MyMsgLogic()
    {
    }

    private static MyMsgLogic m_MyMsgLogic = null;

    public static MyMsgLogic Get()
    {
        if (m_MyMsgLogic == null)
        {
            m_MyMsgLogic = new MyMsgLogic();
        }

        return m_MyMsgLogic;
    }

    /// <summary>
    /// 发送Connect信息
    /// </summary>
    /// <returns></returns>
    public bool SendConnectMsg()
    {
        ConnectMsg connectMsg = new ConnectMsg();
        return connectMsg.Send();        
    }

    /// <summary>
    /// 接收Connect回应
    /// </summary>
    /// <returns></returns>
    public void RecvConnectMsg(string strData)
    {
        Debug.Log(strData);
        // login_code is compared with AuthState values, and which branch runs depends on the
        // connection type MyGameNet reports.
        int state = JsonForIOS.GetInt32(strData, "login_code");
        if (MyGameNet.Get().m_nConnectType == (int)ConnectType.TYPE_LOGIN)//登录连接
        {
            if (state == (int)AuthState.AS_ERR)
            {                
                string server = JsonForIOS.GetValue(strData, "version");
                string url = JsonForIOS.GetValue(server, "url");
                string ver = JsonForIOS.GetValue(server, "ver");
                
                return;
            }
            else if (state == (int)AuthState.AS_INVALID)//无效的请求，客户端非法externify
            {
            }
        }
        else if (MyGameNet.Get().m_nConnectType == (int)ConnectType.TYPE_GAME)//游戏主连接
        {
            // On the game connection, any state other than AS_ERR counts as accepted.
            if (state == (int)AuthState.AS_ERR)
            {
                return;
            }
            else
            {
                if (!LoginMsgLogic.isReconnect_gameSever)
                {
                    //发送登录协议
                    this.SendLoginMsg();
                }
                else
                {
                    //断线重连时发送协议,取代登录主协议
                    LoginMsgLogic.Get().sendReConnectMsg();
                    // The flag is cleared after one reconnect, so the next accepted connect sends
                    // a normal login.
                    LoginMsgLogic.isReconnect_gameSever = false;
                }
            }
            
        }
    }

    /// <summary>
    /// 发送登陆信息
    /// </summary>
    /// <returns></returns>
    public bool SendLoginMsg()
    {
        LoginMsg loginMsg = new LoginMsg();
        return loginMsg.Send();
    }

    /// <summary>
    /// 接收登陆回应
    /// </summary>
    /// <returns></returns>
    public void RecvLoginMsg(string strData)
    {
        // RegisterMsg's reply also arrives here, so register and login share
        // LoginMsgLogic.recvLoginMsg.
        LoginMsgLogic.Get().recvLoginMsg(strData);
    }

    /// <summary>
    /// 发送注册信息
    /// </summary>
    /// <returns></returns>
    public bool SendRegisterMsg()
    {
        RegisterMsg registerMsg = new RegisterMsg();
        return registerMsg.Send();
    }
    
    /// <summary>
    /// 发送修改密码信息
    /// </summary>
    /// <returns></returns>
    public bool SendModifyPwdMsg()
    {
        ModifyPwdMsg modifyPwdMsg = new ModifyPwdMsg();
        return modifyPwdMsg.Send();
    }

    public bool SendAliveMsg()
    {
        AliveMsg msg = new AliveMsg();
        return msg.Send();
    }

    public bool SendLogout()
    {
        LogoutMsg msg = new LogoutMsg();
        return msg.Send();
    }

    public void OnBuyGameCenter(PayProductType ppt)
    {
    }

    public void SendPayProductMsg()
    {
        PayProductMsg gameServiceMsg = new PayProductMsg();
        gameServiceMsg.Send();
    }

    public void RecvPayProductMsg(string strData)
    {
        int errCode = JsonForIOS.GetInt32(strData, "err");
        // An order reported as unavailable returns early and keeps its stored pay product info.
        // Any other err value removes the entry for ppid.
        if (errCode == (int)IAPC_IAPErrCode.IAPEC_OrderUnavaliable)//购买订单已经无效
        {
            return;
        }

        int globalID = JsonForIOS.GetInt32(strData, "gid");
        int PPID = JsonForIOS.GetInt32(strData, "ppid");
        if (globalID == DataManager.Get().GetUserInfo().m_nGlobalID)
        {
        }
        DataManager.Get().RemovePayProductInfo(PPID);
    }

    public void RecvGameCenterLogin()
    {
        // Logs in only when the user is authenticated, connecting first as the login buttons do. The
        // login type is switched first because LoginMsg reads it while formatting.
        if (DataManager.Get().GetUserInfo().m_bIsAuth && MyNetLogic.Get().ConnectGameServer())
        {
            DataManager.Get().m_nCurLoginType = (int)LOGIN_TYPE.LT_GAMECENTERLOGIN;
            SendLoginMsg();
        }
    }

    /// <summary>
    /// 接收修改密码回应
    /// </summary>
    /// <returns></returns>
    public void RecvModifyPwdMsg(string strData)
    {
        Debug.Log(strData);
        int state = JsonForIOS.GetInt32(strData, "code");
        // Here AS_ERR from AUTH_STATE takes the success path. The tip's confirm callback
        // returnMain switches screens, and the new password replaces the one in the login label
        // and in the user info.
        if (state == (int)AUTH_STATE.AS_ERR)//修改成功
        {
            TipsManager.openTip(StaticTableData.GetTips(102041), string.Empty, returnMain, null);
            // Slot 1 of _loginInfoList is cast to UILabel, and the cast throws if that slot holds
            // another type.
            UILabel passwordLabel = (UILabel)LoginUIManager._loginInfoList[1];
            passwordLabel.text = DataManager.Get().m_tempInfo.m_strNewPwd;   
            DataManager.Get().GetUserInfo().m_strPassword = DataManager.Get().m_tempInfo.m_strNewPwd;
        }
        else//修改失败g
        {
            TipsManager.openTip(StaticTableData.GetTips(102043), string.Empty, null, null);
        }
        // The change form is cleared whether the change succeeded or failed.
        LoginUIManager.clearChangeInfo();
    }

    /// <summary>
    /// Hides camera 5 of the login camera list and shows camera 0.
    /// </summary>
    void returnMain()
    {
        ((GameObject)LoginUIManager._cameraList[5]).active = false;
        ((GameObject)LoginUIManager._cameraList[0]).active = true;
    }
}
