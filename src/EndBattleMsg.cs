/*
 * Reports a finished battle to the server and passes the reply to MapMsgLogic.recvEndBattleMsg.
 * The body carries GameData.mapLevel, the fight result from Fight._resultFight, and the step and
 * orientation stored by SetTileId. MapMsgLogic.sendEndBattleMsg calls SetTileId right before Send;
 * without that call both fields stay null.
 */
using System;
public class EndBattleMsg : MyNetMsg
{
    //胜负结果，步数，方向
    private string tileId;
    private string playerDir;
    public EndBattleMsg()
    {
        m_ID = (int)E_ID.ID_end_battle;	// 消息ID
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("mapid", GameData.mapLevel, LitJson.JsonType.Int);
        // The result is read when the body is formatted, so Fight._resultFight must already hold
        // the outcome at send time.
        FormatValueToJson("result", Fight._resultFight + "", LitJson.JsonType.Int);
        UnityEngine.Debug.Log("result" + Fight._resultFight + "");
        FormatValueToJson("step", tileId, LitJson.JsonType.String);
        FormatValueToJson("orientation", playerDir, LitJson.JsonType.String);

        return EndFormat();
    }
    public override void Execute(string strData)
    {
        MapMsgLogic.Get().recvEndBattleMsg(strData);
    }
    public override MyNetMsg Clone()
    {
        return new EndBattleMsg();
    }

    public void SetTileId(string tileId, string playerDir)
    {
        this.tileId = tileId;
        this.playerDir = playerDir;
    }
}
