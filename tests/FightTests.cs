using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The fight: started by a board's tile, computed and played out, confirmed or fought again; then the rules it rests on.
public class FightTests
{
	// The end screens' "Leave" buttons: Ok on a win, BackWorld on a loss.
	internal const string Ok = "PanelEnd/win/1400100080/jiesuanjiemian/Buttons/Button1", Leave = "PanelEnd/lose/1400100079/jiesuanjiemian/Buttons/Button1";

	// A fresh account on map 101001's board (entered as the world's map list does), the hero on its first tile; after the
	// play, the fight's end screen is closed by its own button and the board left for the world map.
	static void OnBoard(System.Action<Fight> play)
	{
		Boot.ToWorldMap();
		Fight f = GameManager.m_Fight;
		try
		{
			EnterMap();
			play(f);
		}
		finally
		{
			if (Host.Shown(f.m_UIEnd_w)) Host.Press(Ok);
			if (Host.Shown(f.m_UIEnd_l)) Host.Press(Leave);
			Boot.CloseAll();
			if (GameManager.GetState() == state.AdventureMap)
			{
				Host.Click("BtnBackToWorld");
				ToWorld();
			}
		}
	}

	static void EnterMap()
	{
		Host.Click("MapBig/Monster01");
		Host.Frames(5);
		Host.Press("btnChoose1");
		Boot.Until(() => GameManager.adventure != null && GameManager.adventure.GetAction() == AdventureAction.StandBy);
	}

	static void ToWorld()
	{
		Boot.Until(() => GameManager.GetState() == state.WorldMap && GameManager.worldManage != null);
		Host.Frames(5);
	}

	// The hero walked to a tile (as the world's tests walk); its event sends ID_start_battle.
	static void Land(string tile)
	{
		WorldTests.WalkTo(tile);
		Boot.Until(() => GameManager.GetUI() == UiType.Fight);
	}

	static void Played(Fight f)
	{
		Boot.Until(() => f.m_UIEnd_w.active || f.m_UIEnd_l.active, 3000);
	}

	// The chief's fight won and its map's result confirmed: back on the world map.
	static void WinTheChief(Fight f)
	{
		Land("13");
		Played(f);
		Host.Press(Ok);
		Boot.Until(() => Boot.Shown("UIResult/Camera/Anchor/Panel/win"));
		Host.Click("BtnComfirm");
		ToWorld();
	}

	// The speed button pressed until the play runs at that speed.
	static void Speed(Fight f, float speed)
	{
		if (f.speedAnimation != speed) Host.Press("BtnSpeed");
	}

	static string Label(GameObject screen, string path)
	{
		return screen.transform.Find(path).GetComponent<UILabel>().text;
	}

	// The first map played through (its chief, its mission, the level-up): the world script opens the barracks (102001),
	// so the lose screen's Change Heroes, greyed before, leads to the hiring screen.
	[Fact]
	public void AfterTheFirstMapALostFightsChangeHeroesOpensTheHiringScreen()
	{
		Boot.ToQuietMap();
		Fight f = GameManager.m_Fight;
		EnterMap();
		WinTheChief(f);
		Boot.Until(() => MissionUIManager.GetInstance().isAwardShown());
		Host.Press("BtnHideAward");
		Boot.Until(() => GameManager.GetUI() == UiType.MessageBox);
		Host.Press("LevelUp/BtnOk");
		Boot.Until(() => Boot.Shown("UIScript/Camera/AnchorMessage/MessageBox"));
		Host.Tap("");
		Boot.Until(() => !GameScript.IsActive());
		Host.Click("MapBig/Monster01");
		Host.Press("btnChoose2");
		Boot.Until(() => GameManager.adventure != null && GameManager.adventure.GetAction() == AdventureAction.StandBy);
		Land("20");
		Played(f);
		Host.Press(Leave);
		Boot.Until(() => Boot.Shown("UIResult/Camera/Anchor/Panel/lose"));
		Host.Press("1400100079/jiesuanjiemian/btnConscribeRole");
		Boot.Until(() => GameManager.GetState() == state.WorldMap && Boot.Shown("UI Engage/Camera") && EngageData._storeList.Count == 4);
		Boot.CloseAll();
	}

	[Fact]
	public void ABattleTileAndTheChiefsTileStartFightsWithTheServersMonsters()
	{
		OnBoard(f =>
		{
			Land("31");
			Assert.Equal(1, Fight._fightType);
			Assert.Equal(2, GameData.f_teamCountR);
			Assert.Equal("Goblin", f.Name_R.text);
			Assert.Equal("150/150", f.showRHp.text);
			Assert.Equal("Wolf", f.team_R[1].Get_name());
			Assert.Equal(HeroTeam.Get().RoleTeam[0].Get_string_Name(), f.Name_L.text);
			Played(f);
			Host.Press(Ok);
			Boot.Until(() => GameManager.GetUI() == UiType.None && GameManager.adventure.GetAction() == AdventureAction.StandBy);

			Land("13");
			Assert.Equal(3, Fight._fightType);
			Assert.Equal(1, GameData.f_teamCountR);
			Assert.Equal("Goblin King", f.Name_R.text);
			Assert.Null(f.team_R[1]);
		});
	}

