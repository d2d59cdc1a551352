/*
 * Drives the login sequence against the account and game servers: each request is a small message
 * object created and sent by a send method here, and each reply comes back into the matching recv
 * method through that message's Execute, which reaches this class through Get. A successful
 * account login stores md5_str and gid, then asks for the server list. A successful game-server
 * login asks for the actor list, which either enters the game or switches to character creation
 * and asks for a random name. Shared state lives in static managers (LoginData, LoginUIManager,
 * DataManager, LoginGiftManager). The static isReconnect_Billing flag makes a forced re-login
 * after a failed reconnect skip the UI and actor-list steps.
 */
using System;
using System.Collections;
using System.Net.Sockets;
using UnityEngine;

//登陆节点
public class LoginMsgLogic
{
    public LoginMsgLogic()
    {
    }

    public static bool isReconnect_gameSever = false;
    /// <summary>
    /// Set only by recvReConnectMsg on code 1. While it is true, recvServerListMsg leaves the
    /// server-select UI alone, and the next game-server login success clears it instead of
    /// requesting the actor list.
    /// </summary>
    public static bool isReconnect_Billing = false;
    private static LoginMsgLogic _instance = null;

    /// <summary>
    /// Creates the shared instance on the first call. Every message's Execute routes its reply
    /// through this instance.
    /// </summary>
    public static LoginMsgLogic Get()
    {
        if (_instance == null)
        {
            _instance = new LoginMsgLogic();
        }
        return _instance;
    }

    /// <summary>
    /// Call once, before any reply is dispatched. It registers one prototype per login message in
    /// m_MsgFac, keyed by its m_ID as a string, for example "19" for ServerListMsg and "21" for
    /// CreateActor. The map chance-event messages are not registered here.
    /// </summary>
    public void regMsg()
    {
        //注册服务器列表消息
        ServerListMsg server_List_Msg = new ServerListMsg();
        MyNetMsg.Get().m_MsgFac.Add(server_List_Msg.m_ID.ToString(), server_List_Msg);
        //请求新的角色名称
        CreateActor new_actor = new CreateActor();
        MyNetMsg.Get().m_MsgFac.Add(new_actor.m_ID.ToString(), new_actor);
        //角色列表消息
        ActorListMsg actor_list = new ActorListMsg();
        MyNetMsg.Get().m_MsgFac.Add(actor_list.m_ID.ToString(), actor_list);
        //请求角色名称
        RandomName rand_name_msg = new RandomName();
        MyNetMsg.Get().m_MsgFac.Add(rand_name_msg.m_ID.ToString(), rand_name_msg);
        //进入游戏消息
        EnterGame enter_game = new EnterGame();
        MyNetMsg.Get().m_MsgFac.Add(enter_game.m_ID.ToString(), enter_game);
        //重新连线游戏服务器消息
        EeConnectMsg ee_game_msg = new EeConnectMsg();
        MyNetMsg.Get().m_MsgFac.Add(ee_game_msg.m_ID.ToString(), ee_game_msg);
        //请求角绑定信息
        BoundInfoMsg boud_info_msg = new BoundInfoMsg();
        MyNetMsg.Get().m_MsgFac.Add(boud_info_msg.m_ID.ToString(), boud_info_msg);
        //change the name
        ChangeNameMsg name_change_msg = new ChangeNameMsg();
        MyNetMsg.Get().m_MsgFac.Add(name_change_msg.m_ID.ToString(), name_change_msg);
        //请求离线经验
        OfflineExpMsg offline_msg = new OfflineExpMsg();
        MyNetMsg.Get().m_MsgFac.Add(offline_msg.m_ID.ToString(), offline_msg);
        //请求每日登入奖励
        EveryLoginMsg everyday_login_msg = new EveryLoginMsg();
        MyNetMsg.Get().m_MsgFac.Add(everyday_login_msg.m_ID.ToString(), everyday_login_msg);
        //提取每日奖励
        ExtractRewardMsg extract_login_msg = new ExtractRewardMsg();
        MyNetMsg.Get().m_MsgFac.Add(extract_login_msg.m_ID.ToString(), extract_login_msg);
        //补领每日奖励
        ResureRewardMsg resure_login_msg = new ResureRewardMsg();
        MyNetMsg.Get().m_MsgFac.Add(resure_login_msg.m_ID.ToString(), resure_login_msg);
        //领取离线经验
        AddOffLineExpMsg addoffline_msg = new AddOffLineExpMsg();
        MyNetMsg.Get().m_MsgFac.Add(addoffline_msg.m_ID.ToString(), addoffline_msg);
    }

