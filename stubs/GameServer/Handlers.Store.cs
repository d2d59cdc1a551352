// Stand-in for the game's server (plain, not the game's rules): the store (top-up packs 65, props 43/44, the
// equipment shelf 35/36 and its refresh 38), the diamond shop (122/123), the gift shop (138/139) and purchase
// receipts (12). It has no payment service to verify a receipt against: every top-up ends unpaid, nothing is credited.
namespace GameServer
{
	partial class Handlers
	{
		static class StoreIds
		{
			public const int Pay = 12, EquipList = 35, EquipBuy = 36, Refresh = 38, PropList = 43, PropBuy = 44, PropBag = 45,
				Packs = 65, DiamondList = 122, DiamondBuy = 123, GiftList = 138, GiftBuy = 139;
			/// <summary>IAPC_IAPErrCode.IAPEC_OrderUnavaliable: the receipt names no valid order.</summary>
			public const int OrderUnavailable = 1;
			public const string RefreshCard = "1104000006";
			public const int RefreshPrice = 6, PropMax = 999, ShelfSize = 5;
		}

		/// <summary>Top-up packs: price, diamonds, bonus diamonds.</summary>
		static readonly int[,] StorePackRows = { { 6, 60, 0 }, { 30, 300, 30 }, { 68, 680, 80 }, { 128, 1280, 200 }, { 328, 3280, 600 }, { 648, 6480, 1600 } };

		/// <summary>A row on sale: store id, item id, units a purchase gives, price (gold in the store, diamonds in
		/// the shops), VIP level needed.</summary>
		record StoreOffer(string Store, string Item, int Count, int Price, int Vip = 0);

		static readonly StoreOffer[] StorePropShelf =
			{ new("1", "1104000001", 1, 100), new("2", "1104000002", 1, 150), new("3", StoreIds.RefreshCard, 1, 200), new("4", "1104000013", 1, 5000) };
		static readonly StoreOffer[] StoreDiamondShelf =
			{ new("11", "1104000001", 5, 10), new("12", "1104000003", 1, 20), new("13", "1104000016", 1, 30, 2) };
		static readonly StoreOffer[] StoreGiftShelf =
			{ new("21", "1104000011", 1, 20), new("22", "1104000012", 1, 40), new("23", "1104000013", 1, 120) };
		/// <summary>Equipment the shelf draws from, with its gold price.</summary>
		static readonly (string Item, int Price)[] StoreArmoury =
		{
			("1102000001", 300), ("1102000002", 250), ("1102000003", 280), ("1102000004", 220), ("1102000005", 260),
			("1102000006", 100), ("1102000007", 150), ("1102000008", 200), ("1102000009", 150), ("1102000010", 400),
		};

		/// <summary>What the store keeps for an account: its equipment shelf, refreshes made, the next free refresh,
		/// the gift packs bought.</summary>
		class StoreShop
		{
			public List<int> Shelf;
			public int Refreshes, NextUnique = 1;
			public DateTime FreeRefresh;
			public HashSet<string> Gifts = new HashSet<string>();
		}

		readonly Dictionary<Account, StoreShop> storeShops = new Dictionary<Account, StoreShop>();

		void AddStore()
		{
			table[StoreIds.Packs] = StorePacks;
			table[StoreIds.Pay] = (s, r) => s.Send(Msg(StoreIds.Pay).Add("err", StoreIds.OrderUnavailable).Add("gid", s.Account?.Gid ?? 0).Add("ppid", r.Int("ppid")));
			table[StoreIds.PropList] = (s, r) => StoreSendOffers(s, StoreIds.PropList, StorePropShelf, false);
			table[StoreIds.PropBuy] = StorePropBuy;
			table[StoreIds.EquipList] = (s, r) => StoreSendShelf(s, r.Int("store_id"));
			table[StoreIds.EquipBuy] = StoreEquipBuy;
			table[StoreIds.Refresh] = StoreRefresh;
			table[StoreIds.DiamondList] = (s, r) => StoreSendOffers(s, StoreIds.DiamondList, StoreDiamondShelf, false);
			table[StoreIds.DiamondBuy] = StoreDiamondBuy;
			table[StoreIds.GiftList] = (s, r) => StoreSendOffers(s, StoreIds.GiftList, StoreGiftShelf, true);
			table[StoreIds.GiftBuy] = StoreGiftBuy;
		}

