/*
 * Toggles the equipment-selection camera for display and its UI input separately, and initialises
 * the equipment list before the screen is shown.
 */
using UnityEngine;

public class EnableSelectEquip : EnableBase {
    public Camera show;
    public UICamera input;
	
	public SelectEquipCard_Script m_SelectEquipCard_Script;
	
	/// <summary>
	/// Initialisation runs before the camera turns on; it throws if m_SelectEquipCard_Script is not
	/// assigned.
	/// </summary>
	public override void Set_Show(bool b) {
		
		//选取时,显示当前角色装备界面.
		if(b)
		{
			m_SelectEquipCard_Script.InitSelectEquipScript();
		}
		
        if (show != null) {
            show.gameObject.active =b;
		}
	}
	
	/// <summary>
	/// Only this method changes input; Set_Show leaves it as it was.
	/// </summary>
	public override void Set_Input(bool b)  {
        if (input != null) {
            input.enabled = b;
        }
	}
}