    public void tipEnsure()
    {
    }

    public void tipCancel()
    {
    }

    //发送 请求服务器列表消息 2013/1/10
    public bool sendSeverListMsg()
    {
        // Each send method builds a fresh message, whose FormatJsonMsg reads the current static
        // state when it is sent, and returns Send's result unchanged.
        ServerListMsg serverList = new ServerListMsg();
        return serverList.Send();
    }

    public string[] getArrayJsion(string strData)
    {
        Debug.Log(strData);
        // Drops the first and last character and splits the rest on commas, so "[a,b]" gives
        // {"a","b"}. Quotes and nesting are not handled, and a string shorter than two characters
        // makes Substring throw.
        string l_str1 = strData.Substring(1, strData.Length - 2);
        string[] www = l_str1.Split(new char[] {','});
        return www;
    }


    //recv 请求服务器列表消息 2013/1/10
    public void recvServerListMsg(string strData)
    {
        Debug.Log("recv server list : " + strData);
        // count sets both the size of LoginData._sever and the loop bound below, so s_ls must hold
        // at least that many entries.
        int server_num = Convert.ToInt32(JsonForIOS.GetValue(strData, "count"));
        //加上上一个登陆过的消息
        string cur_sid = JsonForIOS.GetValue(strData, "cur_sid");
        // Only the last character of cur_sid is used, turned into a zero-based index: "3" gives 2,
        // and "13" also gives 2.
        int tmp_sid = (Convert.ToInt32(cur_sid.Substring(cur_sid.Length - 1))) - 1;
        // Must run before the loop, which indexes _sever[i] and _actorPool[0..2].
        LoginData.getInstance().initSever(server_num);
        // Skipped on a billing reconnect, so the existing server buttons are not rebuilt.
        if (!isReconnect_Billing)
            LoginManager.getInstacne().initSelectSeverUIGameObj(server_num);
        ArrayList serverArray = JsonForIOS.GetArray(strData, "s_ls");
        for (int i = 0; i < server_num; i++)
        {
            String dict = (string) serverArray[i];
            Debug.Log("dict = " + dict);
            LoginData.getInstance()._sever[i]._ip = JsonForIOS.GetValue(dict, "server_ip");
            LoginData.getInstance()._sever[i]._port = Convert.ToInt32(JsonForIOS.GetValue(dict, "server_port"));
            LoginData.getInstance()._sever[i]._isNew = Convert.ToInt32(JsonForIOS.GetValue(dict, "is_new"));
            LoginData.getInstance()._sever[i]._sServerId = JsonForIOS.GetValue(dict, "server_id");
            LoginData.getInstance()._sever[i]._sOpen = Convert.ToInt32(JsonForIOS.GetValue(dict, "open"));
            // Resets every server entry and clears the three actor slots. recvActorListMsg refills
            // only the slots of the server that is then selected.
            LoginData.getInstance()._sever[i].setState(0);
            for (int j = 0; j < 3; j++)
            {
                LoginData.getInstance()._sever[i]._actorPool[j]._Hid = 0;
            }
            // Marks the last-used server. Any nonzero is_new also adds the server to the
            // recommended list, so one server can appear in both.
            if (i == tmp_sid)
            {
                LoginUIManager.addCompentItem(tmp_sid, LoginUIManager.lastLoginSeverItem);
            }
            if (LoginData.getInstance()._sever[i]._isNew != 0)
            {
                LoginUIManager.addCompentItem(i, LoginUIManager.recomLoginSeverItem);
            }
            if (!isReconnect_Billing)
            {
                GameObject _tmp = (GameObject) LoginUIManager._severList[i];
                LoginUIManager.addCompentItem(i, _tmp);
                // Only open == 1 counts as open. An open server gets a LoginUIButton, added once
                // thanks to the null check. Any other value greys both labels and removes the
                // button.
                if (LoginData.getInstance()._sever[i]._sOpen == 1)
                {
                    //开放的服务器需要绑定按钮事件
                    if (_tmp.GetComponent<LoginUIButton>() == null)
                    {
                        _tmp.AddComponent<LoginUIButton>();
                    }
                }
                else
                {
                    UILabel _labF = _tmp.transform.FindChild("Label_1").gameObject.GetComponent<UILabel>();
                    _tmp.transform.FindChild("Label_0").gameObject.GetComponent<UILabel>().color = Color.gray;
                    _labF.color = Color.gray;
                    GameObject.Destroy(_tmp.GetComponent<LoginUIButton>());
                }
            }
        }

        //转换状态界面
        ((GameObject) LoginUIManager._cameraList[0]).active = false;
        ((GameObject) LoginUIManager._cameraList[3]).active = false;
        ((GameObject) LoginUIManager._cameraList[2]).active = true;
        // Clears the connecting flag. The login error and relogin paths below clear it too.
        LoginUIButton._isConning = false;
    }

