// The host's part for the hero screens: the scripts the role screen and the totem wall hold in Main, the compose
// button on the world map, and a swipe over a panel as a finger makes it.
using UnityEngine;

public static partial class Host
{
	const string RoleAnchor = "UI ROLE INFO/Camera/Anchor/", TotemAnchor = "UI CardPlant/Camera/Anchor/";

	// Main: the bag's three pages (items, skills, equipment) with the backs a swipe turns them by, the equipment
	// list's row, the equipment and skill tips' closes, the totem wall with its close, three draws and success effect,
	// the role screen's pop-up panels and the draw's success hidden until shown, and the pop-up's root scale (NGUI's
	// UIRoot).
	static void RolesMain()
	{
		string[] clips = { "PanelClipItem", "PanelClipSkill", "PanelClipEquip" };
		for (int i = 0; i < clips.Length; i++)
		{
			Add<PageContents>(RoleAnchor + "ItemPanel/" + clips[i]).mType = i;
			Add<ActorUIButton>(RoleAnchor + "ItemPanel/" + clips[i] + "/back");
		}
		Add<Equip_Mono>(RoleAnchor + "EListPanel/PanelClip/Equip");
		foreach (string tip in new[] { "ETipPanel", "ETipSuitPanel", "STipPanel" })
			Add<CloseContent>(RoleAnchor + tip + "/BtnClose").pPanel = Obj(RoleAnchor + tip);
		Add<TotemUIManager>("UI CardPlant");
		Add<CloseUI>(TotemAnchor + "Panel/BtnClose");
		Add<TotemEffectController>(TotemAnchor + "gongfang_tx").target = Obj(TotemAnchor + "SuccessFinish");
		for (int i = 1; i <= 3; i++)
			Add<ETotem_btn>(TotemAnchor + "Panel/ETotem_btn" + i).Index = i;
		foreach (string panel in new[] { "EListPanel", "ETipPanel", "GrabPanel", "SkillComposePanel", "SListPanel", "STipPanel", "StrengPanel",
			"SUpdatePanel", "ItemPanel", "PropTipPanel", "EngageListPanel", "EngagePanel", "SiftPanel", "RewardPanel", "ETipSuitPanel", "TransferExpPanel" })
			Active(RoleAnchor + panel, false);
		Active(TotemAnchor + "gongfang_tx", false);
		Active(TotemAnchor + "SuccessFinish", false);
		if (Has<GEquipDraw>(Obj("UI PopUp")) == null) Add<GEquipDraw>("UI PopUp");
		Obj("UI PopUp").transform.localScale = Vector3.one * (2f / Screen.height);
	}

	// WorldMap: the skill compose building's button.
	static void RolesWorldMap()
	{
		Add<BtnOpenComposing>("mapWorldManage/Buttons/BtnOpenComposing");
	}

	// A swipe: the finger goes down on the object (OnPress true) for a frame, moves dx pixels and lifts (OnPress false).
	public static void Swipe(string path, float dx)
	{
		GameObject g = Target(path);
		if (g == null) return;
		Engine.MousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		Engine.MouseDown = true;
		g.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		Frames(1);
		Engine.MousePosition += new Vector3(dx, 0, 0);
		Engine.MouseDown = false;
		g.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		Frames(1);
	}
}
