/*
 * Shows or hides the activity screen through the camera of the show object, fetching the activity
 * list before it is shown.
 */
using UnityEngine;

public class EnableActivity : EnableBase
{
    private bool isUpdated = false;
    public GameObject show;

    public override void Set_Show(bool b)
    {
        // Calls with true alternate: one with isUpdated false sends ActivityListMsg and closes the
        // current UI, and only the next true call turns the camera on.
        if (b)
        {
            if (isUpdated)
            {
                show.camera.gameObject.active = true;
                isUpdated = false;
            }
            else
            {
                ActivityListMsg msg = new ActivityListMsg();
                msg.Send();
                isUpdated = true;
                GameManager.CloseNowUI();
            }
        }
        else
        {
            show.camera.gameObject.active = false;
        }
    }

    public override void Set_Input(bool b)
    {

    }
}