		StoreShop StoreShopOf(Account a)
		{
			if (!storeShops.TryGetValue(a, out StoreShop shop))
				storeShops[a] = shop = new StoreShop();
			return shop;
		}

		/// <summary>The packs as flat objects in the first array; content1 is "diamonds,bonus".</summary>
		void StorePacks(Session s, Req r)
		{
			var packs = new object[StorePackRows.GetLength(0)];
			for (int i = 0; i < packs.Length; i++)
				packs[i] = new Obj().Add("pack_id", i + 1).Add("price", StorePackRows[i, 0]).Add("amount", StorePackRows[i, 1] + StorePackRows[i, 2])
					.Add("content1", StorePackRows[i, 1] + "," + StorePackRows[i, 2]).Add("content2", "").Add("bandle_id", "diamond" + StorePackRows[i, 1])
					.Add("test_id", "test.diamond" + StorePackRows[i, 1]);
			s.Send(Msg(StoreIds.Packs).Add("count", packs.Length).Add("double_purchase", 1).Add("data", packs));
		}

		/// <summary>A shelf's rows (43, 122, 138): store_c, the item, price, count, store-id and owned-count lists,
		/// and for the gift shop whether each pack can still be bought.</summary>
		void StoreSendOffers(Session s, int id, StoreOffer[] shelf, bool gifts)
		{
			Account a = s.Account;
			if (a == null)
				return;
			Obj msg = Msg(id).Add("store_c", shelf.Length).Add("item_ls", shelf.Select(o => (object)o.Item).ToArray())
				.Add("price_ls", shelf.Select(o => (object)o.Price).ToArray()).Add("count", shelf.Select(o => (object)o.Count).ToArray())
				.Add("store_ls", shelf.Select(o => (object)o.Store).ToArray())
				.Add("num_ls", shelf.Select(o => (object)a.Bag.GetValueOrDefault(o.Item)).ToArray());
			if (gifts)
				msg.Add("can_buy_ls", shelf.Select(o => (object)(StoreShopOf(a).Gifts.Contains(o.Store) ? 0 : 1)).ToArray());
			s.Send(msg);
		}

		/// <summary>Prop bag (45): the "1104" items held, cut by the client at a fixed 32-character prefix.</summary>
		void StorePushPropBag(Session s)
		{
			var props = s.Account.Bag.Where(p => p.Key.StartsWith("1104") && p.Value > 0)
				.Select(p => (object)new Obj().Add("item_id", p.Key).Add("count", p.Value)).ToArray();
			s.Send(Msg(StoreIds.PropBag).Add("count", props.Length).Add("data", props));
		}

		/// <summary>Hands over a bought item: pays for it, puts it in the bag, pushes money and bag.</summary>
		void StoreDeliver(Session s, string item, int count, int gold, int diamonds)
		{
			Account a = s.Account;
			a.Gold -= gold;
			a.Diamonds -= diamonds;
			a.Bag[item] = a.Bag.GetValueOrDefault(item) + count;
			PushRole(s);
			StorePushPropBag(s);
		}

		static StoreOffer StoreFind(StoreOffer[] shelf, string store) => shelf.FirstOrDefault(o => o.Store == store);

		/// <summary>44: 0 bought, 2 the bag holds the most of it, 3 not enough gold.</summary>
		void StorePropBuy(Session s, Req r)
		{
			Account a = s.Account;
			StoreOffer o = StoreFind(StorePropShelf, r.Str("store_id"));
			int code = a == null || o == null ? 1 : a.Bag.GetValueOrDefault(o.Item) + o.Count > StoreIds.PropMax ? 2 : a.Gold < o.Price ? 3 : 0;
			if (code == 0)
				StoreDeliver(s, o.Item, o.Count, o.Price, 0);
			s.Send(Msg(StoreIds.PropBuy).Add("code", code));
		}

