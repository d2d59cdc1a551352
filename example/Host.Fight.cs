// The host's part: the fight panel's objects in Main (cards, numbers, skill slots, end screens and their buttons).
using UnityEngine;

public static partial class Host
{
	const string FightCam = "UI Root (2D) Fight/Camera";

	// Everything the fight shows sits under its camera (shown with the panel), the root away from the boards' colliders;
	// the six cards ("Card0".."Card5") stand apart in front of the camera, each in a slot of its own (the fight sets every
	// card's place in its parent) and with a collider for the touch that inspects it.
	static void SceneFight(Fight f)
	{
		Transform root = Obj("UI Root (2D) Fight").transform, cam = Obj(FightCam).transform;
		root.position = new Vector3(0, 1000, 0);
		for (int i = root.childCount - 1; i >= 0; i--) if (root.GetChild(i) != cam) root.GetChild(i).parent = cam;
		for (int i = 0; i < 6; i++)
		{
			Transform slot = Obj(FightCam + "/CardSlot" + i).transform;
			slot.localPosition = new Vector3(9 + 2 * i + (i < 3 ? 0 : 2), 0, 10);
			Place(f.gobj_card_LR[i], PathOf(slot.gameObject) + "/Card" + i);
			f.gobj_card_LR[i].GetComponent<BoxCollider>();
			f.renderer_card_LR[i].transform.parent = f.gobj_card_LR[i].transform;
		}
		foreach (string n in new[] { "show_number_L", "show_number_R", "show_number_sL", "show_number_sR", "show_number_No_L", "show_number_No_R" })
			typeof(Fight).GetField(n).SetValue(f, Add<ShowNumber>(FightCam + "/" + n));
		f.mSkill0L = Add<Skill0>(FightCam + "/Skill0L");
		f.mSkill0R = Add<Skill0>(FightCam + "/Skill0R");
		f.skillName_L = Add<SkillName>(FightCam + "/SkillNameL");
		f.skillName_R = Add<SkillName>(FightCam + "/SkillNameR");
		f.skillName_L.m_Particle = Add<ParticleSystemInterFace>(FightCam + "/SkillNameL/Particle");
		f.skillName_R.m_Particle = Add<ParticleSystemInterFace>(FightCam + "/SkillNameR/Particle");
		string speedUp = FightCam + "/AnchorBottom/PaneSpeedUp", end = FightCam + "/AnchorCenter/PanelEnd/";
		Place(f.BtnSkip, speedUp + "/BtnSkip");
		Add<ButtonFightSkip>(speedUp + "/BtnSkip");
		Add<ButtonFightSpeed>(speedUp + "/BtnSpeed").mFight = f;

		Under(f.m_UILabel, f.m_UILabelName, f.m_UILabelLevel, f.m_UILabel0, f.m_UILabel1, f.m_UILabel2, f.m_UILabel3, f.m_UILabel4,
			f.m_UILabel5, f.m_UILabel6, f.m_UILabel7, f.m_UILabelM0, f.m_UILabelM1, f.m_UILabelM2);
		Place(f.m_UIEnd_w, end + "win");
		Place(f.m_UIEnd_l, end + "lose");
		Under(f.m_UIEnd_w, f.mEndEquip0, f.mEndEquipB0, f.mEndEquip1, f.mEndEquipB1, f.mEndEquip2, f.mEndEquipB2, f.mName1, f.mName2, f.mName3,
			f.mLWinGoldNum, f.mLWinScoreNum);
		Under(f.m_UIEnd_l, f.m_UILabelReGold, f.m_UILabelG, f.m_UILabelG1, f.m_Diamond, f.mLLoseGoldNum, f.mLLoseScoreNum);
		string win = end + "win/1400100080/jiesuanjiemian/Buttons/", lose = end + "lose/1400100079/jiesuanjiemian/Buttons/";
		Place(f.m_BtnReChallenge, lose + "Button0");
		Place(f.m_BtnComposeSkill, lose + "btnComposeSkill");
		Place(f.m_BtnConscribeRole, lose + "btnConscribeRole");
		Place(f.m_BtnStrengthenEquip, lose + "btnStrengthenEquip");
		f.mObjWinRoleInfo = new GameObject[3];
		f.mObjLoseRoleInfo = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			f.mObjWinRoleInfo[i] = f.m_UIEnd_w.transform.Find("ResultRoleInfoWin_" + i).gameObject;
			f.mObjLoseRoleInfo[i] = f.m_UIEnd_l.transform.Find("ResultRoleInfoLose_" + i).gameObject;
		}
		FightButton(f, win + "Button0", FightButtonType.ReSee);
		FightButton(f, win + "Button1", FightButtonType.Ok);
		FightButton(f, lose + "Button0", FightButtonType.ReFight);
		FightButton(f, lose + "Button1", FightButtonType.BackWorld);
		FightButton(f, lose + "btnComposeSkill", FightButtonType.ComposeSkill);
		FightButton(f, lose + "btnConscribeRole", FightButtonType.ConscribeRole);
		FightButton(f, lose + "btnStrengthenEquip", FightButtonType.StrengthenEquip);
		foreach (GameObject g in new[] { f.m_UIEnd_w, f.m_UIEnd_l, f.m_UILabel }) Active(PathOf(g), false);
	}

	static void Under(GameObject parent, params Object[] items)
	{
		foreach (Object o in items) (o as GameObject ?? ((Component)o).gameObject).transform.parent = parent.transform;
	}

	// A placeholder the setup made for an inspector field, moved to the path the code names or captions.
	static void Place(GameObject g, string path)
	{
		int cut = path.LastIndexOf('/');
		g.transform.parent = Obj(path.Substring(0, cut)).transform;
		g.name = path.Substring(cut + 1);
	}

	static void FightButton(Fight f, string path, FightButtonType id)
	{
		ButtonFight b = Add<ButtonFight>(path);
		b.ID = id;
		b.mFight = f;
	}
}
