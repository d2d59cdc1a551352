/*
 * Toggles the diamond shop's camera and UI input; showing also sets input to the same flag.
 */
using UnityEngine;

public class EnableDiamondShop : EnableBase {
	public Camera show;
	public UICamera input;
	
	/// <summary>
	/// Each reference is checked for null, so a missing camera or input is skipped.
	/// </summary>
	public override void Set_Show(bool b) {
		if (show!=null) {
			show.gameObject.active =b;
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
