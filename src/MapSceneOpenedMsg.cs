/*
 * Requests the opened-scene progress. On reply, it compares the first three characters of
 * map_opened with those of MapWorldManage.sceneProgress and, when the new value is higher, sends a
 * MapBuildingMsg unless buildingActivity already holds that building. The new value always
 * replaces sceneProgress.
 */
using System;
public class MapSceneOpenedMsg : MyNetMsg
{
    public MapSceneOpenedMsg()
    {
        m_ID = (int)E_ID.ID_map_scene_opened;	// 消息ID
    }

    public override string FormatJsonMsg()
    {
        BeginFormat();
        return EndFormat();
    }
    public override void Execute(string strData)
    {
        UnityEngine.Debug.Log("------Map scene progress : " + strData);
        string map_progress = JsonForIOS.GetValue(strData, "map_opened");   
        if (Convert.ToInt32(map_progress.Substring(0, 3)) > Convert.ToInt32(MapWorldManage.sceneProgress.Substring(0, 3)))
        {
            MapBuildingMsg msg = new MapBuildingMsg();
            // The building id joins the literal "1030" with characters 1 and 2 of the progress, so
            // "1057" gives "103005".
            string buildingId = "1030" + map_progress.Substring(1, 2);
            if (!MapWorldManage.buildingActivity.ContainsKey(buildingId))
            {
                msg.SetBuildingId(buildingId);
                msg.Send();
                // Marking the id right after sending stops a later progress reply from announcing
                // the same building again.
                MapWorldManage.buildingActivity.Add(buildingId, true);
            }
        }
        MapWorldManage.sceneProgress = map_progress;
    }
    public override MyNetMsg Clone()
    {
        return new MapSceneOpenedMsg();
    }
}
