/*
 * Signs the local player in through Unity's Social API and copies the result into a UserInfo.
 * Instance helpers report a fixed achievement, load a fixed leaderboard, and log the achievement
 * descriptions and the player's achievements. Every call finishes in a callback that runs after
 * the method returns. LocalUserInfo's caller therefore learns the outcome only when
 * MyMsgLogic.RecvGameCenterLogin runs, which happens on success and on failure alike.
 */
using UnityEngine;
using System;
using UnityEngine.SocialPlatforms;

public class GameCenterHelp
{
	/// <summary>
	/// 登陆
	/// </summary>
	/// <param name="user">用户信息</param>
	 public static void LocalUserInfo(UserInfo user)
	{
		// A null user skips sign-in entirely, so RecvGameCenterLogin is never called for it.
		if (user == null)
			return;


		/* Authenticate and register a ProcessAuthentication callback
		 * This call needs to be made before we can proceed to other calls in the Social API*/
		Social.localUser.Authenticate ((bool success) => {
			if (success) {
				Debug.Log("Authentication successful");
				
				// Account, password and nickname all take the platform user name; the platform id
				// is only logged.
				user.m_strAccount = Social.localUser.userName;
				user.m_strPassword =user.m_strAccount;
				user.m_strNick = user.m_strAccount;
				string thirdId = Social.localUser.id;
				// The underage flag is logged as 1 or 0 and is not stored on the user.
				int temp = 0;
				if (Social.localUser.underage) {
					 temp = 1 ;
				} else {
					temp = 0  ;
				}
				// m_bIsAuth is set before RecvGameCenterLogin so the handler can read the outcome
				// from the user it was given; the failure branch keeps the same order.
				user.m_bIsAuth=true;
				MyMsgLogic.Get ().RecvGameCenterLogin();
				Debug.Log ("username:"+user.m_strAccount+" userid:"+thirdId+" Underage:"+temp);
			} else {
				user.m_bIsAuth=false;
				Debug.Log("Authentication failed");


				MyMsgLogic.Get ().RecvGameCenterLogin();
			}
		});
	}

	/// <summary>
	/// Creates an achievement and reports that it has reached 100% progress
	/// </summary>
	public void CreateAchievement ()
	{
		IAchievement achievement = Social.CreateAchievement ();
		// The fixed id with 100 percent marks this achievement complete; the result is only
		// logged.
		achievement.id = "Achievement01";
		achievement.percentCompleted = 100.0;
		achievement.ReportProgress((result) => {
			if(result) {
				Debug.Log("Successfully reported progress");
			}
			else {
				Debug.Log("Failed to report progress");
			}
		});
	}
	
	/// <summary>
	/// creates a leaderboard and loads its scores
	/// </summary>
	public void CreateLeaderboard ()
	{
		ILeaderboard leaderboard = Social.CreateLeaderboard ();
		leaderboard.id =  "Leaderboard01";
		// The callback ignores its success flag and reads the leaderboard's scores array after
		// loading.
		leaderboard.LoadScores( (result) => 
		                       {
			Debug.Log("Received " + leaderboard.scores.Length + " scores");
			foreach (IScore score in leaderboard.scores)
				Debug.Log(score);
		});
	}
	
	/// <summary>
	/// Loads the achievement descriptions
	/// </summary>
	public void LoadAchievementDescriptions ()
	{
		Social.LoadAchievementDescriptions ((descriptions) => {
			// An empty array is reported as a failure, whether loading failed or no achievements
			// exist.
			if (descriptions.Length > 0) {
				Debug.Log("Got " + descriptions.Length + " achievement descriptions");
				string msg = "Achievement Descriptions:\n";
				foreach (IAchievementDescription achievement in descriptions) {
					// Each description becomes one tab-indented line of id, title and unachieved
					// text.
					msg += "\t" + achievement.id + " " + achievement.title + 
						" " + achievement.unachievedDescription + "\n";
				}
				Debug.Log(msg);
			}
			else
				Debug.Log("Failed to load achievement descriptions");
		});
	}
	
	/// <summary>
	/// Loads the achievements
	/// </summary>
	public void LoadAchievements ()
	{
		Social.LoadAchievements ((achievements) => {
			if (achievements.Length > 0) {
				Debug.Log("Got " + achievements.Length + " achievement instances");
				string myAchievements = "My achievements:\n";
				foreach (IAchievement achievement in achievements) {
					myAchievements += "\t" + achievement.id + " " + 
						achievement.percentCompleted + " " + achievement.completed + " " + 
							achievement.lastReportedDate + "\n";
				}
				Debug.Log(myAchievements);
			}
			else
				Debug.Log("No achievements returned");
		});
	}
	private static Action<bool> PostScoreCallback;
	private static Action<IAchievementDescription[]> AchievementDescriptionLoaded;
	private static Action<IAchievement[]> AchievementLoaded;
}
