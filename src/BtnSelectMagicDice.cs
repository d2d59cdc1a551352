/*
 * Selects a magic-die face: it moves the shared cursor to this button's x position, shows it, and
 * stores this face on the roll button.
 */
using UnityEngine;

public class BtnSelectMagicDice : MonoBehaviour {
	
	public int mNumberU3D;
	
	public GameObject mObjCursorU3D;
	public BtnRollMagicDice mBtnRMDU3D;
	
	void OnPress(bool isPressed) {
		if (isPressed) {
			Vector3 temp = mObjCursorU3D.transform.position;
			temp.x = this.gameObject.transform.position.x;
			mObjCursorU3D.active = true;
			mObjCursorU3D.transform.position = temp;
			mBtnRMDU3D.mNumber = mNumberU3D;
		}
	}
}
