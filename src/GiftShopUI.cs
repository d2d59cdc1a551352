/*
 * Shows the gift shop list. Start finds the scene objects under GiftShopUI, sets the title and
 * publishes itself as the static instance that Get returns. init then fills one row per item from
 * parallel ArrayLists that share the index i. It reuses giftList_ rows already under giftPanel and
 * clones the previous row 210 units lower when more rows are needed.
 */
using UnityEngine;
using System.Collections;

public class GiftShopUI : MonoBehaviour
{
	public static GiftShopUI instance;

	private GameObject GiftUIRoot;
	private GameObject GiftUICamera;
	private GameObject GiftUIPanel;
	private GameObject GiftUIBK;
	private GameObject LGiftTitle;
	private GameObject giftList;
	private GameObject GiftBtnX;
	private GameObject giftListPanel;
	private GameObject LGiftDes;
	private GameObject LGiftVipName;
	private GameObject LPrice;
	private GameObject SpGiftCard;
	private GameObject SpBought;

	void Start()
	{
		GiftUIRoot = GameObject.Find("GiftShopUI");
		GiftUICamera = GiftUIRoot.transform.FindChild("Camera").gameObject;
		GiftUIPanel = GiftUICamera.transform.FindChild("Anchor/Panel").gameObject;
		//BK
		GiftUIBK = GiftUIPanel.transform.FindChild("BK").gameObject;
		LGiftTitle = GiftUIBK.transform.FindChild("Title/LTitle").gameObject;
		// Close_x
		GiftBtnX = GiftUIBK.transform.FindChild("btnClose/btnX").gameObject;
		//companentList
		giftListPanel = GiftUIPanel.transform.FindChild("giftPanel").gameObject;
		giftList = giftListPanel.transform.FindChild("giftList_0").gameObject;
		SpGiftCard = giftList.transform.FindChild("SpGiftCard").gameObject;
		LGiftDes = giftList.transform.FindChild("LGiftDes").gameObject;
		LGiftVipName = giftList.transform.FindChild("LGiftVipName").gameObject;
		LPrice = giftList.transform.FindChild("LPrice").gameObject;
		SpBought = giftList.transform.FindChild("SpBought").gameObject;

		//update the title
		if (LGiftTitle != null)
		{
			LGiftTitle.GetComponent<UILabel>().text = StaticTableData.GetTips("121041");
		}

		// The instance is set at the end of Start, so Get returns null until Start has run.
		instance = this;
	}

	public static GiftShopUI Get()
	{
		return GiftShopUI.instance;
	}

	public void init(ArrayList store_ls, ArrayList item_ls, ArrayList price_c, ArrayList count, ArrayList num_ls, ArrayList isBought)
	{
		// Hides every row, then turns the panel and row 0 back on, so rows past the new item count
		// stay hidden while row 0 always shows.
		giftListPanel.SetActiveRecursively(false);
		giftListPanel.active = true;
		giftList.SetActiveRecursively(true);

		int len = item_ls.Count;
		for (int i = 0; i < len; i++)
		{
			GameObject giftItem;
			// Assumes the existing rows are named giftList_0 up to childCount-1 with no gaps.
			if (i < giftListPanel.transform.childCount)
			{
				giftItem = giftListPanel.transform.Find("giftList_" + i).gameObject;
				giftItem.SetActiveRecursively(true);
			}
			else
			{
				// Row i-1 always exists here, because the previous iteration either found it or
				// created it.
				GameObject copy = giftListPanel.transform.Find("giftList_" + (i - 1)).gameObject;
				giftItem = Object.Instantiate(copy) as GameObject;
				giftItem.transform.parent = giftListPanel.transform;
				giftItem.name = "giftList_" + i;
				giftItem.transform.localScale = Vector3.one;
				// Each clone sits 210 below the row it copies. For example, with one row at y = 0,
				// rows 1 and 2 land at -210 and -420.
				giftItem.transform.localPosition = new Vector3(copy.transform.localPosition.x, copy.transform.localPosition.y - 210, copy.transform.localPosition.z);
			}

			//update the imageID
			SpGiftCard = giftItem.transform.FindChild("SpGiftCard").gameObject;
			// All three item lookups use the id at item_ls[i]; price_c and isBought must have at
			// least as many entries as item_ls.
			SpGiftCard.GetComponent<UISprite>().spriteName = (StaticTableData.Get_Item_ForKey(item_ls[i].ToString())).Get_StrValue_ForKey("ImageID");

			//update the name
			LGiftVipName = giftItem.transform.FindChild("LGiftVipName").gameObject;
			LGiftVipName.GetComponent<UILabel>().text = (StaticTableData.Get_Item_ForKey(item_ls[i].ToString())).Get_StrValue_ForKey("Name");

			//update the description
			LGiftDes = giftItem.transform.FindChild("LGiftDes").gameObject;
			LGiftDes.GetComponent<UILabel>().text = (StaticTableData.Get_Item_ForKey(item_ls[i].ToString())).Get_StrValue_ForKey("Explain");

			//update the price
			LPrice = giftItem.transform.FindChild("LPrice").gameObject;
			LPrice.GetComponent<UILabel>().text = StaticTableData.GetTips("121040") + ": " + price_c[i].ToString();

			//update whether bought or not
			if (System.Convert.ToInt32(isBought[i]) == 0)
			{
				SpBought = giftItem.transform.FindChild("SpBought").gameObject;
				SpBought.transform.localScale = new Vector3(79, 50, 1);
			}
			else
			{
				SpBought = giftItem.transform.FindChild("SpBought").gameObject;
				SpBought.transform.localScale = new Vector3(0, 0, 0);
			}
		}
	}

	void Update()
	{
	}
}
