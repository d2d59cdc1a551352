/*
 * Sends a single building id, stored through SetBuildingId, as build_id. MapSceneOpenedMsg uses it
 * to announce a building once the scene progress passes a new stage.
 */
using System;
public class MapBuildingMsg : MyNetMsg
{
    private string id;
    public MapBuildingMsg()
    {
        m_ID = (int)E_ID.ID_map_building;	// 消息ID
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        FormatValueToJson("build_id", id, LitJson.JsonType.String);
        return EndFormat();
    }
    public override void Execute(string strData)
    {
    }
    public override MyNetMsg Clone()
    {
        return new MapBuildingMsg();
    }

    public void SetBuildingId(string id)
    {
        this.id = id;
    }
}
