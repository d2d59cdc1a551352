/*
 * Message 104 asks the server for snatch data for one skill and fragment, sent as skill_id and
 * chip_id, and passes the reply to SnatchLogic.
 */
using LitJson;
using UnityEngine;

public class MsgSnatchList : MyNetMsg
{
    /// <summary>
    ///     技能编号
    /// </summary>
    private string skillId;
    /// <summary>
    ///     碎片编号
    /// </summary>
    private string fragmentId;

    public static int index = 0;

    public MsgSnatchList()
    {
        this.m_ID = 104;
    }
    
    public override string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("skill_id", skillId, JsonType.String);
        FormatValueToJson("chip_id", fragmentId, JsonType.String);
        return EndFormat();
    }

    public override void Execute ( string strData )
    {
        Debug.Log("recv snatch list - " + strData);
        SnatchLogic.Get().RecvSnatchList(strData);
    }
    
    /// <summary>
    /// Returns an empty instance without the target ids.
    /// </summary>
    public override MyNetMsg Clone ()
    {
        return new MsgSnatchList();
    }

    /// <summary>
    /// Supplies the two ids that FormatJsonMsg sends.
    /// </summary>
    public void SetTarget(string skillId, string fragmentId)
    {
        this.skillId = skillId;
        this.fragmentId = fragmentId;
    }
}
