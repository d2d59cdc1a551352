// Stand-in for the game's server (plain, not the game's rules): entering and leaving a map for stamina points (86),
// the board's tiles and reward cards (17, 70-73), items used on the board (88) and the diamonds they take (64),
// buying points or energy (128), the treasure tower and the train (135, 137), the adventure's result after a chief (87).
namespace GameServer
{
	partial class Handlers
	{
		public const int OtherTile = 17, EnterMap = 67, ChanceMoney = 70, ChanceDemon = 71, ChanceItem = 72, ChanceEquip = 73,
			PointInfo = 86, AdventureResult = 87, UseItemMap = 88, LeaveMap = 95, BuyPoints = 128, TreasureTower = 135, TrainTower = 137;
		/// <summary>Points a map takes; a purchase: its diamonds, the points or energy it gives, purchases a day before VIP;
		/// a tower's tries a day, floors, the gold to start a won treasure tower again, the points a train floor takes.</summary>
		const int MapPoints = 5, StartPoints = 10, BuyPrice = 10, BuyGain = 10, BuysADay = 2, TowerTries = 3, TowerFloors = 3,
			TreasureGold = 100, TrainPoints = 5, MapBonusExp = 30, MapBonusGold = 100;
		/// <summary>The board's buff, debuff, heal and bomb percentages.</summary>
		const int Buff = 10, Debuff = 10, Heal = 30, Bomb = 10;

		static readonly Dictionary<string, int> BoardItems = new Dictionary<string, int>
		{
			["1104000001"] = 101, ["1104000002"] = 102, ["1104000003"] = 103,
		};
		static readonly Dictionary<int, int> BoardItemPrice = new Dictionary<int, int> { [101] = 10, [102] = 10, [103] = 20 };
		static readonly int[] CardGold = { 50, 100, 150, 200, 300 }, CardLoss = { 10, 20, 30, 40, 50 };
		static readonly string[] CardItems = { "1104000001", "1104000002", "1104000003", "1104000006", "1104000009" },
			CardEquips = { "1102000003", "1102000004", "1102000005", "1102000008", "1102000010" };

		/// <summary>A tower: its floor (map id), the tile and facing saved on it, tries today, 2 once its last floor is won.</summary>
		class Tower { public int First, Id; public string Step = "0"; public int Dir, Tries, Victory; }

		/// <summary>An account's stamina points and purchases, the map it is on (its last tile), and its two towers.</summary>
		class Trip
		{
			public int Points = StartPoints, PointsMax = StartPoints, PointBuys, EnergyBuys;
			public string Map = "";
			public Tower Treasure = new Tower { First = 201001, Id = 201001 }, Train = new Tower { First = 301001, Id = 301001 };
		}

		readonly Dictionary<Account, Trip> trips = new Dictionary<Account, Trip>();

		Trip TripOf(Account a) => trips.TryGetValue(a, out Trip t) ? t : trips[a] = new Trip();

		void AddWorld()
		{
			table[EnterMap] = EnterAMap;
			table[OtherTile] = (s, r) => { Stepped(s, r); s.Send(Msg(OtherTile)); };
			table[ChanceMoney] = (s, r) => Cards(s, r, ChanceMoney, CardGold);
			table[ChanceDemon] = (s, r) => Cards(s, r, ChanceDemon, CardLoss);
			table[ChanceItem] = (s, r) => Cards(s, r, ChanceItem, Array.ConvertAll(CardItems, int.Parse));
			table[ChanceEquip] = (s, r) => Cards(s, r, ChanceEquip, Array.ConvertAll(CardEquips, int.Parse));
			table[UseItemMap] = UseBoardItem;
			table[LeaveMap] = (s, r) => { if (s.Account != null) TripOf(s.Account).Map = ""; s.Send(Msg(LeaveMap)); };
			table[BuyPoints] = Buy;
			table[TreasureTower] = (s, r) => Towers(s, r, TreasureTower);
			table[TrainTower] = (s, r) => Towers(s, r, TrainTower);
			table.TryAdd(Ids.RoleGold, SpendDiamonds);
			var enter = table[Ids.EnterGame];
			table[Ids.EnterGame] = (s, r) => { enter(s, r); if (s.InGame) PushPoints(s); };
		}

		void PushPoints(Session s)
		{
			Trip t = TripOf(s.Account);
			s.Send(Msg(PointInfo).Add("interval", 600).Add("cur_point", t.Points).Add("max_point", t.PointsMax));
		}

