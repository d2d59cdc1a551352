/*
 * Forwards a click on this button to the adventure's plain, no-argument dice roll.
 */
using UnityEngine;

public class BtnRollDice : MonoBehaviour {
	
	public Adventure mAdventureU3D;
	
	void OnClick(){
		mAdventureU3D.RollDice();
	}
}
