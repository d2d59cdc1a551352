/*
 * Drives the login screens through Host's presses and typing, on top of the single program that
 * Boot starts once per run. Most tests reach the login screen with Boot.AtLogin, or first create a
 * role with Boot.ToWorldMap and then log out. They check the screens' answers against entries of
 * the tip table by id, and check what is kept afterwards: the account fields and PlayerPrefs. The
 * game's state is shared across the run, so a test that changes the network address sets it up
 * again before it ends. The last test runs the example as a separate process, feeding it commands
 * on standard input and checking its output.
 */
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

// The start, account, login, servers and roles, through the login screens.
public class LoginTests
{
	const string Panel = "UI LOGIN/Camera/AnchorCenter/Panel/";

	/// <summary>
	/// The text of the shared tip panel's label, as shown after a refused action.
	/// </summary>
	static string Tip() { return Host.Lookup("UI Tip/Camera/Anchor/Panel/Tip").GetComponent<UILabel>().text; }

	/// <summary>
	/// Does not wait for an answer: callers either read the tip at once or wait with Boot.Until.
	/// </summary>
	static void LogIn(string account, string password)
	{
		Host.Type(Panel + "InputID/Label", account);
		Host.Type(Panel + "InputPassWord/Label", password);
		Host.Press(Panel + "ButtonLogin");
	}

	[Fact]
	public void StartLoadsTablesMainAndTheLoginScreen()
	{
		Boot.AtLogin();
		Assert.NotNull(StaticTableData.Dict_Role);
		Assert.Equal("127.0.0.1", StaticTableData.Get_Config_ForKey("ServerAddress").Get_StrValue_ForKey("Value"));
		Assert.True(Boot.Shown("UI LOGIN/Camera"));
		Assert.False(Boot.Shown("SelectSever/Camera"));
	}

	[Fact]
	public void RegisterLogsInAndListsTheServers()
	{
		Boot.AtLogin();
		Host.Press(Panel + "ButtonReg");
		Host.Type("UI REG/Camera/Anchor/Panel/InputID/Label", "newcomer1");
		Host.Type("UI REG/Camera/Anchor/Panel/InputPassWord/Label", "secret1");
		// A confirmation that differs from the password ("secret2" against "secret1") makes the
		// register screen refuse with tip 102019; the same fields are then corrected and sent
		// again.
		Host.Type("UI REG/Camera/Anchor/Panel/InputPassWordSubmit/Label", "secret2");
		Host.Press("UI REG/Camera/Anchor/Panel/ButtonRegLogin");
		Assert.Equal(StaticTableData.GetTips("102019"), Tip());
		Host.Type("UI REG/Camera/Anchor/Panel/InputPassWordSubmit/Label", "secret1");
		Host.Press("UI REG/Camera/Anchor/Panel/ButtonRegLogin");
		Boot.Until(() => Boot.Shown("SelectSever/Camera"));
		Assert.Equal(StaticTableData.GetTips("102022"), Host.Lookup("Item0/Label_0").GetComponent<UILabel>().text);
		Host.Press("SelectSever/Camera/Anchor/Panel/SButtonBack");
		Boot.Until(() => Boot.Shown("UI LOGIN/Camera"));
	}

	[Fact]
	public void LoginChecksTheAccountThenReachesTheServerList()
	{
		// A registered account (password "secret1"), left again for the login screen, so that
		// logging in with it can succeed while "abc" is refused with 102014.
		string account = Boot.ToWorldMap();
		Boot.AtLogin();
		LogIn("abc", "secret1");
		Assert.Equal(StaticTableData.GetTips("102014"), Tip());
		LogIn(account, "secret1");
		Boot.Until(() => Boot.Shown("SelectSever/Camera"));
		Assert.Equal(account, PlayerPrefs.GetString("user"));
		// The account name is stored in PlayerPrefs, but the password is not.
		Assert.False(PlayerPrefs.HasKey("passWord"));
		Host.Press("Item0");
		Boot.Until(() => GameManager.GetState() == state.WorldMap && GameManager.worldManage != null);
	}

