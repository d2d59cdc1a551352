/*
 * Handles the reply that lists activities. Execute reads the parallel "id_ls" and "rank_ls" arrays
 * from the JSON text, passes them to ActivityManager.UpdateList and then opens the activity
 * screen. The request adds no fields of its own between BeginFormat and EndFormat.
 */
using System.Collections;
using UnityEngine;

public class ActivityListMsg : MyNetMsg
{
    private string id;

    public ActivityListMsg()
    {
        // ActivityManager registers this message under this id, as a string key.
        this.m_ID = 129;
    }

    public override string FormatJsonMsg()
    {
        this.BeginFormat();
        return this.EndFormat();
    }

    public override void Execute(string strData)
    {
        Debug.Log(strData);
        ArrayList idsList = JsonForIOS.GetArray(strData, "id_ls");
        ArrayList ranksList = JsonForIOS.GetArray(strData, "rank_ls");

        string[] ids = new string[idsList.Count];
        string[] ranks = new string[ranksList.Count];

        idsList.CopyTo(ids);
        ranksList.CopyTo(ranks);

        ActivityManager.GetInstance().UpdateList(ids, ranks);

        GameManager.OpenUI(UiType.Activity);
    }

    public override MyNetMsg Clone()
    {
        return new ActivityListMsg();
    }
}
