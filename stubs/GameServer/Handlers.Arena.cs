// Stand-in for the game's server (plain, not the game's rules): the arena (ladder 25, challenge 57 and its
// result 26, a rival's team 131, shop 58/59, points 47), the altar's mercenaries (27-29, 31, 33, 121) and raids (102-104);
// an account beaten in the arena or raided gets a letter.
namespace GameServer
{
	partial class Handlers
	{
		public const int ArenaList = 25, ArenaResult = 26, ArenaChallenge = 57, ArenaShop = 58, ArenaBuy = 59, ArenaView = 131,
			ArenaPoints = 47, AltarList = 27, AltarHire = 28, AltarDismiss = 29, AltarJoin = 31, AltarTime = 33,
			AltarRefresh = 121, RaidStart = 102, RaidEnd = 103, RaidList = 104;
		/// <summary>Energy a challenge or a raid takes; challenges a day; the points a newcomer to the ladder holds;
		/// the altar's offer lasts AltarPeriod seconds, AltarFreeRefreshes a period, then a refresh costs AltarRefreshPrice diamonds.</summary>
		const int PvpEnergy = 5, ChallengesADay = 5, ArenaStartPoints = 100, AltarPeriod = 7200, AltarFreeRefreshes = 1, AltarRefreshPrice = 10,
			AltarSlots = 4, PvpRefillPrice = 10;

		/// <summary>The ladder's first rungs, before any player: name, level, three heroes (RoleDes keys, "0" empty).</summary>
		static readonly string[][] ArenaRivals =
		{
			new[] { "Aldric", "12", "1101100001", "1101100002", "1101100003" },
			new[] { "Brenna", "10", "1101100004", "1101100005", "0" },
			new[] { "Cedric", "8", "1101100006", "1101100001", "0" },
			new[] { "Dagny", "6", "1101100002", "0", "0" },
			new[] { "Eamon", "4", "1101100003", "0", "0" },
			new[] { "Fiona", "2", "1101100005", "0", "0" },
		};

		/// <summary>The altar's heroes: RoleDes key, price in diamonds.</summary>
		static readonly string[,] Altar =
		{
			{ "1101100001", "10" }, { "1101100002", "10" }, { "1101100003", "10" }, { "1101100004", "15" }, { "1101100005", "15" }, { "1101100006", "20" },
		};

		/// <summary>The arena shop: store id, goods (an item, equipment or skill key), price in points, stock.</summary>
		static readonly string[,] ArenaGoods =
		{
			{ "1", "1104000001", "30", "5" }, { "2", "1104000002", "20", "5" }, { "3", "1102000001", "50", "2" }, { "4", "1104000006", "150", "1" },
		};

		/// <summary>What an account holds in the arena, at the altar and in a raid.</summary>
		class ArenaCamp
		{
			public int Points = ArenaStartPoints, Fights, Refreshes = AltarFreeRefreshes;
			public DateTime FightDay, OfferAt;
			public Dictionary<string, int> Bought = new Dictionary<string, int>();
			public List<string> Offer = new List<string>();
			public string Chip;
			/// <summary>The raid's rivals (rival rows and accounts) and the one fought.</summary>
			public List<object> RaidRivals = new List<object>();
			public object Target;
		}

		readonly Dictionary<Account, ArenaCamp> arenaCamps = new Dictionary<Account, ArenaCamp>();
		/// <summary>The arena ladder, best first: rival rows (string[]) and accounts.</summary>
		readonly List<object> arenaLadder = new List<object>(ArenaRivals);

		void AddArena()
		{
			table[ArenaList] = ArenaRankList;
			table[ArenaChallenge] = ChallengeRival;
			table[ArenaResult] = ArenaFightResult;
			table[ArenaView] = (s, r) => ArenaViewRival(s, LadderEntry(r.Str("d_gid")));
			table[ArenaShop] = (s, r) => ArenaShopList(s);
			table[ArenaBuy] = ArenaShopBuy;
			table[AltarList] = (s, r) => { PushHeroes(s); AltarOfferList(s); };
			table[AltarTime] = (s, r) => s.Send(Msg(AltarTime).Add("data", Math.Max(0, AltarPeriod - (int)(DateTime.Now - ArenaCampOf(s.Account).OfferAt).TotalSeconds)));
			table[AltarRefresh] = AltarRefreshOffer;
			table[AltarHire] = AltarHireHero;
			table[AltarDismiss] = AltarDismissHero;
			table[AltarJoin] = AltarJoinHero;
			table[RaidList] = RaidListRivals;
			table[RaidStart] = RaidStartFight;
			table[RaidEnd] = RaidEndFight;
		}

