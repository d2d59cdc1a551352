using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The arena, mercenaries, raids and the plant: from the world map, through the arena's and the altar's screens.
public class ArenaTests
{
	/// <summary>
	/// Path prefix of the arena screen; it ends in a slash so callers append child names directly.
	/// </summary>
	const string Arena = "UIArena/Camera/Anchor/";

	/// <summary>
	/// Yields null when no object exists at the path, so a missing row compares unequal instead of
	/// throwing.
	/// </summary>
	static string Text(string path) { return Host.Lookup(path)?.GetComponent<UILabel>().text; }

	static string PopUp() { return Text("UI PopUp/Camera/Anchor/Panel/Label"); }

	static string Tip() { return Text("UI Tip/Camera/Anchor/Panel/Tip"); }

	// The client's messages to the server, as the server logs them, while the action runs.
	static List<string> Sent(System.Action action)
	{
		// Filled from the server's session threads, which call Log, so every access to it takes
		// the list's lock.
		var sent = new List<string>();
		System.Action<string> log = Boot.Server.Log;
		// Server.Handle writes "<- " before each incoming frame; only those lines are kept, with
		// the three-character prefix cut off, leaving the client's raw JSON.
		Boot.Server.Log = l => { lock (sent) if (l.StartsWith("<- ")) sent.Add(l.Substring(3)); };
		// The finally puts back the previous logger even when an assertion inside the action
		// throws, so later tests keep their output.
		try { action(); }
		finally { Boot.Server.Log = log; }
		// Returns a copy taken under the lock, so callers do not share the list with a thread
		// still running the lambda.
		lock (sent) return new List<string>(sent);
	}

	/// <summary>
	/// Row i is the i-th shown row, counted from 0. It matches rank - 1 only when the list starts
	/// at rank 1 with no gaps.
	/// </summary>
	static GameObject Row(int i) { return Host.Lookup(Arena + "RankList/Team" + i); }

	// Opens the arena from the map's button and waits for the rank list with the player's own row.
	internal static int OpenArena()
	{
		// Clearing the rank makes the wait below see a rank from this visit's reply rather than
		// one left from an earlier visit.
		HeroTeam.Get().rank = 0;
		Host.Press("mapWorldManage/Buttons/ButtonWorld Arena");
		// Waits for both a rank and the player's own row, Team(rank - 1), so the labels checked
		// next are already filled.
		Boot.Until(() => HeroTeam.Get().rank > 0 && Boot.Shown(Arena + "RankList/Team" + (HeroTeam.Get().rank - 1)));
		return HeroTeam.Get().rank;
	}

	[Fact]
	public void RankListShowsTheLadderWithScoresFromTheConfig()
	{
		Boot.ToWorldMap();
		int rank = OpenArena();
		// A rank above 6 guarantees rival rows above the player, which the challenge button at
		// Row(rank - 2) needs.
		Assert.True(rank > 6);
		Assert.Equal(LoginUIManager._newActorName.text, Text(Arena + "RankList/Team" + (rank - 1) + "/LblName"));
		Assert.Equal("Aldric", Text(Arena + "RankList/Team0/LblName"));
		Assert.Equal("1", Text(Arena + "RankList/Team0/LblRank"));
		// rank <= ArenaScoreCountDivide (100): 10 + round(1000 / (0.5 * rank + 1))
		Assert.Equal("677", Text(Arena + "RankList/Team0/LblScore"));
		// Traced for rank 7: 0.5 * 7 + 1 = 4.5, 1000 / 4.5 = 222.2, which rounds to 222, plus 10
		// gives "232". Rank 1 gives 10 + round(666.7) = 677, matching Team0.
		Assert.Equal((10 + Mathf.RoundToInt(1000 / (0.5f * rank + 1))).ToString(), Text(Arena + "Panel/objMessageScore/LblScore"));
		Assert.Equal(rank.ToString(), Text(Arena + "Panel/objMessage/LblRank"));
		Assert.Equal("10/10", Text(Arena + "Panel/objMessage/LblEnergy"));
		// This is the 100-point balance that the shop test spends from: 100 drops to 70 after a
		// buy of 30.
		Boot.Until(() => Text(Arena + "Panel/objMessage/LblScore") == "100");
		Assert.True(Host.Shown(Row(rank - 2).transform.Find("BtnChallenge").gameObject));
	}

