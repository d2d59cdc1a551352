/*
 * Requests the state of one activity (message type 133) and passes the reply's aid, step and time
 * to ActivityManager. It then chains an UpdateActivityRoleMsg for the same activity.
 */
using System;
using UnityEngine;

public class UpdateActivityMsg : MyNetMsg
{
    /// <summary>
    /// Static, so an aid set by any caller is shared by every instance. The chained request uses
    /// the value current when the reply is handled, not the aid in the reply.
    /// </summary>
    static string Id;

    public UpdateActivityMsg()
    {
        m_ID = 133;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("aid", Id);
        return EndFormat();
    }

    public override void Execute(string strData)
    {
        Debug.Log(strData);
        // time is divided by 1000, e.g. "90000" becomes 90.0.
        ActivityManager.GetInstance().UpdateActivity(JsonForIOS.GetValue(strData, "aid"),
                                                     Convert.ToInt32(JsonForIOS.GetValue(strData, "step")),
                                                     (float)Convert.ToDouble(JsonForIOS.GetValue(strData, "time")) / 1000);
        UpdateActivityRoleMsg msg = new UpdateActivityRoleMsg();
        msg.SetId(Id);
        msg.Send();
    }

    public override MyNetMsg Clone()
    {
        return new UpdateActivityMsg();
    }

    public static void SetId(string id)
    {
        UpdateActivityMsg.Id = id;
    }
}