		Obj Refill(int id, Account a, int buys) => Msg(id).Add("diamond", BuyPrice).Add("point", BuyGain).Add("vip", a.Vip)
			.Add("point_count", buys).Add("point_count_max", BuysADay + a.Vip);

		/// <summary>Code 0 takes the map's points (skip allowed on a map already passed); 1 (no points) offers a refill.</summary>
		void EnterAMap(Session s, Req r)
		{
			Account a = s.Account;
			if (a?.Role == null)
				return;
			Trip t = TripOf(a);
			if (t.Points < MapPoints)
			{
				s.Send(Refill(EnterMap, a, t.PointBuys).Add("code", 1));
				return;
			}
			t.Points -= MapPoints;
			t.Map = r.Str("mapid");
			s.Send(Msg(EnterMap).Add("code", 0).Add("buff", Buff).Add("debuff", Debuff).Add("heal", Heal).Add("bomb", Bomb)
				.Add("map_opened_skip", r.Int("mapid") < int.Parse(a.MapOpened) ? 1 : 0));
			PushPoints(s);
		}

		Tower TowerOn(Trip t) => t.Map == t.Treasure.Id.ToString() ? t.Treasure : t.Map == t.Train.Id.ToString() ? t.Train : null;

		/// <summary>A tile reached on a tower floor is where the tower goes on next time.</summary>
		void Stepped(Session s, Req r)
		{
			Tower w = s.Account == null ? null : TowerOn(TripOf(s.Account));
			if (w == null)
				return;
			w.Step = r.Str("step");
			w.Dir = r.Int("orientation");
		}

		/// <summary>Five cards; the server's pick (chance, 1-based) is credited: gold, lost gold, an item or a piece of equipment.</summary>
		void Cards(Session s, Req r, int id, int[] values)
		{
			Account a = s.Account;
			if (a?.Role == null)
				return;
			Stepped(s, r);
			int[] cards = values.OrderBy(v => random.Next()).ToArray();
			int chance = random.Next(1, 6), got = cards[chance - 1];
			s.Send(Msg(id).Add("code", 0).Add("ismg", 0).Add("chance", chance).Add("count", cards.Length)
				.Add("data", cards.Select(v => (object)v).ToArray()));
			if (id == ChanceMoney || id == ChanceDemon)
			{
				a.Gold = Math.Max(0, a.Gold + (id == ChanceMoney ? got : -got));
				PushRole(s);
			}
			else if (id == ChanceItem)
			{
				a.Bag[got.ToString()] = a.Bag.GetValueOrDefault(got.ToString()) + 1;
				PushItems(s);
			}
			else
			{
				NewEquip(a, got.ToString());
				PushEquips(s);
			}
		}

		/// <summary>An item from the bag, or else its price in diamonds (the client pays them with 64): code 0 with
		/// the item's function; 2 when neither is there.</summary>
		void UseBoardItem(Session s, Req r)
		{
			Account a = s.Account;
			if (a?.Role == null || !BoardItems.TryGetValue(r.Str("itemid"), out int func))
				return;
			string item = r.Str("itemid");
			int code = a.Bag.GetValueOrDefault(item) > 0 ? 0 : a.Diamonds >= BoardItemPrice[func] ? 0 : 2;
			if (code == 0 && a.Bag.GetValueOrDefault(item) > 0)
			{
				a.Bag[item]--;
				PushItems(s);
			}
			s.Send(Msg(UseItemMap).Add("code", code).Add("funcid", func));
		}

		/// <summary>64 {gold: a negative change}: diamonds the client spends (on an item on the board), when it has them;
		/// answers the diamonds held.</summary>
		void SpendDiamonds(Session s, Req r)
		{
			Account a = s.Account;
			if (a == null)
				return;
			if (r.Int("gold") < 0 && a.Diamonds + r.Int("gold") >= 0)
				a.Diamonds += r.Int("gold");
			s.Send(Msg(Ids.RoleGold).Add("gold", a.Diamonds));
		}

