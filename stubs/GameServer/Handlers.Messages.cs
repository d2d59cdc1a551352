// Stand-in for the game's server (plain, not the game's rules): mail (the list on entering 107, a new
// one 113, marking read 109, handled 117), broadcasts 119, and after any action the level-up push 63
// and the diamonds it spent counted.
namespace GameServer
{
	public partial class Server
	{
		internal List<Session> InGame(Account a)
		{
			lock (sessions)
				return sessions.FindAll(s => s.InGame && (a == null || s.Account == a));
		}
	}

	partial class Handlers
	{
		public const int LevelUp = 63, AllOffLine = 107, ReadMail = 109, NewMail = 113, DisposeMail = 117, BroadCast = 119;

		class Letter { public int Id, Type, SkillChip, Ranking; public string From, Date; public bool Read; }

		readonly Dictionary<Account, List<Letter>> letters = new Dictionary<Account, List<Letter>>();
		int nextLetterId = 1;

		void AddMessages()
		{
			table[ReadMail] = MarkRead;
			table[DisposeMail] = Dispose;
			var enter = table[Ids.EnterGame];
			table[Ids.EnterGame] = (s, r) =>
			{
				enter(s, r);
				if (s.InGame && letters.TryGetValue(s.Account, out var list) && list.Count > 0)
					s.Send(Msg(AllOffLine).Add("mail", list.Select(Fields).ToArray<object>()));
			};
		}

		/// <summary>Runs a handler; counts the diamonds it took from the account as spent; when it raised the level
		/// of the role in play, pushes the level-up (63) and the role info.</summary>
		void Run(Action<Session, Req> handler, Session s, Req r)
		{
			Account a = s.Account;
			Role role = a?.Role;
			int from = role?.Level ?? 0, diamonds = a?.Diamonds ?? 0;
			handler(s, r);
			if (a != null && a.Diamonds < diamonds)
				a.Spent += diamonds - a.Diamonds;
			if (role == null || role != s.Account?.Role || role.Level <= from)
				return;
			s.Send(Msg(LevelUp).Add("exp_max", ExpMax(role.Level)).Add("exp", role.Exp).Add("level", role.Level));
			PushRole(s);
		}

		static Obj Fields(Letter l)
		{
			var o = new Obj().Add("mail_id", l.Id).Add("type", l.Type).Add("name", l.From).Add("content", "").Add("date", l.Date)
				.Add("skill_chip_id", l.SkillChip).Add("ranking", l.Ranking).Add("read", l.Read ? 1 : 0).Add("is_earn", 0)
				.Add("attack", 0).Add("money", 0).Add("gold", 0).Add("exp", 0);
			for (int i = 1; i <= 5; i++)
				o.Add("item" + i, 0).Add("item" + i + "_c", 0);
			return o;
		}

		/// <summary>Leaves a letter for the account, pushed at once (113) when it is in the game. Types: 8 a rival
		/// now holds that rank (ranking), 9 a rival beat it in the arena, 10/11 a raider took its fragment (skill_chip_id)
		/// and won or failed.</summary>
		void Mail(Account a, Letter l)
		{
			l.Id = nextLetterId++;
			l.Date = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
			if (!letters.TryGetValue(a, out var list))
				letters[a] = list = new List<Letter>();
			list.Add(l);
			foreach (Session s in server.InGame(a))
				s.Send(Msg(NewMail).Add("mail", new object[] { Fields(l) }));
		}

		/// <summary>Pushes a broadcast (119) to every account in the game: 6 equipment (goods_id) got from content,
		/// 7 a skill learned, 9 a skill made from content, 10 a hero hired; name is the role's.</summary>
		void Broadcast(int type, Account a, string goodsId, string content = "")
		{
			var msg = Msg(BroadCast).Add("type", type).Add("name", a.Role.Name).Add("goods_id", goodsId).Add("content", content);
			foreach (Session s in server.InGame(null))
				s.Send(msg);
		}

		/// <summary>109 {count, mid1..midN}: marks those mails read.</summary>
		void MarkRead(Session s, Req r)
		{
			var list = s.Account == null ? null : letters.GetValueOrDefault(s.Account);
			for (int i = 1; i <= r.Int("count"); i++)
				foreach (Letter l in list ?? new List<Letter>())
					if (l.Id == r.Int("mid" + i))
						l.Read = true;
			s.Send(Msg(ReadMail).Add("code", list == null ? 1 : 0));
		}

		/// <summary>117 {mail_id, dispose}: a handled mail (dispose 2) is dropped.</summary>
		void Dispose(Session s, Req r)
		{
			var list = s.Account == null ? null : letters.GetValueOrDefault(s.Account);
			int dropped = r.Int("dispose") == 2 && list != null ? list.RemoveAll(l => l.Id == r.Int("mail_id")) : 0;
			s.Send(Msg(DisposeMail).Add("code", dropped == 1 ? 0 : 1));
		}
	}
}
