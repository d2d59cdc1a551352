/*
 * Handles the client side of mail, scrolling broadcasts, event and adventure results, and role
 * status messages exchanged with the game server. MessMsgLogic and RoleMsgLogic are lazily created
 * singletons whose regMsg methods add one instance of each message class to
 * MyNetMsg.Get().m_MsgFac, keyed by its m_ID as text. Each message class builds its request JSON
 * in FormatJsonMsg, and its Execute either passes the reply string to a recv method or acts on it
 * directly. The recv methods read fields from the raw JSON text through JsonForIOS and write them
 * into shared game state such as GameData, HeroTeam, Bag and the static mail lists, then refresh
 * the UI. The mail lists link the calls: the mail receivers fill NotReadMsgAlist, ReadMessMsg
 * sends its ids, and a reply with code 0 empties it.
 */
using System;
using UnityEngine;
using System.Text.RegularExpressions;
using LitJson;
using System.Collections;

/// <summary>
/// Owns the mail and broadcast message flow; its static lists are shared with ReadMessMsg and
/// PVPMsgManager, so their contents outlive any one reply.
/// </summary>
public class MessMsgLogic
{


    /// <summary>
    /// Holds LeaveMessage objects built from mail replies; recvAllOffLineMsg clears and rebuilds
    /// it, while recvLeaveMessMsg only appends to it.
    /// </summary>
    static public ArrayList MsgAList = new ArrayList();

    /// <summary>
    /// Holds the mail_id, stored as a string, of each parsed mail whose "read" field was 0;
    /// ReadMessMsg casts each entry back to string when serialising, so only strings may be added.
    /// </summary>
    static public ArrayList NotReadMsgAlist = new ArrayList();

    static MessMsgLogic _instance;
    /// <summary>
    /// Creates the single instance on first call and returns that same instance afterwards, so
    /// every message class's Execute reaches the same object.
    /// </summary>
    public static MessMsgLogic Get()
    {
        if (_instance == null)
        {
            _instance = new MessMsgLogic();
        }
        return _instance;
    }

    static public ArrayList NoticAList = new ArrayList();

    /// <summary>
    /// Last formatted broadcast text; recvBroadCastMessMsg overwrites it on every call before
    /// queuing it for scrolling.
    /// </summary>
    public string BroadCastMessage;


    /// <summary>
    /// Puts one instance of each of the six mail message classes into the shared message table
    /// under its m_ID string; the Execute overrides of these classes call back into the recv
    /// methods of this singleton.
    /// </summary>
    public void regMsg()
    {
        LeaveMessMsg leaveMessMsg = new LeaveMessMsg();
        MyNetMsg.Get().m_MsgFac.Add(leaveMessMsg.m_ID.ToString(), leaveMessMsg);

        DisposeMessMsg disposeMessMsg = new DisposeMessMsg();
        MyNetMsg.Get().m_MsgFac.Add(disposeMessMsg.m_ID.ToString(), disposeMessMsg);

        AllOffLineMsg allOffLineMsg = new AllOffLineMsg();
        MyNetMsg.Get().m_MsgFac.Add(allOffLineMsg.m_ID.ToString(), allOffLineMsg);

        NoticMessMsg noticMessMsg = new NoticMessMsg();
        MyNetMsg.Get().m_MsgFac.Add(noticMessMsg.m_ID.ToString(), noticMessMsg);

        BroadCastMessMsg broadCastMessMsg = new BroadCastMessMsg();
        MyNetMsg.Get().m_MsgFac.Add(broadCastMessMsg.m_ID.ToString(), broadCastMessMsg);

        ReadMessMsg readMessMsg = new ReadMessMsg();
        MyNetMsg.Get().m_MsgFac.Add(readMessMsg.m_ID.ToString(), readMessMsg);
    }

    //发送系统通知信息
    public bool SendNoticMessMsg(int btIndex)
    {
        NoticMessMsg noticMessMsg = new NoticMessMsg();
        return noticMessMsg.Send();
    }

    //接收系统通知信息
    public void recvNoticMessMsg(string strData)
    {
    }

    //发送跨服通知
    public bool SendBroadCastMessMsg(int btIndex)
    {
        BroadCastMessMsg broadCastMessMsg = new BroadCastMessMsg();
        broadCastMessMsg.m_SwBtIndex = btIndex;
        return broadCastMessMsg.Send();
    }

