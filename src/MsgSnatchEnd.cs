/*
 * Message 103 reports a snatch result to the server as "1" or "0" and hands the reply text to
 * SnatchLogic.
 */
using LitJson;
using UnityEngine;

public class MsgSnatchEnd : MyNetMsg
{
    private bool result;

    public MsgSnatchEnd()
    {
        this.m_ID = 103;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("result", result ? "1" : "0", JsonType.String);
        return EndFormat();
    }
    
    public override void Execute ( string strData )
    {
        Debug.Log("recv snatch end - " + strData);

        SnatchLogic.Get().RecvSnatchEnd(strData);
    }
    
    /// <summary>
    /// Returns a new instance with result false, not a copy of this one.
    /// </summary>
    public override MyNetMsg Clone ()
    {
        return new MsgSnatchEnd();
    }

    public void SetResult(bool result)
    {
        this.result = result;
    }
}