		/// <summary>35: the equipment shelf of a store (1-4), drawn from the armoury by store and refreshes.</summary>
		void StoreSendShelf(Session s, int store)
		{
			Account a = s.Account;
			if (a == null)
				return;
			StoreShop shop = StoreShopOf(a);
			shop.Shelf ??= Enumerable.Range(0, StoreIds.ShelfSize).Select(i => (Math.Max(store, 1) - 1 + shop.Refreshes * StoreIds.ShelfSize + i) % StoreArmoury.Length).ToList();
			s.Send(Msg(StoreIds.EquipList).Add("equip_c", shop.Shelf.Count).Add("equip_ls", shop.Shelf.Select(i => (object)StoreArmoury[i].Item).ToArray())
				.Add("price_ls", shop.Shelf.Select(i => (object)StoreArmoury[i].Price).ToArray()));
		}

		/// <summary>36: 0 bought (item_id, pos, unique_id), 2 not on the shelf (sold out), 3 not enough gold.</summary>
		void StoreEquipBuy(Session s, Req r)
		{
			Account a = s.Account;
			List<int> shelf = a == null ? null : StoreShopOf(a).Shelf;
			int pos = shelf == null ? -1 : shelf.FindIndex(i => StoreArmoury[i].Item == r.Str("item_id"));
			int code = pos < 0 ? 2 : a.Gold < StoreArmoury[shelf[pos]].Price ? 3 : 0;
			if (code != 0)
			{
				s.Send(Msg(StoreIds.EquipBuy).Add("code", code));
				return;
			}
			var (item, price) = StoreArmoury[shelf[pos]];
			shelf.RemoveAt(pos);
			a.Gold -= price;
			a.Bag[item] = a.Bag.GetValueOrDefault(item) + 1;
			PushRole(s);
			s.Send(Msg(StoreIds.EquipBuy).Add("code", 0).Add("item_id", item).Add("pos", pos).Add("unique_id", a.Gid + "-" + StoreShopOf(a).NextUnique++));
		}

		/// <summary>38: a refresh card is used first, else the free refresh when due (every two hours), else
		/// diamonds; 1 when none of these. A new shelf (35) follows.</summary>
		void StoreRefresh(Session s, Req r)
		{
			Account a = s.Account;
			if (a == null)
				return;
			StoreShop shop = StoreShopOf(a);
			int code = 0;
			if (a.Bag.GetValueOrDefault(StoreIds.RefreshCard) > 0)
				a.Bag[StoreIds.RefreshCard]--;
			else if (DateTime.Now >= shop.FreeRefresh)
				shop.FreeRefresh = DateTime.Now.AddHours(2);
			else if (a.Diamonds >= StoreIds.RefreshPrice)
				a.Diamonds -= StoreIds.RefreshPrice;
			else
				code = 1;
			if (code == 0)
			{
				shop.Refreshes++;
				shop.Shelf = null;
				PushRole(s);
				StorePushPropBag(s);
			}
			s.Send(Msg(StoreIds.Refresh).Add("code", code));
			if (code == 0)
				StoreSendShelf(s, r.Int("store_id"));
		}

		/// <summary>123: 0 bought, 3 not enough diamonds, 4 a higher VIP level needed (vip), 5 no such row.</summary>
		void StoreDiamondBuy(Session s, Req r)
		{
			Account a = s.Account;
			StoreOffer o = StoreFind(StoreDiamondShelf, r.Str("store_id"));
			int code = a == null || o == null ? 5 : a.Vip < o.Vip ? 4 : a.Diamonds < o.Price ? 3 : 0;
			if (code == 0)
				StoreDeliver(s, o.Item, o.Count, 0, o.Price);
			Obj reply = Msg(StoreIds.DiamondBuy).Add("code", code);
			s.Send(code == 4 ? reply.Add("vip", o.Vip) : reply);
		}

		/// <summary>139: 0 bought, 3 not enough diamonds, 4 already bought, 5 no such pack.</summary>
		void StoreGiftBuy(Session s, Req r)
		{
			Account a = s.Account;
			StoreOffer o = StoreFind(StoreGiftShelf, r.Str("store_id"));
			int code = a == null || o == null ? 5 : StoreShopOf(a).Gifts.Contains(o.Store) ? 4 : a.Diamonds < o.Price ? 3 : 0;
			if (code == 0)
			{
				StoreShopOf(a).Gifts.Add(o.Store);
				StoreDeliver(s, o.Item, o.Count, 0, o.Price);
			}
			s.Send(Msg(StoreIds.GiftBuy).Add("code", code));
		}
	}
}
