/*
 * Requests the arena rank list with an empty body. On reply, it turns each listed challenger into
 * a ChallengerData with a score computed from its ranking and eight config values, then passes the
 * array to ArenaRankManager.UpdateData.
 */
using UnityEngine;
using LitJson;

public class ArenaRankListMsg : MyNetMsg
{
    public ArenaRankListMsg()
    {
        m_ID = 25;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        return EndFormat();
    }

    public override void Execute(string strData)
    {
        Debug.Log(strData);
        // The list is cut from the first '[' to the first ']' and split on "},". Each piece gets
        // its closing brace back before its fields are read.
        int index = strData.IndexOf('[');
        int end = strData.IndexOf(']');
        string strTemp = strData.Substring(index + 1, end - index - 1);
        Debug.Log(strTemp);

        int ScoreAward1C = System.Convert.ToInt32(StaticTableData.Get_Config_ForKey("ArenaScoreCountDivide").Get_StrValue_ForKey("Value"));
        int ScoreAward1B = System.Convert.ToInt32(StaticTableData.Get_Config_ForKey("ArenaScoreParameter1").Get_StrValue_ForKey("Value"));
        int ScoreAward1K = System.Convert.ToInt32(StaticTableData.Get_Config_ForKey("ArenaScoreParameter2").Get_StrValue_ForKey("Value"));
        // The A parameters are read as whole numbers and divided by 100, so a config value of 50
        // means 0.5. Because they are floats, the K division below is not integer division.
        float ScoreAward1A = System.Convert.ToInt32(StaticTableData.Get_Config_ForKey("ArenaScoreParameter3").Get_StrValue_ForKey("Value")) / 100f;
        int ScoreAward1D = System.Convert.ToInt32(StaticTableData.Get_Config_ForKey("ArenaScoreParameter4").Get_StrValue_ForKey("Value"));

        int ScoreAward2B = System.Convert.ToInt32(StaticTableData.Get_Config_ForKey("ArenaScoreParameter5").Get_StrValue_ForKey("Value"));
        int ScoreAward2K = System.Convert.ToInt32(StaticTableData.Get_Config_ForKey("ArenaScoreParameter6").Get_StrValue_ForKey("Value"));
        float ScoreAward2A = System.Convert.ToInt32(StaticTableData.Get_Config_ForKey("ArenaScoreParameter7").Get_StrValue_ForKey("Value")) / 100f;
        int ScoreAward2D = System.Convert.ToInt32(StaticTableData.Get_Config_ForKey("ArenaScoreParameter8").Get_StrValue_ForKey("Value"));

        string[] strChallenger = strTemp.Split(new string[] { "}," }, System.StringSplitOptions.None);
        ChallengerData[] temp = new ChallengerData[strChallenger.Length];
        for (int i = 0; i < temp.Length; i++)
        {
            strChallenger[i] += "}";
            int score, ranking = JsonForIOS.GetInt32(strChallenger[i], "ranking");
            // Rankings up to ArenaScoreCountDivide use the first parameter set and the rest use
            // the second: score = B + round(K / (A * ranking + D)). For example, B 10, K 1000, A
            // 0.5, D 0 and ranking 4 give 10 + round(1000 / 2) = 510.
            if (ScoreAward1C >= ranking)
            {
                score = ScoreAward1B + Mathf.RoundToInt(ScoreAward1K / (ScoreAward1A * ranking + ScoreAward1D));
            }
            else
            {
                score = ScoreAward2B + Mathf.RoundToInt(ScoreAward2K / (ScoreAward2A * ranking + ScoreAward2D));
            }
            temp[i] = new ChallengerData(
                JsonForIOS.GetValue(strChallenger[i], "gid"),
                ranking,
                JsonForIOS.GetValue(strChallenger[i], "name"),
                JsonForIOS.GetInt32(strChallenger[i], "level"),
                score,
                JsonForIOS.GetValue(strChallenger[i], "tid_0"),
                JsonForIOS.GetValue(strChallenger[i], "tid_1"),
                JsonForIOS.GetValue(strChallenger[i], "tid_2"));
        }
        ArenaRankManager.GetInstance().UpdateData(temp);
    }

    public override MyNetMsg Clone()
    {
        return new ArenaRankListMsg();
    }
}