    //发送 角色列表消息 2013/1/10
    public bool sendActorListMsg()
    {
        ActorListMsg actorList = new ActorListMsg();
        return actorList.Send();
    }

    //回应  角色列表消息 2013/1/10
    public void recvActorListMsg(string strData)
    {
        // Code 0 means the account already has actors on the selected server. Any other code goes
        // to character creation.
        Debug.Log(strData);
        int code = JsonForIOS.GetInt32(strData, "code");
        if (code == 0)
        {
            int actor_num = Convert.ToInt32(JsonForIOS.GetValue(strData, "count"));
            //更新数据
            HeroTeam.Get().TeamName = (JsonForIOS.GetValue(strData, "name"));
            HeroTeam.Get().TeamLevel = JsonForIOS.GetInt32(strData, "level");
            // All three slot writes index by LoginManager._severIndex, so a server must already be
            // selected. Each _ID is stored even when it is 0, but level, Hid and
            // GameManager._curRoleLv are filled only for a nonzero tid.
            LoginData.getInstance()._sever[LoginManager.getInstacne()._severIndex]._actorPool[0]._ID =
                JsonForIOS.GetInt32(strData, "tid_0");
            if ((JsonForIOS.GetInt32(strData, "tid_0") != 0))
            {
                LoginData.getInstance()._sever[LoginManager.getInstacne()._severIndex]._actorPool[0]._level =
                    JsonForIOS.GetInt32(strData, "level_0");
                // Hid comes from the PicID column of the role table row keyed by the tid text, for
                // example tid_0 = 1001 reads row "1001".
                LoginData.getInstance()._sever[LoginManager.getInstacne()._severIndex]._actorPool[0]._Hid =
                    Convert.ToInt32(
                        StaticTableData.Get_RoleData_ForKey(JsonForIOS.GetValue(strData, "tid_0"))
                            .Get_StrValue_ForKey("PicID"));
                GameManager._curRoleLv[0] = JsonForIOS.GetInt32(strData, "level_0");
            }
            LoginData.getInstance()._sever[LoginManager.getInstacne()._severIndex]._actorPool[1]._ID =
                JsonForIOS.GetInt32(strData, "tid_1");
            if ((JsonForIOS.GetInt32(strData, "tid_1") != 0))
            {
                LoginData.getInstance()._sever[LoginManager.getInstacne()._severIndex]._actorPool[1]._level =
                    JsonForIOS.GetInt32(strData, "level_1");
                LoginData.getInstance()._sever[LoginManager.getInstacne()._severIndex]._actorPool[1]._Hid =
                    Convert.ToInt32(
                        StaticTableData.Get_RoleData_ForKey(JsonForIOS.GetValue(strData, "tid_1"))
                            .Get_StrValue_ForKey("PicID"));
                GameManager._curRoleLv[1] = JsonForIOS.GetInt32(strData, "level_1");
            }
            LoginData.getInstance()._sever[LoginManager.getInstacne()._severIndex]._actorPool[2]._ID =
                JsonForIOS.GetInt32(strData, "tid_2");
            if ((JsonForIOS.GetInt32(strData, "tid_2") != 0))
            {
                LoginData.getInstance()._sever[LoginManager.getInstacne()._severIndex]._actorPool[2]._level =
                    JsonForIOS.GetInt32(strData, "level_2");
                LoginData.getInstance()._sever[LoginManager.getInstacne()._severIndex]._actorPool[2]._Hid =
                    Convert.ToInt32(
                        StaticTableData.Get_RoleData_ForKey(JsonForIOS.GetValue(strData, "tid_2"))
                            .Get_StrValue_ForKey("PicID"));
                GameManager._curRoleLv[2] = JsonForIOS.GetInt32(strData, "level_2");
            }
            int cur_actor_index = JsonForIOS.GetInt32(strData, "cur_rid");

            // With actors present, the flow goes straight on to EnterGame, which sends the current
            // _curSelctCardIndex as role_id.
            LoginUIManager._isNullActor = false;
            //发起进入游戏
            Get().sendEnterGameMsg();
        }
        else
        {
            // No actors, so the slots are cleared, the screen switches to camera 1, the actor info
            // for ActorScroll._index is shown, and a random name is requested. recvRandNameMsg
            // then puts that name into the label CreateActor later sends.
            for (int j = 0; j < 3; j++)
            {
                LoginData.getInstance()._sever[LoginManager.getInstacne()._severIndex]._actorPool[j]._Hid = 0;
            }
            LoginUIManager._isNullActor = true;
            ((GameObject) LoginUIManager._cameraList[2]).active = false;
            ((GameObject) LoginUIManager._cameraList[1]).active = true;
            LoginUIManager.changeActorInfo(ActorScroll._index);
            Get().sendRandNameMsg();
        }
    }

