/// <summary>
/// Request message with ID ID_AllOffLine that builds an empty JSON body only while m_SwBtIndex is 0
/// or 1, returning null otherwise, and hands the server reply to MessMsgLogic.recvAllOffLineMsg.
/// </summary>
public class AllOffLineMsg : MyNetMsg
{
    public int m_SwBtIndex;
    public AllOffLineMsg()
	{
        m_ID = ((int)E_ID.ID_AllOffLine);			// 消息ID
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
        MessMsgLogic.Get().recvAllOffLineMsg(strData);
    }
    public override MyNetMsg Clone()
    {
        return new AllOffLineMsg();
    }
}
