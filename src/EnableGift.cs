/*
 * Shows or hides the gift game object; input is not handled.
 */
using UnityEngine;

public class EnableGift : EnableBase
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
