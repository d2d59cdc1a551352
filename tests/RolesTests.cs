using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Heroes, team, equipment, bag, skills, totems and seats, from the world map through the role screen. A new role
// holds the server's kit: a Mage wearing the Dragon Sword and Helm (two pieces of a set) and an Iron Skin card, a
// Knight and an Archer at level 3, eleven more pieces, three free skill cards, two formulas and items.
public class RolesTests
{
	const string Role = "UI ROLE INFO/Camera/Anchor/", Base = Role + "Panel/RoleManager/BaseShow/";

	static string Text(string path) => Host.Has<UILabel>(Host.Lookup(path)).text;

	static string Tip() => Text("UI Tip/Camera/Anchor/Panel/Tip");

	// A fresh account on the world map, its notice closed, the role screen opened by the map's button.
	static void OpenRoleScreen()
	{
		AppDomain.CurrentDomain.FirstChanceException += (o, e) => { if (!(e.Exception is System.Net.Sockets.SocketException)) Console.WriteLine("trace: " + e.Exception.GetType().Name + ": " + e.Exception.Message + "\n" + new System.Diagnostics.StackTrace(1, true)); };
		Boot.ToWorldMap();
		if (Boot.Shown("UISystemMessage/Camera/Anchor/ButtonX_OLMsg")) Host.Press("UISystemMessage/Camera/Anchor/ButtonX_OLMsg");
		Host.Press("mapWorldManage/Buttons/ButtonWorld PlayerEquip");
		Boot.Until(() => Boot.Shown(Role + "Panel/RoleManager"));
	}

	[Fact]
	public void HeadsShowStatsFromLevelEquipmentSuitAndSkills()
	{
		OpenRoleScreen();
		Host.Press("head1");
		// Mage level 1 (HP 240, Atk 75, Def 20, Speed 55, value 100), Dragon Sword (Atk 40, Speed 5, value 80),
		// Dragon Helm (HP 60, Def 15, value 80), two set pieces: HP +10% of 240; Iron Skin card 200 and genius Fire Ball 400.
		Assert.Equal(new[] { "115", "35", "324", "60", "1", "860", "0", "100" },
			new[] { "Atk/value", "Def/value", "Hp/value", "Speed/value", "Level/value1", "Level/value2", "Exp/value1", "Exp/value2" }
				.Select(p => Text(Base + p)));
		Assert.Equal("Dragon Sword", Text(Role + "Panel/RoleManager/EquipsShow/EquipSlot1/eName"));
		Assert.Equal("Iron Skin", Text(Role + "Panel/RoleManager/SkillsShow/SkillSlot2/sName"));
		Host.Press("head2");
		// Knight level 3: HP 320 + 2 x 32, Atk 60 + 2 x 6, Def 35 + 2 x 3.5, Speed 50 + 2; value 120 + genius 300.
		Assert.Equal(new[] { "72", "42", "384", "52", "3", "420", "50", "300" },
			new[] { "Atk/value", "Def/value", "Hp/value", "Speed/value", "Level/value1", "Level/value2", "Exp/value1", "Exp/value2" }
				.Select(p => Text(Base + p)));
		Assert.Equal(1, ActorUIManager.mCurSelectHead);
	}
}