	[Fact]
	public void AFightPlaysOutToTheEndScreenWithTheServersExperienceAndGold()
	{
		OnBoard(f =>
		{
			Land("31");
			Played(f);
			Assert.True(f.m_UIEnd_w.active);
			Assert.False(f.m_UIEnd_l.active);
			Assert.Equal(1, Fight._resultFight);
			Assert.Equal("0/180", f.showRHp.text);
			Assert.Equal(0f, f.tran_hp_R.sliderValue);
			Assert.Equal(f.team_L[0].Get_hp() + "/" + f.team_L[0].Get_int_MaxHp(), f.showLHp.text);
			Action lastHit = f.al_state.Cast<Action>().Last(a => a.bool_number && a.m_animation == f.show_number_R.gameObject);
			Assert.Equal("-" + lastHit.int_number, f.show_number_R.GetComponent<UILabel>().text);
			Assert.Equal("40", f.mLWinGoldNum.text);
			Assert.Equal("20", f.mLWinScoreNum.text);
			Assert.Equal(HeroTeam.Get().RoleTeam[0].Get_string_Name(), Label(f.mObjWinRoleInfo[0], "LResultRoleName"));
			Assert.Equal("20", Label(f.mObjWinRoleInfo[0], "LResultRoleExpNum"));
		});
	}

	[Fact]
	public void SpeedDoublesThePlayAndSkipEndsItOnAMapAlreadyPassed()
	{
		OnBoard(f =>
		{
			WinTheChief(f);
			Assert.Equal("101002", MapWorldManage.sceneProgress);
			EnterMap();
			Land("31");
			Assert.False(f.BtnSkip.GetComponent<UIButton>().isEnabled);
			Speed(f, 1);
			Host.Press("BtnSpeed");
			Assert.Equal(2f, f.speedAnimation);
			Assert.Equal(2f, Time.timeScale);
			Assert.Equal(StaticTableData.GetTips("102069"), Host.Lookup("BtnSpeed/Label").GetComponent<UILabel>().text);
			Boot.Until(() => f.BtnSkip.GetComponent<UIButton>().isEnabled);
			Assert.False(f.m_UIEnd_w.active);
			Host.Press("BtnSkip");
			Assert.True(f.m_UIEnd_w.active);
			Host.Frames(5);
			Assert.NotEqual("0/180", f.showRHp.text);
			Host.Press("BtnSpeed");
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(StaticTableData.GetTips("103081"), Host.Lookup("BtnSpeed/Label").GetComponent<UILabel>().text);
		});
	}

