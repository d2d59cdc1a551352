using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Heroes, team, equipment, bag, skills, totems and seats, from the world map through the role screen. A new role
// holds the server's kit: a Mage wearing the Dragon Sword and Helm (two pieces of a set) and an Iron Skin card, a
// Knight and an Archer at level 3, eleven more pieces, three free level-2 skill cards, two formulas and items.
public class RolesTests
{
	const string Role = "UI ROLE INFO/Camera/Anchor/", Base = Role + "Panel/RoleManager/BaseShow/";

	static string Text(string path) => Host.Has<UILabel>(Host.Lookup(path)).text;

	static string Tip() => Text("UI Tip/Camera/Anchor/Panel/Tip");

	static string Stat(string name) => Text(Base + name);

	static string PopUp() => Text("UI PopUp/Camera/Anchor/Panel/Label");

	// The bag opened on its equipment tab (the role screen's item button), its pages built.
	static void OpenBag()
	{
		OpenRoleScreen();
		Host.Press(Role + "Panel/BackGround/btnTitleList/Image Button_Item");
		Boot.Until(() => Boot.Shown(Role + "ItemPanel/PanelClipEquip/page2/page_20"));
	}

	// The shown cell of a bag page whose name label reads name.
	static string Cell(string clip, string name) =>
		Enumerable.Range(0, 10).Select(i => clip + "page2/page_2" + i).First(p => Boot.Shown(p) && Text(p + "/name") == name);

	// The messages the server receives while the action runs.
	static string Received(System.Action act)
	{
		var got = new System.Text.StringBuilder();
		Action<string> before = Boot.Server.Log;
		Boot.Server.Log = line => { before?.Invoke(line); if (line.StartsWith("<- ")) lock (got) got.AppendLine(line); };
		try { act(); } finally { Boot.Server.Log = before; }
		lock (got) return got.ToString();
	}

	// A fresh account on the world map, the role screen opened by the map's button.
	static void OpenRoleScreen()
	{
		Boot.ToWorldMap();
		Host.Press("mapWorldManage/Buttons/ButtonWorld PlayerEquip");
		Boot.Until(() => Boot.Shown(Role + "Panel/RoleManager"));
	}

	[Fact]
	public void HeadsShowStatsFromLevelEquipmentSuitAndSkills()
	{
		OpenRoleScreen();
		Host.Press("head1");
		// Mage level 1 (HP 240, Atk 75, Def 20, Speed 55, value 100), Dragon Sword (Atk 40, Speed 5, value 80),
		// Dragon Helm (HP 60, Def 15, value 80), two set pieces: HP +10% of 240; Iron Skin card 200 and genius Fire Ball 400.
		Assert.Equal(new[] { "115", "35", "324", "60", "1", "860", "0", "100" },
			new[] { "Atk/value", "Def/value", "Hp/value", "Speed/value", "Level/value1", "Level/value2", "Exp/value1", "Exp/value2" }
				.Select(p => Text(Base + p)));
		Assert.Equal("Dragon Sword", Text(Role + "Panel/RoleManager/EquipsShow/EquipSlot1/eName"));
		Assert.Equal("Iron Skin", Text(Role + "Panel/RoleManager/SkillsShow/SkillSlot2/sName"));
		Host.Press("head2");
		// Knight level 3: HP 320 + 2 x 32, Atk 60 + 2 x 6, Def 35 + 2 x 3.5, Speed 50 + 2; value 120 + genius 300.
		Assert.Equal(new[] { "72", "42", "384", "52", "3", "420", "50", "300" },
			new[] { "Atk/value", "Def/value", "Hp/value", "Speed/value", "Level/value1", "Level/value2", "Exp/value1", "Exp/value2" }
				.Select(p => Text(Base + p)));
		Assert.Equal(1, ActorUIManager.mCurSelectHead);
	}