    //发送 创建角色消息 2013/1/10
    public bool sendCreateActorMsg()
    {
        CreateActor createActor = new CreateActor();
        return createActor.Send();
    }

    //接收 创建角色消息 2013/1/10
    public void recvCreateActorMsg(string strData)
    {
        Debug.Log(strData);
        int code = JsonForIOS.GetInt32(strData, "code");
        // On success only the team level and name are stored before LoginUIManager takes over.
        // Codes 9 and 18 show their own tips, and any other code does nothing.
        if (code == 0)
        {
            HeroTeam.Get().TeamLevel = JsonForIOS.GetInt32(strData, "level");
            HeroTeam.Get().TeamName = (JsonForIOS.GetValue(strData, "name"));
            LoginUIManager.successCreateActor();
        }
        else if (code == 9)
        {
            TipsManager.openMidTip(StaticTableData.GetTips(((int) GameTipsData.FCSOK).ToString()), null, null);
        }
        else if (code == 18)
        {
            TipsManager.openMidTip(StaticTableData.GetTips(((int) GameTipsData.FCN10).ToString()), null, null);
        }
    }

    //发送 随机角色名称消息 2013/1/10
    public bool sendRandNameMsg()
    {
        RandomName rand_name = new RandomName();
        return rand_name.Send();
    }

    //接收 生成角色名称消息 2013/1/10
    public void recvRandNameMsg(string strData)
    {
        Debug.Log(strData);
        string new_name = JsonForIOS.GetValue(strData, "name");
        // The rename screen's dice asks for a name too; it goes to whichever screen is open.
        UILabel nameLabel = ReNameManager.getInstance().isOpenReName() ? ReNameManager.getInstance()._renameInput : LoginUIManager._newActorName;
        nameLabel.text = new_name;
    }

    //发送 账号登陆消息 2013/1/10
    public bool sendLoginMsg()
    {
        return MyMsgLogic.Get().SendLoginMsg();
    }

    //发送 绑定信息请求消息 2013/1/21
    public bool sendBoundInfoMsg()
    {
        BoundInfoMsg m_bound_info = new BoundInfoMsg();
        return m_bound_info.Send();
    }

    //接收 绑定信息请求消息 2013/1/21
    public void recvBoundInfoMsg(string strData)
    {
        Debug.Log(strData);
        int code = JsonForIOS.GetInt32(strData, "code");
        // Any nonzero code, not just a specific one, shows the account-not-found tip.
        switch (code)
        {
            case 0:
                //成功
                TipsManager.openTip(StaticTableData.GetTips((int) GameTipsData.BAO), string.Empty, null, null);
                break;
            default:
                //该账号不存在
                TipsManager.openTip(StaticTableData.GetTips((int) GameTipsData.BNE), string.Empty, null, null);
                break;
        }
    }

