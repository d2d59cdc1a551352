// The host's part: plays Unity for the game's scripts (settings, the scenes' scripts, typed touches).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Object = UnityEngine.Object;

public static partial class Host
{
	public static string Repo;
	public static int FrameSleepMs = 10;   // wall time a frame waits, so the server's replies can arrive
	public static int ArrayLength = 6;     // length of the inspector arrays the scene leaves unset

	static int atlases;
	static readonly List<GameObject> held = new List<GameObject>();
	static readonly List<bool> heldActive = new List<bool>();

	// ---- settings and boot ----

	public static string FindRepo(string given)
	{
		if (!string.IsNullOrEmpty(given)) return Path.GetFullPath(given);
		foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
			for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				if (File.Exists(Path.Combine(d.FullName, "Game.csproj")) && Directory.Exists(Path.Combine(d.FullName, "src"))) return d.FullName;
		throw new DirectoryNotFoundException("repo root not found (no Game.csproj above here); pass --repo DIR");
	}

	public static void Setup(string repo)
	{
		Repo = repo;
		Engine.BundleFolder = Path.Combine(repo, "data", "tables");
		Engine.ResourcesFolder = Path.Combine(repo, "data", "Resources");
		Engine.SceneLoader = LoadScene;
	}

	// The first scene: LoadMain (or InitUCSDK), the preface text scrolling in a clipped panel, Skip.
	public static void Boot(bool uc)
	{
		if (uc)
			Add<InitUCSDK>("InitUCSDK");
		else
		{
			Add<LoadMain>("LoadMain");
			Obj("UI Root/Camera/Anchor/Panel").GetComponent<UIPanel>().clipRange = new Vector4(0, 0, 480, 120);
			Preface preface = Add<Preface>("UI Root/Camera/Anchor/Panel/Preface");
			preface.GetComponent<UILabel>();
			// The text (80 high) starts at the clip's bottom edge and scrolls out over its top at 50 a second: four seconds.
			preface.transform.localPosition = new Vector3(0, -60, 0);
			preface.transform.localScale = new Vector3(480, 80, 1);
			Add<Skip>("UI Root/Camera/Anchor/Skip");
		}
		Release();
	}

	public static void LoadScene(string name)
	{
		switch (name)
		{
			case "Main": SceneMain(); break;
			case "Login": case "Login_91": SceneLogin(); break;
			case "WorldMap": SceneWorldMap(); break;
			case "Work": SceneWork(); TasksWork(); break;
			default: if (!SceneBoard(name)) Console.WriteLine("host: scene \"" + name + "\" has no setup here; it loads empty"); break;
		}
		Release();
	}

	// ---- scenes ----

	static readonly string[] mainRoots = {
		"GameManager", "UIScreenCover", "UILoading", "UI Tip", "Waitting", "GameInput", "Audio", "MainTipsShow",
		"UI Root (2D) Fight", "UI Root (2D) StroyShow", "UITower", "UI Root (2D) SelectTreasure", "UI Root (2D) SelectEquipCard",
		"UI Root (2D) SelectItem", "DemonSelectTreasure", "UIMessageBox", "UI TASK", "UITaskFinish", "UI ROLE INFO", "UI CardPlant",
		"UI Engage", "UI Army", "UI Store", "UI Store Gift", "DiamondShopUI", "GiftShopUI", "UIVIP", "UI EveryLogin", "UI LeavelGaming",
		"UIMission", "UIActivities", "UI Setting", "UI BOUND", "UI Rename", "UI PopUp", "UIArena", "UISystemMessage", "UIMessage" };

	static readonly string[] mainShown = { "GameManager", "UIScreenCover", "UILoading", "GameInput", "Audio", "MainTipsShow", "UITaskFinish" };