	[Fact]
	public void WearAPieceButNotTheOneTheHeroWears()
	{
		OpenRoleScreen();
		Host.Press("head1");
		Host.Press("EquipSlot3");
		Assert.Equal("Dragon Mail", Text(Role + "EListPanel/PanelClip/mEquip1/Name"));
		Host.Press("mEquip1");
		string sent = Received(() =>
		{
			Host.Press("BtnEnsureEquip");
			Boot.Until(() => HeroTeam.Get().RoleTeam[0].Get_EquipCardS_EquipList()[2] != null);
		});
		Assert.Contains("\"_msg_id\":41,\"uid_src\":0,\"uid_obj\":111,\"fid\":1,\"fpos\":3", sent);
		Assert.False(Boot.Shown(Role + "EListPanel"));
		// Three set pieces: HP +10% and Atk +10% of the Mage's own (24 and 8); the mail adds HP 100, Def 25, value 80.
		Assert.Equal(new[] { "123", "60", "424", "940" }, new[] { "Atk/value", "Def/value", "Hp/value", "Level/value2" }.Select(Stat));
		Assert.Equal("Dragon Mail", Text(Role + "Panel/RoleManager/EquipsShow/EquipSlot3/eName"));

		Host.Press("EquipSlot2");
		Assert.True(Boot.Shown(Role + "ETipSuitPanel"));
		Host.Press(Role + "ETipSuitPanel/BtnChangeEquip");
		Assert.Equal("Dragon Helm", Text(Role + "EListPanel/PanelClip/mEquip0/Name"));
		Host.Press("mEquip0");
		sent = Received(() => { Host.Press("BtnEnsureEquip"); Host.Frames(10); });
		Assert.Equal("This hero already wears it.", Tip());
		Assert.DoesNotContain("\"_msg_id\":41", sent);
	}

