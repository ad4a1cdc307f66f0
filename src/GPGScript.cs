using UnityEngine;

/// <summary>
/// Google Play Games calls, made through Unity's Social API. A call made while signed out starts a
/// sign-in instead and is not sent.
/// </summary>
public static class GPGScript
{
	public static void SignIn()
	{
		Social.localUser.Authenticate((bool success) =>
		{
			if (!success)
			{
				Debug.Log("Failed to authenticate");
			}
		});
	}

	public static void UnlockAchievement(string id)
	{
		WhenSignedIn(() => Social.ReportProgress(id, 100, (bool result) =>
		{
			if (!result)
			{
				Debug.Log("Failed to report achievement");
			}
		}));
	}

	public static void AddScoreToLeaderBoard(string leaderboardId, int score)
	{
		WhenSignedIn(() => Social.ReportScore(score, leaderboardId, (bool success) => { }));
	}

	public static void ShowLeaderboardUI()
	{
		WhenSignedIn(Social.ShowLeaderboardUI);
	}

	public static void ShowAchievementsUI()
	{
		WhenSignedIn(Social.ShowAchievementsUI);
	}

	private static void WhenSignedIn(System.Action call)
	{
		if (Social.localUser.authenticated)
		{
			call();
		}
		else
		{
			SignIn();
		}
	}
}
