// The game played from the main menu as a returning player: the start button, a tap, a death, the quests.
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests
{
	[Fact]
	public void StartButtonStartsARunThatMovesRightAndCountsMetres()
	{
		Host.StartRun();
		Assert.Equal("Run", DP._currentState);
		float x = DP._player.transform.position.x;
		Host.Seconds(2f);
		Assert.Equal("Run", DP._currentState);
		Assert.True(DP._player.transform.position.x > x + 3f);
		Assert.True(DVR._distance >= 3f);
		Assert.Equal((int)DVR._distance + " m", UIData.metersLabel.text);
	}

	[Fact]
	public void TapJumpsAndThePlayerLandsBackRunning()
	{
		Host.StartRun();
		Assert.Equal("Run", DP._currentState);
		Host.Seconds(1f);
		float ground = DP._player.transform.position.y;
		Host.Tap();
		Assert.Equal("Jump", DP._currentState);
		Host.Frames(10);
		Assert.True(DP._player.transform.position.y > ground + 1f);
		Host.Seconds(1f);
		Assert.Equal("Run", DP._currentState);
		Assert.Equal(ground, DP._player.transform.position.y, 3);
	}

	// Running into a gap kills; the extra-life offer is declined and the end screen shows the run.
	[Fact]
	public void DeathInAGapOffersALifeThenShowsTheEndScreen()
	{
		Host.StartRun();
		Assert.Equal("Run", DP._currentState);
		Host.Seconds(1f);
		GameObject gap = (GameObject)Object.Instantiate(Resources.Load("Tiles/GAP"));
		gap.transform.position = DP._player.transform.position + new Vector3(1f, 0.25f, 0f);
		Host.Seconds(0.5f);
		Assert.Equal("Death", DP._currentState);
		Host.Seconds(2f);
		Assert.Equal(1f, UIData.endRunOneMorelifePanel.alpha);
		int metres = (int)DVR._distance;
		Assert.True(metres > 0);
		Host.Click(UIData.closePopUpEndRUnOneMoreFailButton);
		Host.Seconds(0.5f);
		Assert.Equal(1f, UIData.endGamePanel.alpha);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(metres + Lang.Get("DS002"), UIData.endGamePanelDistanceLabel.text);
	}

	// Angelo's second quest (ten jumps) completes from the jumps the player makes and unlocks the first waiting one.
	[Fact]
	public void TenJumpsCompleteTheJumpQuestAndUnlockTheNextOne()
	{
		Host.StartRun();
		Assert.Equal("Run", DP._currentState);
		Character angelo = GameManager.singleton._currentChar;
		Assert.IsType<JumpCount>(angelo._achievements[1]);
		for (int i = 0; i < 10; i++)
		{
			Host.Tap();
			Host.Seconds(0.8f);
		}
		Assert.Equal(10, angelo._jumpCount);
		Assert.True(angelo._achievements[1]._achieved);
		Assert.False(angelo._achievements[1]._active);
		Assert.True(angelo._achievements[3]._active);
		Assert.Equal(3, angelo._achievements.Count(a => a._active));
		// The in-run banner names the last quest completed (the coins picked up may complete theirs too).
		Assert.Contains(UIData.achvCompletedLabel.text, angelo._achievements.Where(a => a._achieved).Select(a => a.GetAchvName()));
	}
}
