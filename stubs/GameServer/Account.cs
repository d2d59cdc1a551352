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
	}

	public class Role
	{
		public int Id;
		public string Name;
		public int Level = 1;
		public int Exp;
		/// <summary>Three seats; an empty seat is null.</summary>
		public Hero[] Team = new Hero[3];
	}

	public class Hero
	{
		/// <summary>RoleDes key.</summary>
		public string Tid;
		public int Level = 1;
		public int Exp;
	}
}
