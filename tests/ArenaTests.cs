using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Issue "The arena, mercenaries, raids and the plant": from the world map, through the arena's and the altar's screens.
public class ArenaTests
{
	const string Arena = "UIArena/Camera/Anchor/";

	static string Text(string path) { return Host.Lookup(path).GetComponent<UILabel>().text; }

	static GameObject Row(int i) { return Host.Lookup(Arena + "RankList/Team" + i); }

	// Opens the arena from the map's building and waits for the rank list with the player's own row.
	static int OpenArena()
	{
		GameManager.worldManage.SendMessage("to_Arena");
		Boot.Until(() => HeroTeam.Get().rank > 0 && Boot.Shown(Arena + "RankList/Team" + (HeroTeam.Get().rank - 1)));
		return HeroTeam.Get().rank;
	}

	[Fact]
	public void RankListShowsTheLadderWithScoresFromTheConfig()
	{
		Boot.ToWorldMap();
		HeroTeam.Get().rank = 0;
		int rank = OpenArena();
		Assert.True(rank > 6);
		Assert.Equal(LoginUIManager._newActorName.text, Text(Arena + "RankList/Team" + (rank - 1) + "/LblName"));
		Assert.Equal("Aldric", Text(Arena + "RankList/Team0/LblName"));
		Assert.Equal("1", Text(Arena + "RankList/Team0/LblRank"));
		// rank <= ArenaScoreCountDivide (100): 10 + round(1000 / (0.5 * rank + 1))
		Assert.Equal("677", Text(Arena + "RankList/Team0/LblScore"));
		Assert.Equal((10 + Mathf.RoundToInt(1000 / (0.5f * rank + 1))).ToString(), Text(Arena + "Panel/objMessageScore/LblScore"));
		Assert.Equal(rank.ToString(), Text(Arena + "Panel/objMessage/LblRank"));
		Assert.Equal("10/10", Text(Arena + "Panel/objMessage/LblEnergy"));
		Boot.Until(() => Text(Arena + "Panel/objMessage/LblScore") == "100");
		for (int i = 0; i < rank; i++)
			Assert.Equal(i >= rank - 1 - 5 && i < rank - 1, Host.Shown(Row(i).transform.Find("BtnChallenge").gameObject));
	}

	static string PopUp() { return Text("UI PopUp/Camera/Anchor/Panel/Label"); }

	static string Tip() { return Text("UI Tip/Camera/Anchor/Panel/Tip"); }

	// The client's messages to the server, as the server logs them, while the action runs.
	static List<string> Sent(System.Action action)
	{
		var sent = new List<string>();
		System.Action<string> log = Boot.Server.Log;
		Boot.Server.Log = l => { lock (sent) if (l.StartsWith("<- ")) sent.Add(l.Substring(3)); };
		try { action(); }
		finally { Boot.Server.Log = log; }
		lock (sent) return new List<string>(sent);
	}

	// Challenges the rival just above, plays the fight out and leaves it (Ok on a win, BackWorld on a loss); true on a win.
	static bool Challenge(int rank)
	{
		GameManager.m_Fight.ArenaResultMsgCode = -1;
		Host.Press(Arena + "RankList/Team" + (rank - 2) + "/BtnChallenge");
		Boot.Until(() => GameManager.GetUI() == UiType.Fight && GameManager.m_Fight.ArenaResultMsgCode >= 0);
		Assert.False(Boot.Shown("UIArena/Camera"));
		bool won = Fight._resultFight == 1;
		Assert.Equal(won ? 1 : 0, GameManager.m_Fight.ArenaResultMsgCode);
		Fight f = GameManager.m_Fight;
		Boot.Until(() => Host.Shown(f.m_UIEnd_w) || Host.Shown(f.m_UIEnd_l), 4000);
		Host.Press(won ? "ButtonOk" : "ButtonBackWorld");
		Assert.Equal(UiType.Arena, GameManager.GetUI());
		Assert.True(Boot.Shown("UIArena/Camera"));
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
		HeroTeam.Get().rank = 0;
		int rank = OpenArena();
		for (int fight = 0; fight < 2; fight++)
		{
			bool won = Challenge(rank);
			Reload();
			Assert.Equal(won ? rank - 1 : rank, HeroTeam.Get().rank);
			rank = HeroTeam.Get().rank;
			Assert.Equal((5 - 5 * fight) + "/10", Text(Arena + "Panel/objMessage/LblEnergy"));
		}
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
		Assert.Equal("30", Text(item + "DiamodNumLabel"));
		Assert.Equal("Magic Dice", Text(item + "ItemNameLabel"));
		Assert.Equal("5", Text(item + "ItemNumLabel"));
		Assert.Equal(StaticTableData.GetTips(108018) + "[FFFFFF]0[-]Roll the number you choose.", Text(item + "ItemInfoLabel"));
		Assert.Equal("1100400001", Host.Lookup(item + "ItemSprite").GetComponent<UISprite>().spriteName);
		Host.Press(item + "BuyButton");
		Boot.Until(() => Text(Arena + "Panel/objMessage/LblScore") == "70");
		Assert.Equal(StaticTableData.GetTips(108004), PopUp());
		Host.Press(Arena + "ShopPanel/Shop/ShopItem3/BuyButton");
		Boot.Until(() => TipsManager.isOpenTip());
		Assert.Equal(StaticTableData.GetTips(108007), Tip());
		Host.Press("UI Tip/Camera/Anchor/Panel/TButtonMidEnsure");
		Assert.Equal("70", Text(Arena + "Panel/objMessage/LblScore"));
	}
}
