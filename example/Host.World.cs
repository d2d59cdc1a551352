// The host's part for the world map's buildings, a map's board of tiles, "Work" (the board's screens) and their panels in Main.
using UnityEngine;
using Object = UnityEngine.Object;

// Plays tk2dButton for the world map's buildings: a click sends its message to the target while the button is enabled.
public class Tk2dClick : MonoBehaviour
{
	/// <summary>
	/// The object that receives the message; Building sets it to the world manager's object.
	/// </summary>
	public GameObject target;
	/// <summary>
	/// Name of the method the click calls on the target; Building passes names such as
	/// "to_MapPlay_101" or "to_Tower1".
	/// </summary>
	public string message;

	/// <summary>
	/// Reaches here from Press or Click through SendMessage. The tk2dButton's enabled flag is read
	/// on every click, so a building that Building switched off forwards nothing until that flag is
	/// turned on.
	/// </summary>
	void OnClick()
	{
		if (GetComponent<tk2dButton>().enabled) target.SendMessage(message);
	}
}

public static partial class Host
{
	// The board: a spine of tiles going north from the origin "1" to the chief boss "13"; beside each spine tile but the
	// chief's a dead-end tile, west and east in turn, named 20..31: a boss (a TileBoss, not the chief) beside the origin,
	// then these events (null: the transport to "3").
	static readonly object[] BoardSides = {
		AdventureEvent.Buff, AdventureEvent.Debuff, AdventureEvent.PowerDown, AdventureEvent.PowerUp, AdventureEvent.Sale,
		AdventureEvent.Treasure, AdventureEvent.Equip, AdventureEvent.Item, AdventureEvent.LoseGold, null, AdventureEvent.Battle };

	/// <summary>
	/// Adds north steps along the first of Adventure.sDirections to east steps along the second.
	/// For example, BoardPos(3, -1) is three steps along the first direction less one along the
	/// second; a negative east means west.
	/// </summary>
	public static Vector3 BoardPos(int north, int east)
	{
		return Adventure.sDirections[0] * north + Adventure.sDirections[1] * east;
	}