	// Challenges the rival just above, plays the fight out and leaves it (Ok on a win, BackWorld on a loss); true on a win.
	internal static bool Challenge(int rank)
	{
		// -1 serves as a marker, so the wait below ends only once this fight's result has set the
		// code to 0 or 1.
		GameManager.m_Fight.ArenaResultMsgCode = -1;
		Host.Press(Arena + "RankList/Team" + (rank - 2) + "/BtnChallenge");
		Boot.Until(() => GameManager.GetUI() == UiType.Fight && GameManager.m_Fight.ArenaResultMsgCode >= 0);
		Assert.False(Boot.Shown("UIArena/Camera"));
		bool won = Fight._resultFight == 1;
		// The arena reports 1 for a win and 0 for a loss.
		Assert.Equal(won ? 1 : 0, GameManager.m_Fight.ArenaResultMsgCode);
		Fight f = GameManager.m_Fight;
		Boot.Until(() => Host.Shown(f.m_UIEnd_w) || Host.Shown(f.m_UIEnd_l), 4000);
		Host.Press(won ? FightTests.Ok : FightTests.Leave);
		Assert.Equal(UiType.Arena, GameManager.GetUI());
		Assert.True(Boot.Shown("UIArena/Camera"));
		// Tip 109038 is the popup shown on returning to the arena after either outcome.
		Assert.Equal(StaticTableData.GetTips(109038), PopUp());
		return won;
	}

	// The rank tab reloads the list (after the shop tab: the rank tab's own button is off while it shows).
	static void Reload()
	{
		HeroTeam.Get().rank = 0;
		Host.Press(Arena + "Panel/objButtonShop");
		Host.Press(Arena + "Panel/objButtonRank");
		Boot.Until(() => HeroTeam.Get().rank > 0);
	}

	[Fact]
	public void ChallengeFightsTheRivalAboveThenAsksForEnergy()
	{
		Boot.ToWorldMap();
		int rank = OpenArena();
		// Each challenge costs 5 energy: 10 becomes 5 after the first fight and 0 after the
		// second, which the (5 - 5 * fight) check traces. A win moves the player up one rank.
		for (int fight = 0; fight < 2; fight++)
		{
			bool won = Challenge(rank);
			Reload();
			Assert.Equal(won ? rank - 1 : rank, HeroTeam.Get().rank);
			rank = HeroTeam.Get().rank;
			Assert.Equal((5 - 5 * fight) + "/10", Text(Arena + "Panel/objMessage/LblEnergy"));
		}
		// With the energy spent, a challenge opens a tip instead of a fight. Confirming it sends
		// message 128 with type "2" and keeps the arena screen.
		List<string> sent = Sent(() =>
		{
			Host.Press(Arena + "RankList/Team" + (rank - 2) + "/BtnChallenge");
			Boot.Until(() => TipsManager.isOpenTip());
			Assert.StartsWith(StaticTableData.GetTips("113017") + "\n" + StaticTableData.GetTips("113021") + "10", Tip());
			Host.Press("UI Tip/Camera/Anchor/Panel/TButtonEnsure");
			Host.Frames(10);
		});
		Assert.Equal(UiType.Arena, GameManager.GetUI());
		Assert.Contains(sent, m => m.Contains("\"_msg_id\":128") && m.Contains("\"type\":\"2\""));
	}