		ArenaCamp ArenaCampOf(Account a) => arenaCamps.TryGetValue(a, out ArenaCamp c) ? c : arenaCamps[a] = new ArenaCamp();

		// ---- arena ----

		static string LadderGid(object entry) => entry is Account a ? a.Gid.ToString() : (9001 + Array.IndexOf(ArenaRivals, entry)).ToString();

		object LadderEntry(string gid) => arenaLadder.Find(e => LadderGid(e) == gid);

		int LadderRank(object entry) => arenaLadder.IndexOf(entry) + 1;

		/// <summary>An entry's three heroes: tid ("0" empty) and level.</summary>
		static (string, int)[] LadderTeam(object entry)
		{
			var team = new (string, int)[3];
			for (int i = 0; i < 3; i++)
				team[i] = entry is Account a ? (a.Role.Team[i]?.Tid ?? "0", a.Role.Team[i]?.Level ?? 0)
					: (((string[])entry)[2 + i], int.Parse(((string[])entry)[1]));
			return team;
		}

		/// <summary>Rank list: every entry, the account joining at the bottom on its first visit; then its points (47).</summary>
		void ArenaRankList(Session s, Req r)
		{
			Account a = s.Account;
			if (a?.Role == null)
				return;
			if (!arenaLadder.Contains(a))
				arenaLadder.Add(a);
			var rows = new List<object>();
			foreach (object e in arenaLadder)
			{
				var team = LadderTeam(e);
				rows.Add(new Obj().Add("gid", LadderGid(e)).Add("ranking", LadderRank(e)).Add("name", e is Account o ? o.Role.Name : ((string[])e)[0])
					.Add("level", e is Account p ? p.Role.Level : int.Parse(((string[])e)[1]))
					.Add("tid_0", team[0].Item1).Add("tid_1", team[1].Item1).Add("tid_2", team[2].Item1));
			}
			s.Send(Msg(ArenaList).Add("data", rows.ToArray()));
			s.Send(Msg(ArenaPoints).Add("score", ArenaCampOf(a).Points.ToString()));
		}

		/// <summary>The heroes of a team as the fight reads them: no equipment, no skills.</summary>
		static object[] RivalSeats((string, int)[] team)
		{
			var seats = new object[team.Length];
			for (int i = 0; i < team.Length; i++)
			{
				var seat = new Obj().Add("tid", team[i].Item1).Add("fid", i + 1).Add("grid", team[i].Item1).Add("hero_level", team[i].Item2)
					.Add("genius_lv", team[i].Item1 == "0" ? 0 : 1);
				foreach (string part in new[] { "weapon", "cuirass", "armet", "glove", "ornament", "skill1", "skill2", "skill3", "skill4" })
					seat.Add(part + "_uid", "0").Add(part + "_tid", "0").Add(part + "_lv", 0);
				seats[i] = seat;
			}
			return seats;
		}

		/// <summary>Code 1: the rival is gone from that rank or ranks no better; 3: no challenges left today; 2: too little energy.</summary>
		void ChallengeRival(Session s, Req r)
		{
			Account a = s.Account;
			object rival = LadderEntry(r.Str("d_gid"));
			ArenaCamp c = ArenaCampOf(a);
			if (c.FightDay != DateTime.Today)
			{
				c.FightDay = DateTime.Today;
				c.Fights = 0;
			}
			if (rival == null || LadderRank(rival) != r.Int("d_ranking") || !arenaLadder.Contains(a) || LadderRank(rival) >= LadderRank(a))
				s.Send(Msg(ArenaChallenge).Add("code", 1));
			else if (c.Fights >= ChallengesADay)
				s.Send(Msg(ArenaChallenge).Add("code", 3));
			else if (a.Energy < PvpEnergy)
				s.Send(PvpNoEnergy(ArenaChallenge, a));
			else
			{
				c.Fights++;
				SpendPvpEnergy(s);
				s.Send(Msg(ArenaChallenge).Add("code", 0).Add("gid", LadderGid(rival)).Add("data", RivalSeats(LadderTeam(rival))));
			}
		}