	// Main: the map list's buttons, the reward cards' screens, the tower's button, the script's screen.
	static void MainWorld()
	{
		// Has only looks the component up. It finds the ChooseMap that SceneMain added before
		// calling MainWorld; without that earlier Add it would return null and every button's
		// target would be null.
		ChooseMap choose = Has<ChooseMap>(Obj("UI Root (2D) StroyShow"));
		for (int i = 1; i <= 4; i++)
		{
			// For i from 1 to 3 this picks btnChoose1..btnChoose3, and for i = 4 it picks
			// btnClose; each button's ID is the enum value cast from i, so the close button
			// carries 4.
			ButtonMapChoose b = Add<ButtonMapChoose>("UI Root (2D) StroyShow/Camera/Anchor/Panel/StroyShow/btnLevel/" + (i < 4 ? "btnChoose" + i : "btnClose"));
			b.target = choose;
			b.ID = (MapChooseButtonType)i;
		}
		string cards = "/Camera/Anchor/Panel/Card";
		SelectTreasure_Script treasure = Add<SelectTreasure_Script>("UI Root (2D) SelectTreasure/Camera/Anchor/Panel");
		// Each select screen's Enable panel, added in SceneMain, is linked to the script that runs
		// that screen's panel.
		Has<EnableSelectTreasure>(Obj("UI Root (2D) SelectTreasure")).SelectTreasure = treasure;
		SelectDeTreasure demon = Add<SelectDeTreasure>("DemonSelectTreasure/Camera/Anchor/Panel");
		Has<EnabelDeSelectTreasure>(Obj("DemonSelectTreasure"))._sdTresure = demon;
		SelectEquipCard_Script equip = Add<SelectEquipCard_Script>("UI Root (2D) SelectEquipCard/Camera/Anchor/Panel");
		Has<EnableSelectEquip>(Obj("UI Root (2D) SelectEquipCard")).m_SelectEquipCard_Script = equip;
		SelectItem_Script item = Add<SelectItem_Script>("UI Root (2D) SelectItem/Camera/Anchor/Panel");
		Has<EnableSelectItem>(Obj("UI Root (2D) SelectItem")).SelectItem = item;
		// Entries 0..4 of arrays that Add's Fill has already filled are overwritten, so those
		// arrays need at least five slots; Fill makes unset arrays ArrayLength long.
		for (int i = 0; i < 5; i++)
		{
			treasure.TreasureCardScriptS[i] = Add<TreasureCard_Script>("UI Root (2D) SelectTreasure" + cards + i);
			treasure.SelectBtnScript[i] = Card("UI Root (2D) SelectTreasure" + cards + i, i, treasure);
			demon.TreasureCardScriptS[i] = Add<TreasureCard_Script>("DemonSelectTreasure" + cards + i);
			demon.SelectBtnScript[i] = Card("DemonSelectTreasure" + cards + i, i, demon);
			equip.CardItemS[i] = Obj("UI Root (2D) SelectEquipCard" + cards + i);
			Add<Card_Script>("UI Root (2D) SelectEquipCard" + cards + i);
			equip.SelectBtnScript[i] = Card("UI Root (2D) SelectEquipCard" + cards + i, i, equip);
			item.SpriteS[i] = Obj("UI Root (2D) SelectItem" + cards + i + "/Sprite").GetComponent<UISprite>();
			item.SelectBtnScript[i] = Card("UI Root (2D) SelectItem" + cards + i, i, item);
		}
		// The four close buttons get index 0 and no select script.
		foreach (string root in new[] { "UI Root (2D) SelectTreasure", "DemonSelectTreasure", "UI Root (2D) SelectEquipCard", "UI Root (2D) SelectItem" })
			Card(root + "/Camera/Anchor/Panel/closeBtn", 0, null);
		Add<BtnEnter>("UITower/Camera/Anchor/Panel/BtnChallenge");
		Add<CloseUI>("UITower/Camera/Anchor/Panel/BtnClose");
		Add<CloseUI>("UIMessageBox/Camera/Anchor/Panel/LevelUp/BtnOk");
		// UIScript outlives scene loads, like the mainRoots in SceneMain, and its camera starts
		// hidden.
		Object.DontDestroyOnLoad(Obj("UIScript"));
		Active("UIScript/Camera", false);
	}

	/// <summary>
	/// Makes a select button on the object at path that knows its card index and the select script
	/// it reports to.
	/// </summary>
	static SelectCard_btn_Script Card(string path, int index, SelectBace select)
	{
		SelectCard_btn_Script c = Add<SelectCard_btn_Script>(path);
		c.Index = index;
		c.SelectCardScript = select;
		return c;
	}

	// WorldMap: a building for each chapter (locked until the server's progress opens it), the two towers' buttons,
	// and the camera that drags the map.
	static void WorldMapParts(MapWorldManage world)
	{
		// The format "00" gives the names Monster01..Monster12, and 100 + i gives the messages
		// to_MapPlay_101..to_MapPlay_112.
		for (int i = 1; i <= 12; i++)
			Building("Monster" + i.ToString("00"), "to_MapPlay_" + (100 + i), world);
		Building("Tower1", "to_Tower1", world);
		Building("Tower2", "to_Tower2", world);
		Add<BtnOpenTreasure>("UI Root (2D)WorldMap/Camra/AnchorBottomRight/BtnOpenTreasure");
		Add<BtnOpenTrain>("UI Root (2D)WorldMap/Camra/AnchorBottomRight/BtnOpenTrain");
		Obj("MapCamera").GetComponent<Camera>();
		Add<MoveCamera>("MapCamera").m_Mapbig = Obj("MapBig").transform;
	}