	[Fact]
	public void ShopListsTheGoodsAndBuysWithArenaPoints()
	{
		Boot.ToWorldMap();
		OpenArena();
		Boot.Until(() => Text(Arena + "Panel/objMessage/LblScore") == "100");
		Host.Press(Arena + "Panel/objButtonShop");
		Boot.Until(() => Boot.Shown(Arena + "ShopPanel/Shop/ShopItem3"));
		Assert.False(Boot.Shown(Arena + "RankList"));
		Assert.False(Boot.Shown(Arena + "Panel/objMessageScore"));
		const string item = Arena + "ShopPanel/Shop/ShopItem0/";
		// Slot 0 costs 30 points, so buying it takes the balance from 100 to 70 and adds one die
		// to the bag.
		Assert.Equal("30", Text(item + "DiamodNumLabel"));
		Assert.Equal("Magic Dice", Text(item + "ItemNameLabel"));
		Assert.Equal("5", Text(item + "ItemNumLabel"));
		Assert.Equal(StaticTableData.GetTips(108018) + "[FFFFFF]0[-]Roll the number you choose.", Text(item + "ItemInfoLabel"));
		Assert.Equal("1100400001", Host.Lookup(item + "ItemSprite").GetComponent<UISprite>().spriteName);
		Assert.Equal("Dragon Sword", Text(Arena + "ShopPanel/Shop/ShopItem2/ItemNameLabel"));
		int dice = Bag.GetBagInstance().getCurPropNum("1104000001");
		Host.Press(item + "BuyButton");
		Boot.Until(() => Text(Arena + "Panel/objMessage/LblScore") == "70" && Bag.GetBagInstance().getCurPropNum("1104000001") == dice + 1);
		Assert.Equal(StaticTableData.GetTips(108004), PopUp());
		// Slot 3 answers with tip 108007. Closing the tip leaves the points at 70, so nothing was
		// charged.
		Host.Press(Arena + "ShopPanel/Shop/ShopItem3/BuyButton");
		Boot.Until(() => TipsManager.isOpenTip());
		Assert.Equal(StaticTableData.GetTips(108007), Tip());
		Host.Press("UI Tip/Camera/Anchor/Panel/TButtonMidEnsure");
		Assert.Equal("70", Text(Arena + "Panel/objMessage/LblScore"));
	}

	[Fact]
	public void ShopOpenedAgainKeepsItsFourSlotsAndBuysOnce()
	{
		Boot.ToWorldMap();
		OpenArena();
		Host.Press(Arena + "Panel/objButtonShop");
		Boot.Until(() => Boot.Shown(Arena + "ShopPanel/Shop/ShopItem3"));
		Host.Press(Arena + "Panel/objButtonRank");
		Host.Press(Arena + "Panel/objButtonShop");
		Boot.Until(() => Boot.Shown(Arena + "ShopPanel/Shop/ShopItem3"));
		// Going back and forth between the tabs must reuse the four slots rather than add another
		// set.
		Assert.Equal(4, Host.Lookup(Arena + "ShopPanel/Shop").transform.Cast<Transform>().Count(t => t.name.StartsWith("ShopItem")));
		List<string> sent = Sent(() =>
		{
			Host.Press(Arena + "ShopPanel/Shop/ShopItem0/BuyButton");
			Boot.Until(() => Text(Arena + "Panel/objMessage/LblScore") == "70");
			Host.Frames(10);
		});
		// One press must send exactly one buy message, 59, even after the shop was rebuilt.
		Assert.Single(sent, m => m.Contains("\"_msg_id\":59"));
	}

	[Fact]
	public void ViewShowsARivalsHeroesOnTheRoleScreen()
	{
		const string show = "UI ROLE INFO/Camera/Anchor/Panel/RoleManager/BaseShow/";
		Boot.ToWorldMap();
		OpenArena();
		Host.Press(Arena + "RankList/Team0");
		Boot.Until(() => GameManager.GetUI() == UiType.PlayerEquip && ArenaViewEmulantLogic.Get().isArenaViewEmulant);
		// Aldric's Knight, level 12, no equipment: HP 320 + 11 * 3200 / 100, Atk 60 + 11 * 600 / 100
		Assert.Equal("12", Text(show + "Level/value1"));
		Assert.Equal("672", Text(show + "Hp/value"));
		Assert.Equal("126", Text(show + "Atk/value"));
		Assert.Equal("-", Text(show + "Exp/value1"));
		// The title list button is scaled to zero while a rival is viewed and returns to scale one
		// when the role screen closes.
		Assert.Equal(Vector3.zero, Host.Lookup("UI ROLE INFO/Camera/Anchor/Panel/BackGround/btnTitleList").transform.localScale);
		Host.Press(show + "army/head2");
		// the Mage, level 12: HP 240 + 11 * 2400 / 100
		Assert.Equal("504", Text(show + "Hp/value"));
		// Only the chosen portrait shows its select mark.
		Assert.True(Host.Lookup(show + "army/head2/select").active);
		Assert.False(Host.Lookup(show + "army/head1/select").active);
		Host.Press("UI ROLE INFO/Camera/Anchor/Panel/BackGround/ButtonXRole");
		Assert.False(ArenaViewEmulantLogic.Get().isArenaViewEmulant);
		Assert.Equal(UiType.Arena, GameManager.GetUI());
		Assert.Equal(Vector3.one, Host.Lookup("UI ROLE INFO/Camera/Anchor/Panel/BackGround/btnTitleList").transform.localScale);
	}

