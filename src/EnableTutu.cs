/*
 * Toggles the adventure screen: three cameras for display, and two UI inputs plus the Adventure
 * component for input.
 */
using UnityEngine;

public class EnableTutu : EnableBase {
    public Camera m_Camera0;
    public Camera m_Camera1;
    public UICamera UI_Camera1;
    public Camera m_Camera2;
    public UICamera UI_Camera2;
    public Adventure m_Adventure;
    /// <summary>
    /// m_Camera0 has no input partner, so it is changed only here.
    /// </summary>
    public override void Set_Show(bool b) {
        if (m_Camera0 != null) {
			m_Camera0.gameObject.active = b;
		}
        if (m_Camera1 != null) {
			m_Camera1.gameObject.active = b;
		}
        if (m_Camera2 != null) {
			m_Camera2.gameObject.active = b;
		}
	}
	
	/// <summary>
	/// Disabling m_Adventure stops its Unity updates along with UI input, and each reference is
	/// checked for null.
	/// </summary>
	public override void Set_Input(bool b) {
		if (UI_Camera1!=null) {
			UI_Camera1.enabled = b;
		}
		if (UI_Camera2!=null) {
			UI_Camera2.enabled = b;
		}
		if (m_Adventure!=null) {
			m_Adventure.enabled = b;
		}
	}
}
