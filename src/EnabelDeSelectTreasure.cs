/*
 * A screen toggle for treasure selection that switches its camera and input together and refreshes
 * the treasure list each time it is shown.
 */
using UnityEngine;

public class EnabelDeSelectTreasure : EnableBase {
    public Camera show;
    public UICamera input;
	
	public SelectDeTreasure _sdTresure;

	
	/// <summary>
	/// Input and camera get the same flag, so the screen never accepts clicks while hidden.
	/// </summary>
	public override void Set_Show(bool b) {
        if (input != null) {
            input.enabled = b;
        }
        if (show != null) {
            show.gameObject.active =b;
		}

		//选取时,显示当前角色宝物界面.
		if(b)
		{
			// Called after the camera is switched on; throws if _sdTresure is not assigned.
			_sdTresure.InitSelectTreasureScript();
		}
	}
	
	public override void Set_Input(bool b)  {
	}
}
