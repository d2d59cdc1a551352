/*
 * Shows or hides the arena object; when shown, it switches ArenaManager to the Rank function.
 * Input toggles are ignored.
 */
using UnityEngine;

public class EnableArena : EnableBase
{
    public GameObject show;

    public override void Set_Show(bool b)
    {
        show.gameObject.active = b;
        if (b)
        {
            ArenaManager.GetInstance().SwitchFunction("Rank");
        }
    }

    public override void Set_Input(bool b)
    {
    }
}
