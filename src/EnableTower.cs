/*
 * Switches a tower view on or off: showing it sends a request with function "1" through one of two
 * message classes, and hiding it turns off the camera object of show.
 */
using UnityEngine;

public class EnableTower : EnableBase
{
    public GameObject show;
    public int type;
    void Start()
    {
        base.Start();
        // Overwritten on each Start, so GetInstance returns the most recently started one.
        EnableTower.instance = this;
    }

    public static EnableTower instance;
    public static EnableTower GetInstance()
    {
        return instance;
    }

    public override void Set_Show(bool b)
    {
        if (b)
        {
            // Type 1 uses MsgEnterTower and type 2 uses MsgEnterTower1; any other value sends
            // nothing.
            switch(type)
            {
                case 1:
                    MsgEnterTower msg = new MsgEnterTower();
                    msg.SetFunc("1");
                    msg.Send();
                    break;
                case 2:
                    MsgEnterTower1 msg1 = new MsgEnterTower1();
                    msg1.SetFunc("1");
                    msg1.Send();
                    break;
            }
        }
        else
            show.camera.gameObject.active = false;
    }

    override public void Set_Input(bool b)
    {
    }


}