	[Fact]
	public void SellOnePieceThenAllOfTheTickedQualities()
	{
		OpenBag();
		int money = Bag.GetBagInstance().Get_int_Money();
		Assert.Equal("13/100", Text(Role + "ItemPanel/PanelClipEquip/cardNum"));
		Host.Press(Role + "ItemPanel/PanelClipEquip/page2/page_22");
		Assert.Equal("Wooden Sword", Text(Role + "ETipPanel/info/value/name"));
		Host.Press(Role + "ETipPanel/BtnChangeEquip");
		Boot.Until(() => Bag.GetBagInstance().Get_int_Money() == money + 20);
		Assert.Equal("Sold! Gold +20", PopUp());
		Assert.Equal(12, MarkPageForData.getInstance().equipNum);
		// The worn Dragon Sword (purple) asks first; the server keeps a worn piece.
		Host.Press(Role + "ItemPanel/PanelClipEquip/page2/page_20");
		Host.Press(Role + "ETipSuitPanel/BtnChangeEquip");
		Assert.Equal("Rare equipment will be sold. Continue?", Tip());
		Host.Press("UI Tip/Camera/Anchor/Panel/TButtonEnsure");
		Boot.Until(() => TipsManager.isOpenTip());
		Assert.Equal("Sell failed.", Tip());
		Host.Press("UI Tip/Camera/Anchor/Panel/TButtonMidEnsure");

		Host.Press(Role + "ItemPanel/BtnPanel/BtnCardSellEquip");
		string sent = Received(() => { Host.Press(Role + "SiftPanel/BtnEnsureSift"); Host.Frames(5); });
		Assert.Equal("No equipment of the ticked qualities.", Tip());
		Assert.Equal("", sent);
		Host.Press("UI Tip/Camera/Anchor/Panel/TButtonMidEnsure");
		Host.Press(Role + "SiftPanel/Checkbox1");
		Host.Press(Role + "SiftPanel/Checkbox2");
		sent = Received(() =>
		{
			Host.Press(Role + "SiftPanel/BtnEnsureSift");
			Boot.Until(() => Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All).Count == 6);
		});
		Assert.Contains("\"quality_1\":1,\"quality_2\":1,\"quality_3\":0,\"quality_4\":0,\"quality_5\":0", sent);
		// Two wooden swords (20 each), two leather caps and two iron gloves (40 each).
		Assert.Equal("Sold! Gold +200", PopUp());
		Assert.Equal(6, MarkPageForData.getInstance().equipNum);
		Assert.Equal("1", Text(Role + "ItemPanel/PanelClipEquip/Page/MaxPage"));
		Assert.False(Boot.Shown(Role + "SiftPanel"));
	}

	[Fact]
	public void StarUpAPieceOnceThenTenTimes()
	{
		const string Streng = Role + "StrengPanel/info/value/";
		OpenRoleScreen();
		int money = Bag.GetBagInstance().Get_int_Money();
		Host.Press("head1");
		Host.Press("EquipSlot1");
		Host.Press(Role + "ETipSuitPanel/BctUpEquip");
		// Dragon Sword level 1: Atk 40, next 44; cost 20 + 1 x 1 x 0.4.
		Assert.Equal(new[] { "1", "40", "44", "20" }, new[] { "level", "attcur", "attnext", "price" }.Select(l => Text(Streng + l)));
		Host.Press(Role + "StrengPanel/BtnStrengEquip");
		Boot.Until(() => Text(Streng + "level") == "2");
		Assert.Equal("Enhanced! Level +1", PopUp());
		Assert.Equal(new[] { "44", "48", "22" }, new[] { "attcur", "attnext", "price" }.Select(l => Text(Streng + l)));
		Boot.Until(() => Stat("Atk/value") == "119");

		Boot.Until(() => !GEquipDraw.mStartAni);
		string sent = Received(() =>
		{
			Host.Press(Role + "StrengPanel/BtnStrengEquip10");
			Boot.Until(() => !EquipAddStarMsg.multiLevelUp && !GEquipDraw.mStartAni, 1500);
		});
		Assert.Equal(10, sent.Split("\"_msg_id\":75").Length - 1);
		// Ten more levels: Atk 40 + 11 x 4; the costs of levels 2 to 11 (22 + 24 + ... + 68 = 402) paid in gold.
		Assert.Equal(new[] { "12", "84", "88", "78" }, new[] { "level", "attcur", "attnext", "price" }.Select(l => Text(Streng + l)));
		Assert.Equal(money - 20 - 402, Bag.GetBagInstance().Get_int_Money());
		Assert.Equal("159", Stat("Atk/value"));
	}

	[Fact]
	public void PutASkillInASlotThenUpgradeOneWithTwoCards()
	{
		const string Skills = Role + "Panel/RoleManager/SkillsShow/", Up = Role + "SUpdatePanel/Value/";
		OpenRoleScreen();
		Host.Press("head1");
		Host.Press("SkillSlot3");
		// The list leaves out the hero's genius (Fire Ball) and card (Iron Skin).
		Assert.Equal("Double Shot", Text(Role + "SListPanel/PanelClip/mSkill1/Label"));
		Host.Press("mSkill1");
		string sent = Received(() =>
		{
			Host.Press(Role + "SListPanel/BtnEnsureSkill");
			Boot.Until(() => Text(Skills + "SkillSlot3/sName") == "Double Shot");
		});
		Assert.Contains("\"uid_src\":\"0\",\"uid_obj\":\"115\",\"fid\":\"1\",\"fpos\":\"7\"", sent);
		Assert.Equal("1170", Stat("Level/value2"));

		Host.Press("SkillSlot2");
		Host.Press(Role + "STipPanel/BtnUpSkill");
		Assert.Equal(new[] { "0/5", "0%", "1", "Iron Skin", "Blocks [FFFFFF]50[-]% of the damage.", "Blocks [FFFFFF]60[-]% of the damage." },
			new[] { "cardnum", "uplevel", "level", "name", "curEffect", "nextEffect" }.Select(l => Text(Up + l)));
		// Power Strike and Healing Light, both quality 3 level 2, for Iron Skin quality 2 level 1: 510 each, tenths, at most 100.
		Host.Press("mUPSkill0");
		Assert.Equal("51%", Text(Up + "uplevel"));
		Host.Press("mUPSkill1");
		Assert.Equal(new[] { "2/5", "100%" }, new[] { "cardnum", "uplevel" }.Select(l => Text(Up + l)));
		sent = Received(() =>
		{
			Host.Press(Role + "SUpdatePanel/BtnEnsureUpdateSkill");
			Boot.Until(() => Text(Skills + "SkillSlot2/skillLv/LSkillLv") == "2");
		});
		Assert.Contains("\"skill_id\":\"113\",\"quality\":\"2\",\"skill1\":\"114\",\"skill2\":\"116\"", sent);
		Assert.True(Boot.Shown(Role + "SUpdatePanel/jinengshengji_chenggongtx"));
		Assert.Equal(2, Bag.GetBagInstance().GetSkillCount());
	}

	[Fact]
	public void ComposeASkillThenOneWithAFragmentMissing()
	{
		const string Compose = Role + "SkillComposePanel/", Chips = Compose + "chipPanel/";
		Boot.ToWorldMap();
		Host.Press("mapWorldManage/Buttons/BtnOpenComposing");
		Assert.Equal("This feature is not open yet.", Tip());
		Host.Press("UI Tip/Camera/Anchor/Panel/TButtonMidEnsure");
		Boot.PlayOpening();   // the opening script opens the research hall
		Host.Press("mapWorldManage/Buttons/BtnOpenComposing");
		Assert.True(Boot.Shown(Compose + "PanelClip/mComSkill0"));
		Assert.Equal(new[] { "Power Strike", "Fire Ball" }, new[] { "mComSkill0", "mComSkill1" }.Select(r => Text(Compose + "PanelClip/" + r + "/name")));
		// Power Strike's three pages, one of each: the formula shows its card.
		Assert.Equal(new[] { "1", "1", "1" }, new[] { "Skill0", "Skill1", "Skill2" }.Select(c => Text(Chips + c + "/Num")));
		Assert.Equal("1100301001", Host.Has<UISprite>(Host.Lookup(Chips + "SkillBoss/bid")).spriteName);
		string sent = Received(() =>
		{
			Host.Press(Compose + "BtnComSkill");
			Boot.Until(() => Bag.GetBagInstance().GetSkillCount() == 5);
		});
		Assert.Contains("\"skill_id\":\"1103000001\"", sent);
		Boot.Until(() => Text(Chips + "Skill0/Num") == "0");
		Assert.Equal("Grab", Host.Has<UISprite>(Host.Lookup(Chips + "Skill0/bid")).spriteName);
		Assert.Equal("Skill made.", PopUp());

		Host.Press(Compose + "PanelClip/mComSkill1");
		Assert.Equal(new[] { "1", "1", "0" }, new[] { "Skill0", "Skill1", "Skill2" }.Select(c => Text(Chips + c + "/Num")));
		sent = Received(() => { Host.Press(Compose + "BtnComSkill"); Host.Frames(5); });
		Assert.Equal("Not enough fragments.", Tip());
		Assert.Equal("", sent);
	}

	[Fact]
	public void AFragmentSlotAsksForTheRaidListOnceAfterAnotherFormulaIsPicked()
	{
		const string Compose = Role + "SkillComposePanel/";
		Boot.ToQuietMap();
		Host.Press("mapWorldManage/Buttons/BtnOpenComposing");
		Host.Press(Compose + "PanelClip/mComSkill1");   // the panel picked the first formula as it opened
		Assert.Equal("Grab", Host.Has<UISprite>(Host.Lookup(Compose + "chipPanel/Skill2/bid")).spriteName);   // Fire Ball's third page is missing
		string sent = Received(() => { Host.Press(Compose + "chipPanel/Skill2"); Boot.Until(() => Boot.Shown(Role + "GrabPanel")); });
		Assert.Equal(1, sent.Split("\"_msg_id\":104").Length - 1);
	}

	[Fact]
	public void PageThroughEquipmentSkillsAndItems()
	{
		const string Bag = Role + "ItemPanel/", Equip = Bag + "PanelClipEquip/";
		OpenBag();
		Assert.Equal(new[] { "13/100", "1", "2" }, new[] { "cardNum", "Page/CurPage", "Page/MaxPage" }.Select(l => Text(Equip + l)));
		Assert.Equal("Dragon Sword", Text(Equip + "page2/page_20/name"));
		Host.Swipe(Equip + "back", -100);
		Boot.Until(() => Text(Equip + "Page/CurPage") == "2");
		// The second page holds pieces 11 to 13.
		Assert.Equal(new[] { "Gold Ring", "Dragon Mail", "Dragon Gloves" }, new[] { "page_20", "page_21", "page_22" }.Select(c => Text(Equip + "page2/" + c + "/name")));
		Assert.False(Boot.Shown(Equip + "page2/page_23"));
		Assert.Equal(2, MarkPageForData.getInstance().mCurPage);
		Host.Swipe(Equip + "back", 100);
		Boot.Until(() => Text(Equip + "Page/CurPage") == "1");

		Host.Press(Bag + "BtnPanel/BtnCardSkill");
		Boot.Until(() => Boot.Shown(Bag + "PanelClipSkill/page2/page_20"));
		Assert.Equal(new[] { "4/100", "1" }, new[] { "cardNum", "Page/MaxPage" }.Select(l => Text(Bag + "PanelClipSkill/" + l)));
		Assert.Equal("Iron Skin", Text(Bag + "PanelClipSkill/page2/page_20/name"));
		Assert.True(Boot.Shown(Bag + "PanelClipSkill/page2/page_20/select"));   // held by the Mage
		Assert.False(Boot.Shown(Equip + "back"));

		Host.Press(Bag + "BtnPanel/BtnCardItem");
		Boot.Until(() => Boot.Shown(Bag + "PanelClipItem/page2/page_20"));
		Assert.Equal(new[] { "Gold Pile", "2" }, new[] { "name", "num" }.Select(l => Text(Bag + "PanelClipItem/page2/page_20/" + l)));
		Assert.Equal("1", Text(Bag + "PanelClipItem/Page/MaxPage"));
		Assert.False(Boot.Shown(Bag + "PanelClipItem/page2/page_25"));
	}

	[Fact]
	public void UseAnOreAndOpenAChestWithItsKey()
	{
		const string Items = Role + "ItemPanel/PanelClipItem/";
		OpenBag();
		Host.Press(Role + "ItemPanel/BtnPanel/BtnCardItem");
		Boot.Until(() => Boot.Shown(Items + "page2/page_20"));
		Host.Press(Cell(Items, "Diamond Ore"));
		Assert.Equal(new[] { "Diamond Ore", "Open for diamonds.", "Use" },
			new[] { "prop/name", "prop/Des", "BtnUseItem/Label" }.Select(l => Text(Role + "PropTipPanel/" + l)));
		int diamonds = Bag.GetBagInstance().Get_int_Diamond();
		string sent = Received(() =>
		{
			Host.Press(Role + "PropTipPanel/BtnUseItem");
			Boot.Until(() => Bag.GetBagInstance().Get_int_Diamond() == diamonds + 5);
		});
		Assert.Contains("\"_msg_id\":46,\"item_id\":1104000010", sent);
		Assert.Equal("You got: Diamond Ore: X5", Tip());
		Assert.False(Boot.Shown(Role + "PropTipPanel"));   // the last one
		Host.Press("UI Tip/Camera/Anchor/Panel/TButtonMidEnsure");
		Boot.Until(() => !Boot.Shown(Items + "page2/page_24"));   // five kinds, now four

		// A silver chest has no key: a tip, nothing sent.
		Host.Press(Cell(Items, "Silver Chest"));
		Assert.Equal("Open", Text(Role + "PropTipPanel/BtnUseItem/Label"));
		sent = Received(() => { Host.Press(Role + "PropTipPanel/BtnUseItem"); Host.Frames(5); });
		Assert.Equal("", sent);
		Assert.Equal("You need the matching key.", Tip());
		Host.Press("UI Tip/Camera/Anchor/Panel/TButtonMidEnsure");

		var before = Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All).Cast<EquipCard>().Select(e => e.Get_string_Grid()).ToList();
		Host.Press(Cell(Items, "Bronze Chest"));
		sent = Received(() =>
		{
			Host.Press(Role + "PropTipPanel/BtnUseItem");
			Boot.Until(() => Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All).Count == 14);
		});
		Assert.Contains("\"_msg_id\":112,\"card_id\":1104000011", sent);
		EquipCard got = Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All).Cast<EquipCard>().Single(e => !before.Contains(e.Get_string_Grid()));
		Assert.True(Boot.Shown(Role + "RewardPanel/imgInfo0"));
		Assert.Equal(new[] { got.Get_string_Name(), "X 1" }, new[] { "name", "num" }.Select(l => Text(Role + "RewardPanel/imgInfo0/" + l)));
		Assert.Equal(0, Bag.GetBagInstance().getCurPropNum("1104000014"));
	}

	[Fact]
	public void DrawFromTheTotemWallFreeThenPaidThenShort()
	{
		const string Wall = "UI CardPlant/Camera/Anchor/", Success = Wall + "SuccessFinish/";
		Boot.ToWorldMap();
		Host.Press("mapWorldManage/Buttons/ButtonWorld ETotem");
		Boot.Until(() => Boot.Shown(Wall + "Panel/ReCount_v") && Text(Wall + "Panel/ReCount_v") == "5");
		// Every draw is free at first: their "free" labels show, the prices hide.
		Assert.True(Boot.Shown(Wall + "Panel/Label1"));
		Assert.False(Boot.Shown(Wall + "Panel/Price1"));
		Assert.Equal("10", Text(Wall + "Panel/Price1"));

		var before = Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All).Cast<EquipCard>().Select(e => e.Get_string_Grid()).ToList();
		Host.Press(Wall + "Panel/ETotem_btn1");
		Boot.Until(() => Boot.Shown(Success + "Info/name") && Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All).Count == 14);
		EquipCard got = Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All).Cast<EquipCard>().Single(e => !before.Contains(e.Get_string_Grid()));
		Assert.Equal(got.Get_string_Name(), Text(Success + "Info/name"));
		Assert.Equal(got.Get_int_Value().ToString(), Text(Success + "Info/price"));
		Assert.False(Boot.Shown(Wall + "gongfang_tx"));
		// The low draw waits ten minutes for its next free go and has four left; now it shows its price.
		Boot.Until(() => Text(Wall + "Panel/ReCount_v") == "4");
		Assert.Equal(600, TotemDataManger.Get()._updateStartTimeS[0]);
		Assert.True(Boot.Shown(Wall + "Panel/Price1"));
		Host.Press(Success + "AnyKeyCardPlant");
		Assert.False(Boot.Shown(Success + "Info"));

		int diamonds = Bag.GetBagInstance().Get_int_Diamond();
		Host.Press(Wall + "Panel/ETotem_btn1");
		Boot.Until(() => Bag.GetBagInstance().Get_int_Diamond() == diamonds - 10);
		Assert.True(Boot.Shown(Success + "Info/name"));
		Host.Press(Success + "AnyKeyCardPlant");
		Host.Press(Wall + "Panel/ETotem_btn3");
		Boot.Until(() => Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All).Count == 16);
		Host.Press(Success + "AnyKeyCardPlant");
		Host.Press(Wall + "Panel/ETotem_btn3");   // 100 diamonds, fewer held (50, and today's gift gives 10 at most)
		Boot.Until(() => TipsManager.isOpenTip());
		Assert.Equal("Not enough diamonds. Go to the shop?", Tip());
		Assert.Equal(16, Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All).Count);
		Host.Press("UI Tip/Camera/Anchor/Panel/TButtonCancel");
	}

	[Fact]
	public void SwapSeatsOnTheRoleScreenAndOnTheBoard()
	{
		const string Army = Base + "army/";
		OpenRoleScreen();
		Host.Press("head1");
		string sent = Received(() =>
		{
			Host.Press(Army + "Change1");
			Boot.Until(() => HeroTeam.Get().RoleTeam[0].Get_string_Name() == "Knight");
		});
		Assert.Contains("\"fid_src\":1,\"fid_obj\":2", sent);
		Assert.Equal(new[] { "72", "3" }, new[] { "Atk/value", "Level/value1" }.Select(Stat));   // head 1 now the Knight
		Assert.Equal(2, HeroTeam.Get().RoleTeam[1].int_fid);
		Assert.Equal(2, ((EquipCard)Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All)[0]).fid);   // the Mage's sword
		Host.Press(Army + "Change2");
		Boot.Until(() => HeroTeam.Get().RoleTeam[2].Get_string_Name() == "Mage");
		Assert.Equal("Archer", HeroTeam.Get().RoleTeam[1].Get_string_Name());

		Host.Press(Role + "Panel/BackGround/ButtonXRole");
		Host.Press("MapBig/Monster01");
		Host.Press("btnChoose1");
		Boot.Until(() => GameManager.GetState() == state.AdventureMap && GameManager.adventure != null);
		sent = Received(() =>
		{
			Host.Press("UIAdventure/Camera/AnchorTopLeft/PanelTeam/Switch0");
			Boot.Until(() => HeroTeam.Get().RoleTeam[0].Get_string_Name() == "Archer");
		});
		Assert.Contains("\"fid_src\":1,\"fid_obj\":2", sent);
		Assert.Equal(new[] { "Archer", "Knight", "Mage" }, new[] { "Mate0", "Mate1", "Mate2" }
			.Select(m => Text("UIAdventure/Camera/AnchorTopLeft/PanelTeam/" + m + "/LblName")));
		Host.Press("BtnBackToWorld");
		Boot.Until(() => GameManager.GetState() == state.WorldMap && GameManager.worldManage != null);
	}

	// The role screen's army tab, the hero of that name picked, its transfer panel opened and the donor of that name picked.
	static void PickTransfer(string to, string from)
	{
		const string Transfer = Role + "TransferExpPanel/";
		Host.Press(Role + "Panel/BackGround/btnTitleList/Image Button_Army");
		int t = Array.FindIndex(ActorUIManager.mEngageKeys, k => k != null && ((EngageActor)EngageData._engageList[k])._name == to);
		int f = Array.FindIndex(ActorUIManager.mEngageKeys, k => k != null && ((EngageActor)EngageData._engageList[k])._name == from);
		Host.Press(Role + "EngagePanel/PanelClip/engageTabSelect" + t);
		Assert.Equal(to, Text(Role + "EngagePanel/Info/Info/lb001"));
		Host.Press(Role + "EngagePanel/BtnQuestion");
		Host.Press(Transfer + "PanelClip/engageSelectParent" + (f < t ? f : f - 1));   // the donors' rows leave out the receiver
		Assert.Equal(from, Text(Transfer + "TransferExpInfo/TransferExpInfoWord/LOfferExpChoseRoleName"));
	}

	[Fact]
	public void TransferExperienceFreeThenForDiamonds()
	{
		const string Words = Role + "TransferExpPanel/TransferExpInfo/TransferExpInfoWord/";
		OpenRoleScreen();
		int diamonds = Bag.GetBagInstance().Get_int_Diamond();
		PickTransfer("Mage", "Knight");
		// The level-3 Knight offers levels 1 and 2 (100 + 200) and its 50: the free half reaches level 2, all of it level 3.
		Assert.Equal(new[] { "350", "1", "2", "3" }, new[] { "LOfferExpNum", "LCommonLvFrom", "LCommonLvTo", "LExclusiveLvTo" }.Select(l => Text(Words + l)));
		string sent = Received(() =>
		{
			Host.Press(Role + "TransferExpPanel/Button/btnCommon");
			Boot.Until(() => HeroTeam.Get().RoleTeam[0].Get_int_Level() == 2 && !GameManager.isOpenUI());
		});
		Assert.Contains("\"inherit\":\"1101100002\",\"parent\":\"1101100001\",\"type\":\"1\"", sent);
		Assert.Equal("Experience transferred.", PopUp());
		Assert.Equal(75, HeroTeam.Get().RoleTeam[0].Get_int_Exp());
		Assert.Equal(1, HeroTeam.Get().RoleTeam[1].Get_int_Level());   // the Knight gave it all

		Host.Press("mapWorldManage/Buttons/ButtonWorld PlayerEquip");
		PickTransfer("Mage", "Archer");
		Assert.Equal(new[] { "350", "2", "2", "3" }, new[] { "LOfferExpNum", "LCommonLvFrom", "LCommonLvTo", "LExclusiveLvTo" }.Select(l => Text(Words + l)));
		Host.Press(Role + "TransferExpPanel/Button/btnExclusive");
		Boot.Until(() => HeroTeam.Get().RoleTeam[0].Get_int_Level() == 3 && Bag.GetBagInstance().Get_int_Diamond() == diamonds - 20);
		Assert.Equal(75 + 350 - 200, HeroTeam.Get().RoleTeam[0].Get_int_Exp());
	}
}
