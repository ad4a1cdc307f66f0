/*
 * Sets up a ten-entry achievement chain that raises world, distance and kill goals in three tiers
 * and ends on a gem total.
 */
using System;

[Serializable]
public class Candy1: Character
{
	public Candy1() : base()
	{
		_achievements.Add(new GetToWorld (2));
		_achievements.Add(new DistanceCount(2000));
		_achievements.Add(new KillEnemiesCount(100));
		_achievements.Add(new GetToWorld (4));
		_achievements.Add(new DistanceCount(4000));
		_achievements.Add(new KillCrawlersCount(100));
		_achievements.Add(new GetToWorld (6));
		_achievements.Add(new DistanceCount(6000));
		_achievements.Add(new KillFlyersCount(100));
		_achievements.Add(new GemsCount(200));

		// Must come after the adds; here it is 10.
		_nbObjTotal = _achievements.Count;
		_charID = "Where's Candy";

		for (int i = 0; i < _nbObj; i++)
		{
			_achievements[i]._active = true;
		}
	}
}
