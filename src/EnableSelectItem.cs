/*
 * Toggles the item-selection screen's input and camera together and initialises the item list
 * before showing it.
 */
using UnityEngine;

public class EnableSelectItem : EnableBase {
    public Camera show;
    public UICamera input;
	
	public SelectItem_Script SelectItem;

	
	public override void Set_Show(bool b) {
		
		//选取时,显示当前Item界面.
		if(b)
		{
			// Skipped when no SelectItem script is assigned, so the screen still opens.
			if(SelectItem != null)
          		SelectItem.InitSelectItemScript();
		}

        if (input != null) {
            input.enabled = b;
        }
		
        if (show != null) {
            show.gameObject.active =b;
		}

	}
	
	/// <summary>
	/// Input is set only through Set_Show.
	/// </summary>
	public override void Set_Input(bool b)  {
	}
}
