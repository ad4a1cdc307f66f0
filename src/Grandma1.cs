/*
 * Creates a character whose sixteen achievements are all kill goals in four tiers, each tier
 * covering crawlers, flyers, rockets and total enemies, with goals rising from 50 crawlers to 5000
 * enemies.
 */
using System;

[Serializable]
public class Grandma1: Character
{
	public Grandma1() : base()
	{
		_achievements.Add(new KillCrawlersCount(50));
		_achievements.Add(new KillFlyersCount(55));
		_achievements.Add(new KillRocketsCount(60));
		_achievements.Add(new KillEnemiesCount(100));
		_achievements.Add(new KillCrawlersCount(100));
		_achievements.Add(new KillFlyersCount(150));
		_achievements.Add(new KillRocketsCount(200));
		_achievements.Add(new KillEnemiesCount(500));
		_achievements.Add(new KillCrawlersCount(500));
		_achievements.Add(new KillFlyersCount(550));
		_achievements.Add(new KillRocketsCount(600));
		_achievements.Add(new KillEnemiesCount(1000));
		_achievements.Add(new KillCrawlersCount(1000));
		_achievements.Add(new KillFlyersCount(1100));
		_achievements.Add(new KillRocketsCount(1200));
		_achievements.Add(new KillEnemiesCount(5000));

		_nbObjTotal = _achievements.Count;
		_charID = "Samurai Grandma";

		// Tier one's crawler, flyer and rocket goals start active; the first finish activates its
		// total-kill goal.
		for (int i = 0; i < _nbObj; i++)
		{
			_achievements[i]._active = true;
		}
	}
}
