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
		GameObject bar = GrabABar(1.5f, true);
		Host.Frames(10);
		Host.Tap();
		Assert.Equal("JumpBar", DP._currentState);
		Host.Seconds(1f);
		Assert.Equal("Run", DP._currentState);
		Assert.True(DP._player.transform.position.x > bar.transform.position.x + 2f);
	}

	// A bar one unit above the ground, as the tutorial's, catches the running player; a tap on the Down side of the
	// swing (beyond 225°) lets go one unit under the bar, on the ground: the player lands and runs on past the bar.
	[Fact]
	public void ALetGoOnTheDownSideOfALowBarLandsAndRunsOn()
	{
		GameObject bar = GrabABar(1f, false);
		for (int i = 0; i < 50 && DP._player.transform.eulerAngles.z <= 225f; i++)
		{
			Host.Frames(1);
		}
		List<string> states = new List<string>();
		System.Action<float, float> record = (scaled, unscaled) => states.Add(DP._currentState);
		Engine.LateStep += record;
		Host.Tap();
		Host.Seconds(1f);
		Engine.LateStep -= record;
		Assert.Equal(Direction.down, GB._dir);
		Assert.DoesNotContain("GrabBar", states);
		Assert.Equal("Run", DP._currentState);
		Assert.True(DP._player.transform.position.x > bar.transform.position.x + 2f);
	}

	// A second into a run, a bar is set 2.5 ahead at that height above the ground; the player, jumping or not, grabs it.
	static GameObject GrabABar(float height, bool jump)
	{
		Host.StartRun();
		Host.Seconds(1f);
		GameObject bar = (GameObject)Object.Instantiate(Resources.Load("Tiles/BAR"));
		bar.transform.position = DP._player.transform.position + new Vector3(2.5f, height, 0f);
		if (jump)
		{
			Host.Tap();
		}
		for (int i = 0; i < 50 && DP._currentState != "GrabBar"; i++)
		{
			Host.Frames(1);
		}
		Assert.Equal("GrabBar", DP._currentState);
		return bar;
	}

	// A new player's first tap starts the tutorial run: the tap, hold and bar hints show in the player's language,
	// the tutorial's bar catches the runner and a tap lets go, and the island ends at the bumper with the tutorial
	// done and saved.
	[Fact]
	public void ANewPlayersFirstRunShowsTheHintsAndEndsWithTheTutorialDone()
	{
		Host.Boot();
		Input.SimulateMouseDown(0);
		Host.Frames(1);
		HashSet<string> hints = new HashSet<string>();
		for (int i = 0; i < 600 && DP._currentState != "GrabBar"; i++)
		{
			Host.Frames(1);
			hints.UnionWith(GameObject.Find("DynamicObjectPool").GetComponentsInChildren<TextMesh>().Select(t => t.text).Where(t => t != null));
		}
		Assert.Equal(new[] { "T001", "T002", "T003", "T004", "T005" }.Select(Lang.Get).OrderBy(t => t), hints.OrderBy(t => t));
		Host.Tap();
		Assert.Equal("JumpBar", DP._currentState);
		for (int i = 0; i < 40 && DP._currentState != "Bump"; i++)
		{
			Host.Seconds(0.25f);
		}
		Assert.Equal("Bump", DP._currentState);
		Host.Seconds(3f);
		Assert.True(GV._tutoDone);
		Assert.True(Host.Saved()._tutoDone);
	}

	// Running through a decoration that carries an effect on enter plays it.
	[Fact]
	public void AnEffectOnEnterPlaysWhenThePlayerRunsThroughIt()
	{
		Host.StartRun();
		Host.Seconds(1f);
		GameObject deco = (GameObject)Object.Instantiate(Resources.Load("Decos/deco_b"));
		deco.transform.position = DP._player.transform.position + new Vector3(2f, 0.5f, 0f);
		Host.Frames(1);
		Assert.False(deco.GetComponent<ParticleSystem>().isPlaying);
		Host.Seconds(1f);
		Assert.Equal("Run", DP._currentState);
		Assert.True(deco.GetComponent<ParticleSystem>().isPlaying);
	}

	// The level designer's grid lists every parsed chunk, the tutorial's in group 0; a click on one makes the next
	// run stream that chunk after its landing.
	[Fact]
	public void TheChunkPickedInTheLevelDesignersGridIsStreamedByTheNextRun()
	{
		Host.Menu();
		GameObject button = new GameObject("LDButton", typeof(UILabel), typeof(UIButton), typeof(LDDebug));
		button.SetActive(false);
		GameObject grid = new GameObject("FullGrid");
		grid.SetActive(false);
		grid.AddComponent<FullGrid>().toClone = button;
		button.SetActive(true);
		grid.SetActive(true);
		Host.Frames(2);
		List<UILabel> labels = grid.GetComponentsInChildren<UILabel>().ToList();
		Assert.Equal(LevelManager.singleton._chunks.SelectMany(c => c).Select(c => c._name), labels.Select(l => l.text));
		Assert.Equal(new[] { "tuto_0a", "tuto_0b", "tuto_0c" }, LevelManager.singleton._chunks[0].Select(c => c._name));
		Host.Click(labels.Single(l => l.text == "chunk_flat_3b").GetComponent<UIButton>());
		Host.Click(UIData.startButton);
		Assert.Equal(Enumerable.Repeat("chunk_flat_3b", 9), LevelManager.singleton._queue.Skip(1).Select(c => c._name));
		Host.Seconds(4f);
		Assert.Equal("chunk_flat_3b", UIData.chunkNameLabel.text);
	}
}