    //接收跨服信息
    public void recvBroadCastMessMsg(string strData)
    {
        Debug.Log("recvBroadCastMessMsg = " + strData);
        // The numeric "type" chooses the text layout below and is also stored on the queued
        // MessMsg.
        int type = JsonForIOS.GetInt32(strData, "type");
        switch (type)
        {
            // Type 6 joins the wrapped sender name, a tip, the equipment name looked up by
            // goods_id in the equipment table, another tip, the raw content and a closing tip.
            case 6:
                BroadCastMessage = "[fd9a00]" +
                           JsonForIOS.GetValue(strData, "name")
                          + "[-]" + StaticTableData.GetTips(117001.ToString()) + "[fd9a00]"
                           + StaticTableData.Get_EquipData_ForKey(JsonForIOS.GetValue(strData, "goods_id")).Get_StrValue_ForKey("Name")
                           + "[-]" + StaticTableData.GetTips(117002.ToString())
                           + JsonForIOS.GetValue(strData, "content")
                           + StaticTableData.GetTips(117003.ToString()); ;
                break;
            // Type 7 takes the name from the skill table instead and adds no raw content, ending
            // with the second tip.
            case 7:
                BroadCastMessage = "[fd9a00]" +
                           JsonForIOS.GetValue(strData, "name")
                          + "[-]" + StaticTableData.GetTips(117006.ToString()) + "[fd9a00]"
                           + StaticTableData.Get_SkillData_ForKey(JsonForIOS.GetValue(strData, "goods_id")).Get_StrValue_ForKey("Name")
                           + "[-]" + StaticTableData.GetTips(117007.ToString());
                break;
            // Type 9 has the same shape as type 6 but looks up goods_id in the skill table and
            // uses a different pair of tips.
            case 9:
                BroadCastMessage = "[fd9a00]" +
                           JsonForIOS.GetValue(strData, "name")
                          + "[-]" + StaticTableData.GetTips(117004.ToString()) + "[fd9a00]"
                           + StaticTableData.Get_SkillData_ForKey(JsonForIOS.GetValue(strData, "goods_id")).Get_StrValue_ForKey("Name")
                           + "[-]" + StaticTableData.GetTips(117005.ToString())
                           + JsonForIOS.GetValue(strData, "content")
                           + StaticTableData.GetTips(117003.ToString());
                break;
            // Type 10 looks up goods_id in the role table and, like type 7, includes no raw
            // content.
            case 10:
                BroadCastMessage = "[fd9a00]" +
                         JsonForIOS.GetValue(strData, "name")
                        + "[-]" + StaticTableData.GetTips(117008.ToString()) + "[fd9a00]"
                         + StaticTableData.Get_RoleData_ForKey(JsonForIOS.GetValue(strData, "goods_id")).Get_StrValue_ForKey("Name")
                         + "[-]" + StaticTableData.GetTips(117009.ToString());
                break;
            // Any other type shows the server's "content" field unchanged.
            default:
                BroadCastMessage = JsonForIOS.GetValue(strData, "content");
                break;
        }
        // The formatted text and its type are wrapped in a MessMsg and handed to ScrollingMessage
        // for display.
        MessMsg msg = new MessMsg();

        msg.content = BroadCastMessage;
        msg.type = type;
        Debug.Log("BroadCastMessage = " + BroadCastMessage);
        ScrollingMessage.addMessage(msg);

    }

    //留言
    public bool SendLeaveMessMsg(int btIndex)
    {
        LeaveMessMsg leaveMessMsg = new LeaveMessMsg();
        leaveMessMsg.m_SwBtIndex = btIndex;
        return leaveMessMsg.Send();
    }

    //接收留言
    public void recvLeaveMessMsg(string strData)
    {
        Debug.Log("recvLeaveMessMsg = " + strData);
        string str = JsonForIOS.GetValue(strData, "mail");

        // Only the text after the first '[' in the reply is parsed, so the reply is read as
        // carrying a single mail object.
        int front = strData.IndexOf('[');
        int end = strData.IndexOf(']');

        string data = strData.Substring(front + 1, end - front );
        Debug.Log(data);
        LeaveMessage msg = new LeaveMessage();
        msg.mail_id = JsonForIOS.GetInt32(data, "mail_id");
        msg.type = JsonForIOS.GetInt32(data, "type");
        msg.name = JsonForIOS.GetValue(data, "name");
        msg.content = JsonForIOS.GetValue(data, "content");
        msg.date = JsonForIOS.GetValue(data, "date");
        msg.skill_chip_id = JsonForIOS.GetInt32(data, "skill_chip_id");
        msg.ranking = JsonForIOS.GetInt32(data, "ranking");
        msg.readMsg = JsonForIOS.GetInt32(data, "read");
        // A mail counts as unread when "read" is 0, and its id is queued for the next
        // SendReadMessMsg.
        if (msg.readMsg == 0)
        {
            NotReadMsgAlist.Add(msg.mail_id.ToString());
        }
        msg.is_earn = JsonForIOS.GetInt32(data, "is_earn");
        msg.attack = JsonForIOS.GetInt32(data, "attack");
        msg.money = JsonForIOS.GetInt32(data, "money");
        msg.gold = JsonForIOS.GetInt32(data, "gold");
        msg.exp = JsonForIOS.GetInt32(data, "exp");
        msg.item1 = JsonForIOS.GetInt32(data, "item1");
        msg.item1_c = JsonForIOS.GetInt32(data, "item1_c");
        msg.item2 = JsonForIOS.GetInt32(data, "item2");
        msg.item2_c = JsonForIOS.GetInt32(data, "item2_c");
        msg.item3 = JsonForIOS.GetInt32(data, "item3");
        msg.item3_c = JsonForIOS.GetInt32(data, "item3_c");
        msg.item4 = JsonForIOS.GetInt32(data, "item4");
        msg.item4_c = JsonForIOS.GetInt32(data, "item4_c");
        msg.item5 = JsonForIOS.GetInt32(data, "item5");
        msg.item5_c = JsonForIOS.GetInt32(data, "item5_c");

        // The content is replaced by the text getMsgContent builds from the type; for types
        // without a case there, content becomes null.
        msg.content = getMsgContent(msg.type, msg.name, msg.skill_chip_id,
            msg.ranking, msg.date, msg.content);

        // New mail is appended without clearing, so entries from earlier replies stay in the list.
        MsgAList.Add(msg);

        PVPMsgManager.PVPMsgr = MsgAList;

    }

