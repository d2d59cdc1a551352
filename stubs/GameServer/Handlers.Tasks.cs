// Stand-in for the game's server (plain, not the game's rules): the taverns' task pools and the held
// tasks (48-56), the script missions (81-83) and the limited-time activities (129, 130, 132, 133).
namespace GameServer
{
	/// <summary>What the server keeps of one account's tasks, missions and activities.</summary>
	class TaskBook
	{
		public readonly Dictionary<int, List<string>> Pools = new Dictionary<int, List<string>>();
		public readonly Dictionary<int, DateTime> Drawn = new Dictionary<int, DateTime>();
		public readonly List<HeldTask> Held = new List<HeldTask>();
		public int NextUnique = 1, Draws;
		/// <summary>Daily tasks rewarded today.</summary>
		public int Done;
		public DateTime Day;
		/// <summary>Missions: id to "0" (accepted) or "1" (finished).</summary>
		public readonly Dictionary<string, string> Events = new Dictionary<string, string>();
		/// <summary>Activities: aid and step (or reward row) to the times taken today.</summary>
		public readonly Dictionary<string, int> Taken = new Dictionary<string, int>();
	}

	class HeldTask
	{
		public string Unique, Id, Pos, Type;
		public int M, E;
	}

	partial class Handlers
	{
		/// <summary>The tasks the taverns offer: id, type ("1" daily), master goal, event goal, team exp,
		/// hero exp, gold, item reward ("0" none); the main tasks (missions) add diamonds last.</summary>
		static readonly string[] TaskRows =
		{
			"1107101001 1 0 1 30 50 200 1104000002", "1107101002 1 0 2 20 40 150 1102000006",
			"1107101003 1 0 1 40 60 300 0", "1107101004 1 0 1 20 30 150 0", "1107101005 1 0 2 30 40 200 0",
			"1107101006 1 0 1 30 50 250 0", "1107102001 2 0 1 50 80 400 0", "1107102002 2 0 1 50 80 400 0",
			"1107103001 2 0 3 80 120 600 0", "1107103002 2 0 1 80 120 600 0",
			"1001001 2 0 1 20 20 100 0 10", "1001002 2 0 1 50 50 200 0 10", "1001003 2 0 1 30 30 150 0 5",
		};
		/// <summary>Activities listed (in rank order) with their step counts.</summary>
		static readonly string[] Activities = { "101001", "101002", "101003", "102001", "102002", "102003", "102004", "102005" };
		const int PoolSize = 9, HeldMax = 5, QuickCost = 40, RefreshCost = 6, PrayMax = 1;
		const string RefreshCard = "1104000006";
		static readonly TimeSpan PoolLife = TimeSpan.FromHours(1);

		readonly Dictionary<Account, TaskBook> books = new Dictionary<Account, TaskBook>();

		void AddTasks()
		{
			table[48] = TaskPool;
			table[49] = TaskTake;
			table[50] = TasksHeld;
			table[51] = TaskProgress;
			table[52] = TaskReward;
			table[53] = (s, r) => s.Send(Msg(53).Add("data", PoolLeft(Book(s.Account), r.Int("store_id"))));
			table[54] = TaskRefresh;
			table[55] = TaskDrop;
			table[56] = TaskQuick;
			table[82] = EventBegin;
			table[83] = EventFinish;
			table[129] = (s, r) => s.Send(Msg(129).Add("id_ls", Activities).Add("rank_ls", Ranks()));
			table[130] = DoActivity;
			table[132] = ActivityRole;
			table[133] = ActivityStep;
		}

		TaskBook Book(Account a)
		{
			if (!books.TryGetValue(a, out var b))
				books[a] = b = new TaskBook { Day = DateTime.Today };
			if (b.Day != DateTime.Today)
			{
				b.Day = DateTime.Today;
				b.Done = 0;
				b.Taken.Clear();
			}
			return b;
		}

		static string[] Row(string id) => Array.Find(TaskRows, t => t.StartsWith(id + " "))?.Split(' ');

		int DoneToday(Account a) => Book(a).Done;

		// ---- the taverns' pools ----

