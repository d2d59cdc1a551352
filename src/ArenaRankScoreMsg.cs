/*
 * Sends message 47 with an empty body; the reply's "score" string is passed unchanged to
 * ArenaManager.SetScore.
 */
using UnityEngine;

public class ArenaRankScoreMsg : MyNetMsg {


    public ArenaRankScoreMsg()
    {
        m_ID = 47;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();

        return EndFormat();
    }

    public override void Execute(string strData)
    {
        Debug.Log(strData);

        ArenaManager.GetInstance().SetScore(JsonForIOS.GetValue(strData,"score"));
    }

    public override MyNetMsg Clone()
    {
        return new ArenaRankScoreMsg();
    }
}