		void SpendPvpEnergy(Session s)
		{
			Account a = s.Account;
			a.Energy -= PvpEnergy;
			s.Send(Msg(Ids.Energy).Add("interval", 600).Add("cur_energy", a.Energy).Add("max_energy", a.EnergyMax));
		}

		/// <summary>The refill offer: its price, the energy it gives, refills today and allowed.</summary>
		Obj PvpNoEnergy(int id, Account a) => Msg(id).Add("code", id == ArenaChallenge ? 2 : 1).Add("diamond", PvpRefillPrice).Add("energy", a.EnergyMax)
			.Add("vip", a.Vip).Add("energy_count", 0).Add("energy_count_max", a.Vip + 1);

		/// <summary>A win over a better-ranked rival swaps their rungs (1); a win that no longer climbs is 3; a loss 0.
		/// A beaten account gets a letter (9), and one (8) with the winner's new rank when it lost its rung.</summary>
		void ArenaFightResult(Session s, Req r)
		{
			Account a = s.Account;
			object rival = LadderEntry(r.Str("d_gid"));
			int code = 0;
			if (r.Str("win") == "1")
			{
				code = 3;
				a.Won++;
				if (rival != null && LadderRank(rival) < LadderRank(a))
				{
					int mine = arenaLadder.IndexOf(a), theirs = arenaLadder.IndexOf(rival);
					arenaLadder[mine] = rival;
					arenaLadder[theirs] = a;
					code = 1;
				}
				if (rival is Account beaten)
				{
					Mail(beaten, new Letter { Type = 9, From = a.Role.Name });
					if (code == 1)
						Mail(beaten, new Letter { Type = 8, From = a.Role.Name, Ranking = LadderRank(a) });
				}
			}
			s.Send(Msg(ArenaResult).Add("code", code));
		}

		void ArenaViewRival(Session s, object rival)
		{
			if (rival == null)
				s.Send(Msg(ArenaView).Add("code", 1));
			else
				s.Send(Msg(ArenaView).Add("code", 0).Add("gid", LadderGid(rival)).Add("data", RivalSeats(LadderTeam(rival))));
		}

		void ArenaShopList(Session s)
		{
			ArenaCamp c = ArenaCampOf(s.Account);
			int n = ArenaGoods.GetLength(0);
			object[] items = new object[n], prices = new object[n], left = new object[n], ids = new object[n], owned = new object[n];
			for (int i = 0; i < n; i++)
			{
				ids[i] = ArenaGoods[i, 0];
				items[i] = ArenaGoods[i, 1];
				prices[i] = int.Parse(ArenaGoods[i, 2]);
				left[i] = int.Parse(ArenaGoods[i, 3]) - c.Bought.GetValueOrDefault(ArenaGoods[i, 0]);
				owned[i] = s.Account.Bag.GetValueOrDefault(ArenaGoods[i, 1]);
			}
			s.Send(Msg(ArenaShop).Add("item_ls", items).Add("price_ls", prices).Add("count", left).Add("store_ls", ids).Add("num_ls", owned));
		}

		/// <summary>Code 3: no such goods; 2: sold out; 1: too few points; 0: bought, then the points (47) and the goods to their bag.</summary>
		void ArenaShopBuy(Session s, Req r)
		{
			Account a = s.Account;
			ArenaCamp c = ArenaCampOf(a);
			int i = 0, n = ArenaGoods.GetLength(0);
			while (i < n && ArenaGoods[i, 0] != r.Str("store_id"))
				i++;
			int code = i == n ? 3 : c.Bought.GetValueOrDefault(ArenaGoods[i, 0]) >= int.Parse(ArenaGoods[i, 3]) ? 2
				: c.Points < int.Parse(ArenaGoods[i, 2]) ? 1 : 0;
			if (code == 0)
			{
				c.Points -= int.Parse(ArenaGoods[i, 2]);
				c.Bought[ArenaGoods[i, 0]] = c.Bought.GetValueOrDefault(ArenaGoods[i, 0]) + 1;
			}
			s.Send(Msg(ArenaBuy).Add("code", code.ToString()));
			if (code != 0)
				return;
			s.Send(Msg(ArenaPoints).Add("score", c.Points.ToString()));
			Give(s, ArenaGoods[i, 1]);
		}

