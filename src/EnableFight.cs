/*
 * Toggles two fight cameras for display, and the fight UI input together with the Fight component.
 */
using UnityEngine;

public class EnableFight : EnableBase {
    public Camera show;
    public UICamera input;
	public Camera show0;
	public Fight m_Fight;
	public override void Set_Show(bool b) {
        if (show != null) {
			show.gameObject.active =b;
		}
        if (show0 != null) {
			show0.gameObject.active =b;
		}
	}
	
	/// <summary>
	/// m_Fight is toggled only when input is assigned, so both go on or off together.
	/// </summary>
	public override void Set_Input(bool b) {
		if (input != null) {
			input.enabled = b;
			m_Fight.enabled = b;
		}
	}
}
