/*
 * On press-down, closes the healing potion prompt: the adventure goes back to standby, the parent
 * panel hides, and the prompt's label and diamond mode are undone.
 */
using UnityEngine;

public class BtnCancelHealingPotion : MonoBehaviour {

	public Adventure mAdventureU3D;
	public UILabel mLblDescriptionU3D;
	
	private string mDefDesc;
	
	void Start(){
		mDefDesc=mLblDescriptionU3D.text;
	}
	
	void OnPress(bool isPress)
	{
		if(isPress)
		{		
			mAdventureU3D.SetAction(AdventureAction.StandBy);
			
			gameObject.transform.parent.gameObject.SetActiveRecursively(false);
			mLblDescriptionU3D.text = mDefDesc;
			// Cleared so that the potion button's next press tries the bag item before diamonds.
			BtnDrinkHealingPotion.mIsUseDiamond=false;
		}
	}
}
