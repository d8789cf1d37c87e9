// Stand-in for the sign-in, leaderboard and achievement services (UnityEngine.Social,
// UnityEngine.SocialPlatforms, GooglePlayGames): a local player signs in at once; scores and
// achievement progress are kept in memory, only while signed in, and printed when asked to show.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowAchievementsUI();
	}
}

namespace UnityEngine
{
	public static class Social
	{
		/// <summary>
		/// Stays null until PlayGamesPlatform.Activate runs, so any Social call made before that
		/// throws; in Unity, Active starts with a default platform.
		/// </summary>
		public static ISocialPlatform Active;

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();

		/// <summary>
		/// Each board's best score and each achievement's progress.
		/// </summary>
		public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

		public bool authenticated { get; private set; }
		public ILocalUser localUser { get { return this; } }

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Console.WriteLine("sign-in: local player signed in");
			// The callback runs at once, before Authenticate returns, and it is always passed
			// true; the real service answers later and can fail.
			callback(true);
		}

		public void SignOut()
		{
			authenticated = false;
			Console.WriteLine("sign-in: signed out");
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			long best;
			if (authenticated && (!scores.TryGetValue(board, out best) || score > best))
				scores[board] = score;
			callback(authenticated);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (authenticated)
				achievements[achievementID] = progress;
			callback(authenticated);
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
		{
			double progress;
			achievements.TryGetValue(achievementID, out progress);
			if (authenticated)
				achievements[achievementID] = progress + steps;
			callback(authenticated);
		}

		public void ShowLeaderboardUI(string board)
		{
			long best;
			Console.WriteLine("leaderboard " + board + ": " + (scores.TryGetValue(board, out best) ? best.ToString() : "no score"));
		}

		public void ShowAchievementsUI()
		{
			Console.WriteLine("achievements: " + (achievements.Count == 0 ? "none" : ""));
			foreach (KeyValuePair<string, double> achievement in achievements)
				Console.WriteLine("  " + achievement.Key + " " + achievement.Value);
		}
	}
}
