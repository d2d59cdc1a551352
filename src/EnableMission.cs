/*
 * Showing toggles the assigned show object's active state, and input toggling does nothing.
 */
using UnityEngine;

public class EnableMission : EnableBase 
{
	public GameObject show;
	
	public override void Set_Show (bool b)
	{
		show.gameObject.active = b;
	}
	
	public override void Set_Input (bool b)
	{			
	}
}
