/*
 * Requests the building activity list with an empty body. On reply, Execute rebuilds
 * MapWorldManage.buildingActivity from the build_data array, adding each building id with the
 * value true.
 */
using System.Collections;
public class MapBuildingListMsg : MyNetMsg {
    public MapBuildingListMsg()
	{
		m_ID = (int)E_ID.ID_map_building_list;	// 消息ID
	}

    public override string FormatJsonMsg()
    {
        BeginFormat();
        return EndFormat();
    }
	public override void Execute(string strData)
	{
        UnityEngine.Debug.Log("------recv building activity : " + strData);
        ArrayList buildings = JsonForIOS.GetArray(strData, "build_data");
        // Clearing first means an id missing from this reply does not stay marked from an earlier
        // one.
        MapWorldManage.buildingActivity.Clear();
        foreach (string building in buildings)
        {
            MapWorldManage.buildingActivity.Add(building, true);
        }
	}
	public override MyNetMsg Clone()
	{
        return new MapBuildingListMsg();
	}
	
}
