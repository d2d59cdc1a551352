// Stand-in for the UC game SDK (cn.uc.gamesdk.unity3d.UCGameSdk): sign-in and billing, kept in statics.
namespace cn.uc.gamesdk.unity3d
{
	public static class UCGameSdk
	{
		public static bool Initialized;
		public static bool DebugMode;
		public static int LogLevel, CpId, GameId, ServerId, Orientation;
		public static string ServerName;
		public static bool EnablePayHistory, EnableLogout;

		// Set by a test to stand for a signed-in account; null means nobody signs in.
		public static string SignedInUser;
		public static string LoggedInUser;
		public static int LoginCalls, UserCenterCalls;

		public static int PayCalls;
		public static int LastPayAmount, LastPayServerId;
		public static string LastPayProductId, LastPayProductName, LastPayDescription, LastPayCustomInfo;
		public static bool LastPayPaid;

		public static void setOrientation(int orientation)
		{
			Orientation = orientation;
		}

		public static void initSDK(bool debugMode, int logLevel, int cpId, int gameId, int serverId, string serverName, bool enablePayHistory, bool enableLogout)
		{
			DebugMode = debugMode;
			LogLevel = logLevel;
			CpId = cpId;
			GameId = gameId;
			ServerId = serverId;
			ServerName = serverName;
			EnablePayHistory = enablePayHistory;
			EnableLogout = enableLogout;
			Initialized = true;
			UnityEngine.Debug.Log("UC SDK: initSDK cpId=" + cpId + " gameId=" + gameId + " serverId=" + serverId + " debug=" + debugMode);
		}

		public static void login(bool enableGuest, string accountName)
		{
			LoginCalls++;
			// The SDK shows its own sign-in screen; here LoggedInUser is set at once: SignedInUser
			// after initSDK, else null.
			LoggedInUser = Initialized ? SignedInUser : null;
			UnityEngine.Debug.Log(LoggedInUser == null ? "UC SDK: login, no user signed in" : "UC SDK: login, user " + LoggedInUser);
		}

		public static void enterUserCenter()
		{
			UserCenterCalls++;
		}

		/// <summary>
		/// No payment screen opens: the order is only recorded and LastPayPaid stays false.
		/// </summary>
		public static void pay(bool allowContinuousPay, int amount, int serverId, string productId, string productName, string description, string customInfo)
		{
			PayCalls++;
			LastPayAmount = amount;
			LastPayServerId = serverId;
			LastPayProductId = productId;
			LastPayProductName = productName;
			LastPayDescription = description;
			LastPayCustomInfo = customInfo;
			LastPayPaid = false;
		}
	}
}
