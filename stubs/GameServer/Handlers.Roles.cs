// Stand-in for the game's server (plain, not the game's rules): the heroes' equipment, skill cards, fragments
// and items (wear 41, sell 42 and 76, star up 75, skill slot 77, skill upgrade 100 and 126, compose 99, use 46
// and 112), the totem wall (37, 62), seat swaps (106) and experience transfer (125); after each action it pushes
// what changed: team 105, equipment 39, items 45, skill cards 79, formulas and fragments 101, heroes 30; a skill
// made and a totem draw are broadcast (119).
namespace GameServer
{
	partial class Handlers
	{
		static class RoleMsg
		{
			public const int Heroes = 30, TotemState = 37, EquipBag = 39, Wear = 41, Sell = 42, ItemBag = 45, UseBag = 46,
				TotemDraw = 62, StarUp = 75, SellAll = 76, PutSkill = 77, SkillBag = 79, Compose = 99, Upgrade = 100,
				Fragments = 101, Swap = 106, UseCard = 112, Inherit = 125, Genius = 126;
		}

		/// <summary>EquipDes Quality (a piece's price and star-up cost follow from quality and level).</summary>
		static readonly Dictionary<string, int> EquipQuality = new Dictionary<string, int>
		{
			["1102000001"] = 4, ["1102000002"] = 4, ["1102000003"] = 4, ["1102000004"] = 4, ["1102000005"] = 4,
			["1102000006"] = 1, ["1102000007"] = 2, ["1102000008"] = 3, ["1102000009"] = 2, ["1102000010"] = 5,
		};
		/// <summary>Skill Quality.</summary>
		static readonly Dictionary<string, int> SkillQuality = new Dictionary<string, int>
		{
			["1103000001"] = 3, ["1103000002"] = 4, ["1103000003"] = 3, ["1103000004"] = 3, ["1103000005"] = 2,
		};
		/// <summary>The fragments of a skill's formula (SkillFormulaDes): pages 2k-1, 2k and 10+k of skill k.</summary>
		static string[] FormulaOf(string skill)
		{
			int k = skill[^1] - '0';
			return new[] { 2 * k - 1, 2 * k, 10 + k }.Select(n => "11050000" + n.ToString("00")).ToArray();
		}
		/// <summary>Chests (Item FunctionID 107) and their keys (108), opened together by 112.</summary>
		static readonly string[,] Chests = { { "1104000011", "1104000014" }, { "1104000012", "1104000015" }, { "1104000013", "1104000016" } };
		/// <summary>Items 46 opens (FunctionID 109, 110) and what they give.</summary>
		const string GoldPile = "1104000009", DiamondOre = "1104000010";
		const int GoldPileGold = 500, DiamondOreDiamonds = 5;
		/// <summary>The totem wall's three draws: diamond price (GameConfig EquipExtractDiaL/M/H), wait after a free one, pieces.</summary>
		static readonly int[] TotemPrice = { 10, 50, 100 }, TotemWait = { 600, 86400, 172800 };
		static readonly string[][] TotemPool =
		{
			new[] { "1102000006", "1102000007", "1102000009" },
			new[] { "1102000008", "1102000001", "1102000002", "1102000003" },
			new[] { "1102000004", "1102000005", "1102000010" },
		};
		static readonly string[] Companions = { "1101100001", "1101100003", "1101100004" };
		const int HeroLevelMax = 30, FreeInheritPercent = 50, InheritDiamonds = 20;

		void AddRoles()
		{
			table[RoleMsg.Wear] = Wear;
			table[RoleMsg.Sell] = SellEquip;
			table[RoleMsg.SellAll] = SellEquips;
			table[RoleMsg.StarUp] = StarUp;
			table[RoleMsg.PutSkill] = PutSkill;
			table[RoleMsg.Upgrade] = UpgradeSkill;
			table[RoleMsg.Genius] = UpgradeSkill;
			table[RoleMsg.Compose] = ComposeSkill;
			table[RoleMsg.UseBag] = UseBag;
			table[RoleMsg.UseCard] = UseCard;
			table[RoleMsg.TotemState] = (s, r) => { if (s.Account?.Role != null) PushTotem(s); };
			table[RoleMsg.TotemDraw] = TotemDraw;
			table[RoleMsg.Swap] = SwapSeats;
			table[RoleMsg.Inherit] = Inherit;
		}

