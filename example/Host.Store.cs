// The host's part for the store, the prop, diamond and gift shops and VIP: the objects their scenes hold.
using UnityEngine;

public static partial class Host
{
	// Main: the shop service, the popup, the prefabs' buttons and templates of the store and shops, the VIP board.
	static void StoreMain()
	{
		Add<MyShopNet>("GameManager");
		if (Has<GEquipDraw>(Obj("UI PopUp")) == null) Add<GEquipDraw>("UI PopUp");
		const string store = "UI Store/Camera/Anchor/Panel/";
		Add<StoreUIButton>(store + "PropItem");
		Add<StoreUIButton>(store + "BaiduStoreObj/BaiduChageButton");
		Obj(store + "BaiduStoreObj/BaiduNumInput").GetComponent<UIInput>();
		Active(store + "BaiduStoreObj", false);   // shown by the code only after an SDK_BD login, which no start sets
		Add<OpenVIPBoard>(store + "StoreGold/BtnVIP");
		Add<StartStore>("UI Store Gift");

		Add<DiamondShopUI>("DiamondShopUI");
		const string list = "DiamondShopUI/DiamondShopCamera/DiamondShopAnchor/DiamondShopPanel/DiamondShopRoleList/";
		Obj(list + "UIPanel (Clipped View)/ShopItem/BuyButton");
		Add<DiamondShopPropBtn>(list + "PropInfo/back").id = "0";
		Add<CloseUI>("DiamondShopUI/DiamondShopCamera/DiamondShopAnchor/DiamondShopPanel/backGround/BtnClose");
		EnableDiamondShop shop = Has<EnableDiamondShop>(Obj("DiamondShopUI"));
		shop.show = Obj("DiamondShopUI/DiamondShopCamera").GetComponent<Camera>();
		shop.input = shop.show.GetComponent<UICamera>();
		Active("DiamondShopUI/DiamondShopCamera", false);

		Add<GiftShopUI>("GiftShopUI");
		Add<BtnGiftShopBuy>("GiftShopUI/Camera/Anchor/Panel/giftPanel/giftList_0/BtnBuy");
		Add<CloseUI>("GiftShopUI/Camera/Anchor/Panel/BK/btnClose/btnX");

		Has<VIPUIManager>(Obj("UIVIP")).VIPCamera = Obj("UIVIP/Camera");
		Obj("UIVIP/Camera/Anchor/Panel/VIPBoard/VIP0").GetComponent<BoxCollider>();
		Add<CloseVIPUIBtn>("UIVIP/Camera/Anchor/Panel/BG/BtnClose");
	}

	// WorldMap: the top-up button and the shops' buttons; the store's world button opens the top-up tab; the four
	// prop shops (locked until the script opens them).
	static void StoreWorldMap(MapWorldManage world)
	{
		for (int i = 1; i <= 4; i++)
			Building("Shop" + i, "to_Shop_20100" + i, world);
		const string panel = "UI Root (2D)WorldMap/Camra/AnchorTopLeft/Panel/";
		Add<Pay>(panel + "Pay");
		Add<InDiamondShopBtn>(panel + "InDiamondShopBtn");
		Add<BtnGiftShopShow>(panel + "BtnGiftShopShow");
		Has<ButtonWorld>(Obj("mapWorldManage/Buttons/ButtonWorld Store")).Task = -1;
	}
}
