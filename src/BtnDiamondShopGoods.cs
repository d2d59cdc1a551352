/*
 * On click, sends a DiamondShopMsg carrying the id that DiamondShopUI.Init assigned.
 */
using UnityEngine;

public class BtnDiamondShopGoods :MonoBehaviour
{
    public string id;

    void OnClick()
    {
        DiamondShopMsg msg = new DiamondShopMsg();
        msg.SetId(id);
        msg.Send();
    }
}
