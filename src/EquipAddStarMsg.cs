/*
 * Raises the chosen equipment's star level by sending its grid string as an integer "unique_id";
 * the reply goes to EquipMsgLogic.recvUpgradeStarMsg.
 */
using LitJson;
using UnityEngine;

public class EquipAddStarMsg : MyNetMsg
{	
    public EquipAddStarMsg()
    {
        m_ID = 75;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    /// <summary>
    /// Both statics are shared across instances; recvUpgradeStarMsg puts them back to false and 10
    /// on failure replies.
    /// </summary>
    public static bool multiLevelUp=false;//是否E1
    public static int LevelUpCount=10;//E1次数
    override public string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("unique_id", ActorDataManager.ChooseEquipCard.Get_string_Grid(), JsonType.Int);
        return EndFormat();
    }

    override public void Execute(string strData)
    {
        EquipMsgLogic.Get().recvUpgradeStarMsg(strData);
    }

    override public MyNetMsg Clone()
    {
        return new EquipAddStarMsg();
    }
}
