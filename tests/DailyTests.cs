using System;
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using Xunit;

public class DailyTests
{
	// The main menu's daily button starts the day's challenge. The player resumes at the checkpoint one chunk before
	// the end of the day's list, so the island it builds ends with the chest: reaching it shows the reward, pays it,
	// its share posts the player's best distance (after a log-in), and the button stays off for the rest of the day, on
	// this launch and the next.
	[Fact]
	public void TheDailyChallengeEndsAtTheChestWithItsRewardAndTheButtonWaitsForTomorrow()
	{
		Host.Menu();
		GV._didTutoDaily = true;
		GV._challengeSavedRun = 79;
		GV._highScoreDistance = 1234;
		BoxCollider daily = UIData.dailyButton.GetComponent<BoxCollider>();
		Assert.Equal((true, true, Lang.Get("MS003")), (UIData.dailyButton.gameObject.activeSelf, daily.enabled, UIData.dailyLabel.text));
		Host.Click(UIData.dailyButton);
		ChunkChooser chooser = ChunkChooser.singleton;
		Assert.Equal((true, 80, "Run", "8"), (chooser._isInChallenge, chooser._challengeRunCount, DP._currentState, UIData.inGameIslandNbLabel.text));

		// The day's list comes from a seed of the date: built again, whatever the random state, it is the same.
		int[] diffs = chooser._challengeRunDiff.ToArray(), chunks = chooser._challengeRunChunk.ToArray();
		chooser._challengeRunDiff.Clear();
		chooser._challengeRunChunk.Clear();
		UnityEngine.Random.InitState(7);
		chooser.InitMySameLevel();
		Assert.Equal(80, diffs.Length);
		Assert.Equal(diffs, chooser._challengeRunDiff);
		Assert.Equal(chunks, chooser._challengeRunChunk);

		int gems = GV._gems;
		for (int i = 0; i < 40 && UIData.endGameDailyPanel.alpha < 1f; i++)
		{
			Host.Seconds(1f);
		}
		Assert.Equal((1f, "50", gems + 50, true), (UIData.endGameDailyPanel.alpha, UIData.eGPAmountRewardLabel.text, GV._gems, GV._isDailyDone));
		Host.Click(UIData.eGPShareFBButton);
		Assert.Equal((1f, 0), (UIData.facebookLoginPanel.alpha, FB.SharedPosts.Count));
		FB.LogInForTest("me");
		Host.Click(UIData.doLoginButton);
		Host.Click(UIData.eGPShareFBButton);
		Assert.Equal(Lang.Get("F008") + 1234 + Lang.Get("F009"), Assert.Single(FB.SharedPosts));
		Host.Click(UIData.eGPHomeButton);
		Host.Seconds(0.5f);
		Assert.Equal(("mainmenustate", 1f, false), (DP._currentState, UIData.mainPanel.alpha, daily.enabled));
		// It counts down to midnight.
		Assert.Matches(@"^\d\d:\d\d:\d\d$", UIData.dailyLabel.text);

		Host.Boot(Application.persistentDataPath);
		Input.SimulateMouseDown(0);
		Host.Frames(1);
		daily = UIData.dailyButton.GetComponent<BoxCollider>();
		Assert.Equal((gems + 50, false, 79), (GV._gems, daily.enabled, GV._challengeSavedRun));
		// Past midnight the day's state is dropped: the button is back, and the challenge starts again from its start.
		GV._dailyTime = DateTime.Now.AddDays(-1);
		Host.Frames(2);
		Assert.Equal((true, Lang.Get("MS003"), 0), (daily.enabled, UIData.dailyLabel.text, GV._challengeSavedRun));
	}
}
