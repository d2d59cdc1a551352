/*
 * Shows or hides a plain game object and opens the engage UI each time it is shown; input is not
 * handled.
 */
using UnityEngine;

public class EnableArmy : EnableBase {
	public GameObject show;

	public override void Set_Show(bool b)  {  
		show.gameObject.active = b;
		if(b)
		{
			EngageManager.getInstance().openEngageUI();
		}
	}

	public override void Set_Input(bool b)  {

	}
}