	/// <summary>
	/// The name must be a member of the build enum, or Enum.Parse throws. The building starts
	/// locked: its tk2dButton is off, so Tk2dClick forwards nothing and Target reports it as
	/// disabled, and its Sprite child is hidden.
	/// </summary>
	static void Building(string name, string message, MapWorldManage world)
	{
		MapItem m = Add<MapItem>("MapBig/" + name);
		m.m_Build = (build)System.Enum.Parse(typeof(build), name);
		Tk2dClick c = Add<Tk2dClick>("MapBig/" + name);
		c.target = world.gameObject;
		c.message = message;
		m.GetComponent<tk2dButton>().enabled = false;
		Active("MapBig/" + name + "/Sprite", false);
	}

	// A map's scene (named by its six-digit id): the board's tiles, on layer "Tile", named as the steps the server hears.
	static bool SceneBoard(string name)
	{
		// Only names of six characters that parse as an int count as a board. A false return makes
		// LoadScene report that the scene loads empty.
		if (name.Length != 6 || !int.TryParse(name, out _)) return false;
		// The spine runs from tile "1" at north 0 to tile "12" at north 11; the chief's tile "13"
		// follows at north 12.
		for (int a = 0; a <= 11; a++)
			Tile((a + 1).ToString(), a, 0);
		Add<TileOrigin>("1");
		Add<TileBoss>(Tile("13", 12, 0)).mIsChiefU3D = true;
		// Tile "20", the boss beside the origin, sits one step west (east -1).
		Add<TileBoss>(Tile("20", 0, -1));
		// For a from 1 to 11, tile a + 20 sits beside spine row a: east when a is odd, west when
		// it is even, with its kind taken from BoardSides[a - 1]. For example, a = 10 gives tile
		// "30", west at north 10, whose null entry makes it the transport; a = 11 gives "31",
		// east, a Battle.
		for (int a = 1; a <= 11; a++)
		{
			string side = Tile((a + 20).ToString(), a, a % 2 == 1 ? 1 : -1);
			// The leading "/" makes the lookup match only a root object named "3", the same form
			// Tile uses.
			if (BoardSides[a - 1] == null) Add<TileTransport>(side).mTargetU3D = Obj("/3");
			else Add<TileEvent>(side).mTypeU3D = (AdventureEvent)BoardSides[a - 1];
		}
		return true;
	}

	/// <summary>
	/// Puts the root object on the "Tile" layer at its board place and gives it a trigger collider
	/// 20 by 10 by 20. It returns the name, so callers can pass the result straight into Add.
	/// </summary>
	static string Tile(string name, int north, int east)
	{
		GameObject g = Obj("/" + name);
		g.layer = LayerMask.NameToLayer("Tile");
		g.transform.position = BoardPos(north, east);
		BoxCollider c = g.GetComponent<BoxCollider>();
		c.isTrigger = true;
		c.size = new Vector3(20, 10, 20);
		return name;
	}

