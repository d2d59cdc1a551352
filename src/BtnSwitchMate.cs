/*
 * Swaps two adjacent party slots on press: index 0 swaps slots 0 and 1, and any other index swaps
 * slots 1 and 2. HP percentages and role indices move together, and then the swap is sent along
 * with the index.
 */
using UnityEngine;

public class BtnSwitchMate : MonoBehaviour {
	public int mIntIndexU3D;
	
	public Adventure mAdventureU3D;
	
	void OnPress(bool isPress) {
		if (isPress) {
			Debug.Log("mIntIndexU3D === " + mIntIndexU3D);
			if (mIntIndexU3D == 0) {
				// Both arrays swap the same pair, so each HP value stays with its role.
				float temp = HeroTeam.Get().HPprecent[0];
				HeroTeam.Get().HPprecent[0] = HeroTeam.Get().HPprecent[1];
				HeroTeam.Get().HPprecent[1] = temp;
				int temp2 = GameManager._roleIndex[0];
				GameManager._roleIndex[0] = GameManager._roleIndex[1];
				GameManager._roleIndex[1] = temp2;
			} else {
				float temp = HeroTeam.Get().HPprecent[1];
				HeroTeam.Get().HPprecent[1] = HeroTeam.Get().HPprecent[2];
				HeroTeam.Get().HPprecent[2] = temp;
				int temp2 = GameManager._roleIndex[1];
				GameManager._roleIndex[1] = GameManager._roleIndex[2];
				GameManager._roleIndex[2] = temp2;
			}
			SeatMsgLogic.Get().SendSeatSwap(mIntIndexU3D);
		}
	}
}