    //清空留言，不分类型全部清空

    public bool SendDisposeMessMsg()
    {
        // Only sends the request; recvDisposeMessMsg just logs, so MsgAList and NotReadMsgAlist
        // are left as they are locally.
        DisposeMessMsg disposeMessMsg = new DisposeMessMsg();
        return disposeMessMsg.Send();
    }

    //发送不活跃玩家
    public bool SendAllOffLineMsg(int btIndex)
    {
        AllOffLineMsg allOffLineMsg = new AllOffLineMsg();
        allOffLineMsg.m_SwBtIndex = btIndex;
        return allOffLineMsg.Send();
    }

    //--------------------------------------响应------------------------------------------
    public void recvDisposeMessMsg(string strData)
    {
        Debug.Log("recvDisposeMessMsg = " + strData);
    }

    public void recvAllOffLineMsg(string strData)
    {
        Debug.Log("recvAllOffLineMsg = " + strData);
        string str = JsonForIOS.GetValue(strData, "grid");

        // Takes the text strictly between the first '[' and the first ']', dropping both brackets,
        // as the list of mail objects.
        int front = strData.IndexOf('[');
        int end = strData.IndexOf(']');

        string data = strData.Substring(front + 1, end - front - 1);
        Debug.Log(data);

        // Splitting on "}," separates the objects; for data {"mail_id":1},{"mail_id":2} the pieces
        // are {"mail_id":1 and {"mail_id":2}, and '}' is then appended to each piece before its
        // fields are read.
        Regex rx = new Regex("},");
        string[] splitResults = rx.Split(data);

        // Both lists are emptied first, so after this reply they hold only the mails in it and the
        // unread ids found in it.
        MsgAList.Clear();
        NotReadMsgAlist.Clear();
        for (int j = 0; j < splitResults.Length; j++)
        {
            splitResults[j] = splitResults[j] + '}';
            LeaveMessage msg = new LeaveMessage();
            msg.mail_id = JsonForIOS.GetInt32(splitResults[j], "mail_id");
            msg.type = JsonForIOS.GetInt32(splitResults[j], "type");
            msg.name = JsonForIOS.GetValue(splitResults[j], "name");
            msg.content = JsonForIOS.GetValue(splitResults[j], "content");
            msg.date = JsonForIOS.GetValue(splitResults[j], "date");
            msg.skill_chip_id = JsonForIOS.GetInt32(splitResults[j], "skill_chip_id");
            msg.ranking = JsonForIOS.GetInt32(splitResults[j], "ranking");
            msg.readMsg = JsonForIOS.GetInt32(splitResults[j], "read");
            if (msg.readMsg == 0)
            {
                NotReadMsgAlist.Add(msg.mail_id.ToString());
            }
            msg.is_earn = JsonForIOS.GetInt32(splitResults[j], "is_earn");
            msg.attack = JsonForIOS.GetInt32(splitResults[j], "attack");
            msg.money = JsonForIOS.GetInt32(splitResults[j], "money");
            msg.gold = JsonForIOS.GetInt32(splitResults[j], "gold");
            msg.exp = JsonForIOS.GetInt32(splitResults[j], "exp");
            msg.item1 = JsonForIOS.GetInt32(splitResults[j], "item1");
            msg.item1_c = JsonForIOS.GetInt32(splitResults[j], "item1_c");
            msg.item2 = JsonForIOS.GetInt32(splitResults[j], "item2");
            msg.item2_c = JsonForIOS.GetInt32(splitResults[j], "item2_c");
            msg.item3 = JsonForIOS.GetInt32(splitResults[j], "item3");
            msg.item3_c = JsonForIOS.GetInt32(splitResults[j], "item3_c");
            msg.item4 = JsonForIOS.GetInt32(splitResults[j], "item4");
            msg.item4_c = JsonForIOS.GetInt32(splitResults[j], "item4_c");
            msg.item5 = JsonForIOS.GetInt32(splitResults[j], "item5");
            msg.item5_c = JsonForIOS.GetInt32(splitResults[j], "item5_c");

            msg.content = getMsgContent(msg.type, msg.name, msg.skill_chip_id,
            msg.ranking, msg.date, msg.content);

            MsgAList.Add(msg);
        }
        // Hands the rebuilt list to PVPMsgManager once every piece has been parsed.
        PVPMsgManager.PVPMsgr = MsgAList;
    }

    //发送已读
    public bool SendReadMessMsg()
    {
        ReadMessMsg readMessMsg = new ReadMessMsg();
        return readMessMsg.Send();
    }

    public void recvReadMessMsg(string strData)
    {
        Debug.Log(strData);
        // Only a reply code of 0 clears the unread ids; any other code keeps them for a later
        // resend.
        int code = JsonForIOS.GetInt32(strData, "code");
        if (code == 0)
        {
            NotReadMsgAlist.Clear();
        }
    }

