using LitJson;
using UnityEngine;

// 请求 服务器列表 [19]
public class ServerListMsg : MyNetMsg
{
    /// <summary>
    /// Asks the server for its server list. The request body is empty, and the reply goes to
    /// LoginMsgLogic.recvServerListMsg, which fills LoginData and the server-select UI.
    /// </summary>
    public ServerListMsg()
    {
        // Message ids must be unique because regMsg registers each prototype in m_MsgFac under its
        // id as a string. Adding a second message with id 19 would make that Add call fail.
        m_ID = 19;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        return EndFormat();
    }

    //接受服务器消息
    public override void Execute(string strData)
    {
        LoginMsgLogic.Get().recvServerListMsg(strData);
    }

    public override MyNetMsg Clone()
    {
        return new ServerListMsg();
    }
}

public class CreateActor : MyNetMsg
{
    /// <summary>
    /// Creates a character on the currently selected server, using the name typed in
    /// LoginUIManager._newActorName and the template id picked in ActorScroll.
    /// </summary>
    public CreateActor()
    {
        m_ID = 21;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        // The server id is read through LoginManager._severIndex, so a server must already be
        // selected and LoginData._sever must already be filled by the server-list reply. Here it
        // is sent as an Int, whereas EnterGame sends the same field as a String.
        FormatValueToJson("server_id",
            LoginData.getInstance()._sever[LoginManager.getInstacne()._severIndex]._sServerId,
            JsonType.Int);
        FormatValueToJson("name", LoginUIManager._newActorName.text, JsonType.String);
        // The value is the template id at ActorScroll._index, sent as a string. The index has to
        // be in range for ActorScroll._ID.
        FormatValueToJson("tid", ActorScroll._ID[ActorScroll._index].ToString(), JsonType.String);
        return EndFormat();
    }

    //接受服务器消息
    public override void Execute(string strData)
    {
        LoginMsgLogic.Get().recvCreateActorMsg(strData);
    }

    public override MyNetMsg Clone()
    {
        return new CreateActor();
    }
}

#if DUPLICATE_COPY // built from its own file (ActorListMsg.cs, BoundInfoMsg.cs, ChangeNameMsg.cs)
public class ActorListMsg : MyNetMsg
{
    public ActorListMsg()
    {
        m_ID = 20;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        return EndFormat();
    }

    //接受服务器消息
    public override void Execute(string strData)
    {
        LoginMsgLogic.Get().recvActorListMsg(strData);
    }

    public override MyNetMsg Clone()
    {
        return new ActorListMsg();
    }
}
#endif

public class RandomName : MyNetMsg
{
    public RandomName()
    {
        m_ID = 84;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        return EndFormat();
    }

    public override void Execute(string strData)
    {
        LoginMsgLogic.Get().recvRandNameMsg(strData);
    }

    public override MyNetMsg Clone()
    {
        return new RandomName();
    }
}

public class EnterGame : MyNetMsg
{
    /// <summary>
    /// Enters the game with the selected server and character slot.
    /// </summary>
    public EnterGame()
    {
        m_ID = 23;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("server_id",
            LoginData.getInstance()._sever[LoginManager.getInstacne()._severIndex]._sServerId,
            JsonType.String);
        // role_id is one-based, so _curSelctCardIndex 0 is sent as "1" and slot 2 as "3".
        FormatValueToJson("role_id", (LoginUIManager._curSelctCardIndex + 1) + "", JsonType.String);
        return EndFormat();
    }

    public override void Execute(string strData)
    {
        LoginMsgLogic.Get().recvEnterGameMsg(strData);
    }

    public override MyNetMsg Clone()
    {
        return new EnterGame();
    }
}

