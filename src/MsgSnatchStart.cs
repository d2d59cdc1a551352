/*
 * Message 102 starts a snatch against the competitor chosen by index, sent as a string field, and
 * forwards the reply to SnatchLogic.
 */
using LitJson;
using UnityEngine;

public class MsgSnatchStart : MyNetMsg
{
    /// <summary>
    ///		目标指针
    /// </summary>
    private string index;

    public MsgSnatchStart()
    {
        this.m_ID = 102;
    }
    
    public override string FormatJsonMsg()
    {
        //发送消息的请求方式
        BeginFormat();
        FormatValueToJson("index", index, JsonType.String);
        return EndFormat();
    }

    public override void Execute ( string strData )
    {
        UnityEngine.Debug.Log("recv snatch start - " + strData);
        SnatchLogic.Get().RecvSnatchStart(strData);
    }
    
    public override MyNetMsg Clone ()
    {
        return new MsgSnatchStart();
    }

    /// <summary>
    /// The index is stored as given and sent the next time the message is formatted.
    /// </summary>
    public void SetCompetitor(string index)
    {
        this.index = index;
    }
}
