// The host's part for notices, mail, the marquee, settings and the small screens: the objects their scenes hold.
using UnityEngine;

public static partial class Host
{
	// Main: the notice rows, the mail grid, their close buttons, the settings buttons, the back key, the debug log.
	static void MessagesMain()
	{
		Obj("UISystemMessage/Camera/Anchor/MessageSys_Panel/Message0").GetComponent<BoxCollider>();
		Add<ActorUIButton>("UISystemMessage/Camera/Anchor/ButtonX_OLMsg");
		Obj("UIMessage/Camera/Anchor/Message_Panel/Grid").GetComponent<UIGrid>();
		Add<ActorUIButton>("UIMessage/Camera/Anchor/ButtonX_PVPMsg");
		foreach (string b in new[] { "SettingBound", "SettingInfo", "ButtonSettingX" })
			Add<SettingButton>("UI Setting/Camera/Anchor/Panel/" + b);
		Add<CloseUI>("UI Setting/Camera/Anchor/Panel/CloseUI");
		Add<ButtonCloseUI>("UI Setting/Camera/Anchor/Panel/ButtonCloseUI");
		Add<KeyControllerForAndroid>("GameManager");
		Add<Log>("Log");
	}

	// WorldMap: the notice and mail buttons, the slide-out menus, a switch, a locked feature, the marquee.
	static void MessagesWorldMap()
	{
		const string panel = "UI Root (2D)WorldMap/Camra/AnchorTopLeft/Panel/", menu = "UI Root (2D)WorldMap/Camra/AnchorBottomLeft/MenuSetting";
		Add<BtnOpenOffLineMessage>(panel + "BtnOpenOffLineMessage");
		Add<BtnOpenPVPMessage>(panel + "BtnOpenPVPMessage");
		Add<BtnSwitch>(panel + "BtnSwitch");
		Add<MenuSetting>(menu);
		Add<MenuSettingL2>(menu + "/_Target/MenuSettingL2");
		Add<BtnShowLockingNotice>("UI Root (2D)WorldMap/Camra/AnchorBottomRight/BtnShowLockingNotice");
		ScrollingMessage s = Add<ScrollingMessage>("UI Root (2D)WorldMap/Camra/AnchorTop/ScrollingMessage");
		s.start.position = new Vector3(0.5f, 0, 0);
		s.end.position = new Vector3(-0.5f, 0, 0);
	}
}