public class EeConnectMsg : MyNetMsg
{
    /// <summary>
    /// Reconnects to a server using the cached gid and the credentials that were saved when the
    /// login succeeded.
    /// </summary>
    public EeConnectMsg()
    {
        m_ID = 5;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        Debug.Log("reconnet " + LoginManager.getInstacne()._gid);
        FormatValueToJson("gid", LoginManager.getInstacne()._gid + string.Empty, JsonType.Int);
        FormatValueToJson("account", LoginMsg.account, JsonType.String);
        FormatValueToJson("pwd", LoginMsg.pwd, JsonType.String);
        // md5_str is only attached when the connection type is 2, meaning the game server. On
        // other connection types the field is left out.
        if ((MyGameNet.Get().m_nConnectType == 2))
        {
            FormatValueToJson("md5_str", MyMsgLogic.md5_str, JsonType.String);
        }

        return EndFormat();
    }

    public override void Execute(string strData)
    {
        LoginMsgLogic.Get().recvReConnectMsg(strData);
    }

    public override MyNetMsg Clone()
    {
        return new EeConnectMsg();
    }
}

#if DUPLICATE_COPY // built from its own file (ActorListMsg.cs, BoundInfoMsg.cs, ChangeNameMsg.cs)
public class BoundInfoMsg : MyNetMsg
{
    /// <summary>
    /// Sends the stored user token. The reply opens a success tip on code 0 and a not-found tip on
    /// any other code.
    /// </summary>
    public BoundInfoMsg()
    {
        m_ID = 87;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("token", DataManager.Get().GetUserInfo().m_strToken, JsonType.String);
        return EndFormat();
    }

    //接受服务器消息
    public override void Execute(string strData)
    {
        LoginMsgLogic.Get().recvBoundInfoMsg(strData);
    }

    public override MyNetMsg Clone()
    {
        return new BoundInfoMsg();
    }
}
#endif

#if DUPLICATE_COPY // built from its own file (ActorListMsg.cs, BoundInfoMsg.cs, ChangeNameMsg.cs)
public class ChangeNameMsg : MyNetMsg
{
    public ChangeNameMsg()
    {
        m_ID = 15;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        // The new name is read straight from the rename input field at the moment of sending, so
        // the field has to still exist when this message is formatted.
        FormatValueToJson("name", ReNameManager.getInstance()._renameField.text, JsonType.String);
        return EndFormat();
    }

    public override void Execute(string strData)
    {
        LoginMsgLogic.Get().recvChangeNameMsg(strData);
    }

    public override MyNetMsg Clone()
    {
        return new ChangeNameMsg();
    }
}
#endif

public class OfflineExpMsg : MyNetMsg
{
    public OfflineExpMsg()
    {
        m_ID = 91;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        return EndFormat();
    }

    public override void Execute(string strData)
    {
        LoginMsgLogic.Get().recvOfflineMsg(strData);
    }

    public override MyNetMsg Clone()
    {
        return new OfflineExpMsg();
    }
}

public class EveryLoginMsg : MyNetMsg
{
    public EveryLoginMsg()
    {
        m_ID = 92;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        return EndFormat();
    }

    public override void Execute(string strData)
    {
        LoginMsgLogic.Get().recvEveryLoginMsg(strData);
    }

    public override MyNetMsg Clone()
    {
        return new EveryLoginMsg();
    }
}

public class ExtractRewardMsg : MyNetMsg
{
    public ExtractRewardMsg()
    {
        m_ID = 93;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        // pos is one-based: a _cardIndex of 0 is sent as 1. The string is formatted as Int, so it
        // must stay a plain integer.
        FormatValueToJson("pos", (LoginGiftManager._cardIndex + 1).ToString(), JsonType.Int);
        return EndFormat();
    }

    public override void Execute(string strData)
    {
        LoginMsgLogic.Get().recvExtractRewardMsg(strData);
    }

    public override MyNetMsg Clone()
    {
        return new ExtractRewardMsg();
    }
}