		/// <summary>A store's pool: the tavern's daily tasks (type 1) not held, in table order turned one further each draw.</summary>
		List<string> Pool(TaskBook b, int store)
		{
			if (!b.Pools.ContainsKey(store) || PoolLeft(b, store) == 0)
			{
				var ids = TaskRows.Select(t => t.Split(' ')).Where(f => f[0].StartsWith("1107") && f[1] == "1" && !b.Held.Any(h => h.Id == f[0]))
					.Select(f => f[0]).ToList();
				int skip = b.Draws++ % ids.Count;
				b.Pools[store] = ids.Skip(skip).Concat(ids.Take(skip)).Take(PoolSize).ToList();
				b.Drawn[store] = DateTime.Now;
			}
			return b.Pools[store];
		}

		static int PoolLeft(TaskBook b, int store) =>
			b.Drawn.TryGetValue(store, out var t) ? (int)Math.Max(0, (t + PoolLife - DateTime.Now).TotalSeconds) : 0;

		void TaskPool(Session s, Req r)
		{
			List<string> pool = Pool(Book(s.Account), r.Int("store_id"));
			s.Send(Msg(48).Add("type", 1).Add("count", pool.Count).Add("data", pool.ToArray<object>()));
		}

		void TaskTake(Session s, Req r)
		{
			Account a = s.Account;
			TaskBook b = Book(a);
			int store = r.Int("store_id");
			string id = r.Str("task_id"), type = r.Str("type");
			bool daily = type == "1";
			int code = b.Held.Count >= HeldMax || daily && b.Done + b.Held.Count(h => h.Type == "1") >= 5 + a.Vip ? 1
				: Row(id) == null || id.StartsWith("1107") && !Pool(b, store).Contains(id) || b.Held.Any(h => h.Id == id) ? 2 : 0;
			if (code != 0)
			{
				s.Send(Msg(49).Add("code", code));
				return;
			}
			var held = new HeldTask { Unique = (b.NextUnique++).ToString(), Id = id, Pos = store.ToString(), Type = type };
			b.Held.Add(held);
			if (b.Pools.TryGetValue(store, out var pool))
				pool.Remove(id);
			s.Send(Msg(49).Add("code", 0).Add("pos", held.Pos).Add("unique_id", held.Unique));
		}

		/// <summary>The held tasks, cut by the client at a fixed prefix: flat objects right after "data":[.</summary>
		void TasksHeld(Session s, Req r)
		{
			var data = Book(s.Account).Held.Select(h => (object)new Obj().Add("task_id", h.Id).Add("unique_id", h.Unique)
				.Add("pos", h.Pos).Add("cur_m_amount", h.M).Add("cur_e_amount", h.E).Add("need_gold", QuickCost)).ToArray();
			s.Send(Msg(50).Add("count", data.Length).Add("data", data));
		}

		HeldTask Held(Session s, Req r) => Book(s.Account).Held.Find(h => h.Unique == r.Str("unique_id"));

		static bool Finished(HeldTask h)
		{
			string[] row = Row(h.Id);
			return h.M >= int.Parse(row[2]) && h.E >= int.Parse(row[3]);
		}

		void TaskProgress(Session s, Req r)
		{
			HeldTask h = Held(s, r);
			if (h != null)
			{
				string[] row = Row(h.Id);
				h.M = Math.Min(h.M + r.Int("m_amount"), int.Parse(row[2]));
				h.E = Math.Min(h.E + r.Int("e_amount"), int.Parse(row[3]));
			}
			s.Send(Msg(51).Add("code", h == null ? 1 : 0));
		}

		void TaskDrop(Session s, Req r)
		{
			HeldTask h = Held(s, r);
			if (h != null)
				Book(s.Account).Held.Remove(h);
			s.Send(Msg(55).Add("code", h == null ? 1 : 0));
		}

		void TaskQuick(Session s, Req r)
		{
			HeldTask h = Held(s, r);
			Account a = s.Account;
			bool ok = h != null && a.Diamonds >= QuickCost;
			if (ok)
			{
				a.Diamonds -= QuickCost;
				string[] row = Row(h.Id);
				h.M = int.Parse(row[2]);
				h.E = int.Parse(row[3]);
			}
			s.Send(Msg(56).Add("code", ok ? 0 : 1));
			if (ok)
				s.Send(Msg(Ids.RoleGold).Add("gold", a.Diamonds));
		}

