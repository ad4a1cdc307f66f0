using System.Linq;
using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void GameplayRoomBootsIntoTheMainMenu()
	{
		Host.Boot();
		LevelManager level = LevelManager.singleton;
		Assert.All(Enumerable.Range(1, 4), env => Assert.True(level._chunks[env].Count > 0));
		Assert.Equal(72, GV._unlockedCharacters.Count);
		Assert.Equal("mainmenustate", DP._currentState);
	}
}