		/// <summary>Type "1" buys stamina points, any other energy: 0 bought, 1 none left today, 2 too few diamonds.</summary>
		void Buy(Session s, Req r)
		{
			Account a = s.Account;
			if (a?.Role == null)
				return;
			Trip t = TripOf(a);
			bool points = r.Str("type") == "1";
			int buys = points ? t.PointBuys : t.EnergyBuys;
			int code = buys >= BuysADay + a.Vip ? 1 : a.Diamonds < BuyPrice ? 2 : 0;
			s.Send(Msg(BuyPoints).Add("code", code));
			if (code != 0)
				return;
			a.Diamonds -= BuyPrice;
			if (points)
			{
				t.PointBuys++;
				t.Points += BuyGain;
				PushPoints(s);
			}
			else
			{
				t.EnergyBuys++;
				a.Energy += BuyGain;
				s.Send(Msg(Ids.Energy).Add("interval", 600).Add("cur_energy", a.Energy).Add("max_energy", a.EnergyMax));
			}
			s.Send(Msg(Ids.RoleGold).Add("gold", a.Diamonds));
		}

		/// <summary>Type "1" tells a tower's state; "2" enters it (a try a day, the gold again after its last floor was
		/// won, for the train its points): code 1 no tries left (treasure), 2 no gold (treasure) or no tries (train),
		/// 3 too few points (train).</summary>
		void Towers(Session s, Req r, int id)
		{
			Account a = s.Account;
			if (a?.Role == null)
				return;
			Trip t = TripOf(a);
			bool treasure = id == TreasureTower;
			Tower w = treasure ? t.Treasure : t.Train;
			int cost = treasure ? (w.Victory == 2 ? TreasureGold : 0) : TrainPoints;
			string pre = treasure ? "treasure_" : "train_";
			if (r.Str("type") == "2")
			{
				bool fresh = w.Step == "0" && (w.Id == w.First || w.Victory == 2);
				int code = fresh && w.Tries >= TowerTries ? (treasure ? 1 : 2)
					: treasure && a.Gold < cost ? 2 : !treasure && t.Points < cost ? 3 : 0;
				if (code != 0)
				{
					s.Send((code == 3 ? Refill(id, a, t.PointBuys) : Msg(id)).Add("code", code).Add("type", 2));
					return;
				}
				if (fresh)
					w.Tries++;
				if (treasure) a.Gold -= cost; else t.Points -= cost;
				if (w.Victory == 2) { w.Id = w.First; w.Victory = 0; }
				t.Map = w.Id.ToString();
			}
			s.Send(Msg(id).Add("code", 0).Add("type", r.Int("type")).Add(pre + "id", w.Id).Add(pre + "step", w.Step)
				.Add(pre + "count", w.Tries).Add(pre + "count_max", TowerTries).Add(pre + (treasure ? "gold" : "point"), cost)
				.Add(pre + "vectory", w.Victory).Add(pre + "orientation", w.Dir)
				.Add("buff", Buff).Add("debuff", Debuff).Add("heal", Heal).Add("bomb", Bomb));
			if (r.Str("type") == "2")
			{
				PushRole(s);
				PushPoints(s);
			}
		}

		/// <summary>87 after a chief: the map's bonus (credited), and what comes next: the next map opened, a tower's next
		/// floor, or "999999" after its last.</summary>
		partial void ChiefWon(Session s, string map)
		{
			Account a = s.Account;
			Trip t = TripOf(a);
			Tower w = TowerOn(t);
			string next = a.MapOpened;
			if (w != null)
			{
				w.Step = "0";
				w.Dir = 0;
				if (w.Id - w.First + 1 >= TowerFloors) { w.Victory = 2; next = "999999"; }
				else next = (++w.Id).ToString();
				t.Map = w.Victory == 2 ? "" : next;
			}
			a.Gold += MapBonusGold;
			for (a.Role.Exp += MapBonusExp; a.Role.Exp >= ExpMax(a.Role.Level); a.Role.Level++) a.Role.Exp -= ExpMax(a.Role.Level);
			var result = Msg(AdventureResult).Add("map_state", w == null ? 1 : w == t.Treasure ? 2 : 3).Add("exp", MapBonusExp)
				.Add("money", MapBonusGold).Add("exp_hero", MapBonusExp).Add("next_mapid", next);
			for (int i = 0; i < 3; i++)
			{
				Hero h = a.Role.Team[i];
				int ups = 0;
				if (h != null)
					for (h.Exp += MapBonusExp; h.Exp >= ExpMax(h.Level); h.Level++, ups++) h.Exp -= ExpMax(h.Level);
				result.Add("fid" + (i + 1), ups);
			}
			s.Send(result);
			PushRole(s);
		}
	}
}
