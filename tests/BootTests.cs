/*
 * Boots the game once through Host.Boot and checks what the boot leaves behind: chunks for each
 * environment from 1 to 4, the tile pools, 72 unlocked characters, and the main menu as the
 * current state.
 */
using System;
using System.Collections.Generic;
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
		// One tile pool per TileType, in value order, filled from the tile placeholders.
		List<CustomPool<Tile>> tiles = DynamicObjectPool.singleton._tilesPool;
		Assert.Equal(Enum.GetValues(typeof(TileType)).Length, tiles.Count);
		Assert.All(Enumerable.Range(0, tiles.Count), i => Assert.Equal((TileType)i, tiles[i].Front()._type));
		Assert.Equal(72, GV._unlockedCharacters.Count);
		Assert.Equal("mainmenustate", DP._currentState);
	}
}