	const string Altar = "UI Engage/Camera/Anchor/Panel/";

	static string Slot(int i) { return Altar + "Clipped0/UIGrid/HeroItem" + i + "/"; }

	/// <summary>
	/// An empty team seat reads as "0"; otherwise the seat reads as the hero's string ID.
	/// </summary>
	static string Seat(int i) { return HeroTeam.Get().RoleTeam[i] == null ? "0" : HeroTeam.Get().RoleTeam[i].Get_string_ID(); }

	static bool Held(string tid) { return EngageData.getInstance().isInEngageList(tid); }

	// The altar's slot showing a hero the team lacks, after the given one.
	static int Unheld(int after)
	{
		// Scans the four store slots after the given index and returns -1 when every one is
		// already held. Callers pass -1 to begin at slot 0.
		for (int i = after + 1; i < 4; i++)
			if (!Held(EngageData.getInstance()._storeKeys[i])) return i;
		return -1;
	}

	[Fact]
	public void AltarListsRefreshesAndHiresUntilTheArmyIsFull()
	{
		Boot.ToWorldMap();
		// Clearing the store makes the wait depend on a fresh four-hero list from this visit.
		EngageData._storeList.Clear();
		Host.Press("mapWorldManage/Buttons/ButtonWorld EngageArmy");
		Boot.Until(() => Boot.Shown("UI Engage/Camera") && EngageData._storeList.Count == 4 && EngageData.getInstance()._updateEngageListDelayTime > 0);
		// All three team seats count as hired in the engage list.
		for (int i = 0; i < 3; i++)
			Assert.True(Held(Seat(i)));
		for (int i = 0; i < 4; i++)
		{
			TableData role = StaticTableData.Get_RoleData_ForKey(EngageData.getInstance()._storeKeys[i]);
			Assert.Equal(role.Get_StrValue_ForKey("Name"), Text(Slot(i) + "HeroInfo/Name_v"));
			Assert.Equal(StaticTableData.Get_SkillData_ForKey(role.Get_StrValue_ForKey("Genius")).Get_StrValue_ForKey("Name"), Text(Slot(i) + "HeroInfo/Skill_v"));
			bool held = Held(EngageData.getInstance()._storeKeys[i]);
			// A hired hero's slot shows the Hired mark and disables its buy button; an unhired one
			// does the opposite.
			Assert.Equal(held, Boot.Shown(Slot(i) + "Hired"));
			Assert.Equal(!held, Host.Lookup(Slot(i) + "Button_Buy" + i).GetComponent<UIButton>().isEnabled);
		}
		Assert.Equal("1", Text(Altar + "EButtonUpdate/ItemNum"));
		Assert.Equal(EngageData.getInstance().getEngageUpdateTime(), Text(Altar + "EButtonUpdate/BattleTime"));
		Assert.StartsWith("0", Text(Altar + "EButtonUpdate/BattleTime"));

		// A refresh spends the one refresh item (1 becomes 0). While the effect plays, the popup
		// shows tip 110023 followed by "4".
		Host.Press(Altar + "EButtonUpdate");
		Boot.Until(() => EngageUIManager.isPlayEngageEff);
		Assert.Equal(StaticTableData.GetTips("110023") + "4", PopUp());
		Boot.Until(() => !EngageUIManager.isPlayEngageEff, 1000);
		for (int i = 0; i < 4; i++)
			Assert.True(Boot.Shown(Slot(i) + "HeroInfo/Name_v"));
		Assert.Equal("0", Text(Altar + "EButtonUpdate/ItemNum"));

		while (EngageData._engageList.Count < EngageData.getInstance().engageMax)
		{
			int buy = Unheld(-1), diamonds = Bag.GetBagInstance().Get_int_Diamond();
			string tid = EngageData.getInstance()._storeKeys[buy];
			Host.Press(Slot(buy) + "Button_Buy" + buy);
			// The slot is looked up again by template id rather than reusing the buy index, so the
			// wait holds wherever that hero now sits.
			Boot.Until(() => Held(tid) && Boot.Shown(Slot(Array.IndexOf(EngageData.getInstance()._storeKeys, tid)) + "Hired"));
			// Diamonds fall by exactly the hired hero's _price.
			Assert.Equal(diamonds - ((EngageActor)EngageData._storeList[tid])._price, Bag.GetBagInstance().Get_int_Diamond());
		}
		int slot = Unheld(-1);
		List<string> sent = Sent(() =>
		{
			Host.Press(Slot(slot) + "Button_Buy" + slot);
			Host.Frames(10);
		});
		// With the army at engageMax, a buy only opens tip 110008 and sends no hire message, 28.
		Assert.Equal(StaticTableData.GetTips("110008"), Tip());
		Assert.DoesNotContain(sent, m => m.Contains("\"_msg_id\":28"));
		Host.Press("UI Tip/Camera/Anchor/Panel/TButtonMidEnsure");
	}