	// Work: the hero ("Player") with its camera, dice and direction buttons, and the board's screens (its result screen too).
	static void SceneWork()
	{
		// Fill is off here because the fields set below must come first. Fill(adv) further down
		// then gives placeholders only to the fields and array slots still left null.
		Adventure adv = Add<Adventure>("Player", false);
		adv.GetComponent<BoxCollider>().size = new Vector3(2, 2, 2);
		Camera cam = Obj("Player/Main Camera").GetComponent<Camera>();
		// The camera rides 100 units above the player and looks straight down (90 degrees of
		// pitch), showing an orthographic half-height of 40.
		cam.transform.localPosition = new Vector3(0, 100, 0);
		cam.transform.localRotation = Quaternion.Euler(90, 0, 0);
		cam.orthographicSize = 40;
		adv.mCameraU3D = cam;
		adv.mDirectionButtonsU3D = new ChooseDirection[4];
		for (int i = 0; i < 4; i++)
		{
			string dir = "Player/Dir" + i;
			adv.mDirectionButtonsU3D[i] = Add<ChooseDirection>(dir);
			adv.mDirectionButtonsU3D[i].mAdventureU3D = adv;
			Obj(dir).layer = LayerMask.NameToLayer("Button");
			// Each of the four buttons sits 12 units from the player along one of
			// Adventure.sDirections. All four start hidden.
			Obj(dir).transform.localPosition = Adventure.sDirections[i].normalized * 12;
			Obj(dir).GetComponent<BoxCollider>().size = new Vector3(4, 4, 4);
			Active(dir, false);
		}
		adv.mDiceU3D = Add<Dice>("UIDice/Dice");
		string ui = "UIAdventure/Camera/", br = ui + "AnchorBottomRight/", panel = ui + "AnchorBottomLeft/Panel/";
		adv.mCamUIAdventureU3D = Obj("UIAdventure/Camera").GetComponent<UICamera>();
		adv.mCamUIMagicDiceU3D = Obj("UIMagicDice/Camera").GetComponent<UICamera>();
		adv.mCamUIItemU3D = Obj("UIItem/Camera").GetComponent<UICamera>();
		Add<BtnRollDice>(br + "BtnRollDice").mAdventureU3D = adv;
		adv.mBtnDiceU3D = Obj(br + "BtnRollDice").GetComponent<UIButton>();
		UseItem(adv, br + "BtnMagicDice", PropBagIdType.ID_Magic_Dice, "UIMagicDice/Camera");
		UseItem(adv, br + "BtnHealingPotion", PropBagIdType.ID_Healing_Potion, "UIItem/Camera/Anchor/PanelHealingPotion");
		UseItem(adv, br + "BtnAngelBlessing", PropBagIdType.ID_AngelBlessing, "UIItem/Camera/Anchor/PanelAngelBlessing");
		Add<BtnExitAdventure>(ui + "AnchorTopRight/BtnExit");
		Add<BtnBackToWorld>(ui + "AnchorTopRight/BtnBackToWorld");
		Add<Pay>(ui + "AnchorTopRight/Pay");
		adv.mLblLogBoxU3D = Obj(panel + "LogBox/Label").GetComponent<UILabel>();
		// The log box shows at most two lines; BtnScaleLogBox below shares the same label.
		adv.mLblLogBoxU3D.maxLineCount = 2;
		Add<DrgLogBox>(panel + "LogBox").mUIMainLabelU3D = adv.mLblLogBoxU3D;
		BtnScaleLogBox scale = Add<BtnScaleLogBox>(panel + "BtnScale");
		scale.mIntScaleTimeU3D = 3;
		scale.mObjScaleablesU3D = new[] { Obj(panel + "LogBox/Bg") };
		scale.mObjMovablesU3D = new[] { Obj(panel + "BtnScale") };
		scale.mUIMainLabelU3D = adv.mLblLogBoxU3D;
		adv.mLblMessageBoxU3D = Obj(ui + "AnchorCenter/MessageBox/LblMessage").GetComponent<UILabel>();
		adv.mDynamicMessageU3D = Add<DynamicMessage>(ui + "AnchorCenter/DynamicMessage");
		adv.mLblDynamicMessageU3D = adv.mDynamicMessageU3D.GetComponent<UILabel>();
		Active(ui + "AnchorCenter/DynamicMessage", false);
		adv.mObjMatesU3D = new GameObject[3];
		adv.mObjSwitchButtonU3D = new GameObject[2];
		// All three mates are stored, but the loop breaks at i == 2 before making a switch, so
		// only Switch0 and Switch1 exist, matching the two-slot array.
		for (int i = 0; i < 3; i++)
		{
			adv.mObjMatesU3D[i] = Obj(ui + "AnchorTopLeft/PanelTeam/Mate" + i);
			if (i == 2) break;
			BtnSwitchMate sw = Add<BtnSwitchMate>(ui + "AnchorTopLeft/PanelTeam/Switch" + i);
			sw.mIntIndexU3D = i;
			sw.mAdventureU3D = adv;
			adv.mObjSwitchButtonU3D[i] = sw.gameObject;
		}
		Obj(ui + "AnchorTopLeft/PanelTeam/Mate0/BuffSet/buff").GetComponent<UISprite>();
		// There is one slot for each value of EffectType. The slots stay null here, so the Fill
		// below gives them placeholders.
		adv.mEffectsU3D = new ParticleSystem[System.Enum.GetValues(typeof(EffectType)).Length];
		string result = "UIResult/Camera/Anchor/Panel/";
		adv.mObjUIResultCamera = Obj("UIResult/Camera");
		adv.mObjUIResultWin = Obj(result + "win");
		adv.mObjUIResultLose = Obj(result + "lose");
		string win = result + "win/1400100080/jiesuanjiemian/", lose = result + "lose/1400100079/jiesuanjiemian/";
		// Names ending in "Win" are read under the win screen, and all others, "LResultDescribing"
		// included, under the lose screen. GetField without binding flags finds only public
		// fields.
		foreach (string n in new[] { "mLblAwardExpWin", "mLblAwardGoldWin", "LResultTitleWin", "mLblAwardExpLose", "mLblAwardGoldLose", "LResultTitleLose", "LResultDescribing" })
			typeof(Adventure).GetField(n).SetValue(adv, Obj((n.EndsWith("Win") ? win : lose) + n).GetComponent<UILabel>());
		adv.mLblButtonLabel = Obj(win + "BtnComfirm/Label").GetComponent<UILabel>();
		adv.ResultParticleSystem = Obj(win + "ResultParticleSystem").GetComponent<ParticleSystem>();
		adv.mObjResultRoleInfoWin = new GameObject[3];
		adv.mObjResultRoleInfoLose = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			adv.mObjResultRoleInfoWin[i] = Obj(win + "ResultRoleInfoWin_" + i);
			adv.mObjResultRoleInfoLose[i] = Obj(lose + "ResultRoleInfoLose_" + i);
		}
		// This runs after every explicit assignment, so it replaces nothing already set.
		Fill(adv);
		Add<BtnLevelComplete>(win + "BtnComfirm");
		foreach (string b in new[] { "BtnComfirm", "btnComposeSkill", "btnConscribeRole", "btnStrengthenEquip" })
			Add<BtnComfirmResult>(lose + b);
		Active("UIResult/Camera", false);

