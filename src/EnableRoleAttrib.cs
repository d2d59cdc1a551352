/*
 * Toggles the role attribute camera and input, and opens the role tab each time the camera is
 * shown.
 */
using UnityEngine;

public class EnableRoleAttrib : EnableBase {
	public Camera show;
	public UICamera input;

	public override void Set_Show(bool b) {
		if (show!=null) {
			show.gameObject.active =b;
			// The role tab opens only when a camera is assigned and b is true.
			if (b) {
				ActorUIManager.openRoleTab();
			}
		}
		
		if (input!=null) {
			input.enabled = b;
		}
	}
	
	public override void Set_Input(bool b)  {
		if (input!=null) {
			input.enabled = b;
		}
	}
}
