// Stand-in for the game's server (plain, not the game's rules): what it keeps for each account,
// in memory only.
namespace GameServer
{
	public class Account
	{
		public string Name;
		public string Password;
		public string Mail = "";
		public string Phone = "";
		public int Gid;
		/// <summary>Handed out at login (md5_str); the game-server login and reconnect may show it.</summary>
		public string Token;
		public Role Role;
		public int Gold = 1000;
		public int Diamonds = 50;
		public int Vip;
		public int VipExp;
		public int Energy = 10;
		public int EnergyMax = 10;
		/// <summary>Item id to count.</summary>
		public Dictionary<string, int> Bag = new Dictionary<string, int>();
		/// <summary>Six digits: the last map opened (scene 3 digits + map 3 digits).</summary>
		public string MapOpened = "101001";
		public List<string> Buildings = new List<string>();
		/// <summary>When the account last left the game; offline experience counts from here.</summary>
		public DateTime LastSeen;
		public int OfflineExp;
		public DateTime GiftDay;
		public int GiftStreak;
		public bool GiftTaken;
		/// <summary>The card (1-5) the daily-gift draw (93) gave today; 0 before the draw.</summary>
		public int GiftChance;
		/// <summary>Equipment pieces and skill cards, worn ones too (a hero's Gear and Skills hold the same objects).</summary>
		public List<Piece> Equips = new List<Piece>(), Skills = new List<Piece>();
		/// <summary>Skill fragment id to count; the skills (Skill keys) whose formulas the account knows.</summary>
		public Dictionary<string, int> Fragments = new Dictionary<string, int>();
		public List<string> Formulas = new List<string>();
		public int NextUid = 100;
		/// <summary>The totem wall: when each of its three draws is free again, and the free low draws left.</summary>
		public DateTime[] TotemFree = new DateTime[3];
		public int TotemCount = 5;
		/// <summary>Diamonds spent and fights won, all told (the spend and battle rewards count them).</summary>
		public int Spent, Won;
	}

	public class Role
	{
		public int Id;
		public string Name;
		public int Level = 1;
		public int Exp;
		/// <summary>Three seats; an empty seat is null.</summary>
		public Hero[] Team = new Hero[3];
		/// <summary>Every hero the role holds, the seated ones too.</summary>
		public List<Hero> Heroes = new List<Hero>();
	}

	public class Hero
	{
		/// <summary>RoleDes key.</summary>
		public string Tid;
		public int Level = 1;
		public int Exp;
		public int GeniusLevel = 1;
		/// <summary>Worn equipment by category (1-5) less one; skill cards in slots 1-3.</summary>
		public Piece[] Gear = new Piece[5], Skills = new Piece[3];
	}

	/// <summary>An equipment piece (EquipDes key) or a skill card (Skill key).</summary>
	public class Piece
	{
		public string Uid, Tid;
		public int Level = 1, Quality;
	}
}
