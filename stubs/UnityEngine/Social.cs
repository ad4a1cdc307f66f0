// Stand-in for Unity's Social API and its Game Center platform (UnityEngine.Social, UnityEngine.SocialPlatforms,
// UnityEngine.SocialPlatforms.GameCenter). No platform is reached: the local user is not authenticated, Authenticate
// and the reports call back false, the platform UIs do nothing. Only a test's own call (Social.SignInForTest) signs the
// local user in; reports are then kept (ReportedProgress, ReportedScores) and answered true. Engine.Resetting signs the
// user out and clears the reports.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public enum TimeScope
	{
		Today, Week, AllTime
	}

	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform
	{
		public static void ShowDefaultAchievementCompletionBanner(bool value)
		{
		}

		public static void ShowLeaderboardUI(string leaderboardID, TimeScope timeScope)
		{
		}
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
				callback?.Invoke(authenticated);
			}
		}

		static readonly LocalUser user = new LocalUser();

		// Reports made while signed in: achievement id -> progress, and (leaderboard id, score) in order.
		public static readonly Dictionary<string, double> ReportedProgress = new Dictionary<string, double>();
		public static readonly List<KeyValuePair<string, long>> ReportedScores = new List<KeyValuePair<string, long>>();

		static Social()
		{
			Engine.Resetting += () =>
			{
				user.authenticated = false;
				ReportedProgress.Clear();
				ReportedScores.Clear();
			};
		}

		public static ILocalUser localUser { get { return user; } }

		// Test only: the local user is signed in, so Authenticate and the reports call back true.
		public static void SignInForTest()
		{
			user.authenticated = true;
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (user.authenticated)
			{
				ReportedProgress[achievementID] = progress;
			}
			callback?.Invoke(user.authenticated);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (user.authenticated)
			{
				ReportedScores.Add(new KeyValuePair<string, long>(board, score));
			}
			callback?.Invoke(user.authenticated);
		}

		public static void ShowAchievementsUI()
		{
		}

		public static void ShowLeaderboardUI()
		{
		}
	}
}
