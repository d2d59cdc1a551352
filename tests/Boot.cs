using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// Boots the program once per test run as example/ does (the host's scenes, the server stand-in on a free port),
// and brings it to the login screen or the world map through the game's own screens.
public static class Boot
{
	public static GameServer.Server Server;
	static int accounts;

	public static void Start()
	{
		if (Server != null) return;
		Server = new GameServer.Server(0);
		Server.Start();
		Host.Setup(Repo());
		string tables = Path.Combine(Path.GetTempPath(), "tables-" + Environment.ProcessId);
		Directory.CreateDirectory(tables);
		foreach (string f in Directory.GetFiles(Engine.BundleFolder))
			File.WriteAllText(Path.Combine(tables, Path.GetFileName(f)), File.ReadAllText(f).Replace("ServerPort]\nValue=39001", "ServerPort]\nValue=" + Server.Port));
		Engine.BundleFolder = tables;
		Host.FrameSleepMs = 2;
		Host.Boot(false);
		Until(() => LoadMain.ao != null && LoadMain.ao.isDone);
		Host.Press("UI Root/Camera/Anchor/Skip");
		Until(() => LoginUIManager._cameraList.ContainsKey(0));
	}

	public static string Repo([CallerFilePath] string file = "") { return Path.GetDirectoryName(Path.GetDirectoryName(file)); }

	public static void Until(Func<bool> cond, int maxFrames = 400)
	{
		for (int i = 0; i < maxFrames && !cond(); i++) Host.Frames(1);
		Assert.True(cond(), "condition not reached in " + maxFrames + " frames (state " + GameManager.GetState() + ", panel open " + GameManager.isOpenUI() + ", tip open " + TipsManager.isOpenTip() + " " + Host.Lookup("UI Tip/Camera/Anchor/Panel/Tip")?.GetComponent<UILabel>().text + ")");
	}

	// The login screen, logging out of the world map first (MapWorldManage's Exit) when the game is in it, off a board
	// (a map, the tower) back to the world map first by the board's own button.
	public static void AtLogin()
	{
		Start();
		if (GameManager.GetState() != state.login)
		{
			CloseAll();
			if (GameManager.GetState() != state.WorldMap)
			{
				Host.Click("BtnBackToWorld");
				Until(() => GameManager.GetState() == state.WorldMap && GameManager.worldManage != null && !GameManager.IsLoading);
				Host.Frames(5);
				CloseAll();
			}
			Host.Click("ButtonWorld Exit");
		}
		Until(() => GameManager.GetState() == state.login && LoginUIManager._cameraList.ContainsKey(0) && ((GameObject)LoginUIManager._cameraList[0]).active);
	}

	// Registers a fresh account, picks the server, creates a role and enters the game (closing what opens first).
	public static string ToWorldMap(bool closeAll = true)
	{
		AtLogin();
		string account = "player" + (++accounts).ToString("00");
		Host.Press("UI LOGIN/Camera/AnchorCenter/Panel/ButtonReg");
		Host.Type("UI REG/Camera/Anchor/Panel/InputID/Label", account);
		Host.Type("UI REG/Camera/Anchor/Panel/InputPassWord/Label", "secret1");
		Host.Type("UI REG/Camera/Anchor/Panel/InputPassWordSubmit/Label", "secret1");
		Host.Press("UI REG/Camera/Anchor/Panel/ButtonRegLogin");
		Until(() => Shown("SelectSever/Camera"));
		Host.Press("Item0");
		Until(() => Shown("SelectActor/Camera"));
		Until(() => LoginUIManager._newActorName.text != "");
		Host.Press("SelectActor/Camera/Anchor/Panel/ButtonContinue");
		Until(() => GameManager.GetState() == state.WorldMap && GameManager.worldManage != null);
		Host.Frames(5);
		if (closeAll) CloseAll();
		return account;
	}

	// A new role's world map with the opening script played through, nothing left open.
	public static string ToQuietMap()
	{
		string account = ToWorldMap();
		PlayOpening();
		return account;
	}

	// Plays the opening script as a player does: its boxes tapped away, the task board it points at opened and
	// closed, the first mission's award hidden.
	public static void PlayOpening()
	{
		Until(() =>
		{
			if (MissionUIManager.GetInstance().isAwardShown()) Host.Press("BtnHideAward");
			else if (Shown("UIScript/Camera/AnchorMessage/MessageBox")) Host.Tap("");
			else if (Shown("UIScript/Camera/AnchorGuide/Guide")) Host.Press("ButtonWorld Task");
			else if (GameManager.GetUI() == UiType.Task && !GameScript.IsActive()) Host.Press("UI TASK/Camera/Anchor/Panel/TavernClose");
			return (string)GameScript.mhstEvents["1001001"] == "1" && GameScript.mhstEvents.Contains("1001002")
				&& !GameScript.IsActive() && GameManager.GetUI() == UiType.None;
		}, 1000);
		Host.Frames(2);
	}

	// The close buttons of the screens a test leaves open besides the ButtonX... ones and those with CloseUI.
	static readonly string[] closers = { "BtnComX", "TavernClose", "LevelUp/BtnOk", "ButtonResure", "btnLevel/btnClose", "closeBtn" };

	// Closes the open tips and screens (the system notice, the daily gift...) through their close buttons.
	public static void CloseAll()
	{
		for (int i = 0; i < 10 && (GameManager.isOpenUI() || TipsManager.isOpenTip()); i++)
		{
			if (TipsManager.isOpenTip()) Host.Click(Shown("UI Tip/Camera/Anchor/Panel/TButtonMidEnsure") ? "UI Tip/Camera/Anchor/Panel/TButtonMidEnsure" : "UI Tip/Camera/Anchor/Panel/TButtonCancel");
			else if (GameManager.GetUI() == UiType.EveryDayLogin)   // today's gift has no close: it is left by taking a card
			{
				Bag bag = Bag.GetBagInstance();
				int wealth = bag.Get_int_Money() + bag.Get_int_Diamond();
				Host.Press("RewardShow0");
				Until(() => LoginGiftManager._isRxtractReward);
				Host.Press("ButtonGetReward");
				Until(() => bag.Get_int_Money() + bag.Get_int_Diamond() != wealth);
			}
			else if (GameManager.GetUI() == UiType.Fight)   // a fight is left from its end screen
			{
				Fight f = GameManager.m_Fight;
				Until(() => Host.Shown(f.m_UIEnd_w) || Host.Shown(f.m_UIEnd_l), 4000);
				Host.Press(Host.Shown(f.m_UIEnd_w) ? FightTests.Ok : FightTests.Leave);
			}
			else Host.Press(Closer(GameManager.m_Ui[(int)GameManager.GetUI()].gameObject));
			Host.Frames(2);
		}
	}

	// A pop-up panel's close (CloseContent alone) first, then the screen's.
	static string Closer(GameObject screen)
	{
		Component[] cs = screen.GetComponentsInChildren<Component>();
		foreach (Component c in cs)
			if (c is CloseContent && Host.Shown(c.gameObject) && Host.Has<ActorUIButton>(c.gameObject) == null) return Host.PathOf(c.gameObject);
		foreach (Component c in cs)
		{
			string path = Host.PathOf(c.gameObject);
			if (Host.Shown(c.gameObject) && (c is CloseUI || c.name.StartsWith("ButtonX") || Array.Exists(closers, n => path.EndsWith("/" + n)))) return path;
		}
		return "no close button under " + Host.PathOf(screen);
	}

	public static bool Shown(string path)
	{
		GameObject g = Host.Lookup(path);
		return g != null && Host.Shown(g);
	}
}