		// ---- the altar's mercenaries ----

		static int AltarRow(string tid)
		{
			for (int i = 0; i < Altar.GetLength(0); i++)
				if (Altar[i, 0] == tid)
					return i;
			return -1;
		}

		/// <summary>The offer (27): AltarSlots heroes, drawn afresh once a period has passed.</summary>
		void AltarOfferList(Session s)
		{
			Account a = s.Account;
			ArenaCamp c = ArenaCampOf(a);
			if (c.Offer.Count == 0 || (DateTime.Now - c.OfferAt).TotalSeconds >= AltarPeriod)
				DrawAltarOffer(a, c);
			var rows = new List<object>();
			foreach (string tid in c.Offer)
				rows.Add(new Obj().Add("tid", tid).Add("price", int.Parse(Altar[AltarRow(tid), 1])).Add("is_hire", Holds(a, tid) ? 1 : 0));
			s.Send(Msg(AltarList).Add("data", rows.ToArray()).Add("count", rows.Count).Add("refresh_count", c.Refreshes));
		}

		static bool Holds(Account a, string tid) => a.Role.Heroes.Exists(h => h.Tid == tid);

		/// <summary>Heroes the account lacks come first, in a random order.</summary>
		void DrawAltarOffer(Account a, ArenaCamp c)
		{
			c.Offer = Enumerable.Range(0, Altar.GetLength(0)).Select(i => Altar[i, 0]).OrderBy(t => Holds(a, t)).ThenBy(t => random.Next())
				.Take(AltarSlots).ToList();
			c.OfferAt = DateTime.Now;
			c.Refreshes = AltarFreeRefreshes;
		}

		/// <summary>A new offer, free while refreshes are left, then for diamonds (1 when too few); then the offer (27).</summary>
		void AltarRefreshOffer(Session s, Req r)
		{
			Account a = s.Account;
			ArenaCamp c = ArenaCampOf(a);
			int left = c.Refreshes;
			if (left == 0 && a.Diamonds < AltarRefreshPrice)
			{
				s.Send(Msg(AltarRefresh).Add("code", 1));
				return;
			}
			if (left == 0)
				a.Diamonds -= AltarRefreshPrice;
			DrawAltarOffer(a, c);
			c.Refreshes = Math.Max(0, left - 1);
			s.Send(Msg(AltarRefresh).Add("code", 0).Add("count", c.Offer.Count));
			if (left == 0)
				s.Send(Msg(Ids.RoleGold).Add("gold", a.Diamonds));
			AltarOfferList(s);
		}

		/// <summary>Code 1: not on offer or already held; 5: too few diamonds; 0: hired, then diamonds (64), the heroes (30),
		/// the offer (27) and a broadcast (119).</summary>
		void AltarHireHero(Session s, Req r)
		{
			Account a = s.Account;
			string tid = r.Str("tid");
			int code = !ArenaCampOf(a).Offer.Contains(tid) || Holds(a, tid) ? 1 : a.Diamonds < int.Parse(Altar[AltarRow(tid), 1]) ? 5 : 0;
			s.Send(Msg(AltarHire).Add("code", code));
			if (code != 0)
				return;
			a.Diamonds -= int.Parse(Altar[AltarRow(tid), 1]);
			a.Role.Heroes.Add(new Hero { Tid = tid });
			s.Send(Msg(Ids.RoleGold).Add("gold", a.Diamonds));
			PushHeroes(s);
			AltarOfferList(s);
			Broadcast(10, a, tid);
		}

		/// <summary>A held hero out of the team leaves (0); any other is refused (1).</summary>
		void AltarDismissHero(Session s, Req r)
		{
			Account a = s.Account;
			Hero h = a.Role.Heroes.Find(x => x.Tid == r.Str("tid"));
			bool ok = h != null && Array.IndexOf(a.Role.Team, h) < 0;
			if (ok)
				a.Role.Heroes.Remove(h);
			s.Send(Msg(AltarDismiss).Add("code", ok ? 0 : 1));
		}

