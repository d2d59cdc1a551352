using UnityEngine;
using Xunit;

// Issue "Notices, mail, the marquee, settings and the small screens", from the program's start.
public class MessagesTests
{
	static string Text(string path) { return Host.Lookup(path).GetComponent<UILabel>().text; }

	[Fact]
	public void NoticesOpenAfterEnteringAndReopen()
	{
		Boot.ToWorldMap();
		string role = HeroTeam.Get().TeamName;
		Assert.True(Boot.Shown("UISystemMessage/Camera"));
		Assert.Equal(UiType.SystemMessage, GameManager.GetUI());
		Assert.Equal("Notice", Text("MessageSys_Panel/Message0/Title"));
		Assert.Equal("\nWelcome, " + role + ".\n", Text("MessageSys_Panel/Message0/Content"));
		Host.Press("UISystemMessage/Camera/Anchor/ButtonX_OLMsg");
		Assert.False(Boot.Shown("UISystemMessage/Camera"));
		Assert.Equal(UiType.EveryDayLogin, GameManager.GetUI());   // the daily gift waits behind the notices
		Host.Click("BtnOpenOffLineMessage");
		Assert.True(Boot.Shown("MessageSys_Panel/Message0"));
		Assert.Equal(UiType.SystemMessage, GameManager.GetUI());
		Assert.Contains(role, Text("MessageSys_Panel/Message0/Content"));
	}

	// Logs the account in again from the world map, as LoginTests does; the game sends what waited (107).
	static void Relogin(string account)
	{
		Boot.AtLogin();
		Host.Type("UI LOGIN/Camera/AnchorCenter/Panel/InputID/Label", account);
		Host.Type("UI LOGIN/Camera/AnchorCenter/Panel/InputPassWord/Label", "secret1");
		Host.Press("UI LOGIN/Camera/AnchorCenter/Panel/ButtonLogin");
		Boot.Until(() => Boot.Shown("SelectSever/Camera"));
		Host.Press("Item0");
		Boot.Until(() => GameManager.GetState() == state.WorldMap && GameManager.worldManage != null);
		Host.Frames(5);
	}

	[Fact]
	public void MailCountsOnTheBadgeAndReadsInTheLog()
	{
		string account = Boot.ToWorldMap();
		string role = HeroTeam.Get().TeamName;
		int unread = MessMsgLogic.NotReadMsgAlist.Count;
		Assert.True(Boot.Server.Mail(role, 8, "Rival", ranking: 7));
		Boot.Until(() => MessMsgLogic.NotReadMsgAlist.Count == unread + 1);
		Host.Frames(1);
		Assert.Equal((unread + 1).ToString(), Text("mapWorldManage/LblCount"));
		Assert.True(Boot.Server.Mail(role, 12, "", "restart", date: "2026-12-24 08:00"));
		Boot.Until(() => MessMsgLogic.NotReadMsgAlist.Count == unread + 2);

		Relogin(account);
		Assert.Equal(2, PVPMsgManager.PVPMsgr.Count);
		Assert.Equal("2", Text("mapWorldManage/LblCount"));
		Assert.True(Boot.Shown("mapWorldManage/LblBj"));
		Host.Click("BtnOpenPVPMessage");
		Assert.True(Boot.Shown("UIMessage/Camera"));
		Assert.Equal("[fd9a00]Rival[-] is now rank 7", Text("Message_Panel/Grid/PVPMsg0/Log"));
		Assert.Equal("On [fd9a00]2026-12-24 08:00[-] the server will [fd9a00]restart[-]. Please be ready.", Text("Message_Panel/Grid/PVPMsg1/Log"));
		Boot.Until(() => MessMsgLogic.NotReadMsgAlist.Count == 0);
		Host.Frames(1);
		Assert.False(Boot.Shown("mapWorldManage/LblBj"));
		Host.Press("UIMessage/Camera/Anchor/ButtonX_PVPMsg");
		Assert.False(Boot.Shown("UIMessage/Camera"));

		Relogin(account);   // read on the server: nothing unread comes back
		Assert.Equal(2, PVPMsgManager.PVPMsgr.Count);
		Assert.Empty(MessMsgLogic.NotReadMsgAlist);
	}
}
