// Stand-in for the game's server (plain, not the game's rules): one handler per message id the
// client sends, answering with the fields the client's handler for that id reads, and the pushes
// the client waits on after entering the game.
namespace GameServer
{
	/// <summary>Message ids (NetMsgType numbering; E_ID for the map ones) and result codes the
	/// client compares against.</summary>
	static class Ids
	{
		public const int Connect = 1, Login = 2, Alive = 3, Logout = 4, Reconnect = 5, Register = 6,
			ModifyPwd = 7, Bind = 8, ServerList = 19, RoleList = 20, CreateRole = 21, EnterGame = 23,
			RoleInfo = 24, RoleGold = 64, RandomName = 84, Rename = 85, OfflineExp = 91, DailyGift = 92,
			GiftDraw = 93, GiftTake = 94, OfflineExpTake = 96, Team = 105, MapOpened = 114,
			Building = 115, BuildingList = 116, Energy = 124, Vip = 127;

		// AuthState: a connect reply other than AS_ERR (1) and AS_INVALID (2) lets the game
		// connection go on to log in and the login connection ignore it.
		public const int ConnectOk = 0;
		// ResultLoginInfo
		public const int EError = 0, ENoUser = 2, ECantMatch = 3, EReg = 7, ELoginSucc = 9;
		// AUTH_STATE.AS_ERR is what a password change answers on success.
		public const int PwdChanged = 0, PwdRefused = 1;
		// Create-role refusals: name in use (tip FCSOK), or no role may be made (tip FCN10).
		public const int NameTaken = 9, NoNewRole = 18;
	}

	partial class Handlers
	{
		static readonly string[,] GiftCards =
		{
			{ "1104000009", "500" }, { "1104000010", "5" }, { "1104000009", "1000" }, { "1104000010", "10" },
			{ "1104000009", "2000" },
		};
		const string GoldItem = "1104000009";

		readonly Server server;
		readonly Dictionary<int, Action<Session, Req>> table;
		readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
		readonly Random random = new Random();
		int nextGid = 1001;
		int nextRoleId = 1;

		public Handlers(Server server)
		{
			this.server = server;
			table = new Dictionary<int, Action<Session, Req>>
			{
				[Ids.Connect] = (s, r) => s.Send(Msg(Ids.Connect).Add("login_code", Ids.ConnectOk)),
				[Ids.Login] = Login,
				[Ids.Alive] = (s, r) => s.Send(Msg(Ids.Alive)),
				[Ids.Logout] = Logout,
				[Ids.Reconnect] = Reconnect,
				[Ids.Register] = Register,
				[Ids.ModifyPwd] = ModifyPwd,
				[Ids.Bind] = Bind,
				[Ids.ServerList] = ServerList,
				[Ids.RoleList] = RoleList,
				[Ids.CreateRole] = CreateRole,
				[Ids.EnterGame] = EnterGame,
				[Ids.RandomName] = (s, r) => s.Send(Msg(Ids.RandomName).Add("name", NewName())),
				[Ids.Rename] = Rename,
				[Ids.GiftDraw] = GiftDraw,
				[Ids.GiftTake] = GiftTake,
				[Ids.OfflineExpTake] = OfflineExpTake,
				[Ids.Building] = Building,
			};
			AddFight();
			AddRoles();
			AddMessages();
			AddArena();
			AddStore();
			AddTasks();
			AddWorld();
		}

		public void Handle(Session s, Req r)
		{
			lock (accounts)
			{
				if (table.TryGetValue(r.Id, out var handler))
					Run(handler, s, r);
				else
					server.Log?.Invoke("no handler for message " + r.Id);
			}
		}

		public void Ended(Session s)
		{
			lock (accounts)
			{
				if (s.Account != null && s.InGame)
					s.Account.LastSeen = DateTime.Now;
			}
		}

		static Obj Msg(int id) => new Obj().Add("_msg_id", id);

		static int ExpMax(int level) => 100 * level;

		// ---- account ----

		void Login(Session s, Req r)
		{
			string name = r.Str("account");
			if (name == "")
				s.Send(Msg(Ids.Login).Add("login_code", Ids.ENoUser));
			else if (!accounts.TryGetValue(name, out var a))
				s.Send(Msg(Ids.Login).Add("login_code", Ids.EReg));
			else if (a.Password != r.Str("pwd") && (r.Str("md5_str") == "" || r.Str("md5_str") != a.Token))
				s.Send(Msg(Ids.Login).Add("login_code", Ids.ECantMatch));
			else
				LoggedIn(s, a, Ids.Login);
		}

		void Register(Session s, Req r)
		{
			string name = r.Str("account");
			if (name == "")
			{
				s.Send(Msg(Ids.Register).Add("login_code", Ids.ENoUser));
				return;
			}
			if (!accounts.TryGetValue(name, out var a))
			{
				a = new Account { Name = name, Password = r.Str("pwd"), Gid = nextGid++, Token = Guid.NewGuid().ToString("N") };
				accounts[name] = a;
			}
			else if (a.Password != r.Str("pwd"))
			{
				s.Send(Msg(Ids.Register).Add("login_code", Ids.EError));
				return;
			}
			LoggedIn(s, a, Ids.Register);
		}