    //发起 快速账号登陆消息 2013/1/10
    public bool sendQuickLoginMsg()
    {
        UserInfo userinfo = DataManager.Get().GetUserInfo();
        // Account and password are both the device identifier. The login type is set before
        // sending, so when the reply arrives recvLoginMsg takes its non-AccountLogin branch, which
        // also saves user info.
        userinfo.m_strAccount = SystemInfo.deviceUniqueIdentifier;
        userinfo.m_strPassword = SystemInfo.deviceUniqueIdentifier;
        DataManager.Get().m_nCurLoginType = (int) (eLoginType.QuickLogin);
        return MyMsgLogic.Get().SendLoginMsg();
    }

    //接受 账号登陆消息 2013/1/10
    public void recvLoginMsg(string strData)
    {
        Debug.Log(string.Empty + strData);
        int code = JsonForIOS.GetInt32(strData, "code");

        // Codes 16 and 17 are checked before login_code is read. The tip's callback, Exit, returns
        // the game to the login state.
        if ((code == 16) || (code == 17))
        {
            TipsManager.openMidTip(StaticTableData.GetTips((int) GameTipsData.S43), string.Empty, Exit);
            return;
        }
        int result = JsonForIOS.GetInt32(strData, "login_code");
        // The seven listed results all clear _isConning and return. E_VERSION offers the download
        // link, E_CHECK stores md5_str and saves the registration info, and E_BAN_ID shows a tip.
        // The other four drop the stored account and password before showing the tip.
        if ((result == (int) ResultLoginInfo.E_ERROR) || (result == (int) ResultLoginInfo.E_VERSION)
            || (result == (int) ResultLoginInfo.E_NO_USER) || (result == (int) ResultLoginInfo.E_CANT_MATCH)
            || (result == (int) ResultLoginInfo.E_DOMAIN) || (result == (int) ResultLoginInfo.E_CHECK)
            || (result == (int) ResultLoginInfo.E_BAN_ID))
        {
            if (result == (int) (ResultLoginInfo.E_VERSION))
            {
                //版本不对
                TipsManager.openMidTip(StaticTableData.GetTips(((int) GameTipsData.VER).ToString()),
                    string.Empty, OpenDownloadURL);
            }
            else if (result == (int) (ResultLoginInfo.E_CHECK))
            {
                //充值检验序列
                MyMsgLogic.md5_str = JsonForIOS.GetValue(strData, "md5_str");
                Debug.Log("md5_str2 received");
                LoginUIManager.saveRegUserInfo();
            }
            else if (result == (int) ResultLoginInfo.E_BAN_ID)
            {
                TipsManager.openTip(StaticTableData.GetTips(((int) GameTipsData.BID).ToString()), string.Empty, null, null);
            }
            else
            {
                DataManager.Get().GetUserInfo().m_strAccount = null;
                DataManager.Get().GetUserInfo().m_strPassword = null;
                TipsManager.openMidTip(StaticTableData.GetTips(((int) GameTipsData.CNU).ToString()), string.Empty, null);
            }
            LoginUIButton._isConning = false;
            return;
        }
        // E_REG switches the login type to Register and sends the registration request in place of
        // the login.
        if (result == (int) (ResultLoginInfo.E_REG))
        {
            sendRegisterLoginMsg();
            return;
        }
        else if (result == (int) (ResultLoginInfo.E_RELOG))
        {
            // Clears the stored login data and forces manual login. The tip's callback,
            // Waitting.ensureBackLogin, runs when the player confirms.
            DataManager.Get().ClearInfo();
            DataManager.Get().m_nCurLoginType = (int) (eLoginType.ManualLogin);
            DataManager.Get().m_bIsLogin = false;
            TipsManager.openMidTip(StaticTableData.GetTips(((int) GameTipsData.RLO).ToString()), string.Empty,
                Waitting.ensureBackLogin);
            LoginUIButton._isConning = false;
            return;
        }
        else if (result == (int) (ResultLoginInfo.E_LOGIN__SUCC))
        {
            // Connection type 0 is the account server and 2 is the game server. For any other type
            // a success result does nothing.
            if (MyGameNet.Get().m_nConnectType == 0) //登录账号服务器
            {
                if (DataManager.Get().m_nCurLoginType == (int) (eLoginType.OtherLogin))
                {
                    LoginMsg.account = JsonForIOS.GetValue(strData, "account");
                    LoginMsg.pwd = JsonForIOS.GetValue(strData, "pwd");
                }
                // md5_str and gid are kept here because EeConnectMsg sends them, together with
                // LoginMsg.account and pwd, when reconnecting.
                MyMsgLogic.md5_str = JsonForIOS.GetValue(strData, "md5_str");

                int gid = JsonForIOS.GetInt32(strData, "gid");
                LoginManager.getInstacne()._gid = gid;

                Waitting.connSucc(true);
                // The bag, store, tasks and engage data are reset on every account-server login,
                // before the server list is requested.
                Bag.GetBagInstance().ClearEquipCard();
                Bag.GetBagInstance().initPropBag();
                StoreData.getInstance().init();
                TaskManager.getInstance().initTaskPool();
                EngageData.getInstance().initEngage();
                EngageUIManager.updateArmyInfo();
                EngageUIManager.updateEngageStorePool();
                // AccountLogin only requests the server list. Every other login type also saves
                // the user info locally.
                if (DataManager.Get().m_nCurLoginType == (int) (eLoginType.AccountLogin))
                {
                    Debug.Log("---< apply for server list >---");
                    sendSeverListMsg();
                }
                else
                {
                    if (DataManager.Get().m_nCurLoginType == (int) (eLoginType.OtherLogin))
                    {
                        LoginMsg.account = JsonForIOS.GetValue(strData, "account");
                        LoginMsg.pwd = JsonForIOS.GetValue(strData, "pwd");
                    }
                    //发送 请求服务器列表消息
                    sendSeverListMsg();
                    //用户信息保存到本地
                    LoginUIManager.saveUserInfo();
                }
            }
            else if (MyGameNet.Get().m_nConnectType == 2) //登录游戏服务器
            {
                // After a billing reconnect the actor list is not requested again. Clearing the
                // flag here ends the reconnect cycle started in recvReConnectMsg.
                if (!isReconnect_Billing) //请求角色列表消息
                {
                    sendActorListMsg();
                }
                else
                {
                    isReconnect_Billing = false;
                }
            }
        }
        else if (result == (int) (ResultLoginInfo.E_CHECKEXCCESS))
        {
            TipsManager.openMidTip(StaticTableData.GetTips(((int) GameTipsData.MEA).ToString()), string.Empty, null);
            Debug.Log("同一个账号在同一时间尝试登陆多个角色！");
        }
        else if (result == (int) (ResultLoginInfo.E_LGIN_BY_UIDSID))
        {
            Debug.Log("账号登陆方式发生错误");
        }
        else if (result == (int) (ResultLoginInfo.E_NEED_PASSWORD))
        {
            Debug.Log("需要密码发送密码");
        }
    }

