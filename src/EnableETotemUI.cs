/*
 * Toggles the totem store's camera and input, and sends a store update request each time the
 * camera is shown.
 */
using UnityEngine;

public class EnableETotemUI : EnableBase {
    public Camera show;
    public UICamera input;
	
	public override void Set_Show(bool b) {
        if (show != null) {
            // The update message is sent only when a camera is assigned and b is true.
            show.gameObject.active =b;
			if(b)
			{
				StoreMsgLogic.Get().sendStoreUpdateMsg();
			}
		}
		
        if (input != null) {
            input.enabled = b;
        }
	}
	
	public override void Set_Input(bool b)  {
        if (input != null) {
            input.enabled = b;
        }
	}
}