		// ---- the account's start and what it holds ----

		/// <summary>A new role's kit: two more heroes seated, gear and a skill card on the first, a bag of
		/// equipment, skill cards, two skill formulas with some of their fragments, and items.</summary>
		void StarterKit(Account a)
		{
			Role role = a.Role;
			role.Heroes.Add(role.Team[0]);
			int seat = 1;
			foreach (string tid in Companions)
				if (seat < 3 && tid != role.Team[0].Tid)
					role.Heroes.Add(role.Team[seat++] = new Hero { Tid = tid, Level = 3, Exp = 50 });
			Hero first = role.Team[0];
			first.Gear[0] = NewEquip(a, "1102000001");
			first.Gear[1] = NewEquip(a, "1102000002");
			foreach (string tid in new[] { "1102000006", "1102000006", "1102000006", "1102000007", "1102000007", "1102000008",
				"1102000009", "1102000009", "1102000010", "1102000003", "1102000004" })
				NewEquip(a, tid);
			first.Skills[0] = NewSkill(a, "1103000005", 1);
			NewSkill(a, "1103000001", 2);
			NewSkill(a, "1103000003", 2);
			NewSkill(a, "1103000004", 2);
			a.Formulas.AddRange(new[] { "1103000001", "1103000002" });
			foreach (string f in FormulaOf("1103000001").Concat(FormulaOf("1103000002").Take(2)))
				a.Fragments[f] = 1;
			foreach (string item in new[] { GoldPile, GoldPile, DiamondOre, Chests[0, 0], Chests[0, 1], Chests[1, 0] })
				a.Bag[item] = a.Bag.GetValueOrDefault(item) + 1;
		}

		Piece NewEquip(Account a, string tid)
		{
			var p = new Piece { Uid = (a.NextUid++).ToString(), Tid = tid, Quality = EquipQuality.GetValueOrDefault(tid, 1) };
			a.Equips.Add(p);
			return p;
		}

		Piece NewSkill(Account a, string tid, int level)
		{
			var p = new Piece { Uid = (a.NextUid++).ToString(), Tid = tid, Level = level, Quality = SkillQuality.GetValueOrDefault(tid, 1) };
			a.Skills.Add(p);
			return p;
		}

		/// <summary>The seat (1-3) of the hero wearing or holding the piece; 0 for none.</summary>
		static int SeatOf(Account a, Piece p)
		{
			for (int i = 0; i < 3; i++)
				if (a.Role.Team[i] != null && (a.Role.Team[i].Gear.Contains(p) || a.Role.Team[i].Skills.Contains(p)))
					return i + 1;
			return 0;
		}

		static bool Worn(Account a, Piece p) => a.Role.Heroes.Any(h => h.Gear.Contains(p) || h.Skills.Contains(p));

		static void TakeOff(Account a, Piece p)
		{
			foreach (Hero h in a.Role.Heroes)
				for (int i = 0; i < 5; i++)
				{
					if (h.Gear[i] == p) h.Gear[i] = null;
					if (i < 3 && h.Skills[i] == p) h.Skills[i] = null;
				}
		}

		/// <summary>A seat's worn pieces as team 105 lists them: gear by category (weapon, armet, cuirass, glove, ornament), cards.</summary>
		static void AddGear(Obj seat, Hero h)
		{
			string[] parts = { "weapon", "armet", "cuirass", "glove", "ornament", "skill1", "skill2", "skill3", "skill4" };
			for (int i = 0; i < parts.Length; i++)
			{
				Piece p = h == null ? null : i < 5 ? h.Gear[i] : i < 8 ? h.Skills[i - 5] : null;
				seat.Add(parts[i] + "_uid", p?.Uid ?? "0").Add(parts[i] + "_tid", p?.Tid ?? "0").Add(parts[i] + "_lv", p?.Level ?? 0);
			}
		}

