// Stand-in for the sign-in and score service behind Unity's Social API (Google Play Games on the phone).
// Authenticate signs in a local player and answers at the end of the frame, as the service's sign-in screen
// does; scores and achievements are kept in memory and the leaderboard and achievements screens are only
// recorded. The host can put it offline: then sign-in and reports answer false.
// Not Unity's or Google's code.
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
			public void Authenticate(Action<bool> callback) { signIns.Add(callback); }
		}

		public static bool Online = true;
		public static readonly List<(string board, long score)> Scores = new List<(string, long)>();
		public static readonly List<string> Achievements = new List<string>();
		public static readonly List<string> Shown = new List<string>();
		static LocalUser user = new LocalUser();
		static readonly List<Action<bool>> signIns = new List<Action<bool>>();
		public static ILocalUser localUser { get { return user; } }

		internal static void Reset()
		{
			Online = true; user = new LocalUser(); signIns.Clear();
			Scores.Clear(); Achievements.Clear(); Shown.Clear();
		}

		// The host answers the sign-ins asked for in the frame.
		internal static void Answer()
		{
			foreach (Action<bool> callback in signIns.ToArray()) { signIns.Remove(callback); user.authenticated = Online; callback(Online); }
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			bool ok = Online && user.authenticated;
			if (ok) Scores.Add((board, score));
			callback(ok);
		}
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			bool ok = Online && user.authenticated;
			if (ok && progress >= 100) Achievements.Add(achievementID);
			callback(ok);
		}
		public static void ShowLeaderboardUI() { Shown.Add("leaderboard"); }
		public static void ShowAchievementsUI() { Shown.Add("achievements"); }
	}
}