		/// <summary>A held hero out of the team takes uid_src's seat, or seat fid; then the team (105) and the heroes (30).</summary>
		void AltarJoinHero(Session s, Req r)
		{
			Account a = s.Account;
			Hero h = a.Role.Heroes.Find(x => x.Tid == r.Str("uid_obj"));
			int seat = Array.FindIndex(a.Role.Team, x => x != null && x.Tid == r.Str("uid_src"));
			if (seat < 0)
				seat = r.Int("fid") - 1;
			bool ok = h != null && Array.IndexOf(a.Role.Team, h) < 0 && seat >= 0 && seat < 3;
			if (ok)
				a.Role.Team[seat] = h;
			s.Send(Msg(AltarJoin).Add("code", ok ? 0 : 1));
			if (!ok)
				return;
			PushTeam(s);
			PushHeroes(s);
		}

		// ---- raids ----

		/// <summary>Three rivals said to hold the fragment: the other accounts that hold it, the last made first,
		/// then rivals of the ladder's first rungs; each as name, level, three heroes.</summary>
		void RaidListRivals(Session s, Req r)
		{
			ArenaCamp c = ArenaCampOf(s.Account);
			c.Chip = r.Str("chip_id");
			c.RaidRivals.Clear();
			c.RaidRivals.AddRange(accounts.Values.Where(o => o != s.Account && o.Role != null && o.Fragments.GetValueOrDefault(c.Chip) > 0)
				.OrderByDescending(o => o.Gid).Take(3));
			var pool = new List<string[]>(ArenaRivals);
			while (c.RaidRivals.Count < 3)
			{
				string[] row = pool[random.Next(pool.Count)];
				pool.Remove(row);
				c.RaidRivals.Add(row);
			}
			var reply = Msg(RaidList);
			for (int i = 0; i < 3; i++)
			{
				object e = c.RaidRivals[i];
				reply.Add("r" + (i + 1), e is Account o ? new object[] { o.Role.Name, o.Role.Level.ToString() }
					.Concat(LadderTeam(o).Select(h => (object)h.Item1)).ToArray() : ((string[])e).Cast<object>().ToArray());
			}
			s.Send(reply);
		}

		/// <summary>Code 1 with the refill offer when energy is short; else the rival's team (0).</summary>
		void RaidStartFight(Session s, Req r)
		{
			Account a = s.Account;
			ArenaCamp c = ArenaCampOf(a);
			int i = r.Int("index") - 1;
			if (i < 0 || i >= c.RaidRivals.Count)
				return;
			if (a.Energy < PvpEnergy)
			{
				s.Send(PvpNoEnergy(RaidStart, a));
				return;
			}
			SpendPvpEnergy(s);
			c.Target = c.RaidRivals[i];
			s.Send(Msg(RaidStart).Add("code", 0).Add("data", RivalSeats(LadderTeam(c.Target))));
		}

		/// <summary>A win (0) takes the fragment, then the fragments (101); a loss is 1. A raided account
		/// gets a letter: 10 it lost the fragment, 11 the raid failed.</summary>
		void RaidEndFight(Session s, Req r)
		{
			Account a = s.Account;
			ArenaCamp c = ArenaCampOf(a);
			bool won = r.Str("result") == "1" && c.Chip != null;
			if (won)
			{
				a.Won++;
				a.Fragments[c.Chip] = a.Fragments.GetValueOrDefault(c.Chip) + 1;
			}
			if (c.Chip != null && c.Target is Account victim)
			{
				if (won && victim.Fragments.GetValueOrDefault(c.Chip) > 0)
				{
					victim.Fragments[c.Chip]--;
					foreach (Session v in server.InGame(victim))
						PushFragments(v);
				}
				Mail(victim, new Letter { Type = won ? 10 : 11, From = a.Role.Name, SkillChip = int.Parse(c.Chip) });
			}
			c.Chip = null;
			c.Target = null;
			s.Send(Msg(RaidEnd).Add("code", won ? 0 : 1));
			if (won)
				PushFragments(s);
		}
	}
}
