/*
 * Exits to the world map: after a confirm tip on the adventure map, at once in the tower, and not
 * at all in any other state.
 */
using UnityEngine;

public class BtnExitAdventure : MonoBehaviour {


	void OnClick()
	{
		switch (GameManager.GetState ())
		{
			case state.AdventureMap :
				TipsManager.openTip (StaticTableData.GetTips (103100), string.Empty, Exit);
			break;
			case state.Tower :
				Exit ();
			break;
		}
	}
	
	private void Exit ()
	{
		GameManager.BackWorldMap();
	}
}
