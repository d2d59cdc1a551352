/*
 * Drives the running game through Host and Boot, starting from the login screen or the world map,
 * and checks what each screen then shows. The screens covered are notices, arena letters and their
 * unread badge, the marquee queue, binding and renaming in settings, sliding menus, music, tip
 * buttons, the back key and Game Center sign-in. Most tests get an account name from
 * Boot.ToWorldMap, and Relogin logs that account in again to bring back what the server kept for
 * it. Text and Tip read labels by object path, so every assertion depends on the exact scene
 * hierarchy.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Notices, mail, the marquee, settings and the small screens, from the program's start.
public class MessagesTests
{
	/// <summary>
	/// Returns an empty string instead of throwing when no object matches the path, so polling
	/// checks can run before a screen exists.
	/// </summary>
	static string Text(string path) { GameObject g = Host.Lookup(path); return g == null ? "" : g.GetComponent<UILabel>().text; }

	[Fact]
	public void NoticesOpenAfterEnteringAndReopen()
	{
		// The role name is read before Relogin, because the notice greets the role by this name.
		string account = Boot.ToWorldMap();
		string role = HeroTeam.Get().TeamName;
		Relogin(account);
		Assert.True(Boot.Shown("UISystemMessage/Camera"));
		Assert.Equal(UiType.SystemMessage, GameManager.GetUI());
		Assert.Equal("Notice", Text("MessageSys_Panel/Message0/Title"));
		Assert.Equal("\nWelcome, " + role + ".\n", Text("MessageSys_Panel/Message0/Content"));
		Host.Press("UISystemMessage/Camera/Anchor/ButtonX_OLMsg");
		Assert.False(Boot.Shown("UISystemMessage/Camera"));
		Boot.CloseAll();
		// Reopening from the map button shows the same notice again, but this time closing it
		// leaves no screen open.
		Host.Click("BtnOpenOffLineMessage");
		Assert.True(Boot.Shown("MessageSys_Panel/Message0"));
		Assert.Equal(UiType.SystemMessage, GameManager.GetUI());
		Host.Press("UISystemMessage/Camera/Anchor/ButtonX_OLMsg");
		Assert.False(Boot.Shown("UISystemMessage/Camera"));
		Assert.Equal(UiType.None, GameManager.GetUI());   // the day's gift was taken on the first visit
	}

	// Logs the account in again from the world map, as LoginTests does; the game sends what waited (107).
	internal static void Relogin(string account)
	{
		// Leaves the world map for the login screen, then types the password that the settings
		// test also accepts for these accounts.
		Boot.AtLogin();
		Host.Type("UI LOGIN/Camera/AnchorCenter/Panel/InputID/Label", account);
		Host.Type("UI LOGIN/Camera/AnchorCenter/Panel/InputPassWord/Label", "secret1");
		Host.Press("UI LOGIN/Camera/AnchorCenter/Panel/ButtonLogin");
		Boot.Until(() => Boot.Shown("SelectSever/Camera"));
		Host.Press("Item0");
		// Waits for both the state and worldManage because they are separate conditions; the five
		// frames let waiting screens open before callers assert.
		Boot.Until(() => GameManager.GetState() == state.WorldMap && GameManager.worldManage != null);
		Host.Frames(5);
	}

	[Fact]
	public void ArenaLettersCountOnTheBadgeAndReadInTheLog()
	{
		string account = Boot.ToWorldMap();
		// OpenArena returns this account's ladder rank; the second account then lands at rank + 1.
		int rank = ArenaTests.OpenArena();
		Boot.ToWorldMap();   // another player joins the ladder under the first and beats him
		string rival = HeroTeam.Get().TeamName;
		Assert.Equal(rank + 1, ArenaTests.OpenArena());
		// A challenge may be lost, so it is tried twice; the || stops after the first win.
		Assert.True(ArenaTests.Challenge(rank + 1) || ArenaTests.Challenge(rank + 1));
		Boot.CloseAll();   // the win counts toward the battle reward
		Host.Click("ButtonWorld Activity");
		Boot.Until(() => Boot.Shown("UIActivities/Camera/Anchor/Panel/List/102004"));
		Host.Press("UIActivities/Camera/Anchor/Panel/List/102004");
		// Waits until the battle-reward entry reads one of three wins, with the colour marks the
		// label uses.
		Boot.Until(() => Text("UIActivities/Camera/Anchor/Panel/Content/102004/Label13") == StaticTableData.GetTips(207004) + "[FFFFFF]1[-]/[FFFFFF]3[-]");

		Relogin(account);
		Boot.CloseAll();
		// The first account finds two letters waiting, the defeat and the rank change, so the
		// badge reads 2.
		Assert.Equal(2, PVPMsgManager.PVPMsgr.Count);
		Assert.Equal("2", Text("mapWorldManage/LblCount"));
		Assert.True(Boot.Shown("mapWorldManage/LblBj"));
		Host.Click("BtnOpenPVPMessage");
		Assert.True(Boot.Shown("UIMessage/Camera"));
		Assert.Equal("[fd9a00]" + rival + "[-] beat you in the arena.", Text("Message_Panel/Grid/PVPMsg0/Log"));
		Assert.Equal("[fd9a00]" + rival + "[-] is now rank " + rank, Text("Message_Panel/Grid/PVPMsg1/Log"));
		// The badge hides only after the unread list empties and one more frame has passed.
		Boot.Until(() => MessMsgLogic.NotReadMsgAlist.Count == 0);
		Host.Frames(1);
		Assert.False(Boot.Shown("mapWorldManage/LblBj"));
		Host.Press("UIMessage/Camera/Anchor/ButtonX_PVPMsg");
		Assert.False(Boot.Shown("UIMessage/Camera"));

		Relogin(account);   // read on the server: nothing unread comes back
		Assert.Equal(2, PVPMsgManager.PVPMsgr.Count);
		Assert.Empty(MessMsgLogic.NotReadMsgAlist);
		Boot.CloseAll();
	}

	// Whether the marquee shows the line or holds it in its queue.
	internal static bool Marquee(string line)
	{
		// Checks both the scrolling label and the queued entries, since a line may still wait
		// behind another; Cast is needed because the queue is not generic.
		return Text("ScrollingMessage/label") == line || ScrollingMessage.messageList.Cast<MessMsg>().Any(m => m.content == line);
	}

	[Fact]
	public void MarqueeTellsOfAHireAndAPrayerLowestTypeFirst()
	{
		Boot.ToWorldMap();
		string me = "[fd9a00]" + HeroTeam.Get().TeamName + "[-]";
		// HireOne returns a role key, and that role's Name, wrapped in the marquee's colour marks,
		// completes the expected hire line.
		string hired = me + " hired [fd9a00]" + StaticTableData.Get_RoleData_ForKey(ArenaTests.HireOne()).Get_StrValue_ForKey("Name") + "[-]!";
		const string pray = "UIActivities/Camera/Anchor/Panel/Content/101003/Button";
		Host.Click("ButtonWorld Activity");
		Boot.Until(() => Boot.Shown("UIActivities/Camera/Anchor/Panel/List/101003"));
		Host.Press("UIActivities/Camera/Anchor/Panel/List/101003");
		// Presses only once the button is enabled and no waiting overlay is up.
		Boot.Until(() => Boot.Shown(pray) && Host.Lookup(pray).GetComponent<UIButton>().isEnabled && !Waitting.isWaitting());
		Host.Press(pray);
		// The learned line names whatever the reward panel shows, so the expected text is read
		// from that panel.
		Boot.Until(() => Marquee(hired) && Marquee(me + " learned [fd9a00]" + Text("UIActivities/Camera/Anchor/RewardPanel/imgInfo0/name") + "[-]!"));
		// The queue must keep types in rising order: 1, 2 passes and 2, 1 fails, since only a
		// sorted array equals its ordered copy.
		int[] types = ScrollingMessage.messageList.Cast<MessMsg>().Select(m => m.type).ToArray();
		Assert.Equal(types.OrderBy(t => t), types);
	}

	static string Tip() { return Text("UI Tip/Camera/Anchor/Panel/Tip"); }

	[Fact]
	public void SettingsBindTheAccountAndRenameTheRole()
	{
		string account = Boot.ToWorldMap();
		Host.Click("ButtonWorld Setting");
		Assert.Equal(UiType.Setting, GameManager.GetUI());
		Assert.True(Boot.Shown("UI Setting/Camera"));

		const string bound = "UI BOUND/Camera/Anchor/Panel/";
		Host.Press("SettingBound");
		Assert.True(Boot.Shown("UI BOUND/Camera"));
		// A wrong password brings one tip and the right one another; each text comes from the tips
		// table through a GameTipsData value.
		Host.Type(bound + "InputID/Label", account);
		Host.Type(bound + "InputPassWord/Label", "secret9");
		Host.Type(bound + "InputMail/Label", "me@mail.com");
		Host.Type(bound + "InputPhone/Label", "13800138000");
		Host.Press(bound + "ButtonResureChange");
		// Until is needed because the tip opens only after the server answers.
		Boot.Until(() => TipsManager.isOpenTip());
		Assert.Equal(StaticTableData.GetTips((int)GameTipsData.BNE), Tip());
		Host.Click("TButtonEnsure");
		Host.Type(bound + "InputPassWord/Label", "secret1");
		Host.Press(bound + "ButtonResureChange");
		Boot.Until(() => TipsManager.isOpenTip());
		Assert.Equal(StaticTableData.GetTips((int)GameTipsData.BAO), Tip());
		Host.Click("TButtonEnsure");
		Host.Press(bound + "ButtonCancelChange");
		Assert.False(Boot.Shown("UI BOUND/Camera"));

		const string rename = "UI Rename/Camera/Anchor/Panel/";
		Host.Press("SettingInfo");
		Assert.True(Boot.Shown("UI Rename/Camera"));
		Host.Press(rename + "ButtoncReName");
		// Pressing rename before a name is rolled opens a tip at once, without waiting on the
		// server.
		Assert.True(TipsManager.isOpenTip());
		Assert.Equal(StaticTableData.GetTips(102047), Tip());
		Host.Click("TButtonCancel");
		Host.Press(rename + "ButtonDiceName");
		// The dice button fills the name field; the rolled name must then show on the first hero
		// and on the map label.
		Boot.Until(() => Text(rename + "InputID/Label") != "");
		string name = Text(rename + "InputID/Label");
		Host.Press(rename + "ButtoncReName");
		Boot.Until(() => !Boot.Shown("UI Rename/Camera"));
		Assert.Equal(name, HeroTeam.Get().RoleTeam[0].Get_string_Name());
		Assert.Equal(name, Text("mapWorldManage/playerName"));

		Host.Press("ButtonSettingX");
		Assert.False(Boot.Shown("UI Setting/Camera"));
		Assert.Equal(UiType.None, GameManager.GetUI());
	}

	[Fact]
	public void MenusSlideOutAndTheGenericButtonsAct()
	{
		Boot.ToWorldMap();
		Transform menu = Host.Lookup("MenuSetting/_Target").transform, menu2 = Host.Lookup("MenuSettingL2/_Target").transform;
		// A menu rests at x -45 and slides to 50 within two frames; the second menu stays out when
		// the first closes, so each menu moves on its own.
		Assert.Equal(-45f, menu.localPosition.x);
		Host.Press("MenuSetting");
		Host.Frames(2);
		Assert.Equal(50f, menu.localPosition.x);
		Host.Press("MenuSettingL2");
		Host.Frames(2);
		Assert.Equal(50f, menu2.localPosition.x);
		Host.Press("MenuSetting");
		Host.Frames(2);
		Assert.Equal(-45f, menu.localPosition.x);
		Assert.Equal(50f, menu2.localPosition.x);

		GameObject target = Host.Lookup("BtnSwitch/mObjTargetU3D");
		Host.Press("BtnSwitch");
		// Each press of BtnSwitch flips its target's active flag.
		Assert.False(target.active);
		Host.Press("BtnSwitch");
		Assert.True(target.active);

		Host.Click("ButtonWorld Setting");
		// This notice has only the middle button.
		Host.Click("BtnShowLockingNotice");
		Assert.Equal(StaticTableData.GetTips("101053"), Tip());
		Assert.True(Boot.Shown("TButtonMidEnsure"));
		Assert.False(Boot.Shown("TButtonEnsure"));
		Host.Click("UI Setting/Camera/Anchor/Panel/CloseUI");   // not under an open tip
		Assert.Equal(UiType.Setting, GameManager.GetUI());
		Host.Click("TButtonMidEnsure");
		Assert.False(Boot.Shown("UI Tip/Camera"));
		Host.Click("UI Setting/Camera/Anchor/Panel/CloseUI");
		Assert.Equal(UiType.None, GameManager.GetUI());
		Host.Click("ButtonWorld Setting");
		// The other close button also returns the UI type to None.
		Host.Press("UI Setting/Camera/Anchor/Panel/ButtonCloseUI");
		Assert.False(Boot.Shown("UI Setting/Camera"));
		Assert.Equal(UiType.None, GameManager.GetUI());

		const string role = "UI ROLE INFO/Camera/Anchor/";
		Host.Press("ButtonWorld PlayerEquip");
		Host.Press(role + "Panel/BackGround/btnTitleList/Image Button_Item");
		Host.Press(role + "ItemPanel/BtnPanel/BtnCardSellEquip");   // selling: the quality boxes start unticked
		// mStar keeps one flag per quality, five in all; Checkbox3 sets and clears index 2.
		Assert.Equal(new int[5], CheckBoxMessage.mStar);
		Host.Press(role + "SiftPanel/Checkbox3");
		Assert.Equal(new[] { 0, 0, 1, 0, 0 }, CheckBoxMessage.mStar);
		Host.Press(role + "SiftPanel/Checkbox3");
		Assert.Equal(new int[5], CheckBoxMessage.mStar);
	}

	[Fact]
	public void MusicFollowsTheStateAndSoundsPlay()
	{
		Boot.ToWorldMap();
		// The audio field is the looping music source, and mSoundSources holds the sources for
		// short sounds.
		Audio audio = Host.Has<Audio>(Host.Lookup("Audio"));
		AudioSource music = audio.audio;
		Assert.Equal("BG_World", music.clip.name);
		Assert.True(music.isPlaying && music.loop);
		Host.Press("MapBig/Monster01");
		Host.Press("btnChoose1");
		Boot.Until(() => GameManager.GetState() == state.AdventureMap && !GameManager.IsLoading);
		Assert.Equal("level", music.clip.name);
		Assert.True(music.isPlaying);
		Host.Press("BtnRollDice");
		// The dice sound is found by clip name on any playing sound source.
		Boot.Until(() => System.Array.Exists(audio.mSoundSources, s => s.isPlaying && s.clip.name == "dice"));
		Host.Press("BtnBackToWorld");
		Boot.Until(() => GameManager.GetState() == state.WorldMap && !GameManager.IsLoading);
		Assert.Equal("BG_World", music.clip.name);
		Boot.AtLogin();
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void TipsRunTheirEnsureAndCancelButtons()
	{
		Boot.AtLogin();
		// said records each callback as it runs, so the final string shows which buttons acted and
		// in what order.
		string said = "";
		TipsManager.openTip("Leave?", "Exit", () => said += "ensure", () => said += "cancel");
		Assert.Equal("Leave?", Tip());
		Assert.Equal("Exit", Text("UI Tip/Camera/Anchor/Panel/Title"));
		Assert.True(Boot.Shown("TButtonEnsure") && Boot.Shown("TButtonCancel") && !Boot.Shown("TButtonMidEnsure"));
		Host.Click("TButtonCancel");
		Assert.Equal("cancel", said);
		Assert.False(TipsManager.isOpenTip());
		Assert.False(Boot.Shown("UI Tip/Camera"));
		TipsManager.openTip("Leave?", "Exit", () => said += "ensure", () => said += "cancel");
		Host.Click("TButtonEnsure");
		// After both taps said reads cancelensure, so each button ran its own callback exactly
		// once.
		Assert.Equal("cancelensure", said);
		// A null title leaves the title label empty.
		TipsManager.openMidTip("Saved.", null, () => said += " mid");
		Assert.Equal("", Text("UI Tip/Camera/Anchor/Panel/Title"));
		Assert.True(Boot.Shown("TButtonMidEnsure") && !Boot.Shown("TButtonEnsure") && !Boot.Shown("TButtonCancel"));
		Host.Click("TButtonMidEnsure");
		Assert.Equal("cancelensure mid", said);
		// A tip given only text still closes on ensure.
		TipsManager.openTip("Only text.");
		Host.Click("TButtonEnsure");
		Assert.False(TipsManager.isOpenTip());
	}

	[Fact]
	public void BackKeyOnAndroidAsksThenQuits()
	{
		Boot.AtLogin();
		Host.Run("key Escape");
		Assert.False(TipsManager.isOpenTip());   // not on this platform
		try
		{
			Host.Android();   // as the start option --android
			Host.Run("key Escape");
			Assert.Equal(StaticTableData.GetTips(121042), Tip());
			Host.Click("TButtonCancel");
			Assert.False(Engine.QuitRequested);
			Host.Run("key Escape");
			Host.Click("TButtonEnsure");
			Assert.True(Engine.QuitRequested);
		}
		finally
		{
			// Engine state outlives the test, so the platform and quit flag are restored even when
			// an assertion fails.
			Engine.Platform = RuntimePlatform.WindowsPlayer;
			Engine.QuitRequested = false;
		}
	}

	[Fact]
	public void GameCenterSignedInLogsIn()
	{
		Boot.ToWorldMap();
		Assert.False(DataManager.Get().IsMeAuth());   // no one signed in: the login screen waits for the player
		Host.SignIn("gcplayer1");   // as the start option --gamecenter gcplayer1
		try
		{
			// Exiting with a player signed in skips typing: the account and the temporary password
			// both take the player's id.
			Host.Click("ButtonWorld Exit");
			Boot.Until(() => Boot.Shown("SelectSever/Camera"));
			Assert.True(DataManager.Get().IsMeAuth());
			Assert.Equal("gcplayer1", DataManager.Get().GetUserInfo().m_strAccount);
			Assert.Equal("gcplayer1", DataManager.Get().m_tempInfo.m_strPassword);
			Host.Press("Item0");
			Boot.Until(() => Boot.Shown("SelectActor/Camera"));   // a new account: make its role
		}
		finally
		{
			// Clears the sign-in whatever happens above, so later tests find no player signed in.
			Host.SignIn(null);
		}
		Host.Press("SelectActor/Camera/Anchor/Panel/AButtonBack");
		Boot.Until(() => Boot.Shown("UI LOGIN/Camera"));
	}

	[Fact]
	public void CaptionsOfTheScreensComeFromTheTipsTable()
	{
		Boot.AtLogin();
		// Checked right at login, before any of these screens is opened.
		Assert.Equal(StaticTableData.GetTips(102063), Text("UI Rename/Camera/Anchor/Panel/LabelcTile"));
		Assert.Equal(StaticTableData.GetTips(102001), Text("UI BOUND/Camera/Anchor/Panel/LabelID"));
		Assert.Equal(StaticTableData.GetTips(111014), Text("TaskFinishPanel/TaskFinishBK/LTaskFinishWord"));   // the last MainTipsShow fills
		Assert.Equal(StaticTableData.GetTips(121011), Text("RecomLoginSever/Item0/Label_1"));   // the last LoginTipsShow fills
	}

	[Fact]
	public void NoticesAreCutIntoRowsAndAngleBracketsBecomeColourMarks()
	{
		Boot.ToWorldMap();
		// Each N becomes 1 or 2, giving two notices with different chat_id and title.
		string notice = "{\"chat_id\":N,\"gid\":0,\"type\":1,\"name\":\"<ff0000>Event N\",\"content\":\"Gold <b>x2<->\",\"date\":\"2026-12-24\",\"duration\":0,\"time\":1,\"count\":1}";
		// Feeds the reply directly to the handler for message 23, with a count of 2 and both
		// notices in data.
		MyNetMsg.Get().GetMsgByID("23").Execute("{\"_msg_id\":23,\"code\":0,\"count\":2,\"data\":[" + notice.Replace("N", "1") + "," + notice.Replace("N", "2") + "]}");
		Boot.Until(() => GameManager.worldManage != null && !GameManager.IsLoading && Boot.Shown("MessageSys_Panel/Message1"));
		Assert.Equal("[ff0000]Event 1", Text("MessageSys_Panel/Message0/Title"));
		Assert.Equal("[ff0000]Event 2", Text("MessageSys_Panel/Message1/Title"));
		// Angle-bracket tags become square colour marks: <b> becomes [b] and <-> becomes [-].
		Assert.Equal("\nGold [b]x2[-]\n", Text("MessageSys_Panel/Message1/Content"));
		// The second row has the lower y, so the rows stack downward.
		Assert.True(Host.Lookup("MessageSys_Panel/Message1").transform.localPosition.y < Host.Lookup("MessageSys_Panel/Message0").transform.localPosition.y);
	}
}
