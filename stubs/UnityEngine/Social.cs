// Stand-in for the Unity engine's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms,
// GameCenterPlatform). Its Local platform keeps the signed-in player, the best score of each board
// and the progress of each achievement on this machine; no service is asked.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
		string userName { get; }
		string id { get; }
		bool underage { get; }
	}

	public interface IAchievement { }

	public interface IAchievementDescription { }

	public class Local
	{
		class User : ILocalUser
		{
			internal bool m_Authenticated;

			/// <summary>
			/// Signs in at once and calls back true within the same call, with no prompt and no
			/// failure path. Unity's real platforms can refuse sign-in and may answer later.
			/// </summary>
			public void Authenticate(Action<bool> callback)
			{
				m_Authenticated = true;
				Debug.Log("[social] " + userName + " signed in");
				callback(true);
			}
			public bool authenticated { get { return m_Authenticated; } }
			public string userName { get { return "Player"; } }
			public string id { get { return "local-player"; } }
			public bool underage { get { return false; } }
		}

		class Entry : IAchievement, IAchievementDescription
		{
			internal string m_Id;
			internal double m_Value;
			public override string ToString() { return m_Id + " " + m_Value; }
		}

		readonly User m_User = new User();
		readonly Dictionary<string, long> m_Scores = new Dictionary<string, long>();
		readonly Dictionary<string, double> m_Progress = new Dictionary<string, double>();

		public ILocalUser localUser { get { return m_User; } }

		internal void SignOut() { m_User.m_Authenticated = false; Debug.Log("[social] signed out"); }

		/// <summary>
		/// Keeps only the higher of the stored score and the new one for each board, then always
		/// reports success. Unity's platforms send the score to the service.
		/// </summary>
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			m_Scores.TryGetValue(board, out long best);
			m_Scores[board] = Math.Max(best, score);
			Debug.Log("[social] score " + score + " on " + board + ", best " + m_Scores[board]);
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			m_Progress[achievementID] = progress;
			Debug.Log("[social] achievement " + achievementID + " " + progress + "%");
			callback(true);
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("[social] achievements: " + string.Join(", ", Entries()));
		}

		public void ShowLeaderboardUI()
		{
			var lines = new List<string>();
			foreach (var pair in m_Scores) lines.Add(pair.Key + " " + pair.Value);
			Debug.Log("[social] leaderboard: " + string.Join(", ", lines));
		}

		public void LoadAchievements(Action<IAchievement[]> callback) { callback(Entries().ToArray()); }
		public void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback) { callback(Entries().ToArray()); }

		List<Entry> Entries()
		{
			var list = new List<Entry>();
			foreach (var pair in m_Progress) list.Add(new Entry { m_Id = pair.Key, m_Value = pair.Value });
			return list;
		}
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public static class GameCenterPlatform
	{
		/// <summary>
		/// Only logs the flag here. In Unity this sets whether Game Center shows its own banner
		/// when an achievement completes.
		/// </summary>
		public static void ShowDefaultAchievementCompletionBanner(bool value) { Debug.Log("[gamecenter] completion banner " + value); }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		internal static Local Active = new Local();

		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
		public static void LoadAchievements(Action<IAchievement[]> callback) { Active.LoadAchievements(callback); }
		public static void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback) { Active.LoadAchievementDescriptions(callback); }
	}
}
