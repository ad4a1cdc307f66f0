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
		if (Social.localUser.authenticated)
		{
			Social.ReportProgress(id, 100, (bool result) =>
			{
				if (!result)
				{
					Debug.Log("Failed to report achievement");
				}
			});
		}
		else
		{
			SignIn();
		}
	}

	public static void AddScoreToLeaderBoard(string leaderboardId, int score)
	{
		if (Social.localUser.authenticated)
		{
			Social.ReportScore(score, leaderboardId, (bool success) => { });
		}
		else
		{
			SignIn();
		}
	}

	public static void ShowLeaderboardUI()
	{
		if (Social.localUser.authenticated)
		{
			Social.ShowLeaderboardUI();
		}
		else
		{
			SignIn();
		}
	}

	public static void ShowAchievementsUI()
	{
		if (Social.localUser.authenticated)
		{
			Social.ShowAchievementsUI();
		}
		else
		{
			SignIn();
		}
	}
}
