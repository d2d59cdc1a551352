using System;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class FightTests
{
	readonly ITestOutputHelper o;
	public FightTests(ITestOutputHelper o) { this.o = o; }

	void Fight1(string map, int type)
	{
		GameData.mapLevel = map;
		Fight._fightType = type;
		MapMsgLogic.Get().sendStartBattleMsg();
		Boot.Until(() => GameManager.GetUI() == UiType.Fight);
		Fight f = GameManager.m_Fight;
		o.WriteLine(map + "/" + type + " result " + Fight._resultFight + " states " + f.al_state.Count + " L " + f.showLHp.text + " R " + f.showRHp.text + " " + f.Name_R.text + " skip " + f.BtnSkip.GetComponent<UIButton>().isEnabled);
		int n = Engine.FrameCount;
		Boot.Until(() => f.m_UIEnd_w.active || f.m_UIEnd_l.active, 3000);
		o.WriteLine("frames " + (Engine.FrameCount - n) + " L " + f.showLHp.text + " R " + f.showRHp.text + " bout " + f.boutNumber.text + " gold " + f.mLWinGoldNum.text + " exp " + f.mLWinScoreNum.text + " regold " + f.m_UILabelReGold.text + " skip " + f.BtnSkip.GetComponent<UIButton>().isEnabled + " progress " + MapWorldManage.sceneProgress);
	}

	[Fact]
	public void Explore()
	{
		Boot.ToWorldMap();
		o.WriteLine("teamCountL " + GameData.teamCountL + " hero " + HeroTeam.Get().RoleTeam[0]?.Get_string_Name() + " progress " + MapWorldManage.sceneProgress + " money " + Bag.GetBagInstance().Get_int_Money());
		Fight1("101001", 3);
		Host.Press("ButtonOk");
		Host.Frames(10);
		o.WriteLine("ui " + GameManager.GetUI() + " money " + Bag.GetBagInstance().Get_int_Money() + " hp " + HeroTeam.Get().RoleTeam[0].Get_int_Hp());
		Fight1("101001", 1);
		Host.Press("ButtonOk");
		Host.Frames(10);
		Fight1("101002", 3);
		Host.Press("m_BtnReChallenge");
		Host.Frames(5);
		Boot.Until(() => GameManager.m_Fight.m_UIEnd_w.active || GameManager.m_Fight.m_UIEnd_l.active, 3000);
		Fight f = GameManager.m_Fight;
		o.WriteLine("after refight L " + f.showLHp.text + " R " + f.showRHp.text + " regold " + f.m_UILabelReGold.text + " diamonds " + Bag.GetBagInstance().Get_int_Diamond());
		Host.Press("ButtonBackWorld");
		Host.Frames(5);
		o.WriteLine("ui " + GameManager.GetUI() + " fighting " + GameManager.isFighting);
	}
}
