/*
 * Handles the release of three settings buttons identified by GameObject name:
 * BoundManager.openBoundInfo, ReNameManager.openReName, or GameManager.CloseNowUI. Each acts only
 * while neither the bound nor the rename panel is open.
 */
using UnityEngine;

public class SettingButton : ButtonParent
{
    public override void myPress(bool isPress)
    {
        // Pressing down does nothing.
        if (!isPress)
        {
            if (gameObject.name == "SettingBound")
            {
                if (!BoundManager.isOpenBound() && !ReNameManager.getInstance().isOpenReName())
                {
                    BoundManager.openBoundInfo();
                }
            }
            else if (gameObject.name == "SettingInfo")
            {
                if (!BoundManager.isOpenBound() && !ReNameManager.getInstance().isOpenReName())
                {
                    ReNameManager.getInstance().openReName();
                }
            }
            else if (gameObject.name == "ButtonSettingX")
            {
                if (!BoundManager.isOpenBound() && !ReNameManager.getInstance().isOpenReName())
                {
                    GameManager.CloseNowUI();
                }
            }
        }
    }
}
