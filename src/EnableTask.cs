/*
 * Shows or hides the task game object and can open a given task page through TaskManager.
 */
using UnityEngine;

public class EnableTask : EnableBase
{

    public GameObject show;

    public override void Set_Show(bool b)
    {
        show.gameObject.active = b;
    }

    public override void Set_Input(bool b)
    {

    }
	
	/// <summary>
	/// Passes the page index straight to TaskManager.
	/// </summary>
	public void ShowTask(int a)
	{
		TaskManager.getInstance().openTaskPage (a);

	}
}
