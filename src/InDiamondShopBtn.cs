/*
 * On click, asks DiamondShopMsgLogic to send the shop goods request.
 */
using UnityEngine;

public class InDiamondShopBtn : MonoBehaviour
{
    void OnClick()
    {
        DiamondShopMsgLogic.Get().sendDiamondShopGoodsMsg();
    }
}