		string dice = "UIMagicDice/Camera/Anchor/Panel/";
		BtnRollMagicDice roll = Add<BtnRollMagicDice>(dice + "BtnOkey");
		roll.mAdventureU3D = adv;
		roll.mObjCursorU3D = Obj(dice + "Cursor");
		roll.mObjPanelSwitchU3D = Obj("UIMagicDice/Camera");
		roll.mLblDescriptionU3D = Obj(dice + "LblDescription").GetComponent<UILabel>();
		BtnCancelMagicDice cancel = Add<BtnCancelMagicDice>(dice + "BtnCancel");
		cancel.mAdventureU3D = adv;
		cancel.mObjCursorU3D = roll.mObjCursorU3D;
		cancel.mObjPanelSwitchU3D = roll.mObjPanelSwitchU3D;
		cancel.mLblDescriptionU3D = roll.mLblDescriptionU3D;
		// Faces 1..6 stand in a row at x = 40, 80, … 240, and each shares the roll button's
		// cursor.
		for (int i = 1; i <= 6; i++)
		{
			BtnSelectMagicDice face = Add<BtnSelectMagicDice>(dice + "Dice" + i);
			face.mNumberU3D = i;
			face.mObjCursorU3D = roll.mObjCursorU3D;
			face.mBtnRMDU3D = roll;
			face.transform.localPosition = new Vector3(40 * i, 0, 0);
		}
		// The cursor and the whole magic-dice screen start hidden until BtnUseItem opens them.
		Active(dice + "Cursor", false);
		Active("UIMagicDice/Camera", false);