		// ---- pushes: flat objects after the fixed prefix {"_msg_id":NN,"count":N,"data":[ the client cuts by hand ----

		/// <summary>Turns the equipment, skill cards and fragments other actions put in the item bag by id into pieces.</summary>
		void Collect(Account a)
		{
			foreach (var e in a.Bag.Where(e => e.Key.StartsWith("1102") || e.Key.StartsWith("1103") || e.Key.StartsWith("1105")).ToList())
			{
				for (int i = 0; i < e.Value; i++)
					if (e.Key.StartsWith("1102")) NewEquip(a, e.Key);
					else if (e.Key.StartsWith("1103")) NewSkill(a, e.Key, 1);
					else a.Fragments[e.Key] = a.Fragments.GetValueOrDefault(e.Key) + 1;
				a.Bag.Remove(e.Key);
			}
		}

		void PushBags(Session s)
		{
			PushEquips(s);
			PushItems(s);
			PushSkills(s);
			PushFragments(s);
			PushHeroes(s);
		}

		void PushEquips(Session s)
		{
			Account a = s.Account;
			Collect(a);
			var data = a.Equips.Select(p => (object)new Obj().Add("unique_id", p.Uid).Add("fpos", 0).Add("item_id", p.Tid)
				.Add("level", p.Level).Add("fid", SeatOf(a, p))).ToArray();
			s.Send(Msg(RoleMsg.EquipBag).Add("count", data.Length).Add("data", data));
		}

		void PushItems(Session s)
		{
			var data = s.Account.Bag.Where(e => e.Key.StartsWith("1104") && e.Value > 0)
				.Select(e => (object)new Obj().Add("item_id", e.Key).Add("count", e.Value)).ToArray();
			s.Send(Msg(RoleMsg.ItemBag).Add("count", data.Length).Add("data", data));
		}

		/// <summary>Skill cards (79): five entries a card, uid, tid, seat (0 for none), level, unused.</summary>
		void PushSkills(Session s)
		{
			Account a = s.Account;
			Collect(a);
			var data = a.Skills.SelectMany(p => new object[] { p.Uid, p.Tid, SeatOf(a, p), p.Level, 0 }).ToArray();
			s.Send(Msg(RoleMsg.SkillBag).Add("data", data));
		}

		void PushFragments(Session s)
		{
			Account a = s.Account;
			Collect(a);
			var chips = a.Fragments.SelectMany(e => new object[] { e.Key, e.Value }).ToArray();
			s.Send(Msg(RoleMsg.Fragments).Add("skill_ls", a.Formulas.ToArray<object>()).Add("skill_chip_ls", chips));
		}

		/// <summary>Heroes (30): every hero the role holds, its seat as fid (0 unseated).</summary>
		void PushHeroes(Session s)
		{
			Role role = s.Account.Role;
			var data = role.Heroes.Select(h => (object)new Obj().Add("rank", 3).Add("price", 0).Add("fid", Array.IndexOf(role.Team, h) + 1)
				.Add("hero_level", h.Level).Add("exp_hero", h.Exp).Add("exp_max", ExpMax(h.Level)).Add("tid", h.Tid)).ToArray();
			s.Send(Msg(RoleMsg.Heroes).Add("count", data.Length).Add("data", data));
		}

		void PushTotem(Session s)
		{
			Account a = s.Account;
			var waits = a.TotemFree.Select(t => (object)(int)Math.Max(0, Math.Ceiling((t - DateTime.Now).TotalSeconds))).ToArray();
			s.Send(Msg(RoleMsg.TotemState).Add("data", waits).Add("count", a.TotemCount));
		}

		// ---- equipment ----

		static int Price(Piece p) => (int)Math.Round(20 * p.Quality + (p.Level - 1) * p.Quality / 5.0);

