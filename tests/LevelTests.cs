// The level data the moves meet: a bar, the tutorial's hints, an effect on enter, the level designer's chunk picker.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	// A jump into a bar (set as a chunk sets one, 1.5 above the ground) grabs it; a tap while swinging throws the
	// player off, and the run goes on past the bar.
	[Fact]
	public void ATapOnABarThrowsThePlayerOffAndTheRunGoesOn()
	{
		Host.StartRun();
		Host.Seconds(1f);
		GameObject bar = (GameObject)Object.Instantiate(Resources.Load("Tiles/BAR"));
		bar.transform.position = DP._player.transform.position + new Vector3(2.5f, 1.5f, 0f);
		Host.Tap();
		for (int i = 0; i < 50 && DP._currentState != "GrabBar"; i++)
		{
			Host.Frames(1);
		}
		Assert.Equal("GrabBar", DP._currentState);
		Host.Frames(10);
		Host.Tap();
		Assert.Equal("JumpBar", DP._currentState);
		Host.Seconds(1f);
		Assert.Equal("Run", DP._currentState);
		Assert.True(DP._player.transform.position.x > bar.transform.position.x + 2f);
	}
}
