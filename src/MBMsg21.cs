/// <summary>
/// Holds two requests whose replies MessMsgLogic handles. The broadcast request builds an empty
/// body only while m_SwBtIndex is 0 or 1. The dispose request marks one leave message as handled.
/// </summary>
public class BroadCastMessMsg : MyNetMsg
{
    public int m_SwBtIndex;
    public BroadCastMessMsg()
    {
        m_ID = ((int)E_ID.ID_BroadCastMessage);			// 消息ID
        m_MsgLen = 0;			// 消息名字长度
        m_Secret = 123;			// 消息密钥
    }

    public override string FormatJsonMsg()
    {
        if (m_SwBtIndex < 0 || m_SwBtIndex > 1)
        {
            return null;
        }
        BeginFormat();
        return EndFormat();
    }
    public override void Execute(string strData)
    {
        MessMsgLogic.Get().recvBroadCastMessMsg(strData);
    }
    public override MyNetMsg Clone()
    {
        return new BroadCastMessMsg();
    }
}

//处理留言消息处理过了就是2，状态未处理就是1
public class DisposeMessMsg : MyNetMsg
{
    /// <summary>
    /// The mail id comes from the PVPMsgManager.PVPMsgr entry at BtnConter.index, so that entry
    /// must be a LeaveMessage before this message is formatted.
    /// </summary>
    public DisposeMessMsg()
    {
        m_ID = ((int)E_ID.ID_DisposeMessage);			// 消息ID
        m_MsgLen = 0;			// 消息名字长度
        m_Secret = 123;			// 消息密钥
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("mail_id", (PVPMsgManager.PVPMsgr[BtnConter.index] as LeaveMessage).mail_id.ToString(), LitJson.JsonType.Int);
        // The state sent is always 2, the handled value described above the class.
        FormatValueToJson("dispose", "2", LitJson.JsonType.Int);
        return EndFormat();
    }

    public override void Execute(string strData)
    {
        MessMsgLogic.Get().recvDisposeMessMsg(strData);
    }
    public override MyNetMsg Clone()
    {
        return new DisposeMessMsg();
    }
}
