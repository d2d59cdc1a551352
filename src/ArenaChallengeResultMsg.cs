/*
 * Reports the outcome of an arena battle for the opponent id, opponent rank and own rank set
 * through SetId, and stores the code from the reply on GameManager.m_Fight.ArenaResultMsgCode.
 */
using UnityEngine;
using LitJson;

public class ArenaChallengeResultMsg : MyNetMsg {

    string rid;
    string rank;
    string myRank;
    bool result;  

    public ArenaChallengeResultMsg()
    {
        m_ID = 26;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("d_gid", rid, JsonType.String);
        FormatValueToJson("d_ranking", rank, JsonType.String);
        FormatValueToJson("ranking", myRank, JsonType.String);
        // A true result is sent as "1" and a false one as "2". Like the other fields, it goes out
        // as a JSON string.
        FormatValueToJson("win", result ? "1" : "2", JsonType.String);
        return EndFormat();
    }

    public override void Execute(string strData)
    {
        Debug.Log(strData);
        GameManager.m_Fight.ArenaResultMsgCode = System.Convert.ToInt32(JsonForIOS.GetValue(strData, "code"));
    }

    public override MyNetMsg Clone()
    {
        return new ArenaChallengeResultMsg();
    }

    public void SetId(string rid, string rank, string myRank, bool result)
    {
        this.rid = rid;
        this.rank = rank;
        this.myRank = myRank;
        this.result = result;
    }
}