		static int StarCost(Piece p) => (int)Math.Round(5 * p.Quality + p.Level * p.Level * p.Quality / 10.0);

		void Wear(Session s, Req r)
		{
			Account a = s.Account;
			int fid = r.Int("fid"), pos = r.Int("fpos");
			Hero h = fid >= 1 && fid <= 3 ? a?.Role?.Team[fid - 1] : null;
			Piece p = a?.Equips.Find(e => e.Uid == r.Str("uid_obj"));
			if (h == null || p == null || pos < 1 || pos > 5)
			{
				s.Send(Msg(RoleMsg.Wear).Add("code", 1));
				return;
			}
			TakeOff(a, p);
			h.Gear[pos - 1] = p;
			s.Send(Msg(RoleMsg.Wear).Add("code", 0));
			PushTeam(s);
			PushEquips(s);
		}

		/// <summary>Sells an unworn piece for its value (2 when worn).</summary>
		void SellEquip(Session s, Req r)
		{
			Account a = s.Account;
			Piece p = a?.Role == null ? null : a.Equips.Find(e => e.Uid == r.Str("unique_id"));
			int code = p == null ? 1 : Worn(a, p) ? 2 : 0;
			if (code != 0)
			{
				s.Send(Msg(RoleMsg.Sell).Add("code", code));
				return;
			}
			a.Equips.Remove(p);
			a.Gold += Price(p);
			s.Send(Msg(RoleMsg.Sell).Add("code", 0).Add("price", Price(p)));
			PushEquips(s);
			PushRole(s);
		}

		/// <summary>Sells every unworn piece of the qualities flagged 1 (1 when there is none).</summary>
		void SellEquips(Session s, Req r)
		{
			Account a = s.Account;
			var sold = a?.Role == null ? new List<Piece>() : a.Equips.Where(p => r.Int("quality_" + p.Quality) == 1 && !Worn(a, p)).ToList();
			if (sold.Count == 0)
			{
				s.Send(Msg(RoleMsg.SellAll).Add("code", 1));
				return;
			}
			int price = sold.Sum(Price);
			a.Equips.RemoveAll(sold.Contains);
			a.Gold += price;
			s.Send(Msg(RoleMsg.SellAll).Add("code", 0).Add("price", price));
			PushEquips(s);
			PushRole(s);
		}

		/// <summary>One level for the star-up cost in gold (3 when the gold is short); level is the levels gained.</summary>
		void StarUp(Session s, Req r)
		{
			Account a = s.Account;
			Piece p = a?.Role == null ? null : a.Equips.Find(e => e.Uid == r.Str("unique_id"));
			int code = p == null ? 1 : a.Gold < StarCost(p) ? 3 : 0;
			if (code != 0)
			{
				s.Send(Msg(RoleMsg.StarUp).Add("code", code));
				return;
			}
			a.Gold -= StarCost(p);
			p.Level++;
			s.Send(Msg(RoleMsg.StarUp).Add("code", 0).Add("level", 1).Add("equip_level", p.Level));
			PushEquips(s);
			PushRole(s);
			if (Worn(a, p)) PushTeam(s);
		}

		// ---- skills ----

		/// <summary>Puts a card in a seat's skill slot (fpos 6-8; 5 is the hero's own genius).</summary>
		void PutSkill(Session s, Req r)
		{
			Account a = s.Account;
			int fid = r.Int("fid"), slot = r.Int("fpos") - 6;
			Hero h = fid >= 1 && fid <= 3 ? a?.Role?.Team[fid - 1] : null;
			Piece p = a?.Skills.Find(e => e.Uid == r.Str("uid_obj"));
			if (h == null || p == null || slot < 0 || slot > 2)
			{
				s.Send(Msg(RoleMsg.PutSkill).Add("code", 1));
				return;
			}
			TakeOff(a, p);
			h.Skills[slot] = p;
			s.Send(Msg(RoleMsg.PutSkill).Add("code", 0));
			PushTeam(s);
			PushSkills(s);
		}