	// Hires a hero the team lacks at the altar, then closes the altar; its template id.
	internal static string HireOne()
	{
		EngageData._storeList.Clear();
		Host.Press("mapWorldManage/Buttons/ButtonWorld EngageArmy");
		Boot.Until(() => Boot.Shown("UI Engage/Camera") && EngageData._storeList.Count == 4);
		int slot = Unheld(-1);
		string tid = EngageData.getInstance()._storeKeys[slot];
		Host.Press(Slot(slot) + "Button_Buy" + slot);
		Boot.Until(() => Held(tid));
		Host.Press(Altar + "ButtonXhireshop1");
		return tid;
	}

	[Fact]
	public void RoleScreenTakesAHiredHeroIntoTheTeamAndDismissesOne()
	{
		const string role = "UI ROLE INFO/Camera/Anchor/";
		Boot.ToWorldMap();
		string hired = HireOne();
		// Closing the altar leaves no screen open, which the role screen's map button needs.
		Assert.Equal(UiType.None, GameManager.GetUI());
		Host.Press("mapWorldManage/Buttons/ButtonWorld PlayerEquip");
		// head2 is the second portrait, team seat 1, whose hero is replaced next.
		Host.Press(role + "Panel/RoleManager/BaseShow/army/head2");
		string seated = Seat(1);
		Host.Press(role + "Panel/RoleManager/ArmyActor/actorId");
		// Only the one hired hero outside the team is offered for the seat.
		Assert.Equal(1, ActorUIManager.mListSize);
		Assert.Equal(StaticTableData.Get_RoleData_ForKey(hired).Get_StrValue_ForKey("Name"), Text(role + "EngageListPanel/PanelClip/engageSelect0/name"));
		Host.Press(role + "EngageListPanel/PanelClip/engageSelect0");
		Host.Press(role + "EngageListPanel/BtnEnsureJoinEngage");
		Boot.Until(() => Seat(1) == hired);
		Assert.False(ActorUIManager.isInArmy(seated));

		Host.Press(role + "Panel/BackGround/btnTitleList/Image Button_Army");
		// The dismiss tab's rows follow ActorUIManager.mEngageKeys, so the benched hero's row is
		// found by its id.
		int row = Array.IndexOf(ActorUIManager.mEngageKeys, seated);
		Host.Press(role + "EngagePanel/PanelClip/engageTabSelect" + row);
		Assert.Equal(StaticTableData.Get_RoleData_ForKey(seated).Get_StrValue_ForKey("Name"), Text(role + "EngagePanel/Info/Info/lb001"));
		Host.Press(role + "EngagePanel/BtnUnEngage");
		// The confirm tip wraps the hero's name between tips 110009 and 110010.
		Assert.Equal(StaticTableData.GetTips("110009") + StaticTableData.Get_RoleData_ForKey(seated).Get_StrValue_ForKey("Name") + StaticTableData.GetTips("110010"), Tip());
		int held = EngageData._engageList.Count;
		Host.Press("UI Tip/Camera/Anchor/Panel/TButtonEnsure");
		Boot.Until(() => !Held(seated));
		Assert.Equal(held - 1, EngageData._engageList.Count);
		Assert.True(Held(hired));
	}

