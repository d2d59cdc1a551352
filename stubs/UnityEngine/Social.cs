// Stand-in for the Unity engine: the Social API (UnityEngine.Social, UnityEngine.SocialPlatforms); no platform service behind it.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile { string userName { get; } string id { get; } }
	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
		bool underage { get; }
	}
	public interface IAchievement
	{
		string id { get; set; }
		double percentCompleted { get; set; }
		bool completed { get; }
		bool hidden { get; }
		DateTime lastReportedDate { get; }
		void ReportProgress(Action<bool> callback);
	}
	public interface IAchievementDescription
	{
		string id { get; set; }
		string title { get; }
		string achievedDescription { get; }
		string unachievedDescription { get; }
		bool hidden { get; }
		int points { get; }
	}
	public interface IScore
	{
		string leaderboardID { get; set; }
		long value { get; set; }
		string userID { get; }
		void ReportScore(Action<bool> callback);
	}
	public interface ILeaderboard
	{
		string id { get; set; }
		IScore[] scores { get; }
		bool loading { get; }
		void LoadScores(Action<bool> callback);
	}

	public class LocalUserStandIn : ILocalUser
	{
		public LocalUserStandIn(string userName, string id, bool underage) { this.userName = userName; this.id = id; this.underage = underage; }
		public string userName { get; private set; }
		public string id { get; private set; }
		public bool underage { get; private set; }
		public bool authenticated { get; private set; }
		/// <summary>
		/// Succeeds only for the user placed in Social.SignedInUser and calls back at once, where
		/// Unity asks the platform's service.
		/// </summary>
		public void Authenticate(Action<bool> callback) { authenticated = this == Social.SignedInUser; callback?.Invoke(authenticated); }
	}

	class AchievementStandIn : IAchievement
	{
		public string id { get; set; }
		public double percentCompleted { get; set; }
		public bool completed { get { return percentCompleted >= 100; } }
		public bool hidden { get { return false; } }
		public DateTime lastReportedDate { get; private set; }
		public void ReportProgress(Action<bool> cb) { bool ok = Social.localUser.authenticated; if (ok) lastReportedDate = DateTime.Now; cb?.Invoke(ok); }
	}

	class LeaderboardStandIn : ILeaderboard
	{
		public string id { get; set; }
		public IScore[] scores { get; } = new IScore[0];
		public bool loading { get { return false; } }
		public void LoadScores(Action<bool> cb) { cb?.Invoke(Social.localUser.authenticated); }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static LocalUserStandIn SignedInUser;
		static readonly LocalUserStandIn nobody = new LocalUserStandIn("", "", false);
		public static ILocalUser localUser { get { return SignedInUser ?? nobody; } }
		public static IAchievement CreateAchievement() { return new AchievementStandIn(); }
		public static ILeaderboard CreateLeaderboard() { return new LeaderboardStandIn(); }
		/// <summary>
		/// Both loads call back at once with empty arrays here; Unity fetches them from the
		/// platform's service.
		/// </summary>
		public static void LoadAchievementDescriptions(Action<IAchievementDescription[]> cb) { cb?.Invoke(new IAchievementDescription[0]); }
		public static void LoadAchievements(Action<IAchievement[]> cb) { cb?.Invoke(new IAchievement[0]); }
	}
}
