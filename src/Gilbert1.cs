/*
 * Builds a character with thirteen achievements in three rounds of crawler, flyer and rocket kills
 * plus coins, each round doubling the goals, with kills going from 200 to 800, and a final goal of
 * 2000 total kills.
 */
using System;

[Serializable]
public class Gilbert1: Character
{
	public Gilbert1() : base()
	{
		_achievements.Add(new KillCrawlersCount(200));
		_achievements.Add(new KillFlyersCount(200));
		_achievements.Add(new KillRocketsCount(200));
		_achievements.Add(new CoinsCount(1000));
		_achievements.Add(new KillCrawlersCount(400));
		_achievements.Add(new KillFlyersCount(400));
		_achievements.Add(new KillRocketsCount(400));
		_achievements.Add(new CoinsCount(2000));
		_achievements.Add(new KillCrawlersCount(800));
		_achievements.Add(new KillFlyersCount(800));
		_achievements.Add(new KillRocketsCount(800));
		_achievements.Add(new CoinsCount(4000));
		_achievements.Add(new KillEnemiesCount(2000));

		_nbObjTotal = _achievements.Count;
		_charID = "Napoleon Geezer";

		// The first round's crawler, flyer and rocket kill goals are entries 0 to 2 and start
		// active.
		for (int i = 0; i < _nbObj; i++)
		{
			_achievements[i]._active = true;
		}
	}
}