    //根据类型，钻取数据拼接信息
    string getMsgContent(int type, string name, int skill_chip_id, int ranking, string date, string text)
    {
        // Returns null unless the type is 8 through 12; types 1 to 7 and any other value leave
        // Content null.
        string Content = null;
        switch (type)
        {
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
            case 5:
                break;
            case 6:
                break;
            case 7:
                break;
            case 8:
                // Type 8 appends the ranking number, so ranking 3 gives the wrapped name, the tip
                // text and then "3".
                Content = "[fd9a00]" + name + "[-]" + StaticTableData.GetTips(109020.ToString()) + ranking.ToString();
                break;
            case 9:
                Content = "[fd9a00]" + name + "[-]" + StaticTableData.GetTips(109021.ToString());
                break;
            case 10:
                // Types 10 and 11 both name the skill fragment looked up by skill_chip_id and
                // differ only in the closing tip.
                Content = "[fd9a00]" + name + "[-]" + StaticTableData.GetTips(113018.ToString())
                + "[fd9a00]" + StaticTableData.Get_SkillFragmentData_ForKey(skill_chip_id.ToString()).Get_StrValue_ForKey("FragmentName") +
                       "[-]" + StaticTableData.GetTips(113020.ToString());
                break;
            case 11:
                Content = "[fd9a00]" + name + "[-]" + StaticTableData.GetTips(113018.ToString())
                + "[fd9a00]" + StaticTableData.Get_SkillFragmentData_ForKey(skill_chip_id.ToString()).Get_StrValue_ForKey("FragmentName") +
                       "[-]" + StaticTableData.GetTips(113019.ToString());
                break;
            case 12:
                // Type 12 is the only case that uses the date and the server's original text, each
                // wrapped between tips.
                Content = StaticTableData.GetTips(101076) + "[fd9a00]" + date + "[-]" +
                        StaticTableData.GetTips(101077) + "[fd9a00]" + text + "[-]" + StaticTableData.GetTips(101078);
                break;
        }
        return Content;
    }
}
/// <summary>
/// Request with an empty body; its reply goes to recvNoticMessMsg.
/// </summary>
public class NoticMessMsg : MyNetMsg
{
    public NoticMessMsg()
    {
        m_ID = 118;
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
        MessMsgLogic.Get().recvNoticMessMsg(strData);
    }

    public override MyNetMsg Clone()
    {
        return new NoticMessMsg();
    }
}
/// <summary>
/// Sends the ids of all unread mail and passes the reply to recvReadMessMsg, which clears the list
/// on code 0.
/// </summary>
public class ReadMessMsg : MyNetMsg
{
    public ReadMessMsg()
    {
        m_ID = 109;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        // The body lists the count and then one key per id, numbered from 1; unread ids "5" and
        // "9" give count "2", mid1 "5" and mid2 "9".
        FormatValueToJson("count", MessMsgLogic.NotReadMsgAlist.Count.ToString(), JsonType.String);
        for (int i = 0; i < MessMsgLogic.NotReadMsgAlist.Count; i++)
        {
            FormatValueToJson("mid" + (i + 1).ToString(), (string)MessMsgLogic.NotReadMsgAlist[i], JsonType.String);
        }
        return EndFormat();
    }

    public override void Execute(string strData)
    {
        MessMsgLogic.Get().recvReadMessMsg(strData);
    }

    public override MyNetMsg Clone()
    {
        return new ReadMessMsg();
    }
}
/// <summary>
/// Receive-only result of an adventure; it stores the reward values in GameData for other code to
/// read.
/// </summary>
public class MsgAdventureResult : MyNetMsg
{
    public MsgAdventureResult()
    {
        m_ID = 87;
    }

    public override void Execute(string strData)
    {
        Debug.Log("-----------adventure result -> " + strData);
        GameData.AwardType = JsonForIOS.GetInt32(strData, "map_state");
        GameData.AwardExp = JsonForIOS.GetValue(strData, "exp");
        GameData.AwardGold = JsonForIOS.GetValue(strData, "money");
        GameData.AwardRoleExp = JsonForIOS.GetValue(strData, "exp_hero");
        GameData.mapLevel = JsonForIOS.GetValue(strData, "next_mapid");
        // Copies fid1, fid2 and fid3 into iLevelUp[0] to [2], so that array must hold at least
        // three entries.
        for (int i = 0; i < 3; i++ )
        {
            GameManager.adventure.iLevelUp[i] = JsonForIOS.GetInt32(strData, "fid" + (i + 1));
        }
    }

    public override MyNetMsg Clone()
    {
        return new MsgAdventureResult();
    }

}
public class MsgBeginEvent : MyNetMsg
{
    /// <summary>
    /// The event id sent as "funcid"; it stays null until SetEventID is called, so SetEventID must
    /// come before Send.
    /// </summary>
    private string mEventID;

    public MsgBeginEvent()
    {
        m_ID = 82;
    }

    public void SetEventID(string id)
    {
        mEventID = id;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();

        FormatValueToJson("funcid", mEventID, JsonType.String);

        return EndFormat();
    }

    public override void Execute(string strData)
    {
        Debug.Log("-----------begin event -> " + strData);
    }

    public override MyNetMsg Clone()
    {
        return new MsgBeginEvent();
    }
}
public class MsgFinishEvent : MyNetMsg
{
    /// <summary>
    /// Same rule as in MsgBeginEvent: SetEventID must be called before sending or "funcid" is null.
    /// </summary>
    private string mEventID;

    public MsgFinishEvent()
    {
        m_ID = 83;
    }

    public void SetEventID(string id)
    {
        mEventID = id;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();

        FormatValueToJson("funcid", mEventID, JsonType.String);

        return EndFormat();
    }

    public override void Execute(string strData)
    {
        Debug.Log("-----------finish event -> " + strData);
        // The reply's own "funcid" picks which award MissionUIManager shows, not the id stored on
        // this instance.
        MissionUIManager.GetInstance().ShowAward(JsonForIOS.GetValue(strData, "funcid"));
    }

