/*
 * Leaves the level-complete screen according to award type. Types 2 and 3 send a tower entry
 * message with function "2" unless mapLevel is "999999"; every other case goes back to the world
 * map.
 */
using UnityEngine;

public class BtnLevelComplete : MonoBehaviour {

	void OnClick()
	{
		switch (  GameData.AwardType )
		{
			case 1:
				GameManager.BackWorldMap();
				break;
			case 2:
				if( GameData.mapLevel == "999999" )
				{
					GameManager.BackWorldMap();
				}
				else
				{
					// Type 2 uses MsgEnterTower and type 3 uses MsgEnterTower1; neither of these
					// branches goes back to the world map.
					MsgEnterTower msg = new MsgEnterTower();
					msg. SetFunc("2");
					msg.Send();
				}
				break;
			case 3:
				if( GameData.mapLevel == "999999" )
				{
					GameManager.BackWorldMap();
				}
				else
				{
					MsgEnterTower1 msg = new MsgEnterTower1();
					msg. SetFunc("2");
					msg.Send();
				}
				break;
			default:
				GameManager.BackWorldMap();
				break;
		}
	}
}