		string potion = "UIItem/Camera/Anchor/PanelHealingPotion/", angel = "UIItem/Camera/Anchor/PanelAngelBlessing/";
		BtnDrinkHealingPotion drink = Add<BtnDrinkHealingPotion>(potion + "BtnOkey");
		drink.mAdventureU3D = adv;
		drink.mObjPanelSwitchU3D = Obj("UIItem/Camera/Anchor/PanelHealingPotion");
		drink.mLblDescriptionU3D = Obj(potion + "LblDescription").GetComponent<UILabel>();
		BtnCancelHealingPotion noDrink = Add<BtnCancelHealingPotion>(potion + "BtnCancel");
		noDrink.mAdventureU3D = adv;
		noDrink.mLblDescriptionU3D = drink.mLblDescriptionU3D;
		Add<BtnCancelItem>(potion + "BtnClose").mAdventureU3D = adv;
		BtnGetAngelBlessing bless = Add<BtnGetAngelBlessing>(angel + "BtnOkey");
		bless.mAdventureU3D = adv;
		bless.mObjPanelSwitchU3D = Obj("UIItem/Camera/Anchor/PanelAngelBlessing");
		bless.mLblDescriptionU3D = Obj(angel + "LblDescription").GetComponent<UILabel>();
		BtnCancelAngelBlessing noBless = Add<BtnCancelAngelBlessing>(angel + "BtnCancel");
		noBless.mAdventureU3D = adv;
		noBless.mLblDescriptionU3D = bless.mLblDescriptionU3D;
		Active("UIItem/Camera/Anchor/PanelHealingPotion", false);
		Active("UIItem/Camera/Anchor/PanelAngelBlessing", false);

		Add<workTipsShow>("workTipsShow");
		// Panel gives the tutorial screen the type T_Ui, and its camera fields point at the
		// adventure screen.
		EnableTutu tutu = Panel<EnableTutu>("UITutu", UiType.T_Ui);
		tutu.m_Camera1 = Obj("UIAdventure/Camera").GetComponent<Camera>();
		tutu.UI_Camera1 = adv.mCamUIAdventureU3D;
		tutu.m_Adventure = adv;
	}

	/// <summary>
	/// Magic dice alone has mIsOpenChildU3D false; its panel is the "UIMagicDice/Camera" object
	/// itself rather than a panel under the item camera.
	/// </summary>
	static void UseItem(Adventure adv, string path, PropBagIdType id, string panel)
	{
		BtnUseItem b = Add<BtnUseItem>(path);
		b.mAdventureU3D = adv;
		b.mIDU3D = id;
		b.mObjPanelSwitchU3D = Obj(panel);
		b.mIsOpenChildU3D = id != PropBagIdType.ID_Magic_Dice;
	}

	// A tap on the screen where the object shows through the camera of its screen (the camera it sits under, else the
	// board's), on the screen's centre with no object: the mouse goes down for two frames, then up.
	public static void Tap(string path)
	{
		// Integer division makes this the screen centre; an empty path taps here.
		Vector3 p = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		if (!string.IsNullOrEmpty(path))
		{
			GameObject g = Target(path);
			if (g == null) return;
			Camera cam = null;
			// This walks up from the object to the first ancestor holding a Camera; if there is
			// none, it uses the adventure's board camera, or Camera.main when no adventure exists.
			for (Transform t = g.transform; t != null && cam == null; t = t.parent) cam = Has<Camera>(t.gameObject);
			if (cam == null) cam = GameManager.adventure != null ? GameManager.adventure.mCameraU3D : Camera.main;
			// The object's world position is projected to pixels; the depth is dropped when the
			// mouse is set.
			p = cam.WorldToScreenPoint(g.transform.position);
		}
		Engine.MousePosition = new Vector3(p.x, p.y, 0);
		Engine.MouseDown = true;
		// The mouse stays down for two frames, then is up for one frame, so the scripts see both
		// the press and the release.
		Frames(2);
		Engine.MouseDown = false;
		Frames(1);
	}
}
