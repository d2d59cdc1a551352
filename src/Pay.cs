/*
 * Shows the bag's gold and diamond counts and registers itself as GameManager.mPay; Refresh
 * rereads the counts, and a click opens the shop with -1.
 */
using UnityEngine;

public class Pay : MonoBehaviour
{
	public UILabel playerGold;
	public UILabel playerDiamond;
	
	void Start()
	{
		GameManager.mPay = this;
		
		playerGold.text = Bag.GetBagInstance().Get_int_Money().ToString();
		playerDiamond.text = Bag.GetBagInstance().Get_int_Diamond().ToString();
	}
	
	public void Refresh()
	{
		playerGold.text = Bag.GetBagInstance().Get_int_Money().ToString();
		playerDiamond.text = Bag.GetBagInstance().Get_int_Diamond().ToString();
	}
	
	protected void OnClick()
	{
		GameManager.ShowShop(-1);
	}
}
