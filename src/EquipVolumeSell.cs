/*
 * Sells equipment in bulk by quality: the five values in the static StarS go out as quality_1 to
 * quality_5, and the reply goes to EquipMsgLogic.recvEquipVolumeSellMsg.
 */
using LitJson;
using UnityEngine;

public class EquipVolumeSell : MyNetMsg
{
    public EquipVolumeSell()
    {
        m_ID = 76;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    /// <summary>
    /// Shared by all instances and kept between sends until clearStarS zeroes it; StarS[2] = 4
    /// sends quality_3 as 4.
    /// </summary>
    public static int[] StarS = new int[5] { 0, 0, 0, 0, 0 };

    override public string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("quality_1", StarS[0].ToString(), JsonType.Int);
        FormatValueToJson("quality_2", StarS[1].ToString(), JsonType.Int);
        FormatValueToJson("quality_3", StarS[2].ToString(), JsonType.Int);
        FormatValueToJson("quality_4", StarS[3].ToString(), JsonType.Int);
        FormatValueToJson("quality_5", StarS[4].ToString(), JsonType.Int);
        return EndFormat();
    }

    override public void Execute(string strData)
    {
        EquipMsgLogic.Get().recvEquipVolumeSellMsg(strData);
    }

    override public MyNetMsg Clone()
    {
        return new EquipVolumeSell();
    }

    public static void clearStarS()
    {
        for (int i = 0; i < StarS.Length; i++)
        {
            StarS[i] = 0;
        }
    }

}