	// Main (loaded additively once): what lives through the whole game.
	static void SceneMain()
	{
		Add<GameManager>("GameManager");
		Add<Waitting>("Waitting");
		Obj("Waitting/Camera").GetComponent<BoxCollider>();
		Add<GameInput>("GameInput");
		Add<Audio>("Audio").GetComponent<AudioSource>();
		Add<MainTipsShow>("MainTipsShow");
		Obj("UISystemMessage/Camera/Anchor/MessageSys_Panel").GetComponent<UIDraggablePanel>();
		Obj("UIMessage/Camera/Anchor/Message_Panel").GetComponent<UIDraggablePanel>();

		Fight fight = Add<Fight>("UI Root (2D) Fight");
		Panel<EnableFight>("UI Root (2D) Fight", UiType.Fight).m_Fight = fight;
		SceneFight(fight);
		Add<ChooseMap>("UI Root (2D) StroyShow");
		Panel<EnableUI>("UI Root (2D) StroyShow", UiType.W_ChooseMap);
		Add<TowerManager>("UITower");
		Panel<EnableTower>("UITower", UiType.Tower).type = 1;
		Panel<EnableSelectTreasure>("UI Root (2D) SelectTreasure", UiType.T_ChooseBP);
		Panel<EnableSelectEquip>("UI Root (2D) SelectEquipCard", UiType.T_ChooseEquip);
		Panel<EnableSelectItem>("UI Root (2D) SelectItem", UiType.T_ChooseItem);
		Panel<EnabelDeSelectTreasure>("DemonSelectTreasure", UiType.T_ChooseDeBP);
		Panel<EnableMessageBox>("UIMessageBox", UiType.MessageBox);
		Panel<EnableTask>("UI TASK", UiType.Task);
		Panel<EnableRoleAttrib>("UI ROLE INFO", UiType.PlayerEquip);
		Panel<EnableETotemUI>("UI CardPlant", UiType.ETotem);
		Panel<EnableArmy>("UI Engage", UiType.EngageArmy);
		Panel<EnableStore>("UI Store", UiType.Store);
		Panel<EnableGift>("UI Store Gift", UiType.Gift);
		Panel<EnableDiamondShop>("DiamondShopUI", UiType.DiamondShop);
		Panel<EnableGiftShop>("GiftShopUI", UiType.GiftShop);
		Add<VIPUIManager>("UIVIP");
		Panel<EnableVIP>("UIVIP", UiType.VIP);
		Panel<EnableEveryLogin>("UI EveryLogin", UiType.EveryDayLogin);
		Panel<EnableLeavelGame>("UI LeavelGaming", UiType.LeavelGaming);
		Panel<EnableMission>("UIMission", UiType.Mission);
		Panel<EnableActivity>("UIActivities", UiType.Activity);
		Panel<EnableSetting>("UI Setting", UiType.Setting);
		Panel<EnableArena>("UIArena", UiType.Arena);
		Panel<EnableUI>("UISystemMessage", UiType.SystemMessage);
		Panel<EnableUI>("UIMessage", UiType.PVPMessage);
		MessagesMain();
		ArenaMain();
		StoreMain();
		MainWorld();
		TasksMain();
		RolesMain();

		foreach (string root in mainRoots)
		{
			Object.DontDestroyOnLoad(Obj(root));
			if (Array.IndexOf(mainShown, root) < 0) Active(root + "/Camera", false);
		}
		Atlas("UI ROLE INFO/Camera/Anchor/Panel/RoleManager/ArmyActor/actorId");
		Atlas("UI ROLE INFO/Camera/Anchor/EngagePanel/Info/Info/Imgid");
		Atlas("UI ROLE INFO/Camera/Anchor/TransferExpPanel/chuancheng_tx/kapian");
		Active("UIScreenCover", false);
		Active("UITaskFinish/TaskFinishCamera", false);
	}

	// Login: the login, register, change-password, server and role screens; only the login camera starts shown.
	static void SceneLogin()
	{
		Add<StartLogin>("StartLogin");
		Add<LoginTipsShow>("LoginTipsShow");
		foreach (string b in new[] { "ButtonLogin", "ButtonQuick", "ButtonReg", "ButtonChangePassWord" })
			Add<LoginUIButton>("UI LOGIN/Camera/AnchorCenter/Panel/" + b);
		Add<LoginUIButton>("SelectSever/Camera/Anchor/Panel/ButtonStartGame");
		Add<LoginUIButton>("SelectActor/Camera/Anchor/Panel/RandomName");
		Add<UCSDKLogin>("UI LOGIN/Camera/AnchorCenter/Panel/UCSDKLogin");
		Add<EnterUserCenter>("UI LOGIN/Camera/AnchorCenter/Panel/EnterUserCenter");
		Add<LoginScroll>("SelectSever/Camera/Anchor/Panel/ActorCards");
		for (int i = 0; i < ActorScroll._ID.Length; i++)
			Atlas("SelectActor/Camera/Anchor/Panel/PanelCard/card" + i + "/card" + i);
		foreach (string root in new[] { "SelectSever", "SelectActor", "UI REG", "UI CHANGE PASS", "UI FOR PASS" })
			Active(root + "/Camera", false);
	}

	// WorldMap: the map's manager, its labels and buttons, then each area's part (the buildings in Host.World.cs).
	static void SceneWorldMap()
	{
		Obj("UI Root (2D)WorldMap/Camra/AnchorTopLeft/Panel");
		MapWorldManage world = Add<MapWorldManage>("mapWorldManage");
		MessagesWorldMap();
		foreach (UiType id in new[] { UiType.Exit, UiType.Store, UiType.Task, UiType.PlayerEquip, UiType.ETotem, UiType.EveryDayLogin,
			UiType.Setting, UiType.Mission, UiType.Activity, UiType.Arena, UiType.EngageArmy, UiType.DiamondShop, UiType.GiftShop })
		{
			ButtonWorld b = Add<ButtonWorld>("mapWorldManage/Buttons/ButtonWorld " + id);
			b.ID = id;
			b.target = world;
		}
		StoreWorldMap(world);
		RolesWorldMap();
		WorldMapParts(world);
		TasksWorldMap(world);
	}

