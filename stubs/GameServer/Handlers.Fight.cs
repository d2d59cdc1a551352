// Stand-in for the game's server (plain, not the game's rules): a map's battles (start 68 with the
// monsters of the map's rows, end 69 with the rewards or the restart price, restart 74) and role money 61.
namespace GameServer
{
	partial class Handlers
	{
		public const int StartBattle = 68, EndBattle = 69, RestartBattle = 74, RoleMoney = 61;
		/// <summary>ClientErrCode ERROR_PVE_RESULT_FAILD: a lost fight, answered with the restart price.</summary>
		public const int FightLost = 2, NoDiamonds = 3, RestartPrice = 5, EliteLevels = 9;

		/// <summary>A map's rows: its monsters, its boss (type 2, an elite EliteLevels above the map), its chief (type 3,
		/// MapDescribe BOSSRoleID) and the chief's drop; a tower's floor (2xxxxx treasure, 3xxxxx train) has the rows of the
		/// map of its number.</summary>
		class MapRow { public string[] Monsters; public string Boss, Chief, Drop; }

		static readonly Dictionary<string, MapRow> Maps = new Dictionary<string, MapRow>
		{
			["101001"] = new MapRow { Monsters = new[] { "1106000001", "1106000002" }, Boss = "1106000103", Chief = "1106000101", Drop = "1102000006" },
			["101002"] = new MapRow { Monsters = new[] { "1106000002", "1106000001" }, Boss = "1106000103", Chief = "1106000102", Drop = "1102000008" },
			["101003"] = new MapRow { Monsters = new[] { "1106000001", "1106000002" }, Boss = "1106000102", Chief = "1106000103", Drop = "1102000001" },
		};

		/// <summary>The battle an account is in: its map, its monsters' ids and levels, its drop.</summary>
		class Battle { public string Map, Drop; public int Type; public List<string> Ids = new List<string>(); public List<int> Levels = new List<int>(); }

		readonly Dictionary<Account, Battle> battles = new Dictionary<Account, Battle>();

		void AddFight()
		{
			table[StartBattle] = StartFight;
			table[EndBattle] = EndFight;
			table[RestartBattle] = RestartFight;
			table.TryAdd(RoleMoney, (s, r) => s.Send(Msg(RoleMoney).Add("money", s.Account?.Gold ?? 0)));
		}

		/// <summary>mon_base: 13 entries a monster ([1] role id, [2] level, [5], [7], [9] skills), three monsters.</summary>
		void StartFight(Session s, Req r)
		{
			string map = r.Str("mapid");
			if (s.Account?.Role == null || map.Length != 6 || !Maps.TryGetValue("1" + map.Substring(1), out MapRow row))
			{
				s.Send(Msg(StartBattle).Add("mon_base", new object[0]));
				return;
			}
			int type = r.Int("type"), level = int.Parse(map.Substring(3));
			var b = new Battle { Map = map, Type = type };
			if (type == 3) { b.Ids.Add(row.Chief); b.Levels.Add(level); b.Drop = row.Drop; }
			else if (type == 2) { b.Ids.Add(row.Boss); b.Levels.Add(level + EliteLevels); }
			else foreach (string id in row.Monsters) { b.Ids.Add(id); b.Levels.Add(level); }
			battles[s.Account] = b;
			var mon = new List<object>();
			for (int i = 0; i < 3; i++)
				for (int k = 0; k < 13; k++)
					mon.Add(k == 1 ? (i < b.Ids.Count ? b.Ids[i] : "0") : k == 2 ? (i < b.Ids.Count ? b.Levels[i] : 0).ToString() : "0");
			s.Send(Msg(StartBattle).Add("mon_base", mon.ToArray()));
		}

		/// <summary>map_state: 1 a map, 2 the treasure tower, 3 the train (the map id's first digit).
		/// A win (result 1) credits experience (10 a monster level) to the role and heroes and gold (20 a level),
		/// a chief's opens the next map; a loss answers the restart price.</summary>
		void EndFight(Session s, Req r)
		{
			Account a = s.Account;
			if (a?.Role == null || !battles.TryGetValue(a, out Battle b))
			{
				s.Send(Msg(EndBattle).Add("code", 1));
				return;
			}
			if (r.Int("result") != 1)
			{
				s.Send(Msg(EndBattle).Add("code", FightLost).Add("gold", RestartPrice).Add("map_state", b.Map[0] - '0'));
				return;
			}
			battles.Remove(a);
			a.Won++;
			object[] exp = b.Levels.Select(lv => (object)(10 * lv)).ToArray(), money = b.Levels.Select(lv => (object)(20 * lv)).ToArray();
			int gained = 10 * b.Levels.Sum();
			a.Gold += 20 * b.Levels.Sum();
			for (a.Role.Exp += gained; a.Role.Exp >= ExpMax(a.Role.Level); a.Role.Level++) a.Role.Exp -= ExpMax(a.Role.Level);
			object[] drop = b.Drop == null ? new object[0] : new object[] { b.Drop };
			var reply = Msg(EndBattle).Add("code", 0).Add("exp_c", exp.Length).Add("exp", exp).Add("exp_hero_c", exp.Length)
				.Add("exp_hero", exp).Add("money_c", money.Length).Add("money", money).Add("equip_c", drop.Length).Add("equip", drop);
			for (int i = 0; i < 3; i++)
			{
				Hero h = a.Role.Team[i];
				int ups = 0;
				if (h != null)
					for (h.Exp += gained; h.Exp >= ExpMax(h.Level); h.Level++, ups++) h.Exp -= ExpMax(h.Level);
				reply.Add("fid" + (i + 1), ups);
			}
			s.Send(reply.Add("map_state", b.Map[0] - '0'));
			if (b.Drop != null)
			{
				NewEquip(a, b.Drop);
				PushEquips(s);
			}
			string next = (int.Parse(b.Map) + 1).ToString();
			if (b.Type == 3 && b.Map == a.MapOpened && Maps.ContainsKey(next))
			{
				a.MapOpened = next;
				s.Send(Msg(Ids.MapOpened).Add("map_opened", next));
			}
			if (b.Type == 3)
				ChiefWon(s, b.Map);
		}

		/// <summary>After a chief's defeat (the map's end): the adventure's result belongs to the board's part.</summary>
		partial void ChiefWon(Session s, string map);

		/// <summary>Another go at the battle for the restart price in diamonds; 3 when they are too few.</summary>
		void RestartFight(Session s, Req r)
		{
			Account a = s.Account;
			bool ok = a?.Role != null && battles.ContainsKey(a) && a.Diamonds >= RestartPrice;
			if (ok) a.Diamonds -= RestartPrice;
			s.Send(Msg(RestartBattle).Add("code", ok ? 0 : NoDiamonds));
			if (ok) s.Send(Msg(Ids.RoleGold).Add("gold", a.Diamonds));
		}
	}
}
