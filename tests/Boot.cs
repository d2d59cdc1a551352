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
		Until(() => LoginUIManager._cameraList.ContainsKey(0));
	}

	public static string Repo([CallerFilePath] string file = "") { return Path.GetDirectoryName(Path.GetDirectoryName(file)); }

	public static void Until(Func<bool> cond, int maxFrames = 400)
	{
		for (int i = 0; i < maxFrames && !cond(); i++) Host.Frames(1);
		Assert.True(cond(), "condition not reached in " + maxFrames + " frames (state " + GameManager.GetState() + ", panel open " + GameManager.isOpenUI() + ", tip open " + TipsManager.isOpenTip() + " " + Host.Lookup("UI Tip/Camera/Anchor/Panel/Tip").GetComponent<UILabel>().text + ")");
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

	// Registers a fresh account, picks the server, creates a role and enters the game.
	public static string ToWorldMap()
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
		CloseAll();
		return account;
	}

	// Closes the open panels (the system notice, the daily gift...) as their close buttons do (CloseUI).
	public static void CloseAll()
	{
		for (int i = 0; i < 10 && (GameManager.isOpenUI() || TipsManager.isOpenTip()); i++)
		{
			if (TipsManager.isOpenTip()) Host.Click(Shown("UI Tip/Camera/Anchor/Panel/TButtonMidEnsure") ? "UI Tip/Camera/Anchor/Panel/TButtonMidEnsure" : "UI Tip/Camera/Anchor/Panel/TButtonCancel");
			else GameManager.CloseNowUI();
			Host.Frames(2);
		}
	}

	public static bool Shown(string path)
	{
		GameObject g = Host.Lookup(path);
		return g != null && Host.Shown(g);
	}
}
