// The host's part: the arena panel's scripts in Main (its close, tabs, rank list with its first row, shop, a rival's
// team view), the pop-up line (GEquipDraw) and the altar's hero slots.
using UnityEngine;

public static partial class Host
{
	const string ArenaAnchor = "UIArena/Camera/Anchor/";

	static void ArenaMain()
	{
		ArenaManager m = Add<ArenaManager>(ArenaAnchor + "Panel");
		m.ArenaCamera = Obj("UIArena/Camera");
		Add<CloseUI>(ArenaAnchor + "Panel/BtnClose");
		Add<ArenaSwitchFunction>(PathOf(m.objButtonRank)).id = "Rank";
		Add<ArenaSwitchFunction>(PathOf(m.objButtonShop)).id = "Shop";
		Add<ArenaRankManager>(ArenaAnchor + "RankList").GetComponent<UIPanel>();
		Add<ArenaViewEmulantBtn>(ArenaAnchor + "RankList/Team0");
		Add<ArenaChallenge>(ArenaAnchor + "RankList/Team0/BtnChallenge");
		Add<ArenaShopManager>(ArenaAnchor + "ShopPanel/Shop");
		Obj(ArenaAnchor + "ShopPanel/ShopItem");
		Add<ArenaViewEmulant>("UIArena/ViewEmulant");
		Add<GEquipDraw>("UI PopUp");
		for (int i = 0; i < 4; i++)
			Atlas("UI Engage/Camera/Anchor/Panel/Clipped0/UIGrid/HeroItem" + i + "/HeroInfo/ActorSprite");
	}
}