	// Diamonds spent on the board's items, the magic die's 1 taking the hero to the fork beside the boss (not the chief);
	// its fight lost, fought again for its price till the diamonds run out, left for the lose screen's Upgrade; then, on
	// the map again, a won fight's Ok.
	[Fact]
	public void ALostFightIsFoughtAgainForItsPriceTillTheDiamondsRunOutThenLeftAndOkCreditsAWin()
	{
		OnBoard(f =>
		{
			string[][] items = { new[] { "BtnHealingPotion", "PanelHealingPotion/BtnOkey" }, new[] { "BtnAngelBlessing", "PanelAngelBlessing/BtnOkey" },
				new[] { "BtnMagicDice", "UIMagicDice/Camera/Anchor/Panel/Dice1", "UIMagicDice/Camera/Anchor/Panel/BtnOkey" } };
			int start = Bag.GetBagInstance().Get_int_Diamond();   // 50, or more when the day's gift gave diamonds
			int[] spent = { 10, 30, 40 };
			for (int i = 0; i < 3; i++)
			{
				foreach (string b in items[i]) Host.Press(b);
				Boot.Until(() => Bag.GetBagInstance().Get_int_Diamond() == start - spent[i]);
			}
			Land("20");
			Assert.Equal(2, Fight._fightType);
			float speed = f.speedAnimation;
			Speed(f, 2);
			Played(f);
			Assert.True(f.m_UIEnd_l.active);
			Assert.Equal(2, Fight._resultFight);
			Boot.Until(() => f.m_UILabelReGold.text == "5");
			Assert.False(f.m_BtnComposeSkill.active || f.m_BtnConscribeRole.active || f.m_BtnStrengthenEquip.active);
			for (int diamonds = start - 40; diamonds >= 5; diamonds -= 5)
			{
				Host.Press(Host.PathOf(f.m_BtnReChallenge));
				Boot.Until(() => !f.m_UIEnd_l.active && Bag.GetBagInstance().Get_int_Diamond() == diamonds - 5);
				FightMan hero = f.team_L[0];
				Assert.Equal(hero.int_Dc + hero.int_Dc * 10 / 100, hero.int_skill_Dc);
				Played(f);
				Assert.True(f.m_UIEnd_l.active);
			}
			Host.Press(Host.PathOf(f.m_BtnReChallenge));
			Boot.Until(() => TipsManager.isOpenTip());
			Assert.Equal(StaticTableData.GetTips("106029"), Host.Lookup("UI Tip/Camera/Anchor/Panel/Tip").GetComponent<UILabel>().text);
			Host.Press("UI Tip/Camera/Anchor/Panel/TButtonEnsure");
			Assert.True(f.m_UIEnd_l.active);
			Speed(f, speed);
			Host.Press(Leave);
			Assert.False(GameManager.isFighting);
			Assert.True(Boot.Shown("UIResult/Camera/Anchor/Panel/lose"));
			Assert.False(Host.Lookup("1400100079/jiesuanjiemian/btnComposeSkill").GetComponent<Collider>().enabled);   // no research (109001) yet
			Host.Press("1400100079/jiesuanjiemian/btnStrengthenEquip");
			Boot.Until(() => GameManager.GetState() == state.WorldMap && GameManager.GetUI() == UiType.PlayerEquip);
			Assert.Equal(2, GameManager._resultExitType);
			Host.Press("UI ROLE INFO/Camera/Anchor/Panel/BackGround/ButtonXRole");
			Assert.Equal(-1, GameManager._resultExitType);

			ToWorld();
			EnterMap();
			Land("31");
			Played(f);
			int money = Bag.GetBagInstance().Get_int_Money();
			int[] hp = f.team_L.Select(m => m == null ? 0 : m.Get_hp() + m.Get_int_MaxHp() / 10).ToArray();
			Host.Press(Ok);
			Boot.Until(() => GameManager.GetUI() == UiType.None && Bag.GetBagInstance().Get_int_Money() == money + 40);
			for (int i = 0; i < GameData.teamCountL; i++)
				Assert.Equal(Mathf.Max(1, Mathf.Min(hp[i], HeroTeam.Get().RoleTeam[i].Get_int_SumMaxHp())), HeroTeam.Get().RoleTeam[i].Get_int_Hp());
		});
	}

	[Fact]
	public void TouchingACardDuringTheFightShowsItsFigures()
	{
		OnBoard(f =>
		{
			Land("31");
			Host.Tap("Card3");
			Assert.True(f.m_UILabel.active);
			Assert.Equal("Goblin", f.m_UILabelName.text);
			Assert.Equal("1", f.m_UILabelLevel.text);
			Assert.Equal(f.team_R[0].Get_Dc().ToString(), f.m_UILabel0.text);
			Assert.Equal(f.team_R[0].Get_SpeedLv().ToString(), f.m_UILabel6.text);
			Host.Tap("Card0");
			Assert.Equal(f.team_L[0].Get_name(), f.m_UILabelName.text);
			Host.Tap("");
			Assert.False(f.m_UILabel.active);
			Played(f);
		});
	}

	// ---- rules: one side's card against the other's, computed by Fight.StartSet as a fight starts ----

	static RoleCard Card(string id, string skill = null)
	{
		Boot.Start();
		RoleCard c = RoleCard.CreatRoleCard(id, 1);
		if (skill != null) c.SetSkill(new Skill(string.Empty, skill, 1), 0);
		c.FullHP();
		return c;
	}

	// The computed playback, one word a step: "L"/"R" an attack by the left/right card (the numbers it shows come just
	// before it), "l25"/"r-210" a number on that side (damage; negative heals), "bR[ids]" the right's buff icons.
	static List<string> Play(RoleCard left, RoleCard right, bool blessed = false)
	{
		Fight f = GameManager.m_Fight;
		RoleCard[] team = (RoleCard[])HeroTeam.Get().RoleTeam.Clone();
		int count = GameData.teamCountL;
		try
		{
			HeroTeam.Get().RoleTeam[0] = left;
			HeroTeam.Get().RoleTeam[1] = HeroTeam.Get().RoleTeam[2] = null;
			GameData.teamCountL = 1;
			GameData.Buff = GameData.Debuff = null;
			GameData.IsBlessed = blessed;
			GameData.fight_type = fightType.PvPone;
			f.StartSet(new[] { right, null, null });
		}
		finally
		{
			f.state_set(GameState.wait);
			team.CopyTo(HeroTeam.Get().RoleTeam, 0);
			GameData.teamCountL = count;
			GameData.IsBlessed = false;
		}
		var steps = new List<string>();
		foreach (Action a in f.al_state)
		{
			if (a.m_animation == f.gobj_card_LR[0] || a.m_animation == f.gobj_card_LR[3])
				steps.Add(a.m_animation == f.gobj_card_LR[0] ? "L" : "R");
			else if (a.bool_number)
				steps.Add((a.m_animation == f.show_number_L.gameObject || a.m_animation == f.show_number_sL.gameObject ? "l" : "r") + a.int_number);
			else if (a.GetAction_type() == action_type.buffL || a.GetAction_type() == action_type.buffR)
				steps.Add((a.GetAction_type() == action_type.buffL ? "bL[" : "bR[") + string.Join(",", a.buff) + "]");
		}
		return steps;
	}

