/*
 * Set_Show turns the assigned show object on or off; Set_Input does nothing.
 */
using UnityEngine;

public class EnableVIP : EnableBase
{
	public GameObject show;

	public override void Set_Show(bool b)
	{
		show.gameObject.active = b;
	}

	public override void Set_Input(bool b)
	{
	}
}
