/*
 * Requests the player's own progress in one activity (message type 132) and hands the parsed reply
 * to ActivityManager.UpdateActivityRole. The reply's step_ls, count_ls and time_ls lists become
 * parallel int and float arrays. Every other field is passed on as the raw string, with no
 * parsing.
 */
using System;
using System.Collections;
using UnityEngine;

public class UpdateActivityRoleMsg : MyNetMsg
{
    private string id;

    public UpdateActivityRoleMsg()
    {
        m_ID = 132;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("aid", id);
        return EndFormat();
    }

    public override void Execute(string strData)
    {
        Debug.Log(strData);
        ArrayList step = JsonForIOS.GetArray(strData, "step_ls");
        ArrayList count = JsonForIOS.GetArray(strData, "count_ls");
        ArrayList time = JsonForIOS.GetArray(strData, "time_ls");
        int[] steps = new int[step.Count];
        int[] counts = new int[count.Count];
        float[] cd = new float[time.Count];
        // The loop runs over count_ls, so step_ls and time_ls need at least as many entries. Index
        // i of each array describes the same entry.
        for (int i = 0; i < count.Count; i++)
        {
            steps[i] = Convert.ToInt32(step[i]);
            counts[i] = Convert.ToInt32(count[i]);

            // Unlike the time in UpdateActivityMsg, these values are kept as sent, not divided by
            // 1000.
            cd[i] = (float)Convert.ToDouble(time[i]);
        }

        // Apart from aid, the string arguments are positional and all of the same type, so
        // swapping two keys here would still compile and only show up as wrong values on the
        // panel.
        ActivityManager.GetInstance().UpdateActivityRole(JsonForIOS.GetValue(strData, "aid"),
                                                         steps,
                                                         counts,
                                                         cd,
                                                         JsonForIOS.GetValue(strData, "finish_count"),
                                                         JsonForIOS.GetValue(strData, "max_count1"),
                                                         JsonForIOS.GetValue(strData, "max_count2"),
                                                         JsonForIOS.GetValue(strData, "reward_gold1"),
                                                         JsonForIOS.GetValue(strData, "reward_gold2"),
                                                         JsonForIOS.GetValue(strData, "reward_money1"),
                                                         JsonForIOS.GetValue(strData, "reward_money2"),
                                                         JsonForIOS.GetValue(strData, "reward_item1"),
                                                         JsonForIOS.GetValue(strData, "reward_item2"),
                                                         JsonForIOS.GetValue(strData, "reward_num1"),
                                                         JsonForIOS.GetValue(strData, "reward_num2"),
                                                         JsonForIOS.GetValue(strData, "next_level"),
                                                         JsonForIOS.GetValue(strData, "next_gold"),
                                                         JsonForIOS.GetValue(strData, "code"));
    }

    public override MyNetMsg Clone()
    {
        return new UpdateActivityRoleMsg();
    }

    public void SetId(string id)
    {
        this.id = id;
    }
}