    public override MyNetMsg Clone()
    {
        return new MsgFinishEvent();
    }
}
public class MsgGetEventList : MyNetMsg
{
    public MsgGetEventList()
    {
        m_ID = 81;
    }

    public override void Execute(string strData)
    {
        Debug.Log("-----------get event list -> " + strData);
        // Passes the reply's "data" array to GameScript to replace or update the event list.
        GameScript.UpdateEvents(JsonForIOS.GetArray(strData, "data"));
    }

    public override MyNetMsg Clone()
    {
        return new MsgGetEventList();
    }
}
public class RoleBaseMsg : MyNetMsg
{
    public RoleBaseMsg()
    {
        m_ID = 97;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        Debug.Log(m_ID);

        return EndFormat();
    }

    public override void Execute(string strData)
    {
        RoleMsgLogic.Get().RecvRoleBaseMsg(strData);
    }

    public override MyNetMsg Clone()
    {
        return new RoleBaseMsg();
    }
}
public class RoleEarnMsg : MyNetMsg
{
    public RoleEarnMsg()
    {
        m_ID = 62;
        m_MsgLen = 0;
        m_Secret = 123;

    }

    public override string FormatJsonMsg()
    {
        BeginFormat();

        // Reads the dropped equipment from GameData.f_DropEquipData, so it must be set before this
        // message is sent.
        EquipData mEquipData = GameData.f_DropEquipData;
        FormatValueToJson("item_id", mEquipData.EquipID, JsonType.Int);
        // The category is looked up from the static equipment table by the same EquipID rather
        // than taken from the drop data.
        FormatValueToJson("category", StaticTableData.Get_EquipData_ForKey(mEquipData.EquipID).Get_StrValue_ForKey("Category"), JsonType.Int); // 需传装备类型
        return EndFormat();
    }

    public override void Execute(string strData)
    {
        RoleMsgLogic.Get().recvRoleEranMsg(strData);
    }

    public override MyNetMsg Clone()
    {
        return new RoleEarnMsg();
    }
}
public class RoleEnergyIncreaseMsg : MyNetMsg
{
    /// <summary>
    /// Request type sent to the server; empty until SetType is called.
    /// </summary>
    string type = string.Empty;
    public RoleEnergyIncreaseMsg()
    {
        m_ID = 128;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();

        FormatValueToJson("type", type, JsonType.String);

        return EndFormat();
    }

    public override void Execute(string strData)
    {
        Debug.Log(strData);
        string tipStr = string.Empty;


        // Code "0" and "1" choose a tip text; code "2" opens a confirm tip whose accept callback
        // goes to the shop.
        switch (JsonForIOS.GetValue(strData, "code"))
        {
            case "0":
                tipStr = StaticTableData.GetTips("105023");
                break;
            case "1":
                tipStr = StaticTableData.GetTips("113027");
                break;
            case "2":
                TipsManager.openTip(StaticTableData.GetTips(110011.ToString()),string.Empty,resureStoreGold,null);
                break;
            default:
                break;
        }

        // Called for every code; for "2" and unknown codes tipStr is still empty.
        GEquipDraw.ChangeState(tipStr);
    }

    public override MyNetMsg Clone()
    {
        return new RoleEnergyIncreaseMsg();
    }

    public void SetType(string type)
    {
        this.type = type;
    }

    /// <summary>
    /// Accept callback for the tip: closes the current UI before opening the shop with -1.
    /// </summary>
    public void resureStoreGold()
    {
        GameManager.CloseNowUI();
        GameManager.ShowShop(-1);
    }
}
public class RoleEnergyMsg : MyNetMsg
{
    public RoleEnergyMsg()
    {
        m_ID = 124;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();

        return EndFormat();
    }

    public override void Execute(string strData)
    {
        RoleMsgLogic.Get().recvRoleEnergyMsg(strData);
    }

    public override MyNetMsg Clone()
    {
        return new RoleEnergyMsg();
    }
}
public class RoleExpMsg : MyNetMsg
{
    public RoleExpMsg()
    {
        m_ID = 60;
        m_MsgLen = 0;
        m_Secret = 123;

    }

    public override string FormatJsonMsg()
    {
        BeginFormat();

        // Sends the locally held GameData.f_exp; the server's reply then sets GameData.Exp in
        // recvRoleExpMsg.
        FormatValueToJson("exp", GameData.f_exp.ToString(), JsonType.Int);

        return EndFormat();
    }

    public override void Execute(string strData)
    {
        RoleMsgLogic.Get().recvRoleExpMsg(strData);
    }

    public override MyNetMsg Clone()
    {
        return new RoleExpMsg();
    }
}
public class RoleGoldMsg : MyNetMsg
{
    public RoleGoldMsg()
    {
        m_ID = 64;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        // The local diamond count goes out under "gold", matching recvRoleGoldMsg, which stores
        // the reply's "gold" as Diamond.
        FormatValueToJson("gold", GameData.f_Diamond.ToString(), JsonType.Int);
        return EndFormat();
    }

    public override void Execute(string strData)
    {
        RoleMsgLogic.Get().recvRoleGoldMsg(strData);
    }

    public override MyNetMsg Clone()
    {
        return new RoleGoldMsg();
    }
}
public class RoleInfoMsg : MyNetMsg
{
    public RoleInfoMsg()
    {
        m_ID = 24;
        m_MsgLen = 0;
        m_Secret = 123;

    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        Debug.Log(m_ID);

        return EndFormat();
    }