	[Fact]
	public void LoginToAServerNameThatDoesNotResolveSaysSo()
	{
		Boot.AtLogin();
		// A name under the reserved .invalid domain never resolves, so the login fails before any
		// connection is made.
		MyGameNet.Get().Init("gameserver.invalid", Boot.Server.Port);
		LogIn("player01", "secret1");
		Assert.Equal(StaticTableData.GetTips("102015"), Tip());
		// The waiting indicator must not stay up after the failure.
		Assert.False(Waitting.isWaitting());
		Boot.CloseAll();
		// The network logic is set up again after the tip is closed, so the address set above does
		// not carry over to later tests.
		MyNetLogic.Get().init();
	}

	[Fact]
	public void QuickLoginUsesTheDeviceAsAccount()
	{
		Boot.AtLogin();
		Host.Press(Panel + "ButtonQuick");
		Boot.Until(() => Boot.Shown("SelectSever/Camera"));
		Assert.Equal(SystemInfo.deviceUniqueIdentifier, DataManager.Get().m_tempInfo.m_strAccount);
		Host.Press("SelectSever/Camera/Anchor/Panel/SButtonBack");
		Boot.Until(() => Boot.Shown("UI LOGIN/Camera"));
	}

	[Fact]
	public void NewRoleEntersTheWorldMapWithItsNotice()
	{
		Boot.ToWorldMap();
		Assert.Equal(HeroTeam.Get().TeamName, Host.Lookup("mapWorldManage/playerName").GetComponent<UILabel>().text);
		Assert.Contains("Welcome", Host.Lookup("MessageSys_Panel/Message0/Content").GetComponent<UILabel>().text);
	}

	[Fact]
	public void ChangedPasswordLogsIn()
	{
		string account = Boot.ToWorldMap();
		Boot.AtLogin();
		Host.Press(Panel + "ButtonChangePassWord");
		string change = "UI CHANGE PASS/Camera/Anchor/Panel/";
		Host.Type(change + "InputID/Label", account);
		Host.Type(change + "InputOldPassWord/Label", "secret1");
		Host.Type(change + "InputNewPassWord/Label", "secret9");
		Host.Type(change + "InputConPassWord/Label", "secret9");
		Host.Press(change + "ButtonResureChange");
		Boot.Until(() => Tip() == StaticTableData.GetTips("102041"));
		Host.Press("UI Tip/Camera/Anchor/Panel/TButtonMidEnsure");
		// The change-password screen may or may not still be open after the tip closes, so its
		// cancel is pressed only when shown.
		if (Boot.Shown(change + "ButtonCancelChange")) Host.Press(change + "ButtonCancelChange");
		LogIn(account, "secret9");
		Boot.Until(() => Boot.Shown("SelectSever/Camera"));
		Host.Press("SelectSever/Camera/Anchor/Panel/SButtonBack");
		Boot.Until(() => Boot.Shown("UI LOGIN/Camera"));
	}

	[Fact]
	public void UcStartInitialisesTheSdkAndSignsNobodyIn()
	{
		Boot.Start();
		string dir = Path.GetDirectoryName(typeof(Host).Assembly.Location);
		// The example is started with --uc and without its own server; its commands come through
		// standard input.
		var p = Process.Start(new ProcessStartInfo("dotnet", "\"" + Path.Combine(dir, "Example.dll") + "\" --uc --no-server --repo \"" + Boot.Repo() + "\"")
			{ RedirectStandardInput = true, RedirectStandardOutput = true });
		p.StandardInput.WriteLine("press UCSDKLogin");
		p.StandardInput.WriteLine("frames 2");
		// Closing standard input ends the command list, and all output is read before WaitForExit.
		p.StandardInput.Close();
		string output = p.StandardOutput.ReadToEnd();
		p.WaitForExit();
		// The cpId in the log must match the UCCpID config value.
		Assert.Contains("UC SDK: initSDK cpId=" + StaticTableData.Get_Config_ForKey("UCCpID").Get_StrValue_ForKey("Value"), output);
		Assert.Contains("UC SDK: login, no user signed in", output);
	}
}