    private void OpenDownloadURL()
    {
        // Used as the confirm callback of the version-mismatch tip. It opens the URL from the
        // Value column of the DownloadURL config row.
        Application.OpenURL(StaticTableData.Get_Config_ForKey("DownloadURL").Get_StrValue_ForKey("Value"));
    }

    private void Exit()
    {
        // Used as the confirm callback for login codes 16 and 17.
        GameManager.Set_state(state.login);
    }

    //发送 注册消息 2013/1/10
    public bool sendRegisterLoginMsg()
    {
        // The login type is set before sending, so the later login reply is handled as a
        // registration.
        DataManager.Get().m_nCurLoginType = (int) (eLoginType.Register);
        return MyMsgLogic.Get().SendRegisterMsg();
    }

    //发送 进入游戏消息 2013/1/10
    public bool sendEnterGameMsg()
    {
        EnterGame enterGame = new EnterGame();
        return enterGame.Send();
    }

    //接受 进入游戏消息 2013/1/10
    public void recvEnterGameMsg(string strData)
    {
        Debug.Log("enterGame" + strData);
        int code = JsonForIOS.GetInt32(strData, "code");
        // On code 0 the notice list is rebuilt from the "[...]" part of the reply. Code 2 shows
        // the stage-not-open tip, and any other code does nothing.
        if (code == 0)
        {
            GameManager.GoToWorldMap();
            MessMsgLogic.NoticAList.Clear();
            int Massage_count = Convert.ToInt32(JsonForIOS.GetValue(strData, "count"));
            // Only the first '[' and the first ']' in the whole reply are used. The length
            // endIndex - beginIndex keeps the closing ']' inside text1.
            int beginIndex = strData.IndexOf('[');
            int endIndex = strData.IndexOf(']');
            string text1 = strData.Substring(beginIndex + 1, endIndex - beginIndex);
            Debug.Log(text1);
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("},"); // 定义一个Regex对象实例，分隔符为 "},"
            string[] resultArray = reg.Split(text1); // 调用Split方法，分割字符串
            // Massage_count must not exceed the number of split pieces, or resultArray[i] throws.
            for (int i = 0; i < Massage_count; i++)
            {
                resultArray[i] = resultArray[i] + "}";
                NoticMessage notic = new NoticMessage();
                notic.chat_id = JsonForIOS.GetInt32(resultArray[i], "chat_id");
                notic.gid = JsonForIOS.GetInt32(resultArray[i], "gid");
                notic.type = JsonForIOS.GetInt32(resultArray[i], "type");
                // Angle brackets in name and content are turned into square brackets before the
                // notice is stored.
                notic.name =
                    JsonForIOS.GetValue(resultArray[i], "name")
                        .Replace('<', '[')
                        .Replace('>', ']');
                notic.content =
                    JsonForIOS.GetValue(resultArray[i], "content")
                        .Replace('<', '[')
                        .Replace('>', ']');
                notic.date = JsonForIOS.GetValue(resultArray[i], "date");
                notic.duration = JsonForIOS.GetInt32(resultArray[i], "duration");
                notic.time = JsonForIOS.GetLong(resultArray[i], "time");
                notic.count = JsonForIOS.GetInt32(resultArray[i], "count");


                MessMsgLogic.NoticAList.Add(notic);
            }
            // Only one follow-up screen opens, in this order: system messages if any notice
            // exists, then the daily-login screen while LoginGiftManager._isTimed is set, then the
            // offline screen if GameOutUIManager._isopen.
            MsgManager.Msgr = MessMsgLogic.NoticAList;

            if ((MsgManager.Msgr.Count) != 0)
            {
                MsgManager.openSystemMessage();
            }
            else if (LoginGiftManager._isTimed)
            {
                GameManager.CloseNowUI();
                LoginGiftManager.openCamera();
                GameManager.OpenUI(UiType.EveryDayLogin);
            }
            else if (GameOutUIManager._isopen)
            {
                GameManager.CloseNowUI();
                GameManager.OpenUI(UiType.LeavelGaming);
            }
        }
        else if (code == 2)
        {
            //关卡未开通
            TipsManager.openMidTip(StaticTableData.GetTips(((int) GameTipsData.SNO).ToString()), string.Empty, null);
        }
    }

