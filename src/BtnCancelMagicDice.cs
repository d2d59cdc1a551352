/*
 * On press-down, cancels the magic dice choice: the adventure goes back to standby, the cursor and
 * switch panel hide, and the label and dice diamond mode are reset.
 */
using UnityEngine;

public class BtnCancelMagicDice : MonoBehaviour {

	public Adventure mAdventureU3D;
	public GameObject mObjCursorU3D;
	public GameObject mObjPanelSwitchU3D;
	
	public UILabel mLblDescriptionU3D;
	
	private string mDefDesc;
	
	void Start(){
		// Captures the label text shown at startup, so that cancel can restore it.
		mDefDesc=mLblDescriptionU3D.text;
	}
	
	void OnPress(bool isPressed)
	{
		if(isPressed)
		{		
			mAdventureU3D.SetAction(AdventureAction.StandBy);
			
			mObjCursorU3D.active = false;
			
			mObjPanelSwitchU3D.active = false;
			
			mLblDescriptionU3D.text = mDefDesc;
			BtnRollMagicDice.mIsUseDiamond=false;
		}
	}
}
