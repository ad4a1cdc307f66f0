/*
 * Builds a character with twelve achievements that cycle through crawler, flyer and rocket kills
 * at 25, 50 and 100, broken up by gem, total-kill and distance goals.
 */
using System;

[Serializable]
public class Ethan2: Character
{
	public Ethan2() : base()
	{
		_achievements.Add(new KillCrawlersCount(25));
		_achievements.Add(new KillFlyersCount(25));
		_achievements.Add(new KillRocketsCount(25));
		_achievements.Add(new GemsCount(50));
		_achievements.Add(new KillCrawlersCount(50));
		_achievements.Add(new KillFlyersCount(50));
		_achievements.Add(new KillRocketsCount(50));
		_achievements.Add(new KillEnemiesCount(250));
		_achievements.Add(new DistanceCount(8000));
		_achievements.Add(new KillCrawlersCount(100));
		_achievements.Add(new KillRocketsCount(100));
		_achievements.Add(new KillFlyersCount(100));

		_nbObjTotal = _achievements.Count;
		_charID = "Ethan Joker";

		// The three kill goals at 25 start active together.
		for (int i = 0; i < _nbObj; i++)
		{
			_achievements[i]._active = true;
		}
	}
}