	// ---- scene building ----

	public static GameObject Obj(string path) { return GameObject.Find(path); }

	// Adds a script as the scene holds it: its object waits inactive (no Awake) until the scene is set up,
	// and the inspector references it leaves unset get placeholders first (unless the caller fills them after setting its own).
	public static T Add<T>(string path, bool fill = true) where T : Component
	{
		GameObject g = Obj(path);
		if (!held.Contains(g)) { held.Add(g); heldActive.Add(g.active); g.active = false; }
		T c = g.AddComponent<T>();
		if (fill) Fill(c);
		return c;
	}

	static E Panel<E>(string root, UiType t) where E : EnableBase
	{
		E e = Add<E>(root);
		e.uiType = t;
		return e;
	}

	// A sprite with its own atlas, as the scene's sprites whose atlas material the code sets.
	static void Atlas(string path)
	{
		GameObject a = Obj("Atlases/Atlas" + atlases++);
		Object.DontDestroyOnLoad(a);
		Obj(path).GetComponent<UISprite>().atlas = a.GetComponent<UIAtlas>();
	}

	static void Active(string path, bool on)
	{
		GameObject g = Obj(path);
		int i = held.IndexOf(g);
		if (i >= 0) heldActive[i] = on; else g.active = on;
	}

	static void Release()
	{
		GameObject[] gs = held.ToArray();
		bool[] on = heldActive.ToArray();
		held.Clear(); heldActive.Clear();
		for (int i = 0; i < gs.Length; i++) gs[i].active = on[i];
	}