    //发送 重连消息 2013/1/10
    public bool sendReConnectMsg()
    {
        EeConnectMsg reConnect = new EeConnectMsg();
        return reConnect.Send();
    }

    //接受 重连消息 2013/1/10
    public void recvReConnectMsg(string strData)
    {
        Debug.Log(strData);
        int code = JsonForIOS.GetInt32(strData, "code");
        // Code 0 sets the reconnect tick to 1. Code 1 drops the connection and logs in again from
        // the account server with isReconnect_Billing set. Any other code does nothing.
        if (code == 0)
        {
            // 重连成功
            MyNetLogic._reconnTick = 1;
        }
        else if (code == 1)
        {
            // 重连计费线失败 断开客户端重新登陆
            MyGameNet.Get().Disconnect();
            MyNetLogic.Get().init();
            isReconnect_Billing = true;
            Waitting._isLoginSucc = false;
            // Type 0 makes the coming login reply take the account-server branch of recvLoginMsg,
            // which requests the server list again.
            MyGameNet.Get().m_nConnectType = 0;
            LoginUIButton.LoginServer();
        }
    }

    // 发送改名请求消息
    public bool sendChangeNameMsg()
    {
        ChangeNameMsg change_msg = new ChangeNameMsg();
        return change_msg.Send();
    }