    public override void Execute(string strData)
    {
        RoleMsgLogic.Get().recvRoleInfoMsg(strData);
    }

    public override MyNetMsg Clone()
    {
        return new RoleInfoMsg();
    }
}
public class RoleInheritMsg : MyNetMsg
{
    /// <summary>
    /// The two ids and the advanced flag are set together by SetData, which must run before Send or
    /// both ids are sent as null.
    /// </summary>
    string strInherit = null;
    string strParent = null;
    bool isAdvanced = false;

    public RoleInheritMsg()
    {
        m_ID = 125;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("inherit", strInherit, JsonType.String);
        FormatValueToJson("parent", strParent, JsonType.String);
        // The advanced flag is sent as type "2", otherwise "1".
        FormatValueToJson("type", isAdvanced ? "2" : "1", JsonType.String);

        return EndFormat();
    }

    public override void Execute(string strData)
    {
        Debug.Log(strData);
        string strCode = JsonForIOS.GetValue(strData, "code");
        switch (strCode)
        {
            case "0": // success
                // Code "0" converts to 0 and is stored for ActorUIManager.
                ActorUIManager._transferTipCode = Convert.ToInt32(strCode);
                // On the first success the effect object is only looked up and cached; later
                // successes re-activate it and set the finish flag.
                if (ActorUIManager.objTransferEff == null)
                {
                    ActorUIManager.objTransferEff = ((GameObject)ActorUIManager.mPanelList[PanelID.UIRoleInfo]).transform.Find("UI ROLE INFO/Camera/Anchor/TransferExpPanel/chuancheng_tx").gameObject;
                }
                else
                {
                    ActorUIManager.objTransferEff.SetActiveRecursively(true);
                    ActorUIManager._isTransferEffFinish = true;
                }
                break;
            case "1": // error
                TipsManager.openMidTip(StaticTableData.GetTips("104085"),string.Empty, null);
                break;
            case "2": // error
                TipsManager.openMidTip(StaticTableData.GetTips("104082"),string.Empty, null);
                break;
            case "3": // error
                // Code "3" is the only error that offers the shop through resureStoreGold; any
                // code not listed does nothing.
                TipsManager.openTip(StaticTableData.GetTips(104084.ToString()),string.Empty,resureStoreGold,null);
                break;
            case "4": // error
                TipsManager.openMidTip(StaticTableData.GetTips("104083"), string.Empty, null);
                break;
            case "5": // error
				TipsManager.openMidTip(StaticTableData.GetTips("104081"),string.Empty, null);
				break;
           
        }
    }

    public override MyNetMsg Clone()
    {
        return new RoleInheritMsg();
    }

    public void SetData(string inherit, string parent, bool isAdvanced)
    {
        strInherit = inherit;
        strParent = parent;
        this.isAdvanced = isAdvanced;
    }

    public void resureStoreGold()
    {
        GameManager.CloseNowUI();
        GameManager.ShowShop(-1);
    }
}
public class RoleMoneyMsg : MyNetMsg
{
    public RoleMoneyMsg()
    {
        m_ID = 61;
        m_MsgLen = 0;
        m_Secret = 123;

    }

    public override string FormatJsonMsg()
    {
        BeginFormat();

        // The local GameData.f_gold goes out under "money"; recvRoleMoneyMsg stores the reply's
        // "money" through Set_int_Money.
        FormatValueToJson("money", GameData.f_gold.ToString(), JsonType.Int);
        return EndFormat();
    }

    public override void Execute(string strData)
    {
        RoleMsgLogic.Get().recvRoleMoneyMsg(strData);
    }

    public override MyNetMsg Clone()
    {
        return new RoleMoneyMsg();
    }
}
public partial class RoleMsgLogic
{
    /// <summary>
    /// Single shared instance created lazily by Get; every partial part of this class works on the
    /// same object.
    /// </summary>
    static RoleMsgLogic _instance;

    public static RoleMsgLogic Get()
    {
        if (_instance == null)
        {
            _instance = new RoleMsgLogic();
        }
        return _instance;
    }

    /// <summary>
    /// Counts how many gold replies recvRoleGoldMsg has handled.
    /// </summary>
    public int mTick;

    /// <summary>
    /// Puts one instance of each of eight role message classes into the shared table keyed by m_ID
    /// text; the Execute of each calls the matching recv method on this singleton.
    /// </summary>
    public void regMsg()
    {
        RoleInfoMsg mRoleInfoMsg = new RoleInfoMsg();
        MyNetMsg.Get().m_MsgFac.Add(mRoleInfoMsg.m_ID.ToString(), mRoleInfoMsg);

        RoleUpGardeMsg mRoleUpGardeMsg = new RoleUpGardeMsg();
        MyNetMsg.Get().m_MsgFac.Add(mRoleUpGardeMsg.m_ID.ToString(), mRoleUpGardeMsg);

        RoleMoneyMsg mRoleMoneyMsg = new RoleMoneyMsg();
        MyNetMsg.Get().m_MsgFac.Add(mRoleMoneyMsg.m_ID.ToString(), mRoleMoneyMsg);

        RoleExpMsg mRoleExpMsg = new RoleExpMsg();
        MyNetMsg.Get().m_MsgFac.Add(mRoleExpMsg.m_ID.ToString(), mRoleExpMsg);

        RoleGoldMsg mRoleGoldMsg = new RoleGoldMsg();
        MyNetMsg.Get().m_MsgFac.Add(mRoleGoldMsg.m_ID.ToString(), mRoleGoldMsg);

        RolePointMsg mRolePointMsg = new RolePointMsg();
        MyNetMsg.Get().m_MsgFac.Add(mRolePointMsg.m_ID.ToString(), mRolePointMsg);


        RoleBaseMsg mRoleBaseMsg = new RoleBaseMsg();
        MyNetMsg.Get().m_MsgFac.Add(mRoleBaseMsg.m_ID.ToString(), mRoleBaseMsg);

        RoleEnergyMsg mRoleEnergyMsg = new RoleEnergyMsg();
        MyNetMsg.Get().m_MsgFac.Add(mRoleEnergyMsg.m_ID.ToString(), mRoleEnergyMsg);

    }



