/*
 * Click handler for a gift shop buy button: it stores the item index, shows a tip instead when the
 * bag is full, and otherwise sends the buy request.
 */
using UnityEngine;

public class BtnGiftShopBuy : MonoBehaviour
{
	public static int _curGiftBuyId;

	void OnClick()
	{
		// Substring(9) drops the first nine characters of the parent's name, and the rest must
		// parse as an integer or ToInt32 throws.
		int propId = System.Convert.ToInt32(gameObject.transform.parent.name.Substring(9));

		_curGiftBuyId = propId;
		//已达到背包上限，显示tips
		if (((Bag.GetBagInstance()).getCurPropNum(StoreData.getInstance()._propList[_curGiftBuyId]._unqPropId + "") >= Bag.GetBagInstance().PROP_MAXNUM))
		{
			TipsManager.openMidTip(StaticTableData.GetTips(104064.ToString()), "", null);
			return;
		}

		GiftShopLogic.Get().sendGiftShopBuyMsg();
	}
}