	static bool Placeable(Type t)
	{
		return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)
			&& (t.Namespace == "UnityEngine" || t.IsDefined(typeof(StandInAttribute), false));
	}

	public static void Fill(Component c)
	{
		for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
				Type et = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
				if (!Placeable(et)) continue;
				if (f.FieldType.IsArray)
				{
					Array a = (Array)f.GetValue(c) ?? Array.CreateInstance(et, ArrayLength);
					for (int i = 0; i < a.Length; i++)
						if ((Object)a.GetValue(i) == null) a.SetValue(Make(c, f.Name + i, et), i);
					f.SetValue(c, a);
				}
				else if ((Object)f.GetValue(c) == null)
					f.SetValue(c, Make(c, f.Name, et));
			}
	}

	static Object Make(Component owner, string name, Type t)
	{
		bool cam = t == typeof(Camera) || t == typeof(UICamera) || name == "show" || name == "input";
		GameObject g = owner.transform.Find(cam ? "Camera" : name).gameObject;
		if (t == typeof(GameObject)) return g;
		if (t == typeof(Transform)) return g.transform;
		return g.GetComponent(t);
	}

	// ---- looking at the scene without creating anything ----

	static readonly FieldInfo compsField = typeof(GameObject).GetField("comps", BindingFlags.Instance | BindingFlags.NonPublic);

	public static T Has<T>(GameObject g) where T : Component
	{
		foreach (object c in (IList)compsField.GetValue(g))
			if (c is T t && t) return t;
		return null;
	}

	static IEnumerable<GameObject> Tree(GameObject g)
	{
		yield return g;
		for (int i = 0; i < g.transform.childCount; i++)
			foreach (GameObject d in Tree(g.transform.GetChild(i).gameObject)) yield return d;
	}

	static IEnumerable<GameObject> All()
	{
		foreach (GameObject r in new List<GameObject>(Engine.Roots))
			foreach (GameObject g in Tree(r)) yield return g;
	}

	public static string PathOf(GameObject g)
	{
		string p = g.name;
		for (Transform t = g.transform.parent; t != null; t = t.parent) p = t.name + "/" + p;
		return p;
	}

	public static bool Shown(GameObject g)
	{
		for (Transform t = g.transform; t != null; t = t.parent) if (!t.gameObject.active) return false;
		return true;
	}

	// The object at that full path, or else one whose path ends with it; a shown one first.
	public static GameObject Lookup(string path)
	{
		GameObject hit = null;
		foreach (GameObject g in All())
		{
			string p = PathOf(g);
			if (p != path && !p.EndsWith("/" + path)) continue;
			if (Shown(g)) return g;
			if (hit == null) hit = g;
		}
		return hit;
	}

	// ---- the player's touches and the screen ----

	public static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
		{
			Engine.Frame();
			if (FrameSleepMs > 0) Thread.Sleep(FrameSleepMs);
		}
	}

	static GameObject Target(string path)
	{
		GameObject g = Lookup(path);
		if (g == null) Console.WriteLine("host: no object " + path);
		else if (!Shown(g)) { Console.WriteLine("host: " + PathOf(g) + " is hidden"); g = null; }
		else if (Off(g)) { Console.WriteLine("host: " + PathOf(g) + " is disabled"); g = null; }
		return g;
	}

	// A touch lands on the object's collider: one switched off (all a disabled UIButton is) or a switched-off tk2dButton
	// reaches nothing. An object without a collider here stands for one the scene holds.
	static bool Off(GameObject g)
	{
		Collider c = Has<Collider>(g);
		tk2dButton b = Has<tk2dButton>(g);
		return c != null && !c.enabled || b != null && !b.enabled;
	}

	public static void Press(string path)
	{
		GameObject g = Target(path);
		if (g == null) return;
		g.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		g.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		g.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
	}

	public static void Click(string path)
	{
		GameObject g = Target(path);
		if (g != null) g.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
	}

	// A key held down for one frame, then let go for one (the back key is Escape).
	public static void Key(string key)
	{
		KeyCode k = (KeyCode)Enum.Parse(typeof(KeyCode), key);
		Engine.KeysDown.Add(k);
		Frames(1);
		Engine.KeysDown.Remove(k);
		Frames(1);
	}

	// Start options standing for the device: an Android platform, and a user signed in to the platform's
	// game service (null: signed out).
	public static void Android() { Engine.Platform = RuntimePlatform.Android; }

	public static void SignIn(string name)
	{
		Social.SignedInUser = name == null ? null : new UnityEngine.SocialPlatforms.LocalUserStandIn(name, "G:" + name, false);
	}

	public static void Drag(string path, float dx, float dy)
	{
		GameObject g = Target(path);
		if (g != null) g.SendMessage("OnDrag", new Vector2(dx, dy), SendMessageOptions.DontRequireReceiver);
	}

	// Typing sets the UIInput's text and the label that shows it (its own, or its child "Label").
	public static void Type(string path, string text)
	{
		GameObject g = Target(path);
		if (g == null) return;
		UIInput input = Has<UIInput>(g);
		if (input != null) input.text = text;
		UILabel label = Has<UILabel>(g);
		if (label == null)
			for (int i = 0; i < g.transform.childCount && label == null; i++)
				if (g.transform.GetChild(i).name == "Label") label = Has<UILabel>(g.transform.GetChild(i).gameObject);
		if (label == null && input == null) label = g.GetComponent<UILabel>();
		if (label != null) label.text = text;
	}

	public static void Labels(string path)
	{
		GameObject root = Lookup(path);
		if (root == null) { Console.WriteLine("host: no object " + path); return; }
		foreach (GameObject g in Tree(root))
		{
			UILabel l = Has<UILabel>(g);
			tk2dTextMesh m = Has<tk2dTextMesh>(g);
			string mark = Shown(g) ? "" : " (hidden)";
			if (l != null) Console.WriteLine(PathOf(g) + mark + ": " + l.text);
			if (m != null) Console.WriteLine(PathOf(g) + mark + ": " + m.text);
		}
	}

	// One typed line; false on "quit". A path may hold spaces: the longest leading part naming an object is the path.
	public static bool Run(string line)
	{
		line = line.Trim();
		if (line.Length == 0 || line.StartsWith("#")) return true;
		Console.WriteLine("> " + line);
		int sp = line.IndexOf(' ');
		string cmd = sp < 0 ? line : line.Substring(0, sp), rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
		try
		{
			switch (cmd)
			{
				case "press": Press(rest); break;
				case "click": Click(rest); break;
				case "frames": case "wait": Frames(int.Parse(rest)); break;
				case "labels": Labels(rest); break;
				case "key": Key(rest); break;
				case "tap": Tap(rest); break;
				case "swipe": Swipe(rest.Substring(0, rest.LastIndexOf(' ')), float.Parse(rest.Substring(rest.LastIndexOf(' ') + 1))); break;
				case "quit": return false;
				case "drag":
					string[] w = rest.Split(' ');
					Drag(string.Join(" ", w, 0, w.Length - 2), float.Parse(w[w.Length - 2]), float.Parse(w[w.Length - 1]));
					break;
				case "type":
					string path = rest, text = "";
					for (int i = rest.LastIndexOf(' '); i > 0; i = rest.LastIndexOf(' ', i - 1))
						if (Lookup(rest.Substring(0, i)) != null) { path = rest.Substring(0, i); text = rest.Substring(i + 1); break; }
					Type(path, text);
					break;
				default: Console.WriteLine("host: unknown command " + cmd + " (press, click, drag, type, key, frames, wait, labels, quit)"); break;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("host: " + cmd + " threw " + e);
		}
		return true;
	}
}