    /// <summary>
    /// Splits the reply on '}' and repairs the first "count" pieces into standalone objects; front
    /// and end are start offsets into the first piece, chosen by whether count is below 10.
    /// </summary>
    public string[] getArrayFromJson(string strData, int    front, int end)
    {
        string[] str = strData.Split('}');

        // count must not exceed the number of pieces, or str[i] throws IndexOutOfRangeException.
        int length = Convert.ToInt32(JsonForIOS.GetValue(strData, "count"));

        // For text X{"a":1},{"b":2}]} and count 2, piece 0 X{"a":1 becomes its text from the
        // offset plus '}', and piece 1 ,{"b":2 loses its leading comma to become {"b":2}; later
        // pieces are returned unchanged.
        for (int i = 0; i < length; i++)
        {
            if (i == 0)
            {
                if (length < 10)
                {
                    str[0] = str[0].ToString().Substring(front) + '}';
                }
                else
                {
                    str[0] = str[0].ToString().Substring(end) + '}';
                }

            }
            else
            {
                // Pieces after the first keep the comma that separated objects, which is stripped
                // before '}' is appended back.
                if (str[i].ToString().StartsWith(","))
                {
                    str[i] = str[i].ToString().Substring(1) + '}';
                }
                else
                {
                    str[i] = str[i].ToString() + '}';
                }
            }

        }

        return str;

    }
}

// 1.获得角色基础信息
public partial class RoleMsgLogic
{
    //3.2.3.1 角色基础信息
    public bool sendRoleInfoMsg()
    {
        RoleInfoMsg msg = new RoleInfoMsg();
        return msg.Send();
    }

    public void recvRoleInfoMsg(string strData)
    {
        Debug.Log("recvRoleInfoMsg  = " + strData);

        // The two daily task counts are passed to TaskManager together.
        int dayTaskCountFront = JsonForIOS.GetInt32(strData, "task_amt_1");
        int dayTaskCountEnd = JsonForIOS.GetInt32(strData, "task_amt_2");
		TaskManager.getInstance().setAllTaskNum(dayTaskCountFront,dayTaskCountEnd);



        // gid and grid are read as text and converted; Convert.ToInt32 throws FormatException if
        // either is not a number.
        LoginManager.getInstacne()._gid = Convert.ToInt32(JsonForIOS.GetValue(strData, "gid"));
        LoginManager.getInstacne()._grid = Convert.ToInt32(JsonForIOS.GetValue(strData, "grid"));

        // Experience values go both to GameData and to HeroTeam so both stay in step.
        GameData.Exp = JsonForIOS.GetInt32(strData, "exp");
        GameData.LVExp = JsonForIOS.GetInt32(strData, "exp_max");
        HeroTeam.Get().TeamLevel = JsonForIOS.GetInt32(strData, "level");
        Debug.Log("HeroTeam.Get().TeamLevel + " + HeroTeam.Get().TeamLevel);
        HeroTeam.Get().TeamExp = GameData.Exp;
        HeroTeam.Get().TeamLVExp = GameData.LVExp;

        // Money is written to the bag before GameManager.Refresh so the refresh shows the new
        // amount.
        Bag.GetBagInstance().Set_int_Money(JsonForIOS.GetInt32(strData, "money"));
        GameManager.Refresh();
    }
}

// 1.获得角色扩充信息
public partial class RoleMsgLogic 
{
	//3.2.3.2 角色基础信息
	public bool sendRoleBaseMsg ()
	{
        RoleBaseMsg msg = new RoleBaseMsg();
		return msg.Send();
	}
	
	public void RecvRoleBaseMsg(string strData)
	{
		Debug.Log(strData);
	}

}

//2.角色货币管理
public partial class RoleMsgLogic
{
    //3.2.3.4 玩家金币个数
    public bool sendRoleMoneyMsg()
    {
        RoleMoneyMsg msg = new RoleMoneyMsg();

        return msg.Send();
    }

    public void recvRoleMoneyMsg(string strData)
    {
        Debug.Log(strData);
        Bag.GetBagInstance().Set_int_Money(JsonForIOS.GetInt32(strData, "money"));
        GameManager.Refresh();
    }

}


public partial class RoleMsgLogic
{
    	//3.2.4.1 角色升级
	public bool sendRoleUpgardeMsg ()
	{
		RoleUpGardeMsg msg = new RoleUpGardeMsg();
		return msg.Send();
		
	}
	
