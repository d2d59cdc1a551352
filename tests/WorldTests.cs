/*
 * Runs the game end to end through a test host and checks the world map, the dice board, the
 * towers and the world script. Each test boots with ToWorldMap or EnterMap. The host's log hook
 * copies every outgoing "<- " line into the shared sent list, so Sent can check the exact JSON the
 * client produced. WalkTo rolls the dice and taps direction buttons until the hero reaches a
 * chosen tile, using TilePos and At to tell where he stands. Most tests call Leave in finally, so
 * the next test starts from the world map with no board buffs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The world map, the maps and the dice board: the chapter's map list, entering a map, the dice, the board's
// tiles and reward cards, items on the board, leaving, the towers, the world script, the log box and the level-up popup.
public class WorldTests
{
	/// <summary>
	/// Shared by every test and by the server log hook. Every read and write takes a lock on it.
	/// ToWorldMap empties it, while EnterMap(false) keeps what is already there.
	/// </summary>
	static readonly List<string> sent = new List<string>();
	/// <summary>
	/// Read from GameManager on each use, so it always gives the current board's hero. Callers wait
	/// for it to become non-null after a map or tower loads.
	/// </summary>
	static Adventure Adv { get { return GameManager.adventure; } }
	const string Tip = "UI Tip/Camera/Anchor/Panel/Tip", Ensure = "UI Tip/Camera/Anchor/Panel/TButtonEnsure";

	/// <summary>
	/// Finds the object at the path and returns its UILabel text. The path must point at a label.
	/// </summary>
	static string Text(string path) { return Host.Lookup(path).GetComponent<UILabel>().text; }

	// The last message of that id the server heard, or null.
	static string Sent(int id)
	{
		// FindLast returns the newest match. The id must be followed by a comma or by the closing
		// brace, so id 17 never matches "{\"_msg_id\":170,...".
		lock (sent)
			return sent.FindLast(m => m.StartsWith("{\"_msg_id\":" + id + ",") || m == "{\"_msg_id\":" + id + "}");
	}

	static void ToWorldMap()
	{
		Boot.Start();
		// Only lines starting with "<- " are kept, with that three-character prefix removed.
		Boot.Server.Log = l => { if (l.StartsWith("<- ")) lock (sent) sent.Add(l.Substring(3)); };
		// Clearing after the hook is installed drops messages left over from earlier tests, so
		// Sent only sees this boot's traffic.
		lock (sent) sent.Clear();
		Boot.ToWorldMap();
	}

	// Where a tile lies: the spine "1".."13" north from the origin, the side tiles 20..31 west and east in turn.
	static Vector3 TilePos(string tile)
	{
		int n = int.Parse(tile);
		// Worked example: "1" gives BoardPos(0, 0) and "13" gives BoardPos(12, 0). "21" is odd, so
		// it gives BoardPos(1, 1). "22" is even, so it gives BoardPos(2, -1).
		return n < 20 ? Host.BoardPos(n - 1, 0) : Host.BoardPos(n - 20, n % 2 == 1 ? 1 : -1);
	}

	internal static bool At(string tile)
	{
		Vector3 p = Adv.transform.position, q = TilePos(tile);
		// Only x and z are compared, within 0.01, so the hero's height does not affect the result.
		return Mathf.Abs(p.x - q.x) < 0.01f && Mathf.Abs(p.z - q.z) < 0.01f;
	}

	static void EnterMap(bool fresh = true)
	{
		// With fresh false the current session continues: no reboot, and earlier sent messages are
		// kept.
		if (fresh) ToWorldMap();
		Host.Press("MapBig/Monster01");
		Host.Press("btnChoose1");
		// Entry counts as done only when the state is AdventureMap, the hero exists and he stands
		// on tile "1".
		Boot.Until(() => GameManager.GetState() == state.AdventureMap && Adv != null && At("1"));
	}

	static void Leave()
	{
		// Does nothing outside a map or tower, so finally blocks can always call it.
		if (GameManager.GetState() != state.AdventureMap && GameManager.GetState() != state.Tower) return;
		Host.Press("BtnBackToWorld");
		// Also waits for loading to finish and for the board buff list to empty, which leaving
		// clears.
		Boot.Until(() => GameManager.GetState() == state.WorldMap && !GameManager.IsLoading && TileBuff.Get().buffList.Count == 0);
	}

	static void Settled()
	{
		// Stops on any of the three actions WalkTo reacts to or ends on. The wait limit is 600.
		Boot.Until(() => Adv.GetAction() == AdventureAction.StandBy || Adv.GetAction() == AdventureAction.ChooseDirection
			|| Adv.GetAction() == AdventureAction.TriggerEvent, 600);
	}

	// Rolls (and taps the direction buttons: north, or to a side tile from the spine tile beside it, spine tile "n - 19")
	// until the hero stands on the tile; returns once its event started.
	internal static void WalkTo(string tile)
	{
		// Worked example: "21" gives 2 and "30" gives 11. Spine tiles give zero or less, so the
		// hero only ever goes north for them.
		int beside = int.Parse(tile) - 19;
		// At most 40 rolls or taps. If the tile is still not reached, the assert below fails.
		for (int i = 0; i < 40 && !At(tile); i++)
		{
			// At a fork on the spine tile beside the target, an even beside value taps Dir1 and an
			// odd one taps Dir3. For "21", beside is 2, so it taps Dir1 at tile "2". Everywhere
			// else it taps Dir0, which goes north.
			if (Adv.GetAction() == AdventureAction.ChooseDirection)
				Host.Tap("Player/Dir" + (beside > 0 && At(beside.ToString()) ? (beside % 2 == 0 ? 1 : 3) : 0));
			else if (Adv.GetAction() == AdventureAction.StandBy)
				Host.Press("BtnRollDice");
			Settled();
		}
		Assert.True(At(tile));
		// The hero may arrive before the tile's event begins, so this waits for TriggerEvent.
		Boot.Until(() => Adv.GetAction() == AdventureAction.TriggerEvent);
	}

	[Fact]
	public void ChapterMapListGreysMapsBeyondTheProgress()
	{
		ToWorldMap();
		// Monster02 is past the chapter progress, so pressing it opens no screen.
		Host.Press("MapBig/Monster02");
		Assert.Equal(UiType.None, GameManager.GetUI());
		Host.Press("MapBig/Monster01");
		Assert.Equal(UiType.W_ChooseMap, GameManager.GetUI());
		string map = "UI Root (2D) StroyShow/Camera/Anchor/Panel/StroyShow/";
		Assert.Equal(StaticTableData.GetTips(103059), Text(map + "Show/2Level/MapLable"));
		Assert.Equal("5", Text(map + "Show/4Map/mapb0/mapLevel/LMapthewValue"));
		Assert.Equal(StaticTableData.Get_RoleData_ForKey("1106000102").Get_StrValue_ForKey("Name"), Text(map + "Show/4Map/mapb1/mapBoss/LMapBossName"));
		// Only the first level button is enabled. The second is disabled and the third shows the
		// forbidden sprite.
		Assert.True(Host.Lookup(map + "btnLevel/btnChoose1").GetComponent<UIButton>().isEnabled);
		Assert.False(Host.Lookup(map + "btnLevel/btnChoose2").GetComponent<UIButton>().isEnabled);
		Assert.Equal("ButtonForbidden", Host.Lookup(map + "btnLevel/btnChoose3/Button").GetComponent<UISprite>().spriteName);
		Host.Press("btnClose");
		Assert.Equal(UiType.None, GameManager.GetUI());
	}

	[Fact]
	public void ChosenMapLoadsItsBoardAndWork()
	{
		try
		{
			EnterMap();
			// Message 67 carries the chosen map id.
			Assert.Contains("\"mapid\":101001", Sent(67));
			Assert.Equal("101001", Application.loadedLevelName);
			// Entering grants 5 points.
			Boot.Until(() => HeroTeam.Get().TeamAbility == 5);
			Assert.False(Boot.Shown("UI Root (2D) StroyShow/Camera"));
			Assert.Equal(AdventureAction.StandBy, Adv.GetAction());
			Assert.Equal(HeroTeam.Get().RoleTeam[0].Get_string_Name(), Text("PanelTeam/Mate0/LblName"));
		}
		finally { Leave(); }
	}

	[Fact]
	public void EnteringWithoutPointsOffersAPurchase()
	{
		try
		{
			// Two entries in a row use up the points, so the third attempt below finds 0.
			EnterMap();
			Leave();
			Host.Press("MapBig/Monster01");
			Host.Press("btnChoose1");
			Boot.Until(() => GameManager.GetState() == state.AdventureMap && Adv != null && At("1"));
			Leave();
			Assert.Equal(0, HeroTeam.Get().TeamAbility);
			Host.Press("MapBig/Monster01");
			Host.Press("btnChoose1");
			Boot.Until(() => TipsManager.isOpenTip());
			// The tip begins with two tips followed by the price 10, and it shows the 0/2 count.
			Assert.StartsWith(StaticTableData.GetTips("103071") + "\n" + StaticTableData.GetTips("113021") + "10", Text(Tip));
			Assert.Contains("0/2", Text(Tip));
			int diamonds = Bag.GetBagInstance().Get_int_Diamond();
			// Confirming sends message 128 with type "1". It costs 10 diamonds, sets the points to
			// 10 and keeps the hero on the world map without entering.
			Host.Press(Ensure);
			Boot.Until(() => HeroTeam.Get().TeamAbility == 10);
			Assert.Contains("\"type\":\"1\"", Sent(128));
			Assert.Equal(diamonds - 10, Bag.GetBagInstance().Get_int_Diamond());
			Assert.Equal(state.WorldMap, GameManager.GetState());
		}
		finally { Boot.CloseAll(); Leave(); }
	}

	[Fact]
	public void RollMovesAlongTheBoardAndForksAskForADirection()
	{
		try
		{
			EnterMap();
			int from = 1, forks = 0;
			// Rolls until at least one fork has been met.
			while (forks == 0)
			{
				Host.Press("BtnRollDice");
				// The dice button stays disabled while a roll is in progress.
				Assert.False(Adv.mBtnDiceU3D.isEnabled);
				Settled();
				int steps = Adv.mDiceU3D.GetResult();
				Assert.InRange(steps, 1, 6);
				while (Adv.GetAction() == AdventureAction.ChooseDirection)
				{
					forks++;
					int here = 1;
					while (here < 13 && !At(here.ToString())) here++;
					// A fork offers Dir0 plus the side button picked by parity, as in WalkTo.
					Assert.True(Boot.Shown("Player/Dir0") && Boot.Shown("Player/Dir" + (here % 2 == 0 ? 1 : 3)));
					Host.Tap("Player/Dir0");
					Assert.False(Boot.Shown("Player/Dir0"));
					Settled();
				}
				from += steps;
				Assert.True(At(from.ToString()));
				Assert.Equal(AdventureAction.StandBy, Adv.GetAction());
				Assert.True(Adv.mBtnDiceU3D.isEnabled);
			}
		}
		finally { Leave(); }
	}

	[Fact]
	public void LandingOnABuffTileTellsTheServerAndBuffsTheTeam()
	{
		try
		{
			EnterMap();
			WalkTo("21");
			Boot.Until(() => Sent(17) != null);
			// Message 17 reports the map, the landed tile and Adv.mOppositeDir as its orientation.
			Assert.Equal("{\"_msg_id\":17,\"mapid\":101001,\"step\":\"21\",\"orientation\":\"" + Adv.mOppositeDir + "\"}", Sent(17));
			Assert.NotNull(GameData.Buff);
			// The message box shows tip 103031, the buffed attribute's name and a "+" sign.
			Assert.StartsWith(StaticTableData.GetTips(103031) + AdventureBuff.AttributeNames[(int)GameData.Buff.mType] + "+", Text("MessageBox/LblMessage"));
			Assert.Contains("Buff", TileBuff.Get().buffList.ToArray());
			Boot.Until(() => Adv.GetAction() == AdventureAction.StandBy, 200);
			// Once the hero is standing by again, the first mate's panel shows the buff sprite.
			Assert.Equal("Buff", Host.Lookup("PanelTeam/Mate0/BuffSet/buff_Buff").GetComponent<UISprite>().spriteName);
		}
		finally { Leave(); }
	}

	static void StandBy()
	{
		// Waits for up to 300 single frames. On failure the message lists the action, waiting,
		// fight, UI and script state.
		for (int i = 0; i < 300 && Adv.GetAction() != AdventureAction.StandBy; i++) Host.Frames(1);
		Assert.True(Adv.GetAction() == AdventureAction.StandBy, "action " + Adv.GetAction() + " wait " + Waitting.isWaitting() + " fight " + GameManager.isFighting + " ui " + GameManager.GetUI() + " script " + GameScript.IsActive());
	}

	static int Hp() { return HeroTeam.Get().RoleTeam[0].Get_int_Hp(); }

	[Fact]
	public void EachEventTileShowsItsEffect()
	{
		try
		{
			EnterMap();
			WalkTo("22");
			Boot.Until(() => Sent(17) != null && Sent(17).Contains("\"step\":\"22\""));
			// Tile 22 gives a debuff with a negative value.
			Assert.True(GameData.Debuff.mValue < 0);
			Assert.StartsWith(StaticTableData.GetTips(103032), Text("MessageBox/LblMessage"));
			StandBy();
			int max = HeroTeam.Get().RoleTeam[0].Get_int_SumMaxHp(), hp = Hp();
			WalkTo("23");
			// Tile 23 takes a tenth of the summed max HP, using integer division. With a max of
			// 250, the HP drops by 25.
			Boot.Until(() => Hp() == hp - max / 10);
			// The team's HP percentage follows the new HP over the max.
			Assert.Equal((float)Hp() / max, HeroTeam.Get().HPprecent[0]);
			StandBy();
			WalkTo("24");
			// Tile 24 heals back to full.
			Boot.Until(() => Hp() == max);
			StandBy();
			WalkTo("25");
			Boot.Until(() => Sent(17).Contains("\"step\":\"25\""));
			Assert.Equal(StaticTableData.GetTips(103039), Text("MessageBox/LblMessage"));
			StandBy();
			WalkTo("30");
			// Tile 30 leaves the hero standing on spine tile "3", and its tip becomes the log's
			// first line.
			Boot.Until(() => At("3") && Adv.GetAction() == AdventureAction.StandBy, 300);
			Assert.Equal(StaticTableData.GetTips(103046), Log.GetUserLog().Split('\n')[0]);
		}
		finally { Leave(); }
	}

	[Fact]
	public void TheChiefsTileStopsTheHeroAndItsWonFightEndsTheMap()
	{
		try
		{
			EnterMap();
			WalkTo("13");
			Boot.Until(() => Sent(68) != null);
			// The chief's tile sends message 68 with type 3 before the fight.
			Assert.Equal("{\"_msg_id\":68,\"mapid\":101001,\"type\":3}", Sent(68));
			Assert.Equal(StaticTableData.GetTips(TipType.TIPS_U3D_BOSS_FIGHT.ToString()), Text("MessageBox/LblMessage"));
			// The fight is captured before the wait so its end panels can be polled.
			Fight f = GameManager.m_Fight;
			Boot.Until(() => GameManager.GetUI() == UiType.Fight);
			Host.Press("BtnSpeed");
			Boot.Until(() => f.m_UIEnd_w.active || f.m_UIEnd_l.active, 3000);
			// If the fight is lost, the test presses the leave button and returns without checking
			// the win path.
			if (f.m_UIEnd_l.active)
			{
				Host.Press(FightTests.Leave);
				return;
			}
			// A win advances the map level to 101002.
			Boot.Until(() => GameData.mapLevel == "101002");
			Host.Press(FightTests.Ok);
			Boot.Until(() => Boot.Shown("UIResult/Camera/Anchor/Panel/win"));
			Assert.Equal("Back to Map", Adv.mLblButtonLabel.text);
			Assert.Equal(1, GameData.AwardType);
			// The win screen shows award type 1 and 30 experience.
			Assert.Equal("30", Adv.mLblAwardExpWin.text);
			Host.Press("1400100080/jiesuanjiemian/BtnComfirm");
			// Confirming returns to the world map and sends message 95.
			Boot.Until(() => GameManager.GetState() == state.WorldMap && Sent(95) != null);
			Boot.CloseAll();
			EnterMap(false);
			// Entering again does not show the old result screen.
			Assert.False(Boot.Shown("UIResult/Camera"));
		}
		finally { Boot.CloseAll(); Leave(); }
	}

	[Fact]
	public void PickingATreasureCardCreditsTheServersPick()
	{
		try
		{
			EnterMap();
			int gold = Bag.GetBagInstance().Get_int_Money();
			WalkTo("26");
			Boot.Until(() => GameManager.GetUI() == UiType.T_ChooseBP);
			string cards = "UI Root (2D) SelectTreasure/Camera/Anchor/Panel/Card";
			Host.Press(cards + "2");
			// The server's pick changes the gold, and the picked card shows the gain.
			Boot.Until(() => Bag.GetBagInstance().Get_int_Money() != gold);
			Assert.Equal("{\"_msg_id\":70,\"mapid\":101001,\"step\":\"26\",\"orientation\":\"" + Adv.mOppositeDir + "\"}", Sent(70));
			Assert.Equal((Bag.GetBagInstance().Get_int_Money() - gold).ToString(), Text(cards + "2/Count"));
			Assert.Equal(StaticTableData.GetTips("101037"), Text(cards + "2/lCueWords"));
			// All five cards show opened, and only the picked card keeps its collider enabled.
			for (int i = 0; i < 5; i++)
			{
				Assert.Equal("MapBoxopened", Host.Lookup(cards + i + "/MainSprite").GetComponent<UISprite>().spriteName);
				Assert.Equal(i == 2, Host.Lookup(cards + i).GetComponent<Collider>().enabled);
			}
			Host.Press(cards + "2");
			// Pressing the picked card again closes the screen.
			Assert.Equal(UiType.None, GameManager.GetUI());
			StandBy();
		}
		finally { Leave(); }
	}

	[Fact]
	public void EquipItemAndLostGoldCards()
	{
		try
		{
			EnterMap();
			int equips = Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All).Count;
			WalkTo("27");
			Boot.Until(() => GameManager.GetUI() == UiType.T_ChooseEquip);
			Host.Press("UI Root (2D) SelectEquipCard/Camera/Anchor/Panel/Card0");
			// The equip card adds exactly one item to the bag, at index equips, and it matches the
			// card's equip.
			Boot.Until(() => Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All).Count == equips + 1);
			Assert.Contains("\"step\":\"27\"", Sent(73));
			EquipCard won = Host.Lookup("UI Root (2D) SelectEquipCard/Camera/Anchor/Panel/Card0").GetComponent<Card_Script>().Get_EquipCard_Equip();
			Assert.Equal(((EquipCard)Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All)[equips]).Get_string_ID(), won.Get_string_ID());
			Host.Press("UI Root (2D) SelectEquipCard/Camera/Anchor/Panel/closeBtn");
			StandBy();
			WalkTo("28");
			Boot.Until(() => GameManager.GetUI() == UiType.T_ChooseItem);
			Host.Press("UI Root (2D) SelectItem/Camera/Anchor/Panel/Card4");
			// Waits for message 72 and for card 4's sprite to change from 1100400999 to an item
			// sprite.
			Boot.Until(() => Sent(72) != null && Host.Lookup("UI Root (2D) SelectItem/Camera/Anchor/Panel/Card4/Sprite").GetComponent<UISprite>().spriteName != "1100400999");
			Assert.StartsWith("11004000", Host.Lookup("UI Root (2D) SelectItem/Camera/Anchor/Panel/Card4/Sprite").GetComponent<UISprite>().spriteName);
			Host.Press("UI Root (2D) SelectItem/Camera/Anchor/Panel/Card4");
			StandBy();
			int gold = Bag.GetBagInstance().Get_int_Money();
			WalkTo("29");
			Boot.Until(() => GameManager.GetUI() == UiType.T_ChooseDeBP);
			Host.Press("DemonSelectTreasure/Camera/Anchor/Panel/Card1");
			Boot.Until(() => Bag.GetBagInstance().Get_int_Money() != gold);
			// The demon card takes gold, and its label shows the loss with a minus sign.
			Assert.Equal("-" + (gold - Bag.GetBagInstance().Get_int_Money()), Text("DemonSelectTreasure/Camera/Anchor/Panel/Card1/Count"));
			Assert.Contains("\"step\":\"29\"", Sent(71));
		}
		finally { Boot.CloseAll(); Leave(); }
	}

	[Fact]
	public void MagicDiceRollsTheChosenFaceForDiamonds()
	{
		try
		{
			EnterMap();
			int diamonds = Bag.GetBagInstance().Get_int_Diamond();
			Host.Press("BtnMagicDice");
			// While the panel is open the hero's action is UseItem.
			Assert.Equal(AdventureAction.UseItem, Adv.GetAction());
			Assert.Equal(StaticTableData.GetTips(103006), Text("UIMagicDice/Camera/Anchor/Panel/LblDescription"));
			string panel = "UIMagicDice/Camera/Anchor/Panel/";
			// Choosing face 1 shows the cursor on it.
			Host.Press(panel + "Dice1");
			Assert.True(Boot.Shown(panel + "Cursor"));
			Host.Press(panel + "BtnOkey");
			// A roll of 1 from tile "1" stops at the fork on tile "2", so Dir0 is tapped before he
			// stands by there.
			Boot.Until(() => Adv.GetAction() == AdventureAction.ChooseDirection, 300);
			Host.Tap("Player/Dir0");
			Boot.Until(() => Adv.GetAction() == AdventureAction.StandBy && At("2"), 300);
			Assert.Equal(1, Adv.mDiceU3D.GetResult());
			Assert.Equal("{\"_msg_id\":88,\"itemid\":1104000001}", Sent(88));
			// Message 88 names item 1104000001, and it costs 10 diamonds.
			Assert.Equal(diamonds - 10, Bag.GetBagInstance().Get_int_Diamond());
			Assert.False(Boot.Shown("UIMagicDice/Camera"));
		}
		finally { Leave(); }
	}

	[Fact]
	public void PotionHealsAndBlessingBlessesForDiamonds()
	{
		try
		{
			EnterMap();
			int max = HeroTeam.Get().RoleTeam[0].Get_int_SumMaxHp(), diamonds = Bag.GetBagInstance().Get_int_Diamond();
			WalkTo("23");
			// Tile 23 is used first to lose HP, so the potion has something to heal.
			Boot.Until(() => Hp() < max);
			StandBy();
			Host.Press("BtnHealingPotion");
			Assert.True(Boot.Shown("PanelHealingPotion/BtnOkey"));
			Host.Press("PanelHealingPotion/BtnOkey");
			// The potion restores full HP, plays its effect and sends message 88 with item
			// 1104000002.
			Boot.Until(() => Hp() == max && Host.Lookup("PanelHealingPotion/BtnOkey/DrinkHealingEff").active);
			Assert.Equal("{\"_msg_id\":88,\"itemid\":1104000002}", Sent(88));
			Assert.Equal(AdventureAction.StandBy, Adv.GetAction());
			Host.Press("BtnAngelBlessing");
			Host.Press("PanelAngelBlessing/BtnOkey");
			Boot.Until(() => TileBuff.Get().buffList.Contains("Angel"));
			Assert.True(GameData.IsBlessed);
			// The diamond total drops by 30 across both the potion and the blessing. Sent(88) now
			// returns the blessing's message for item 1104000003.
			Boot.Until(() => Bag.GetBagInstance().Get_int_Diamond() == diamonds - 30);
			Assert.Equal("{\"_msg_id\":88,\"itemid\":1104000003}", Sent(88));
		}
		finally { Leave(); }
	}

	[Fact]
	public void CancelButtonsCloseTheirPanels()
	{
		try
		{
			EnterMap();
			// Each row gives the opening button, the panel and the button that closes it.
			foreach (string[] b in new[] {
				new[] { "BtnMagicDice", "UIMagicDice/Camera", "UIMagicDice/Camera/Anchor/Panel/BtnCancel" },
				new[] { "BtnHealingPotion", "PanelHealingPotion", "PanelHealingPotion/BtnCancel" },
				new[] { "BtnHealingPotion", "PanelHealingPotion", "PanelHealingPotion/BtnClose" },
				new[] { "BtnAngelBlessing", "PanelAngelBlessing", "PanelAngelBlessing/BtnCancel" } })
			{
				Host.Press(b[0]);
				Assert.True(Boot.Shown(b[1]));
				// The action is UseItem while the panel is open and StandBy once it closes.
				Assert.Equal(AdventureAction.UseItem, Adv.GetAction());
				Host.Press(b[2]);
				Assert.False(Boot.Shown(b[1]));
				Assert.Equal(AdventureAction.StandBy, Adv.GetAction());
			}
			// Cancelling never sends message 88.
			Assert.Null(Sent(88));
		}
		finally { Leave(); }
	}

	[Fact]
	public void ExitAsksThenLeavesTheMapAndItsBuffs()
	{
		try
		{
			EnterMap();
			WalkTo("21");
			// Tile 21 leaves exactly one buff on the board.
			Boot.Until(() => TileBuff.Get().buffList.Count == 1);
			StandBy();
			Host.Press("BtnExit");
			Assert.Equal(StaticTableData.GetTips(103100), Text(Tip));
			// Confirming the exit sends the bare message 95, clears the buff and loads the
			// WorldMap level.
			Host.Press(Ensure);
			Boot.Until(() => GameManager.GetState() == state.WorldMap && TileBuff.Get().buffList.Count == 0);
			Assert.Equal("{\"_msg_id\":95}", Sent(95));
			Assert.Null(GameData.Buff);
			Assert.Equal("WorldMap", Application.loadedLevelName);
		}
		finally { Leave(); }
	}

	[Fact]
	public void TreasureTowerShowsItsStateEntersAndGoesOnWhereItWasLeft()
	{
		try
		{
			ToWorldMap();
			string panel = "UITower/Camera/Anchor/Panel/";
			Host.Press("BtnOpenTreasure");
			Boot.Until(() => Boot.Shown("UITower/Camera"));
			// Opening the tower panel sends message 135 with type "1". Free is shown and Continue
			// is hidden.
			Assert.Equal("{\"_msg_id\":135,\"type\":\"1\"}", Sent(135));
			Assert.Equal(StaticTableData.GetTips(119001), Text(panel + "LblTitle"));
			Assert.True(Boot.Shown(panel + "BtnChallenge/Free") && !Boot.Shown(panel + "BtnChallenge/Continue"));
			Host.Press(panel + "BtnChallenge");
			// The tower loads level 201001 in the Tower state, with the hero on tile "1".
			Boot.Until(() => GameManager.GetState() == state.Tower && Adv != null && At("1"));
			Assert.Equal("201001", Application.loadedLevelName);
			WalkTo("21");
			Boot.Until(() => Sent(17) != null);
			StandBy();
			// BtnExit is pressed here without pressing Ensure afterwards.
			Host.Press("BtnExit");
			Boot.Until(() => GameManager.GetState() == state.WorldMap && !GameManager.IsLoading);
			Host.Press("BtnOpenTreasure");
			Boot.Until(() => Boot.Shown(panel + "BtnChallenge/Continue"));
			Host.Press(panel + "BtnChallenge");
			// Re-entering after the exit shows Continue, and the hero is placed back on tile "21".
			Boot.Until(() => GameManager.GetState() == state.Tower && Adv != null && At("21"));
			Assert.Equal("21", GameData.tileId);
		}
		finally { Leave(); }
	}

	[Fact]
	public void WorldScriptShowsItsBoxesAddsATaskWaitsForTheButtonAndOpensTheTavern()
	{
		ToWorldMap();
		string box = "UIScript/Camera/AnchorMessage/MessageBox/LblMessageBox";
		Boot.Until(() => GameScript.IsActive() && Boot.Shown(box));
		Assert.StartsWith("Welcome, hero!", Text(box));
		// Tapping with an empty path moves the script to its next box.
		Host.Tap("");
		Boot.Until(() => Text(box).StartsWith("Your first task"));
		// The task box sends message 82 with its funcid.
		Assert.Equal("{\"_msg_id\":82,\"funcid\":\"1001001\"}", Sent(82));
		Host.Tap("");
		Boot.Until(() => Boot.Shown("UIScript/Camera/AnchorGuide/Guide/SptPointer"));
		// After 10 frames the script is still active, showing it waits for the button instead of a
		// timer.
		Host.Frames(10);
		Assert.True(GameScript.IsActive() && Boot.Shown("UIScript/Camera/AnchorGuide/Guide"));
		Host.Press("ButtonWorld Task");
		Boot.Until(() => Boot.Shown(box) && Text(box).StartsWith("The tavern"));
		// The tavern is not reported until its box is tapped.
		Assert.DoesNotContain("105001", Sent(115));
		Host.Tap("");
		Boot.Until(() => !GameScript.IsActive());
		// Ending the script sends message 115 for building 105001 and adds it to the building
		// activity.
		Assert.Equal("{\"_msg_id\":115,\"build_id\":\"105001\"}", Sent(115));
		Assert.True(MapWorldManage.buildingActivity.ContainsKey("105001"));
	}

	// The guide's pointer, turned to point down at the task board's button, bobs just above it and stays there.
	[Fact]
	public void WorldScriptsPointerBobsAboveTheButtonItWaitsFor()
	{
		ToWorldMap();
		string box = "UIScript/Camera/AnchorMessage/MessageBox", pointer = "UIScript/Camera/AnchorGuide/Guide/SptPointer";
		// Taps through the script's boxes until the pointer appears.
		Boot.Until(() => { if (Boot.Shown(box)) Host.Tap(""); return Boot.Shown(pointer); });
		Transform p = Host.Lookup(pointer).transform;
		float rest = Host.Lookup("ButtonWorld Task").transform.position.y, low = p.position.y, high = low;
		// Samples the pointer's height over 40 frames, one frame apart.
		for (int i = 0; i < 40; i++, Host.Frames(1)) { low = Mathf.Min(low, p.position.y); high = Mathf.Max(high, p.position.y); }
		Assert.InRange(low, rest - 0.02f, rest + 0.02f);
		// The lowest sample lies within 0.02 of the button's height, and the highest lies 0.09 to
		// 0.12 above it.
		Assert.InRange(high, rest + 0.09f, rest + 0.12f);
		Boot.PlayOpening();
	}

	[Fact]
	public void LogBoxShowsTheNewestLinesPagesWhenDraggedAndGrowsWhenScaled()
	{
		try
		{
			EnterMap();
			// Walks to tiles 21, 22 and 23, which add three log entries.
			for (int side = 1; side <= 3; side++)
			{
				WalkTo((side + 20).ToString());
				StandBy();
			}
			UILabel log = Adv.mLblLogBoxU3D;
			string[] shown = log.text.Split('\n');
			// Only two lines show, newest first: tile 23's tip 103037, then tile 22's tip 103032.
			Assert.Equal(2, shown.Length);
			Assert.StartsWith(StaticTableData.GetTips(103037), shown[0]);
			Assert.StartsWith(StaticTableData.GetTips(103032), shown[1]);
			// Dragging pages back to older lines, so tile 21's tip 103031 shows second.
			Host.Drag("LogBox", 0, 30);
			Assert.StartsWith(StaticTableData.GetTips(103031), log.text.Split('\n')[1]);
			Host.Press("BtnScale");
			Assert.Equal(6, log.maxLineCount);
			// Scaling up allows 6 lines, but only the three entries exist. It also swaps the
			// button sprite and triples the background height.
			Assert.Equal(3, log.text.Split('\n').Length);
			Assert.Equal("MapReduce", Host.Lookup("BtnScale/mPressBtn").GetComponent<UISprite>().spriteName);
			Assert.Equal(3f, Host.Lookup("LogBox/Bg").transform.localScale.y);
			Host.Press("BtnScale");
			// Pressing again restores 2 lines and a background scale of 1.
			Assert.Equal(2, log.maxLineCount);
			Assert.Equal(1f, Host.Lookup("LogBox/Bg").transform.localScale.y);
		}
		finally { Leave(); }
	}

	// The opening's task, the first map's chief and the mission for it raise the team to level 2 (63): its popup on the
	// world map; the world script's box opens the barracks, Shop2, Tavern2 and Tower1 (whose screen closes); and training,
	// refused before, opens.
	[Fact]
	public void FirstMapsMissionRaisesTheLevelItsPopupShowsAndTrainingOpens()
	{
		try
		{
			ToWorldMap();
			Boot.PlayOpening();
			Host.Press("BtnOpenTrain");
			// Before the level-up, training is refused with tip 120017.
			Assert.Equal(StaticTableData.GetTips("120017"), Text(Tip));
			Boot.CloseAll();
			// The session continues after the opening, so EnterMap(false) neither reboots nor
			// clears sent.
			EnterMap(false);
			WalkTo("13");
			// This test assumes the chief's fight is won and waits up to 3000 for the win panel.
			Boot.Until(() => Host.Shown(GameManager.m_Fight.m_UIEnd_w), 3000);
			Host.Press(FightTests.Ok);
			Boot.Until(() => Boot.Shown("UIResult/Camera/Anchor/Panel/win"));
			Host.Click("BtnComfirm");
			Boot.Until(() => MissionUIManager.GetInstance().isAwardShown());
			Host.Press("BtnHideAward");
			Boot.Until(() => GameManager.GetUI() == UiType.MessageBox);
			// Hiding the mission award opens the message box and sends message 83.
			Assert.Equal("{\"_msg_id\":83,\"funcid\":\"1001002\"}", Sent(83));
			Assert.True(Boot.Shown("UIMessageBox/Camera/Anchor/Panel/LevelUp"));
			Assert.Equal("2", Text("LevelUp/LblLevel"));
			Host.Press("LevelUp/BtnOk");
			// Pressing OK on the level-up popup closes the message box.
			Assert.False(Boot.Shown("UIMessageBox/Camera"));
			string box = "UIScript/Camera/AnchorMessage/MessageBox/LblMessageBox";
			Boot.Until(() => Boot.Shown(box) && Text(box).StartsWith("The barracks"));
			Host.Tap("");
			Boot.Until(() => !GameScript.IsActive());
			// All four buildings were reported with message 115 while the barracks script ran.
			lock (sent)
				foreach (string id in new[] { "102001", "104002", "105002", "108001" })
					Assert.Contains("{\"_msg_id\":115,\"build_id\":\"" + id + "\"}", sent);
			Host.Press("MapBig/Shop2");
			Assert.Equal(UiType.Store, GameManager.GetUI());
			Boot.CloseAll();
			Host.Press("MapBig/Tavern2");
			// The Tavern2 task screen uses store id 2.
			Boot.Until(() => GameManager.GetUI() == UiType.Task && TaskManager.getInstance()._curStoreId == 2);
			Boot.CloseAll();
			// Opening the stores does not send message 137.
			Assert.Null(Sent(137));
			Host.Press("MapBig/Tower1");
			Boot.Until(() => Boot.Shown("UITower/Camera"));
			Assert.Equal(StaticTableData.GetTips(120016), Text("UITower/Camera/Anchor/Panel/LblTitle"));
			Host.Press("UITower/Camera/Anchor/Panel/BtnClose");
			Assert.False(Boot.Shown("UITower/Camera"));
			Assert.Equal(UiType.None, GameManager.GetUI());
			Host.Press("BtnOpenTrain");
			Boot.Until(() => Boot.Shown("UITower/Camera"));
			Assert.Equal(StaticTableData.GetTips(120016), Text("UITower/Camera/Anchor/Panel/LblTitle"));
			// Training now opens the tower screen and shows 0 of 3 trainings used today.
			Assert.Contains("\nTrainings today: [ffffff]0/3[-].\n", Text("UITower/Camera/Anchor/Panel/LblDescription"));
			Host.Press("UITower/Camera/Anchor/Panel/BtnChallenge");
			Boot.Until(() => GameManager.GetState() == state.Tower && Adv != null && At("1"));
			// Starting training sends message 137 with type "2", loads map level 301001 and leaves
			// the team with 0 points.
			Assert.Equal("{\"_msg_id\":137,\"type\":\"2\"}", Sent(137));
			Assert.Equal("301001", GameData.mapLevel);
			Boot.Until(() => HeroTeam.Get().TeamAbility == 0);
		}
		finally { Leave(); }
	}
}