		/// <summary>Upgrades a card (100: skill_id) or a hero's genius (126: engage_id) with unworn cards skill1..N,
		/// which are used up: the chance is the sum of 170 q l / (Q L) over them, tenths, at most 100 in 100.</summary>
		void UpgradeSkill(Session s, Req r)
		{
			Account a = s.Account;
			Hero hero = r.Id == RoleMsg.Genius ? a?.Role?.Heroes.Find(h => h.Tid == r.Str("engage_id")) : null;
			Piece card = r.Id == RoleMsg.Upgrade ? a?.Skills.Find(e => e.Uid == r.Str("skill_id")) : null;
			var used = new List<Piece>();
			for (int i = 1; r.Str("skill" + i) != ""; i++)
				used.AddRange(a?.Skills.Where(e => e.Uid == r.Str("skill" + i) && e != card && !Worn(a, e)) ?? new Piece[0]);
			int quality = card?.Quality ?? r.Int("quality"), level = card?.Level ?? hero?.GeniusLevel ?? 0;
			if ((card == null && hero == null) || used.Count == 0 || quality == 0)
			{
				s.Send(Msg(r.Id).Add("code", "2"));
				return;
			}
			int chance = Math.Clamp(used.Sum(m => 170 * m.Quality * m.Level / (quality * level)) / 10, 0, 100);
			bool won = random.Next(100) < chance;
			a.Skills.RemoveAll(used.Contains);
			if (won && card != null) card.Level++;
			if (won && hero != null) hero.GeniusLevel++;
			s.Send(Msg(r.Id).Add("code", won ? "0" : "1"));
			PushSkills(s);
			PushTeam(s);
		}

		/// <summary>Makes a level-1 card from one of each fragment of a known formula (1 when one is missing).</summary>
		void ComposeSkill(Session s, Req r)
		{
			Account a = s.Account;
			string skill = r.Str("skill_id");
			bool ok = a?.Role != null && a.Formulas.Contains(skill) && FormulaOf(skill).All(f => a.Fragments.GetValueOrDefault(f) > 0);
			if (ok)
			{
				foreach (string f in FormulaOf(skill))
					a.Fragments[f]--;
				NewSkill(a, skill, 1);
			}
			s.Send(Msg(RoleMsg.Compose).Add("code", ok ? "0" : "1"));
			if (!ok) return;
			PushFragments(s);
			PushSkills(s);
			Broadcast(9, a, skill, "fragments");
		}

		// ---- items ----

		/// <summary>Opens a gold pile or a diamond ore (46); 1 for a missing or other item.</summary>
		void UseBag(Session s, Req r)
		{
			Account a = s.Account;
			string id = r.Str("item_id");
			if (a?.Role == null || a.Bag.GetValueOrDefault(id) == 0 || (id != GoldPile && id != DiamondOre))
			{
				s.Send(Msg(RoleMsg.UseBag).Add("code", 1));
				return;
			}
			a.Bag[id]--;
			int n = id == GoldPile ? GoldPileGold : DiamondOreDiamonds;
			if (id == GoldPile) a.Gold += n; else a.Diamonds += n;
			s.Send(Msg(RoleMsg.UseBag).Add("code", 0).Add("r_id_ls", new object[] { id }).Add("r_count_ls", new object[] { n }));
			PushItems(s);
			PushRole(s);
		}

		/// <summary>Opens a chest with its key (112, card_id either): a piece of equipment; 7 when the bag is full.</summary>
		void UseCard(Session s, Req r)
		{
			Account a = s.Account;
			string id = r.Str("card_id");
			int row = -1;
			for (int i = 0; i < Chests.GetLength(0); i++)
				if (Chests[i, 0] == id || Chests[i, 1] == id) row = i;
			int code = a?.Role == null || row < 0 || a.Bag.GetValueOrDefault(Chests[row, 0]) == 0 || a.Bag.GetValueOrDefault(Chests[row, 1]) == 0 ? 1
				: a.Equips.Count >= 100 ? 7 : 0;
			if (code != 0)
			{
				s.Send(Msg(RoleMsg.UseCard).Add("code", code));
				return;
			}
			a.Bag[Chests[row, 0]]--;
			a.Bag[Chests[row, 1]]--;
			Piece p = NewEquip(a, TotemPool[row][random.Next(TotemPool[row].Length)]);
			s.Send(Msg(RoleMsg.UseCard).Add("code", 0).Add("card_id", p.Tid).Add("count", 1));
			PushItems(s);
			PushEquips(s);
		}