	static string Attacks(List<string> steps)
	{
		return string.Concat(steps.Where(s => s == "L" || s == "R"));
	}

	[Fact]
	public void TurnsGoByRunningSpeedSumsAndAlternateOnEqualSpeeds()
	{
		// Goblin speed 40 against Wolf 60: each turn both sums grow by their speed, the larger acts and loses its speed,
		// equal sums restart with the left; the Goblin (150 HP) falls to the Wolf's sixth hit of 25.
		Assert.Equal("RLRLRRLRLR", Attacks(Play(Card("1106000001"), Card("1106000002"))));
		string even = Attacks(Play(Card("1106000001"), Card("1106000001")));
		Assert.Equal(15, even.Length);
		Assert.DoesNotContain("LL", even);
		Assert.DoesNotContain("RR", even);
	}

	[Fact]
	public void AHitTakesAttackMinusDefenceButAtLeastOneAndTheBlessingRaisesTheLeftsAttack()
	{
		// Wolf (attack 35, defence 12) against the Orc Chief (attack 80, defence 40).
		List<string> steps = Play(Card("1106000002"), Card("1106000103"));
		Assert.Equal(new[] { "r1" }, steps.Where(s => s[0] == 'r').Distinct());
		Assert.Equal(new[] { "l68" }, steps.Where(s => s[0] == 'l').Distinct());
		// The Orc Chief on the left, blessed: attack 80 + BleChallengeRise 10% = 88 against the Wolf's 12.
		Assert.Equal(new[] { "r76" }, Play(Card("1106000103"), Card("1106000002"), true).Where(s => s[0] == 'r').Distinct());
	}

	[Fact]
	public void AnInvincibleBuffBlocksTheHitsWhileItLastsThenExpires()
	{
		// Divine Shield: before its first attack (once, Limit 1) the Orc Chief takes Invincible for 2 ticks;
		// buffs tick after every attack, so the Wolf's next hit shows no damage and the icon clears after it.
		List<string> steps = Play(Card("1106000002"), Card("1106000103", "1103000006"));
		Assert.StartsWith("r1 L bR[1100310003] l68 R L bR[] r1 L", string.Join(" ", steps));
		Assert.Single(steps.Where(s => s == "bR[1100310003]"));
	}

	[Fact]
	public void ASkillWaitsForItsConditionAndStopsAtItsLimitAndItsBuffRaisesTheNextHitOnly()
	{
		// Second Wind (after being hit, HP at most 90%, once): the Wolf Lord (700 HP) heals 30% (210) after the Orc's
		// second hit of 50 (600 HP, not after the first at 650), and its Fury (+50% attack, 2 ticks) makes its next hit
		// 105 - 40 = 65 instead of 30.
		List<string> steps = Play(Card("1106000103"), Card("1106000102", "1103000007"));
		string all = string.Join(" ", steps);
		Assert.StartsWith("l30 R r50 L l30 R l30 R r50 r-210 L bR[1100310004] l65 R bR[] l30 R", all);
		Assert.Single(steps.Where(s => s == "r-210"));
		Assert.True(steps.Count(s => s == "r50") > 6);
	}

	[Fact]
	public void AComboOnAFoeBurnedByFireBallIsChangedByTheBurn()
	{
		// The Archer's Double Shot (level 36: cast on every attack; a combo of 100%, 65 - 40 = 25 on the Orc Chief) beside
		// Fire Ball, whose Burn (damage taken changed by 10%) lasts till the next tick: no hit on the burned foe lands 25.
		var burned = new List<string>();
		for (int k = 0; k < 20 && burned.Count == 0; k++)
		{
			RoleCard archer = Card("1101100003");
			archer.SetSkill(new Skill(string.Empty, "1103000003", 36), 0);
			archer.SetSkill(new Skill(string.Empty, "1103000002", 1), 1);
			foreach (Match m in Regex.Matches(string.Join(" ", Play(archer, Card("1106000103"))), @"bR\[1100310001\] r77 L (.*?)(bR\[\]|$)"))
				burned.AddRange(m.Groups[1].Value.Split(' ').Where(s => s.StartsWith("r")));
		}
		Assert.NotEmpty(burned);
		Assert.DoesNotContain("r25", burned);
	}
}