    // 接收改名消息
    public void recvChangeNameMsg(string strData)
    {
        Debug.Log(strData);
        int code = JsonForIOS.GetInt32(strData, "code");
        // On success the new name is written both to the first role and to the team name, then the
        // rename screen closes and the game refreshes. Any failure code shows one generic tip.
        if (code == 0)
        {
            string new_name = JsonForIOS.GetValue(strData, "name");
            HeroTeam.Get().RoleTeam[0].Set_string_Name(new_name);
            HeroTeam.Get().TeamName = new_name;
            ReNameManager.getInstance().closeRename();
            GameManager.Refresh();
        }
        else
        {
            TipsManager.openTip(StaticTableData.GetTips(((int) GameTipsData.CNA).ToString()), null, null, null);
        }
    }

    //接受离线经验
    public void recvOfflineMsg(string strData)
    {
        Debug.Log(strData);
        int offline_time = JsonForIOS.GetInt32(strData, "exp");
        int hero_time = JsonForIOS.GetInt32(strData, "exp_hero");
        // LeaveInterval comes from the VIP row of the current GameData.VIPLevel and must parse as
        // an integer.
        string str_time = StaticTableData.Get_VIP_ForKey((GameData.VIPLevel).ToString()).Get_StrValue_ForKey("LeaveInterval");
        int date = JsonForIOS.GetInt32(strData, "cur_time");
        // The offline screen opens only when both exp and exp_hero are positive. A 0 for either
        // leaves it closed.
        if ((offline_time > 0) && (hero_time > 0))
        {
            GameOutUIManager.initShowDate(Convert.ToInt32(str_time), offline_time, hero_time, date);
            GameOutUIManager.openOutGame();
        }
    }

    //请求进入游戏提示信息
    public void recvEveryLoginMsg(string strData)
    {
        Debug.Log(strData);
        int code = JsonForIOS.GetInt32(strData, "code");
        // Only code 0 updates the current day. Other codes are ignored.
        if (code == 0)
        {
            int day = JsonForIOS.GetInt32(strData, "day");
            LoginGiftManager.setCurday(day);
        }
    }

    //请求提取每日登入
    public bool sendExtractRewardMsg()
    {
        ExtractRewardMsg extract_msg = new ExtractRewardMsg();
        return extract_msg.Send();
    }

    /// <summary>
    /// There is no code check here. The server's chance value is passed on zero-based, so chance 1
    /// becomes 0. The card opened is LoginGiftManager._cardIndex, the same index ExtractRewardMsg
    /// sent as pos + 1.
    /// </summary>
    public void recvExtractRewardMsg(string strData)
    {
        Debug.Log(strData);
        int item_count = JsonForIOS.GetInt32(strData, "item_ls_c");
        ArrayList item_counts = JsonForIOS.GetArray(strData, "item_ls");
        ArrayList count_counts = JsonForIOS.GetArray(strData, "count_ls");
        int tipNumber = JsonForIOS.GetInt32(strData, "pos");
        int choice = JsonForIOS.GetInt32(strData, "chance");
        LoginGiftManager.initGiftPackage(item_counts, count_counts, choice - 1);
        LoginGiftManager.openCardShow(LoginGiftManager._cardIndex);
    }

    //请求补领每日登入
    public bool sendGetRewardMsg()
    {
        ResureRewardMsg get_msg = new ResureRewardMsg();
        return get_msg.Send();
    }

    public void recvGetRewardMsg(string strData)
    {
        Debug.Log(strData);
        int code = JsonForIOS.GetInt32(strData, "code");
        // Code 0 marks the reward as taken. Both code 0 and any code other than 1 clear _isTimed,
        // which recvEnterGameMsg checks before opening the daily-login screen. Code 1 only shows a
        // tip and leaves _isTimed set.
        if (code == 0)
        {
            LoginGiftManager._isGetReward = true;
            LoginGiftManager._isTimed = false;
        }
        else if (code == 1)
        {
            TipsManager.openTip(StaticTableData.GetTips(((int) GameTipsData.G20).ToString()), null, null, null);
        }
        else
        {
            LoginGiftManager._isTimed = false;
        }
    }

    public bool sendExpGainMsg()
    {
        AddOffLineExpMsg add_msg = new AddOffLineExpMsg();
        return add_msg.Send();
    }
}
