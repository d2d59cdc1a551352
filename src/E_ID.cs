/// <summary>
/// Message ids of the map, battle and mail messages; numbers follow NetMsgType where it has them.
/// </summary>
public enum E_ID
{
	ID_other_tile = 17,
	ID_enter_map = 67,
	ID_start_battle = 68,
	ID_end_battle = 69,
	ID_battle_restart = 74,
	ID_use_item_map = 88,
	ID_map_alive = 89,
	ID_leavel_map = 95,
	ID_AllOffLine = 107,
	ID_LeaveMessage = 113,
	ID_map_scene_opened = 114,
	ID_map_building = 115,
	ID_map_building_list = 116,
	ID_DisposeMessage = 117,
	ID_BroadCastMessage = 119,
}
