using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
	// A run a second old, with a crawler spawn point placed dx ahead of the player as ChunkData places one; the
	// spawn releases its crawler on the next frame.
	static Enemy CrawlerAhead(float dx, out EnemySpawn spawn)
	{
		Host.StartRun();
		Host.Seconds(1f);
		Tile tile = DynamicObjectPool.singleton._tilesPool[(int)TileType.CRAWLER_SPAWN].Find(t => !t.gameObject.activeSelf && !t.used);
		tile.used = true;
		tile.gameObject.SetActive(true);
		tile.transform.position = DP._player.transform.position + new Vector3(dx, 0f, 0f);
		spawn = tile.GetComponent<EnemySpawn>();
		spawn._type = TileType.CRAWLER_SPAWN;
		spawn.Init();
		Host.Frames(1);
		return spawn._enemies.Single();
	}

	[Fact]
	public void ACrawlerJumpedOnExplodesThenGoesBackToItsPoolAndCountsAKill()
	{
		Enemy crawler = CrawlerAhead(3f, out EnemySpawn spawn);
		Host.Tap();
		Host.Seconds(0.8f);
		Assert.Equal("JumpEnemy", DP._currentState);
		// The death shape has run: the crawler is hidden and no longer hits anything.
		Assert.False(crawler.transform.Find("enemy_rig/enemyCrawl").gameObject.activeSelf);
		Assert.False(crawler.GetComponent<BoxCollider>().enabled);
		Assert.Equal(0, GV._killEnemiesCount);
		Host.Seconds(2f);
		Assert.False(crawler.gameObject.activeSelf);
		Assert.False(crawler.occupied);
		Assert.Empty(spawn._enemies);
		Assert.Equal(1, GV._killEnemiesCount);
		Assert.Equal(1, GameManager.singleton._currentChar._killcrawlersCount);
		// Ready to be spawned again whole.
		Assert.True(crawler.transform.Find("enemy_rig/enemyCrawl").gameObject.activeSelf);
		Assert.True(crawler.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void ACrawlerMetHeadOnKillsThePlayerAndGoesBackUncounted()
	{
		Enemy crawler = CrawlerAhead(2f, out _);
		Host.Seconds(0.5f);
		Assert.Equal("Death", DP._currentState);
		Assert.Equal("Enemy", MenuManager.singleton._tmpDeathBy);
		Host.Seconds(2f);
		Assert.False(crawler.gameObject.activeSelf);
		Assert.Equal(0, GV._killEnemiesCount);
		Assert.Equal(1f, UIData.endRunOneMorelifePanel.alpha);
	}
}
