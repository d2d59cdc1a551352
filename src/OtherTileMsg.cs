/*
 * Builds a map message carrying GameData.mapLevel plus the step and orientation stored by
 * SetTileId, and is registered in MapMsgLogic.regMsg with the other map messages. SetTileId must
 * be called before the body is formatted, otherwise both fields are still null.
 */
using System;
public class OtherTileMsg : MyNetMsg
{
    //步数，方向
    private string tileId;
    private string playerDir;
    public OtherTileMsg()
    {
        m_ID = (int)E_ID.ID_other_tile;	// 消息ID
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("mapid", GameData.mapLevel, LitJson.JsonType.Int);
        FormatValueToJson("step", tileId, LitJson.JsonType.String);
        FormatValueToJson("orientation", playerDir, LitJson.JsonType.String);

        return EndFormat();
    }
    public override void Execute(string strData)
    {
    }
    public override MyNetMsg Clone()
    {
        return new OtherTileMsg();
    }

    public void SetTileId(string tileId, string playerDir)
    {
        this.tileId = tileId;
        this.playerDir = playerDir;
    }
}
