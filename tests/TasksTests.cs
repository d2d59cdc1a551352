using System;
using UnityEngine;
using Xunit;

// Issue "Tasks, missions, activities, the daily gift and offline experience", from the world map.
public class TasksTests
{
	const string Task = "UI TASK/Camera/Anchor/Panel/";

	static string Text(string path) { return Host.Lookup(path).GetComponent<UILabel>().text; }
	static string Tip() { return Text("UI Tip/Camera/Anchor/Panel/Tip"); }

	static void Click()
	{
		Engine.MouseDown = true;
		Host.Frames(1);
		Engine.MouseDown = false;
	}

	// The world map with nothing open: the notices closed, today's gift taken, the world script played through.
	static string ToQuietMap()
	{
		string account = Boot.ToWorldMap();
		Host.Press("ButtonX_OLMsg");
		Boot.Until(() => LoginGiftManager._cameraGift.active);
		Host.Press("RewardShow0");
		Boot.Until(() => LoginGiftManager._isRxtractReward);
		Host.Press("ButtonGetReward");
		Boot.Until(() =>
		{
			if (MissionUIManager.GetInstance().isAwardShown()) Host.Press("BtnHideAward"); else Click();
			return GameScript.mhstEvents.Contains("1001002") && !GameScript.IsActive();
		});
		Host.Frames(2);
		Assert.Equal(UiType.None, GameManager.GetUI());
		return account;
	}

	[Fact]
	public void Probe()
	{
		Boot.Start();
		AppDomain.CurrentDomain.FirstChanceException += (o, e) => { if (!(e.Exception is System.Net.Sockets.SocketException)) Console.WriteLine("FCE " + e.Exception.GetType().Name + ": " + e.Exception.Message + "\n" + new System.Diagnostics.StackTrace(1, true).ToString().Substring(0, 600)); };
		Boot.Server.Log = l => Console.WriteLine("SRV " + (l.Length > 300 ? l.Substring(0, 300) : l));
		ToQuietMap();
		GameManager.worldManage.SendMessage("to_tavern_202001");
		Boot.Until(() => GameManager.GetUI() == UiType.Task);
		Host.Labels("UI TASK");
	}
}