	[Fact]
	public void RaidOnAPlayerForAFragmentLeavesHimALetter()
	{
		const string role = "UI ROLE INFO/Camera/Anchor/", chips = role + "SkillComposePanel/chipPanel/", grab = role + "GrabPanel/PanelClip/Grab";
		string account = Boot.ToWorldMap(), victim = HeroTeam.Get().TeamName;
		Boot.ToQuietMap();   // another player, past the opening that opens research, makes Power Strike from its pages, then raids the first for page 1
		string raider = HeroTeam.Get().TeamName;
		Host.Press("mapWorldManage/Buttons/BtnOpenComposing");
		Host.Press(role + "SkillComposePanel/BtnComSkill");
		Boot.Until(() => MessagesTests.Marquee("[fd9a00]" + raider + "[-] made [fd9a00]Power Strike[-] from fragments!") && Text(chips + "Skill0/Num") == "0");
		Assert.Equal("Grab", Host.Has<UISprite>(Host.Lookup(chips + "Skill0/bid")).spriteName);
		Host.Press(chips + "Skill0");
		Boot.Until(() => Boot.Shown(role + "GrabPanel") && Text(grab + "1/name") == victim);

		// -1 is a marker: the raid's result replaces it with 0 on a win and 1 on a loss, the
		// reverse of the arena's codes.
		SnatchLogic.Get().snatchCodeID = -1;
		Host.Press(grab + "1/BtnGrab1");
		Boot.Until(() => GameManager.GetUI() == UiType.Fight && SnatchLogic.Get().snatchCodeID >= 0);
		Assert.Equal(fightType.PvP_skill_chip_snatch, GameData.fight_type);
		// Starting the raid leaves the raider with 5 energy.
		Assert.Equal(5, HeroTeam.Get().TeamEnergy);
		Assert.False(Boot.Shown(role.TrimEnd('/')));
		Assert.False(Boot.Shown(role + "GrabPanel"));
		bool won = Fight._resultFight == 1;
		Assert.Equal(won ? 0 : 1, SnatchLogic.Get().snatchCodeID);
		Fight f = GameManager.m_Fight;
		Boot.Until(() => Host.Shown(f.m_UIEnd_w) || Host.Shown(f.m_UIEnd_l), 4000);
		Host.Press(won ? FightTests.Ok : FightTests.Leave);
		Assert.Equal(UiType.PlayerEquip, GameManager.GetUI());
		Assert.True(Boot.Shown("UI Tip/Camera"));
		Assert.Equal(StaticTableData.GetTips(won ? "113008" : "113010"), Tip());
		// The raider gains page 1, fragment 0 of formula 0, only on a win.
		Boot.Until(() => SkillResearch.GetInstance().GetSkillFormula(0).GetFragmentCount(0) == (won ? 1 : 0));

		// After logging back in as the first player, the letter names the raider and the outcome.
		// That player's own page count is the inverse of the raider's gain.
		MessagesTests.Relogin(account);
		Assert.Equal("[fd9a00]" + raider + "[-] tried to take your fragment [fd9a00]Power Strike Page 1[-] and " + (won ? "succeeded." : "failed."),
			((LeaveMessage)MessMsgLogic.MsgAList[0]).content);
		Assert.Equal(won ? 0 : 1, SkillResearch.GetInstance().GetSkillFormula(0).GetFragmentCount(0));
		Boot.CloseAll();
	}