	/// <summary>
	/// After a level-up, stores the new exp values, refills HPprecent for slots 0 to 2, copies the
	/// exp values to every non-null team member, shows the level from the reply in the
	/// EnableMessageBox panel and sets the level-up flags.
	/// </summary>
	public void recvRoleUpgardeMsg(string strData)
	{
		Debug.Log(strData);
		GameData.LVExp = JsonForIOS.GetInt32(strData, "exp_max");
		GameData.Exp = JsonForIOS.GetInt32(strData, "exp");
		
		GameData.IsLevelUp = true;
		
		HeroTeam.Get().HPprecent[0] = 1;
		HeroTeam.Get().HPprecent[1] = 1;
		HeroTeam.Get().HPprecent[2] = 1;
		
		
		HeroTeam.Get().TeamExp = GameData.Exp;
		HeroTeam.Get().TeamLVExp = GameData.LVExp;
		
		// Empty team slots are skipped, so only filled entries receive the new values.
		for(int i = 0; i < HeroTeam.Get().RoleTeam.Length;i++)
		{
			if (HeroTeam.Get().RoleTeam[i]!=null)
			{
				HeroTeam.Get().RoleTeam[i].Set_int_Exp(GameData.Exp);
            	HeroTeam.Get().RoleTeam[i].Set_int_LvExp(GameData.LVExp);
			}
		}
		((EnableMessageBox)GameManager.m_Ui[PanelID.EnableMessageBox]).SetLevelUp(JsonForIOS.GetValue(strData, "level"));
        GameManager.sIsLevelUp = true;
        
	}
    public void recvRoleEranMsg(string strData)
    {
        Debug.Log(strData);
    }

}

public partial class RoleMsgLogic
{
    //3.2.5.6 获得角色经验
	public bool sendRoleExpMsg ()
	{
         RoleExpMsg msg  = new RoleExpMsg();

		return msg.Send();
		
	}
	public void recvRoleExpMsg(string strData)
	{
		Debug.Log(strData);
		
		// Only the current exp changes here; exp_max and TeamLVExp are kept from earlier replies.
		GameData.Exp = JsonForIOS.GetInt32(strData, "exp");
		
		for(int i = 0;i < HeroTeam.Get().RoleTeam.Length;i++)
		{
			if (HeroTeam.Get().RoleTeam[i]!=null)
			{
				Debug.Log("main role  is " + i);
            	HeroTeam.Get().RoleTeam[i].Set_int_Exp(GameData.Exp);
			}
		}
		HeroTeam.Get().TeamExp = GameData.Exp;
		// Redraws the role panel for the head currently selected in ActorUIManager.
		ActorDataManager.DataWithRolePanel(ActorUIManager.mCurSelectHead);
        GameManager.Refresh();
        	
	}
}

public partial class RoleMsgLogic
{
        //3.2.5.6 获得角色金币
	public bool sendRoleGoldMsg ()
	{
        RoleGoldMsg msg = new RoleGoldMsg();

		return msg.Send();
		
	}
	
	
	public void recvRoleGoldMsg(string strData)
	{
		Debug.Log("receRoleGoldMsg" + strData);
        // The reply's "gold" is stored as the bag's Diamond, then the general view and the store
        // money display are refreshed.
        Bag.GetBagInstance().Set_int_Diamond(JsonForIOS.GetInt32(strData, "gold"));
        GameManager.Refresh();

        StoreUIManager.updateMoeny();
        if(LoginGiftManager._isTimed && mTick == 0)
        {
           
        }
        // mTick is incremented on every reply, so it is 0 only while handling the first gold
        // reply.
        mTick++;
	}
}

public partial class RoleMsgLogic
{
    //3.2.5.9 玩家活力点
    public bool sendRolePointMsg()
    {
        RolePointMsg msg = new RolePointMsg();

        return msg.Send();

    }
    public void recvRolePointMsg(string strData)
    {
        Debug.Log(strData);

        int interval = JsonForIOS.GetInt32(strData, "interval");
        int cur_point = JsonForIOS.GetInt32(strData, "cur_point");
        int max_point = JsonForIOS.GetInt32(strData, "max_point");

        // Current and maximum points go to HeroTeam, and the same values plus the interval are
        // passed to MapWorldManage.
        HeroTeam.Get().TeamAbility = cur_point;
        HeroTeam.Get().TeamAbilityMax = max_point;

        MapWorldManage.setCurTime(interval, cur_point, max_point);

    }
}

public partial class RoleMsgLogic
{
    //3.2.5.9 玩家体力点
    public bool sendRoleEnergyMsg()
    {

        RoleEnergyMsg msg = new RoleEnergyMsg();

        return msg.Send();

    }
    public void recvRoleEnergyMsg(string strData)
    {
        Debug.Log(strData);

        int interval = JsonForIOS.GetInt32(strData, "interval");
        int cur_point = JsonForIOS.GetInt32(strData, "cur_energy");
        int max_point = JsonForIOS.GetInt32(strData, "max_energy");

        HeroTeam.Get().TeamEnergy = cur_point;
        HeroTeam.Get().TeamEnergyMax = max_point;

        MapWorldManage.setEnergyTime(interval, cur_point, max_point);
        // The arena display is updated only while ArenaManager.GetInstance() returns an instance.
        if (ArenaManager.GetInstance() != null)
        {
            // Shows current over maximum, for example cur_energy 30 and max_energy 60 give
            // "30/60".
            ArenaManager.GetInstance().SetEnergy(cur_point + "/" + max_point);
        }
    }
}
