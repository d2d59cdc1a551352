/*
 * Drives the game's store screens and checks both what the UI shows and the messages passing to
 * and from the in-process server. Each test reaches the map through AtMap, ToQuietMap or one of
 * the tab helpers, presses objects by path, then waits on a condition. Watch swaps in a collecting
 * logger on Boot.Server.Log while an action runs, and Has matches the collected lines by
 * direction, message id and an optional fragment; Traffic is Watch with a condition that ignores
 * the lines. Tests that change shared state, the console writer or the store's refresh countdown,
 * put it back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The store, the diamond and gift shops, VIP, and purchases, from the program's start.
public class StoreTests
{
	const string Map = "UI Root (2D)WorldMap/Camra/AnchorTopLeft/Panel/";
	const string Store = "UI Store/Camera/Anchor/Panel/";
	const string Tip = "UI Tip/Camera/Anchor/Panel/";

	static string Text(string path) { return Host.Lookup(path).GetComponent<UILabel>().text; }
	/// <summary>
	/// Tip text comes from the static table by key, so assertions compare against the table's
	/// wording rather than literal strings.
	/// </summary>
	static string Tips(string key) { return StaticTableData.GetTips(key); }
	/// <summary>
	/// Fetched again on each use, so reads after a purchase see the bag's current values.
	/// </summary>
	static Bag Bag { get { return Bag.GetBagInstance(); } }

	// The world map with no screen or popup open, as after closing the notices and the daily gift.
	static void AtMap()
	{
		Boot.ToWorldMap();
		GEquipDraw.resetData();
	}

	// What the server got ("<- ") and sent ("-> ") while act ran and frames went until done.
	static List<string> Watch(System.Action act, Func<List<string>, bool> done)
	{
		var lines = new List<string>();
		System.Action<string> log = Boot.Server.Log;
		// The previous logger is not chained, so only this list sees lines while act runs; the
		// lock keeps server-side appends from racing the test's reads.
		Boot.Server.Log = l => { lock (lines) lines.Add(l); };
		// done is polled only after act returns; three extra frames let late replies and their UI
		// updates land before the logger is restored, which happens even when Until throws.
		try { act(); Boot.Until(() => done(lines)); Host.Frames(3); }
		finally { Boot.Server.Log = log; }
		return lines;
	}

	/// <summary>
	/// Adapts a condition that does not need the lines to Watch's shape.
	/// </summary>
	static List<string> Traffic(System.Action act, Func<bool> done) { return Watch(act, l => done()); }

	static bool Has(List<string> lines, string dir, int id, string part = "")
	{
		// For dir "<-" and id 65 the head is `<- {"_msg_id":65`; requiring a following ',' or '}'
		// keeps id 6 from matching 65, and an empty part matches any line with that head.
		string head = dir + " {\"_msg_id\":" + id;
		lock (lines) return lines.Exists(l => (l.StartsWith(head + ",") || l.StartsWith(head + "}")) && l.Contains(part));
	}

	static void TopUpTab()
	{
		AtMap();
		Host.Press(Map + "Pay");
		// Waits for both the gold list and the VIP label, so tests starting here can press pack
		// buttons and read the label at once.
		Boot.Until(() => !StoreData.getInstance().isGoldListIsNull() && Boot.Shown(Store + "StoreGold/LblVIP"));
	}

	// The equipment tab: the prop store from its building, then the equipment tab's button. updateButton(1) hides
	// that button once the prop list shows (StoreUIManager.cs:618) and a hidden object gets no messages, so its
	// handler is called as NGUI's press would call it.
	static void EquipmentTab()
	{
		Boot.ToQuietMap();
		Host.Press("MapBig/Shop1");
		Boot.Until(() => !StoreData.getInstance().isPropListIsNull());
		Host.Lookup(Store + "StoreEquip").GetComponent<StoreUIButton>().myPress(false);
		// The refresh button showing marks the equipment tab as drawn, not just its data loaded.
		Boot.Until(() => !StoreData.getInstance().isEquipListIsNull() && Boot.Shown(Store + "SButtonUpdate"));
	}

	[Fact]
	public void TopUpTabShowsThePacks()
	{
		AtMap();
		List<string> net = Traffic(() => Host.Press(Map + "Pay"), () => !StoreData.getInstance().isGoldListIsNull());
		// Opening the top-up tab asks the server (message 65) for the packs of payment channel 1.
		Assert.True(Has(net, "<-", 65, "\"pay_channel\":\"1\""));
		Assert.Equal(UiType.Store, GameManager.GetUI());
		Assert.True(Boot.Shown(Store + "Clipped2/UIGrid/GoldItem4"));
		Assert.Equal("X300", Text(Store + "Clipped2/UIGrid/GoldItem1/gNum"));
		Assert.Equal("30", Text(Store + "Clipped2/UIGrid/GoldItem1/LPresentNum"));
		Assert.Equal("30", Text(Store + "Clipped2/UIGrid/GoldItem1/price"));
		Assert.Equal("X3280", Text(Store + "Clipped2/UIGrid/GoldItem4/gNum"));
		Assert.True(Boot.Shown(Store + "Clipped2/UIGrid/GoldItem5"));
		Assert.Equal("X6480", Text(Store + "Clipped2/UIGrid/GoldItem5/gNum"));
		Assert.True(Boot.Shown(Store + "StoreGold/SpDouble"));
		Assert.Equal(Bag.Get_int_Diamond().ToString(), Text(Store + "gold/Label"));
		Assert.Equal("diamond680", ((CommondityInfo)StoreData.getInstance().m_arrCommondityList[2]).m_strBandleID);
	}

	[Fact]
	public void TopUpEndsUnpaidAndCreditsNothing()
	{
		TopUpTab();
		int diamonds = Bag.Get_int_Diamond();
		TextWriter stdout = Console.Out;
		var log = new StringWriter();
		List<string> net;
		try
		{
			// Captures console output, the only place the failed payment leaves a trace, since
			// nothing reaches the server.
			Console.SetOut(log);
			// A condition that is already true makes Until return at once, leaving the three
			// settle frames as the only wait.
			net = Traffic(() => Host.Press("gold1"), () => true);
		}
		finally { Console.SetOut(stdout); }
		Assert.Contains("pay here2:diamond300", log.ToString());   // MyShopNet.Shopping: no store here, so it fails at once
		Assert.Empty(net);

		// The store's answer, as the native plugin would hand it over: the server cannot verify it.
		net = Watch(() => Host.Lookup("GameManager").SendMessage("addMedalByCenter", "{\"receipt\":\"r-1\"}\n"),
			l => Has(l, "->", 12));
		Assert.True(Has(net, "<-", 12, "\"receipt\":\"r-1\",\"gameid\":\"608\""));
		Assert.True(Has(net, "->", 12, "\"err\":1"));
		// After the failed check no message 64 follows and the diamond count stays as it was.
		Assert.False(Has(net, "->", 64));
		Assert.Equal(diamonds, Bag.Get_int_Diamond());
	}

	[Fact]
	public void PropStoreListsAndSells()
	{
		Boot.ToQuietMap();
		GEquipDraw.resetData();
		List<string> net = Traffic(() => Host.Press("MapBig/Shop1"), () => !StoreData.getInstance().isPropListIsNull());
		Assert.True(Has(net, "<-", 43));
		// Entering through the Shop1 building sets the store area to 1, which the purchase then
		// sends as store_id 1.
		Assert.Equal(1, StoreManager._areaStore);
		Assert.True(Boot.Shown(Store + "Clipped1/PropItem3"));
		Assert.Equal("Magic Dice", Text("PropItem0/ItemNameLabel"));
		Assert.Equal("For Sale", Text("PropItem0/Label"));
		Assert.Equal("100", Text("PropItem0/DiamodNumLabel"));
		Assert.Equal("1", Text("PropItem0/ItemNumLabel"));
		int dice = Bag.getCurPropNum("1104000001");
		// The [FFFFFF]...[-] pair is NGUI colour markup around the owned count, followed directly
		// by the description.
		Assert.Equal("Owned: [FFFFFF]" + dice + "[-]Roll the number you choose.", Text("PropItem0/ItemInfoLabel"));
		Host.Press("PropItem1");
		Assert.Equal("Healing Potion", Text("UI Store/Camera/Anchor/PropInfo/prop/name"));

		int money = Bag.Get_int_Money();
		// Waits for both the extra die and the popup, so the money, label and popup asserts below
		// read settled values.
		net = Traffic(() => Host.Press("propIn0"), () => Bag.getCurPropNum("1104000001") == dice + 1 && Boot.Shown("UI PopUp/Camera"));
		Assert.True(Has(net, "<-", 44, "\"store_id\":1"));
		Assert.Equal(money - 100, Bag.Get_int_Money());
		Assert.Equal((money - 100).ToString(), Text(Store + "bpMoney/Label"));
		Assert.Equal(Tips("105023"), Text("UI PopUp/Camera/Anchor/Panel/Label"));

		Assert.True(Bag.Get_int_Money() < 5000);   // the gold chest costs 5000: refused before anything is sent
		net = Traffic(() => Host.Press("propIn3"), () => Boot.Shown(Tip + "TButtonMidEnsure"));
		Assert.Equal(Tips("108006"), Text(Tip + "Tip"));
		Assert.False(Has(net, "<-", 44));
		Host.Press(Tip + "TButtonMidEnsure");
		Assert.False(Boot.Shown("UI Tip/Camera"));
	}

	[Fact]
	public void RefreshIsFreeThenPaidThroughItsConfirm()
	{
		EquipmentTab();
		Assert.Equal("Dragon Sword", StaticTableData.Get_EquipData_ForKey(StoreData.getInstance()._shoppingId[0]).Get_StrValue_ForKey("Name"));
		int diamonds = Bag.Get_int_Diamond();
		// The first refresh is free: the shelf changes to a new first item while diamonds stay the
		// same.
		List<string> net = Traffic(() => Host.Press("SButtonUpdate"), () => StoreData.getInstance()._shoppingId[0] == "1102000006");
		Assert.True(Has(net, "<-", 38, "\"store_id\":1"));
		Assert.Equal(diamonds, Bag.Get_int_Diamond());
		Assert.Equal("100", Text("equipItem0/price"));

		StoreData.getInstance().setCurTime(3600);   // the countdown to the next free refresh (nothing in src sets it)
		try
		{
			// With a countdown running, pressing refresh only opens a confirm; nothing is sent
			// until it is accepted.
			net = Traffic(() => Host.Press("SButtonUpdate"), () => Boot.Shown(Tip + "TButtonEnsure"));
			// The confirm joins two tip entries around the price, 6 diamonds, which the later
			// diamond check subtracts.
			Assert.Equal(Tips("108008") + "6" + Tips("109012"), Text(Tip + "Tip"));
			Assert.False(Has(net, "<-", 38));
			net = Traffic(() => Host.Press(Tip + "TButtonEnsure"), () => StoreData.getInstance()._shoppingId[0] == "1102000001");
			Assert.True(Has(net, "->", 38, "\"code\":0"));
			Assert.Equal(diamonds - 6, Bag.Get_int_Diamond());
		}
		finally { StoreData.getInstance().setCurTime(0); }
	}

	[Fact]
	public void EquipmentStoreListsAndSells()
	{
		EquipmentTab();
		// Five shelves; equipItem0 costs 300 and equipItem4 260.
		Assert.Equal(5, StoreData.getInstance()._equipLen);
		Assert.Equal("300", Text("equipItem0/price"));
		Assert.Equal("1100291004", Host.Lookup("equipItem0/card").GetComponent<UISprite>().spriteName);
		Assert.Equal("1100200001", Host.Lookup("equipItem0/equip").GetComponent<UISprite>().spriteName);
		Assert.Equal("260", Text("equipItem4/price"));

		int money = Bag.Get_int_Money();
		List<string> net = Traffic(() => Host.Press("equipIn0"), () => Boot.Shown(Tip + "TButtonEnsure"));
		Assert.True(Has(net, "<-", 36, "\"item_id\":1102000001"));
		Assert.Equal(Tips("108003") + "Dragon Sword" + Tips("108004"), Text(Tip + "Tip"));
		Assert.Equal("1102000001", StoreMsgLogic._itemId);
		// Gold drops by equipItem0's shown price of 300 before the confirm is dismissed.
		Assert.Equal(money - 300, Bag.Get_int_Money());
		Host.Press(Tip + "TButtonEnsure");

		net = Traffic(() => Host.Press("equipIn0"), () => Boot.Shown(Tip + "TButtonEnsure"));   // sold: off the shelf
		Assert.Equal(Tips("108012"), Text(Tip + "Tip"));
		Host.Press(Tip + "TButtonEnsure");
	}

	[Fact]
	public void DiamondShopListsAndSells()
	{
		AtMap();
		List<string> net = Traffic(() => Host.Press(Map + "InDiamondShopBtn"), () => Boot.Shown("DiamondShopUI/DiamondShopCamera"));
		Assert.True(Has(net, "<-", 122));
		Assert.Equal(UiType.DiamondShop, GameManager.GetUI());
		Assert.Equal("Magic Dice", Text("ShopItem0/ItemNameLabel"));
		Assert.Equal("For Sale", Text("ShopItem0/Label"));
		Assert.Equal("10", Text("ShopItem0/DiamodNumLabel"));
		Assert.Equal("5", Text("ShopItem0/ItemNumLabel"));
		int dice = Bag.getCurPropNum("1104000001");
		Assert.Equal("Owned: [FFFFFF]" + dice + "[-]", Text("ShopItem0/ItemHaveNumLabel"));
		Assert.Equal("Gold Key", Text("ShopItem2/ItemNameLabel"));

		int diamonds = Bag.Get_int_Diamond();
		// One press of ShopItem0 adds its bundle of 5 dice and costs its 10 diamonds, both taken
		// from the labels checked above.
		net = Traffic(() => Host.Press("ShopItem0/BuyButton"), () => Bag.getCurPropNum("1104000001") == dice + 5 && Boot.Shown("UI PopUp/Camera"));
		Assert.True(Has(net, "<-", 123, "\"store_id\":\"11\""));
		Assert.Equal(diamonds - 10, Bag.Get_int_Diamond());
		Assert.Equal(Tips("105023"), Text("UI PopUp/Camera/Anchor/Panel/Label"));

		Traffic(() => Host.Press("ShopItem2/BuyButton"), () => Boot.Shown(Tip + "TButtonMidEnsure"));   // needs VIP 2
		// The refusal joins two tip entries around the required VIP level, 2.
		Assert.Equal(Tips("118007") + "2" + Tips("118008"), Text(Tip + "Tip"));
		Host.Press(Tip + "TButtonMidEnsure");
	}

	[Fact]
	public void GiftShopListsSellsOnceAndOffersTheStore()
	{
		AtMap();
		List<string> net = Traffic(() => Host.Press(Map + "BtnGiftShopShow"), () => Boot.Shown("GiftShopUI/Camera"));
		Assert.True(Has(net, "<-", 138));
		Assert.Equal(Tips("121041"), Text("GiftShopUI/Camera/Anchor/Panel/BK/Title/LTitle"));
		Assert.Equal("Bronze Chest", Text("giftList_0/LGiftVipName"));
		Assert.Equal(Tips("121040") + ": 20", Text("giftList_0/LPrice"));
		Assert.Equal(Tips("121040") + ": 120", Text("giftList_2/LPrice"));
		// A zero scale keeps the bought mark invisible until the gift has been bought.
		Assert.Equal(Vector3.zero, Host.Lookup("giftList_0/SpBought").transform.localScale);
		Assert.Equal(20, StoreData.getInstance()._propList[0]._diamond);   // the price is kept as diamonds; gold price 0

		int diamonds = Bag.Get_int_Diamond();
		net = Traffic(() => Host.Press("giftList_0/BtnBuy"), () => Bag.Get_int_Diamond() == diamonds - 20 && Boot.Shown("UI PopUp/Camera"));
		Assert.True(Has(net, "<-", 139, "\"store_id\":21"));
		Assert.Equal(Tips("105023"), Text("UI PopUp/Camera/Anchor/Panel/Label"));

		Host.Press("GiftShopUI/Camera/Anchor/Panel/BK/btnClose/btnX");
		Assert.False(Boot.Shown("GiftShopUI/Camera"));
		// Reopening fetches the list again; the wait ends when the bought mark has been given its
		// visible scale.
		Traffic(() => Host.Press(Map + "BtnGiftShopShow"), () => Host.Lookup("giftList_0/SpBought").transform.localScale != Vector3.zero);
		Assert.Equal(new Vector3(79, 50, 1), Host.Lookup("giftList_0/SpBought").transform.localScale);
		Traffic(() => Host.Press("giftList_0/BtnBuy"), () => Boot.Shown(Tip + "TButtonMidEnsure"));
		Assert.Equal(Tips("121037"), Text(Tip + "Tip"));
		Host.Press(Tip + "TButtonMidEnsure");

		// Precondition: fewer than the 120 diamonds giftList_2 costs, so buying it offers the
		// store instead.
		Assert.True(Bag.Get_int_Diamond() < 120);
		Traffic(() => Host.Press("giftList_2/BtnBuy"), () => Boot.Shown(Tip + "TButtonEnsure"));
		Assert.Equal(Tips("121036"), Text(Tip + "Tip"));
		// Accepting that offer opens the top-up tab, which sends the same pack request (65) as the
		// map's Pay button.
		net = Traffic(() => Host.Press(Tip + "TButtonEnsure"), () => !StoreData.getInstance().isGoldListIsNull() && Boot.Shown(Store + "StoreGold"));
		Assert.True(Has(net, "<-", 65));
		Assert.Equal(UiType.Store, GameManager.GetUI());
	}

	[Fact]
	public void VipLevelsShowFromTheTable()
	{
		AtMap();
		Host.Press("mapWorldManage/Buttons/ButtonWorld Store");
		Boot.Until(() => !StoreData.getInstance().isGoldListIsNull() && Boot.Shown(Store + "StoreGold/BtnVIP"));
		Assert.Equal(0, GameData.VIPLevel);
		Host.Press(Store + "StoreGold/BtnVIP");
		Assert.True(Boot.Shown("UIVIP/Camera/Anchor/Panel/VIPBoard/VIP11"));
		// Board entries are numbered one above their index: VIP0 shows VIP1 and VIP11 shows VIP12,
		// read from table key "12".
		Assert.Equal("VIP1", Text("VIPBoard/VIP0/Title"));
		Assert.Equal("VIP12", Text("VIPBoard/VIP11/Title"));
		// The content label wraps the table's description in two newlines on each side.
		Assert.Equal("\n\n" + StaticTableData.Get_VIP_ForKey("12").Get_StrValue_ForKey("VIPDescription") + "\n\n", Text("VIPBoard/VIP11/Content"));
		// Built from tip entries: current level 0, the 100 diamonds needed, and the next level 1,
		// each value wrapped in white colour markup.
		string level = Tips("118001") + "[FFFFFF]" + Tips("118004") + "0[-]" + Tips("118002") + "[FFFFFF]" + GameData.VIPDiamondRequirement
			+ "[-]" + Tips("118003") + "[FFFFFF]" + Tips("118004") + "1[-]";
		Assert.Equal(100, GameData.VIPDiamondRequirement);
		Assert.Equal(level, Text("UIVIP/Camera/Anchor/Panel/BG/LblVIP"));
		// The store's VIP label carries the same text as the VIP board's.
		Assert.Equal(level, Text(Store + "StoreGold/LblVIP"));
		Host.Press("UIVIP/Camera/Anchor/Panel/BG/BtnClose");
		Assert.False(Boot.Shown("UIVIP/Camera"));
	}
}
