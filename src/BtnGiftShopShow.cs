/*
 * Click handler that asks GiftShopLogic to send the gift shop request.
 */
using UnityEngine;

public class BtnGiftShopShow : MonoBehaviour
{
	void OnClick()
	{
		GiftShopLogic.Get().sendGiftShopMsg();
	}
}
