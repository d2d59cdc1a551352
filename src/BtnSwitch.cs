/*
 * Each press-down flips the target object and its children between active and inactive.
 */
using UnityEngine;

public class BtnSwitch : MonoBehaviour {

	public GameObject mObjTargetU3D;
	
	void OnPress(bool isPress) {
		if (isPress) {
			mObjTargetU3D.SetActiveRecursively(!mObjTargetU3D.active);
		}
	}
}
