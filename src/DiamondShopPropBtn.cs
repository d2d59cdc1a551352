/*
 * Clicking an object named ShopItem... shows its item info. Otherwise an id of 0 hides the info
 * panel, and a non-numeric id throws from Convert.ToInt32.
 */
using System;
using UnityEngine;

public class DiamondShopPropBtn : MonoBehaviour 
{
    public string id;

    void OnClick()
    {
        if (name.StartsWith("ShopItem"))
        {
            DiamondShopUI.Get().showPropInfo(id);
        }
        else if (Convert.ToInt32(id) == 0)
        {
            DiamondShopUI.Get().objPropDescrib.SetActiveRecursively(false);
        }
    }
}