		void LoggedIn(Session s, Account a, int id)
		{
			s.Account = a;
			s.Send(Msg(id).Add("login_code", Ids.ELoginSucc).Add("md5_str", a.Token).Add("gid", a.Gid)
				.Add("account", a.Name).Add("pwd", a.Password));
		}

		void Logout(Session s, Req r)
		{
			if (s.Account != null && s.InGame)
				s.Account.LastSeen = DateTime.Now;
			s.Account = null;
			s.InGame = false;
			s.Send(Msg(Ids.Logout));
		}

		void Reconnect(Session s, Req r)
		{
			bool ok = accounts.TryGetValue(r.Str("account"), out var a)
				&& (a.Password == r.Str("pwd") || r.Str("md5_str") == a.Token);
			if (ok)
			{
				s.Account = a;
				s.InGame = a.Role != null;
			}
			s.Send(Msg(Ids.Reconnect).Add("code", ok ? 0 : 1));
		}

		void ModifyPwd(Session s, Req r)
		{
			bool ok = accounts.TryGetValue(r.Str("account"), out var a) && a.Password == r.Str("pwd") && r.Str("new_pwd") != "";
			if (ok)
				a.Password = r.Str("new_pwd");
			s.Send(Msg(Ids.ModifyPwd).Add("code", ok ? Ids.PwdChanged : Ids.PwdRefused));
		}

		void Bind(Session s, Req r)
		{
			bool ok = accounts.TryGetValue(r.Str("account"), out var a) && a.Password == r.Str("pwd");
			if (ok)
			{
				a.Mail = r.Str("mail");
				a.Phone = r.Str("phone");
			}
			s.Send(Msg(Ids.Bind).Add("code", ok ? 0 : 1));
		}

		// ---- server and role ----

		void ServerList(Session s, Req r)
		{
			var entry = new Obj().Add("server_ip", "127.0.0.1").Add("server_port", server.Port).Add("is_new", 1)
				.Add("server_id", "1").Add("open", 1);
			s.Send(Msg(Ids.ServerList).Add("count", 1).Add("cur_sid", "1").Add("s_ls", new object[] { entry.ToString() }));
		}

		void RoleList(Session s, Req r)
		{
			Role role = s.Account?.Role;
			if (role == null)
			{
				s.Send(Msg(Ids.RoleList).Add("code", 1));
				return;
			}
			s.Send(Msg(Ids.RoleList).Add("code", 0).Add("count", 1).Add("name", role.Name).Add("level", role.Level)
				.Add("tid_0", role.Team[0].Tid).Add("level_0", role.Team[0].Level).Add("tid_1", "0").Add("level_1", 0)
				.Add("tid_2", "0").Add("level_2", 0).Add("cur_rid", 1));
		}

		void CreateRole(Session s, Req r)
		{
			Account a = s.Account;
			string name = r.Str("name");
			int code = a == null || r.Str("tid") == "" ? 1
				: a.Role != null || name == "" ? Ids.NoNewRole
				: NameTaken(name, a) ? Ids.NameTaken : 0;
			if (code != 0)
			{
				s.Send(Msg(Ids.CreateRole).Add("code", code));
				return;
			}
			a.Role = new Role { Id = nextRoleId++, Name = name };
			a.Role.Team[0] = new Hero { Tid = r.Str("tid") };
			StarterKit(a);
			s.Send(Msg(Ids.CreateRole).Add("code", 0).Add("level", a.Role.Level).Add("name", name));
		}

		bool NameTaken(string name, Account self)
		{
			foreach (var other in accounts.Values)
				if (other != self && other.Role != null && other.Role.Name == name)
					return true;
			return false;
		}

		string NewName()
		{
			string name;
			do
				name = "Hero" + random.Next(1000, 10000);
			while (NameTaken(name, null));
			return name;
		}

		void Rename(Session s, Req r)
		{
			Role role = s.Account?.Role;
			string name = r.Str("name");
			if (role == null || name == "" || NameTaken(name, s.Account))
			{
				s.Send(Msg(Ids.Rename).Add("code", 1));
				return;
			}
			role.Name = name;
			s.Send(Msg(Ids.Rename).Add("code", 0).Add("name", name));
		}