public class ResureRewardMsg : MyNetMsg
{
    public ResureRewardMsg()
    {
        m_ID = 94;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        // Uses the same one-based card position as ExtractRewardMsg.
        FormatValueToJson("pos", (LoginGiftManager._cardIndex + 1).ToString(), JsonType.Int);
        return EndFormat();
    }

    public override void Execute(string strData)
    {
        LoginMsgLogic.Get().recvGetRewardMsg(strData);
    }

    public override MyNetMsg Clone()
    {
        return new ResureRewardMsg();
    }
}

//协议号 2015/12/17
public class ChanceMoenyMsg : MyNetMsg
{
    /// <summary>
    /// The map chance-event messages (ids 70–73) all share one body layout: map level, tile and
    /// facing.
    /// </summary>
    public ChanceMoenyMsg()
    {
        m_ID = 70;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    private string tileId;
    private string playerDir;

    /// <summary>
    /// Call this before Send. If it is not called, tileId and playerDir are still null when
    /// FormatJsonMsg runs.
    /// </summary>
    public void SetTileId(string tileId, string playerDir)
    {
        this.tileId = tileId;
        this.playerDir = playerDir;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("mapid", GameData.mapLevel, JsonType.Int);
        FormatValueToJson("step", tileId, JsonType.String);
        FormatValueToJson("orientation", playerDir, JsonType.String);
        return EndFormat();
    }

    public override void Execute(string strData)
    {
        //接受服务器消息
        MapMsgLogic.Get().recvChanceMoneyMsg(strData);
    }

    public override MyNetMsg Clone()
    {
        return new ChanceMoenyMsg();
    }
}

//协议号 2015/12/17
public class ChanceDEMoneyMsg : MyNetMsg
{
    public ChanceDEMoneyMsg()
    {
        m_ID = 71;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    private string tileId;
    private string playerDir;

    public void SetTileId(string tileId, string playerDir)
    {
        this.tileId = tileId;
        this.playerDir = playerDir;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("mapid", GameData.mapLevel, JsonType.Int);
        FormatValueToJson("step", tileId, JsonType.String);
        FormatValueToJson("orientation", playerDir, JsonType.String);
        return EndFormat();
    }

    public override void Execute(string strData)
    {
        //接受服务器消息
        MapMsgLogic.Get().recvChanceDEMoneyMsg(strData);
    }

    public override MyNetMsg Clone()
    {
        return new ChanceDEMoneyMsg();
    }
}

//协议号 2015/12/17
public class ChanceItemMsg : MyNetMsg
{
    public ChanceItemMsg()
    {
        m_ID = 72;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    private string tileId;
    private string playerDir;

    public void SetTileId(string tileId, string playerDir)
    {
        this.tileId = tileId;
        this.playerDir = playerDir;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("mapid", GameData.mapLevel, JsonType.Int);
        FormatValueToJson("step", tileId, JsonType.String);
        FormatValueToJson("orientation", playerDir, JsonType.String);
        return EndFormat();
    }

    public override void Execute(string strData)
    {
        //接受服务器消息
        MapMsgLogic.Get().recvChanceItemMsg(strData);
    }

    public override MyNetMsg Clone()
    {
        return new ChanceItemMsg();
    }
}

//协议号 2015/12/17
public class ChanceEquipMsg : MyNetMsg
{
    public ChanceEquipMsg()
    {
        m_ID = 73;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    private string tileId;
    private string playerDir;

    public void SetTileId(string tileId, string playerDir)
    {
        this.tileId = tileId;
        this.playerDir = playerDir;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("mapid", GameData.mapLevel, JsonType.Int);
        FormatValueToJson("step", tileId, JsonType.String);
        FormatValueToJson("orientation", playerDir, JsonType.String);
        return EndFormat();
    }

    public override void Execute(string strData)
    {
        //接受服务器消息
        MapMsgLogic.Get().recvChanceEquipMsg(strData);
    }

    public override MyNetMsg Clone()
    {
        return new ChanceEquipMsg();
    }
}