		/// <summary>An item, an equipment piece or a skill card to the account, and that bag to the client.</summary>
		void Give(Session s, string id)
		{
			Account a = s.Account;
			if (id.StartsWith("1102"))
			{
				NewEquip(a, id);
				PushEquips(s);
			}
			else if (id.StartsWith("1103"))
			{
				NewSkill(a, id, 1);
				PushSkills(s);
			}
			else
			{
				a.Bag[id] = a.Bag.GetValueOrDefault(id) + 1;
				PushItems(s);
			}
		}

		/// <summary>Team exp and hero exp (each raising its level as a fight's does), gold (and diamonds, an item) of a task
		/// row to the account.</summary>
		void Reward(Session s, string[] row)
		{
			Account a = s.Account;
			for (a.Role.Exp += int.Parse(row[4]); a.Role.Exp >= ExpMax(a.Role.Level); a.Role.Level++) a.Role.Exp -= ExpMax(a.Role.Level);
			foreach (Hero hero in a.Role.Team)
				if (hero != null)
					for (hero.Exp += int.Parse(row[5]); hero.Exp >= ExpMax(hero.Level); hero.Level++) hero.Exp -= ExpMax(hero.Level);
			a.Gold += int.Parse(row[6]);
			if (row[7] != "0")
				Give(s, row[7]);
			if (row.Length > 8)
				a.Diamonds += int.Parse(row[8]);
		}

		void TaskReward(Session s, Req r)
		{
			Account a = s.Account;
			HeldTask h = Held(s, r);
			int code = h == null ? 2 : !Finished(h) ? 4 : 0;
			if (code != 0)
			{
				s.Send(Msg(52).Add("code", code));
				return;
			}
			TaskBook b = Book(a);
			b.Held.Remove(h);
			if (h.Type == "1")
				b.Done++;
			string[] row = Row(h.Id);
			Reward(s, row);
			Obj reply = Msg(52).Add("code", 0).Add("exp", int.Parse(row[4])).Add("exp_hero", int.Parse(row[5])).Add("money", int.Parse(row[6]));
			for (int i = 0; i < 3; i++)
				reply.Add("level" + (i + 1), a.Role.Team[i]?.Level ?? 0);
			s.Send(reply);
			PushRole(s);
			PushTeam(s);
		}

		/// <summary>A fresh pool: free with a refresh card or when the countdown is over, else for diamonds.</summary>
		void TaskRefresh(Session s, Req r)
		{
			Account a = s.Account;
			TaskBook b = Book(a);
			int store = r.Int("store_id");
			bool card = a.Bag.GetValueOrDefault(RefreshCard) > 0, paid = !card && PoolLeft(b, store) > 0;
			if (paid && a.Diamonds < RefreshCost)
			{
				s.Send(Msg(54).Add("code", 1));
				return;
			}
			if (card)
				a.Bag[RefreshCard]--;
			if (paid)
				a.Diamonds -= RefreshCost;
			b.Drawn.Remove(store);
			TaskPool(s, r);
			if (paid)
				s.Send(Msg(Ids.RoleGold).Add("gold", a.Diamonds));
			s.Send(Msg(54).Add("code", 0));
		}

		// ---- missions from the scripts ----

		void PushEvents(Session s)
		{
			var data = Book(s.Account).Events.SelectMany(e => new object[] { e.Key, e.Value }).ToArray();
			s.Send(Msg(81).Add("data", data));
		}

		void EventBegin(Session s, Req r)
		{
			string id = r.Str("funcid");
			if (Row(id) != null)
				Book(s.Account).Events.TryAdd(id, "0");
			PushEvents(s);
			s.Send(Msg(82).Add("funcid", id));
		}

		void EventFinish(Session s, Req r)
		{
			TaskBook b = Book(s.Account);
			string id = r.Str("funcid");
			if (b.Events.GetValueOrDefault(id) == "0")
			{
				b.Events[id] = "1";
				Reward(s, Row(id));
				PushRole(s);
				PushTeam(s);
			}
			PushEvents(s);
			s.Send(Msg(83).Add("funcid", id));
		}

		// ---- limited-time activities ----

		static object[] Ranks() => Activities.Select((id, i) => (object)(i + 1)).ToArray();

		static int Steps(string aid) => aid == "101001" ? 3 : 1;