		/// <summary>Pushes what the client holds about the account, then answers with one notice.</summary>
		void EnterGame(Session s, Req r)
		{
			Account a = s.Account;
			if (a?.Role == null)
			{
				s.Send(Msg(Ids.EnterGame).Add("code", 1));
				return;
			}
			s.InGame = true;
			int offline = 0;
			if (a.LastSeen != default)
			{
				offline = (int)Math.Min((DateTime.Now - a.LastSeen).TotalSeconds, 8 * 3600);
				a.OfflineExp += offline * a.Role.Level;
				a.LastSeen = default;
			}
			DateTime today = DateTime.Today;
			if (a.GiftDay != today)
			{
				a.GiftStreak = a.GiftDay == today.AddDays(-1) ? a.GiftStreak + 1 : 1;
				a.GiftDay = today;
				a.GiftTaken = false;
				a.GiftChance = 0;
			}
			PushRole(s);
			s.Send(Msg(Ids.Vip).Add("vip", a.Vip).Add("vip_exp", a.VipExp).Add("vip_exp_max", 100 * (a.Vip + 1)));
			s.Send(Msg(Ids.Energy).Add("interval", 600).Add("cur_energy", a.Energy).Add("max_energy", a.EnergyMax));
			PushTeam(s);
			PushBags(s);
			s.Send(Msg(Ids.BuildingList).Add("build_data", a.Buildings.ToArray<object>()));
			s.Send(Msg(Ids.MapOpened).Add("map_opened", a.MapOpened));
			PushEvents(s);
			TasksHeld(s, r);
			s.Send(Msg(Ids.DailyGift).Add("code", a.GiftTaken ? 1 : 0).Add("day", a.GiftStreak));
			s.Send(Msg(Ids.OfflineExp).Add("exp", a.OfflineExp).Add("exp_hero", a.OfflineExp).Add("cur_time", offline));
			var notice = new Obj().Add("chat_id", 1).Add("gid", 0).Add("type", 1).Add("name", "Notice")
				.Add("content", "Welcome, " + a.Role.Name + ".").Add("date", DateTime.Now.ToString("yyyy-MM-dd HH:mm"))
				.Add("duration", 0).Add("time", DateTimeOffset.Now.ToUnixTimeSeconds()).Add("count", 1);
			s.Send(Msg(Ids.EnterGame).Add("code", 0).Add("count", 1).Add("data", new object[] { notice }));
		}

		/// <summary>Role info (24: team level, experience, gold coins as "money") and diamonds (64, "gold").</summary>
		void PushRole(Session s)
		{
			Account a = s.Account;
			s.Send(Msg(Ids.RoleInfo).Add("task_amt_1", DoneToday(a)).Add("task_amt_2", 0).Add("gid", a.Gid).Add("grid", a.Role.Id)
				.Add("exp", a.Role.Exp).Add("exp_max", ExpMax(a.Role.Level)).Add("level", a.Role.Level).Add("money", a.Gold));
			s.Send(Msg(Ids.RoleGold).Add("gold", a.Diamonds));
		}

		/// <summary>Team (105): flat seat objects in the first array of the text, every field present.</summary>
		void PushTeam(Session s)
		{
			Account a = s.Account;
			var seats = new object[3];
			for (int i = 0; i < 3; i++)
			{
				Hero h = a.Role.Team[i];
				var seat = new Obj().Add("tid", h?.Tid ?? "0").Add("fid", i + 1).Add("hero_level", h?.Level ?? 0)
					.Add("exp_hero", h?.Exp ?? 0).Add("exp_max", ExpMax(h?.Level ?? 0)).Add("genius_lv", h?.GeniusLevel ?? 0);
				AddGear(seat, h);
				seats[i] = seat;
			}
			s.Send(Msg(Ids.Team).Add("gid", a.Gid.ToString()).Add("level", a.Role.Level).Add("data", seats));
		}

		void Building(Session s, Req r)
		{
			string id = r.Str("build_id");
			if (s.Account != null && id != "" && !s.Account.Buildings.Contains(id))
				s.Account.Buildings.Add(id);
			s.Send(Msg(Ids.Building));
		}

		// ---- daily gift and offline experience ----

		void GiftDraw(Session s, Req r)
		{
			Account a = s.Account;
			if (a == null)
				return;
			if (a.GiftChance == 0)
				a.GiftChance = random.Next(1, 6);
			var items = new object[5];
			var counts = new object[5];
			for (int i = 0; i < 5; i++)
			{
				items[i] = GiftCards[i, 0];
				counts[i] = int.Parse(GiftCards[i, 1]);
			}
			s.Send(Msg(Ids.GiftDraw).Add("pos", r.Int("pos")).Add("chance", a.GiftChance).Add("item_ls_c", 5)
				.Add("item_ls", items).Add("count_ls", counts));
		}

		void GiftTake(Session s, Req r)
		{
			Account a = s.Account;
			int code = a?.Role == null || a.GiftChance == 0 ? 2 : a.GiftTaken ? 1 : 0;
			if (code == 0)
			{
				int n = int.Parse(GiftCards[a.GiftChance - 1, 1]);
				if (GiftCards[a.GiftChance - 1, 0] == GoldItem)
					a.Gold += n;
				else
					a.Diamonds += n;
				a.GiftTaken = true;
			}
			s.Send(Msg(Ids.GiftTake).Add("code", code));
			if (code == 0)
				PushRole(s);
		}

		void OfflineExpTake(Session s, Req r)
		{
			Account a = s.Account;
			s.Send(Msg(Ids.OfflineExpTake));
			if (a?.Role == null || a.OfflineExp == 0)
				return;
			a.Role.Exp += a.OfflineExp;
			foreach (Hero h in a.Role.Team)
				if (h != null)
					h.Exp += a.OfflineExp;
			a.OfflineExp = 0;
			PushRole(s);
			PushTeam(s);
		}
	}
}
