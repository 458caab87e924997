// Stand-in for Unity's social platform (sign-in, leaderboards, achievements), not a real service:
// Authenticate signs a local player in; reports are kept here and always answered true.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated { get; set; }
			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				Host.Line("social local player signed in");
				callback(true);
			}
		}

		static LocalUser user = new LocalUser();
		/// <summary>What was reported: achievement progress by ID, and each score as "ID score".</summary>
		public static readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();
		public static readonly List<string> Scores = new List<string>();

		public static ILocalUser localUser { get { return user; } }

		internal static void Reset() { user = new LocalUser(); Achievements.Clear(); Scores.Clear(); }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Achievements[achievementID] = progress;
			Host.Line("social achievement " + achievementID + " " + progress);
			callback(true);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Scores.Add(board + " " + score);
			Host.Line("social score " + board + " " + score);
			callback(true);
		}

		public static void ShowAchievementsUI()
		{
			Host.Line("social achievements: " + string.Join(", ", Achievements.Keys));
		}

		public static void ShowLeaderboardUI()
		{
			Host.Line("social leaderboards: " + string.Join(", ", Scores));
		}
	}
}