		/// <summary>The day splits into equal parts, one a step; time is what is left of the current part, in ms.</summary>
		static int Step(string aid, out long ms)
		{
			double part = 24.0 / Steps(aid), hours = DateTime.Now.TimeOfDay.TotalHours;
			int step = (int)(hours / part) + 1;
			ms = (long)((step * part - hours) * 3600000) + 1;
			return step;
		}

		void ActivityStep(Session s, Req r)
		{
			string aid = r.Str("aid");
			int step = Step(aid, out long ms);
			s.Send(Msg(133).Add("aid", aid).Add("step", step).Add("time", ms));
		}

		/// <summary>Reward rows (1020xx): progress toward max_count1/2; 102001 counts the login days, 102003 the diamonds
		/// spent, 102004 the fights won; nothing here tops up (102002) or invites (102005).</summary>
		int Progress(Account a, string aid) => aid == "102001" ? a.GiftStreak : aid == "102003" ? a.Spent : aid == "102004" ? a.Won : 0;

		void ActivityRole(Session s, Req r)
		{
			Account a = s.Account;
			TaskBook b = Book(a);
			string aid = r.Str("aid");
			bool reward = aid.StartsWith("102");
			int n = reward ? 2 : Steps(aid);
			var steps = new object[n];
			var counts = new object[n];
			var times = new object[n];
			for (int i = 0; i < n; i++)
			{
				steps[i] = reward ? 1 : i + 1;
				counts[i] = b.Taken.GetValueOrDefault(aid + "/" + (i + 1));
				times[i] = 0;
			}
			bool open = aid == "101002" || aid == "101003" ? (int)counts[0] < PrayMax : true;
			s.Send(Msg(132).Add("aid", aid).Add("step_ls", steps).Add("count_ls", counts).Add("time_ls", times)
				.Add("finish_count", Progress(a, aid)).Add("max_count1", reward ? 3 : PrayMax).Add("max_count2", 7)
				.Add("reward_gold1", 10).Add("reward_gold2", 30).Add("reward_money1", 1000).Add("reward_money2", 3000)
				.Add("reward_item1", "1104000009").Add("reward_item2", "1104000010").Add("reward_num1", 1).Add("reward_num2", 2)
				.Add("next_level", 10).Add("next_gold", 50).Add("code", open ? "0" : "1"));
		}

		/// <summary>Taking part: a spring step (func_id the step) gives energy, a prayer a card (broadcast: 6 a piece
		/// of equipment, 7 a skill), a reward row diamonds.</summary>
		void DoActivity(Session s, Req r)
		{
			Account a = s.Account;
			TaskBook b = Book(a);
			string aid = r.Str("aid"), func = r.Str("func_id");
			Obj reply = Msg(130).Add("aid", aid);
			bool pray = aid == "101002" || aid == "101003", reward = aid.StartsWith("102");
			string key = aid + "/" + (pray ? "1" : func);
			int taken = b.Taken.GetValueOrDefault(key), row = reward ? int.Parse(func) : 0;
			string code = !Activities.Contains(aid) ? "1"
				: aid == "101001" && func != Step(aid, out _).ToString() || reward && Progress(a, aid) < (row == 1 ? 3 : 7) ? "2"
				: taken >= (pray ? PrayMax : 1) ? "3" : "0";
			if (code == "0")
			{
				b.Taken[key] = taken + 1;
				if (aid == "101001")
					a.Energy = Math.Min(a.Energy + 5, a.EnergyMax);
				if (reward)
					a.Diamonds += row == 1 ? 10 : 30;
				if (pray)
				{
					string card = aid == "101002" ? "110200000" + random.Next(1, 7) : "110300000" + random.Next(1, 6);
					Give(s, card);
					reply.Add("func_id", card).Add("count", taken + 1);
					Broadcast(aid == "101002" ? 6 : 7, a, card, aid == "101002" ? "a prayer" : "");
				}
			}
			s.Send(reply.Add("code", code));
			if (code == "0" && aid == "101001")
				s.Send(Msg(Ids.Energy).Add("interval", 600).Add("cur_energy", a.Energy).Add("max_energy", a.EnergyMax));
			if (code == "0" && reward)
				s.Send(Msg(Ids.RoleGold).Add("gold", a.Diamonds));
		}
	}
}