		// ---- the totem wall ----

		/// <summary>Draw 1-3 (62 type): free once its wait is over (the low one a few times a day), else for
		/// diamonds (3 when they are short); answers the piece drawn.</summary>
		void TotemDraw(Session s, Req r)
		{
			Account a = s.Account;
			int k = r.Int("type") - 1;
			if (a?.Role == null || k < 0 || k > 2)
			{
				s.Send(Msg(RoleMsg.TotemDraw).Add("code", 2));
				return;
			}
			bool free = DateTime.Now >= a.TotemFree[k] && (k != 0 || a.TotemCount > 0);
			if (!free && a.Diamonds < TotemPrice[k])
			{
				s.Send(Msg(RoleMsg.TotemDraw).Add("code", 3));
				return;
			}
			if (free)
			{
				a.TotemFree[k] = DateTime.Now.AddSeconds(TotemWait[k]);
				if (k == 0) a.TotemCount--;
			}
			else
				a.Diamonds -= TotemPrice[k];
			Piece p = NewEquip(a, TotemPool[k][random.Next(TotemPool[k].Length)]);
			s.Send(Msg(RoleMsg.TotemDraw).Add("code", 0).Add("equip_id", p.Tid));
			PushEquips(s);
			PushTotem(s);
			if (!free) PushRole(s);
			Broadcast(6, a, p.Tid, "the totem wall");
		}

		// ---- seats and experience ----

		void SwapSeats(Session s, Req r)
		{
			Role role = s.Account?.Role;
			int src = r.Int("fid_src") - 1, dst = r.Int("fid_obj") - 1;
			if (role == null || src < 0 || dst < 0 || src > 2 || dst > 2)
			{
				s.Send(Msg(RoleMsg.Swap).Add("code", 1));
				return;
			}
			(role.Team[src], role.Team[dst]) = (role.Team[dst], role.Team[src]);
			s.Send(Msg(RoleMsg.Swap).Add("code", 0));
			PushTeam(s);
			PushEquips(s);
			PushSkills(s);
			PushHeroes(s);
		}

		/// <summary>Gives the parent's whole experience (every level's and its current) to the inheritor, half of it
		/// for free (type 1) or all for diamonds (type 2); the parent starts again at level 1.</summary>
		void Inherit(Session s, Req r)
		{
			Account a = s.Account;
			Hero to = a?.Role?.Heroes.Find(h => h.Tid == r.Str("inherit")), from = a?.Role?.Heroes.Find(h => h.Tid == r.Str("parent"));
			bool paid = r.Int("type") == 2;
			int code = to == null || from == null ? (r.Str("parent") == "" ? 1 : 5) : to == from ? 2
				: to.Level >= HeroLevelMax ? 4 : paid && a.Diamonds < InheritDiamonds ? 3 : 0;
			if (code != 0)
			{
				s.Send(Msg(RoleMsg.Inherit).Add("code", code.ToString()));
				return;
			}
			int offer = from.Exp;
			for (int l = 1; l < from.Level; l++) offer += ExpMax(l);
			to.Exp += paid ? offer : offer * FreeInheritPercent / 100;
			for (; to.Exp >= ExpMax(to.Level) && to.Level < HeroLevelMax; to.Level++) to.Exp -= ExpMax(to.Level);
			from.Level = 1;
			from.Exp = 0;
			if (paid) a.Diamonds -= InheritDiamonds;
			s.Send(Msg(RoleMsg.Inherit).Add("code", "0"));
			PushHeroes(s);
			PushTeam(s);
			PushRole(s);
		}
	}
}
