/// <summary>
/// Request with ID ID_LeaveMessage that formats an empty JSON body only when m_SwBtIndex is 0 or 1;
/// any other index makes FormatJsonMsg return null. Replies go to MessMsgLogic.recvLeaveMessMsg.
/// </summary>
public class LeaveMessMsg : MyNetMsg
{
    public int m_SwBtIndex;
    public LeaveMessMsg()
    {
        m_ID = ((int)E_ID.ID_LeaveMessage);			// 消息ID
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
        MessMsgLogic.Get().recvLeaveMessMsg(strData);
    }
    public override MyNetMsg Clone()
    {
        return new LeaveMessMsg();
    }
}