	[Fact]
	public void PlantDrawShowsThePieceOnTheSuccessPlane()
	{
		const string plant = "UI CardPlant/Camera/Anchor/";
		Boot.ToWorldMap();
		Host.Press("mapWorldManage/Buttons/ButtonWorld ETotem");
		Boot.Until(() => Boot.Shown(plant + "Panel/ETotem_btn3"));
		// The drawn card is appended at the end of the equipment bag, so it is read back at the
		// old count's index.
		int held = Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All).Count;
		Host.Press(plant + "Panel/ETotem_btn3");
		Boot.Until(() => Boot.Shown(plant + "SuccessFinish/Info/name") && Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All).Count == held + 1);
		EquipCard drawn = (EquipCard)Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All)[held];
		Assert.Equal(drawn.Get_string_Name(), Text(plant + "SuccessFinish/Info/name"));
		Assert.Equal(drawn.Get_string_HID(), Host.Lookup(plant + "SuccessFinish/Info/eid").GetComponent<UISprite>().spriteName);
		Boot.Until(() => MessagesTests.Marquee("[fd9a00]" + HeroTeam.Get().TeamName + "[-] got [fd9a00]" + drawn.Get_string_Name() + "[-] from the totem wall!"));
		Host.Press(plant + "SuccessFinish/AnyKeyCardPlant");
		Assert.False(Boot.Shown(plant + "SuccessFinish"));
	}

	// Rules of the rank list: rows sorted by rank, scores from parameters 1-4 up to rank 100 and 5-8 past it,
	// challenge buttons on the five rows above the player's, the empty-seat portrait.
	[Fact]
	public void RankListSortsAndScoresOnBothSidesOfTheDivide()
	{
		Boot.ToWorldMap();
		OpenArena();
		// Given out of order on purpose, with the player's own gid at rank 102, so the list must
		// sort them and pick out the player's row.
		int[] ranks = { 101, 1, 100, 102, 96, 95, 97, 98, 99 };
		string rows = "";
		for (int i = 0; i < ranks.Length; i++)
			rows += (i > 0 ? "," : "") + "{\"gid\":\"" + (ranks[i] == 102 ? HeroTeam.Get().Team_Gid : "7" + i) + "\",\"ranking\":" + ranks[i]
				+ ",\"name\":\"n" + ranks[i] + "\",\"level\":3,\"tid_0\":\"1101100001\",\"tid_1\":\"0\",\"tid_2\":\"0\"}";
		new ArenaRankListMsg().Execute("{\"_msg_id\":25,\"data\":[" + rows + "]}");
		Assert.Equal(102, HeroTeam.Get().rank);
		int[] sorted = { 1, 95, 96, 97, 98, 99, 100, 101, 102 };
		// Score traces: rank 100 gives 1000 / 51 = 19.6, which rounds to 20, plus 10 = 30. Rank
		// 101 gives 500 / 102 = 4.9, which rounds to 5, plus 5 = 10.
		for (int i = 0; i < sorted.Length; i++)
		{
			Assert.Equal("n" + sorted[i], Text(Arena + "RankList/Team" + i + "/LblName"));
			// The player sits in row 8 at rank 102, so rows 3 to 7 (ranks 97 to 101) are the five
			// rows above that carry challenge buttons.
			Assert.Equal(i >= 3 && i < 8, Row(i).transform.Find("BtnChallenge").gameObject.active);
		}
		Assert.Equal("30", Text(Arena + "RankList/Team6/LblScore"));   // 10 + round(1000 / (0.5 * 100 + 1))
		Assert.Equal("10", Text(Arena + "RankList/Team7/LblScore"));   // 5 + round(500 / (1 * 101 + 1))
		Assert.Equal("1100499000", Row(0).transform.Find("SptPortrait1").GetComponent<UISprite>().spriteName);
		// The TaskSelected background marks the player's own row.
		Assert.Equal("TaskSelected", Row(8).transform.Find("Back").GetComponent<UISprite>().spriteName);
	}
}
