/*
 * Clicking sends an arena shop purchase request for the item id.
 */
using UnityEngine;

public class ArenaBuyGoods : MonoBehaviour {

	public string id;
	void OnClick()
	{
		ArenaShopBuyMsg msg = new ArenaShopBuyMsg();
		msg.SetId(id);
		msg.Send();
	}
	
}
