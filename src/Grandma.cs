/*
 * Gives a character twelve achievements that mix world, coin, gem, movement, kill and distance
 * goals, with world 3 first and world 4 later.
 */
using System;

[Serializable]
public class Grandma: Character
{
	public Grandma() : base()
	{
		_achievements.Add(new GetToWorld (3));
		_achievements.Add(new CoinsRunCount(500));
		_achievements.Add(new GemsCount(50));
		_achievements.Add(new WallJumpCount(100));
		_achievements.Add(new HeadHitsCount(10));
		_achievements.Add(new KillEnemiesCount(75));
		_achievements.Add(new DistanceCount(2500));
		_achievements.Add(new DoubleJumpCount(200));
		_achievements.Add(new GetToWorld (4));
		_achievements.Add(new BarsCount(80));
		_achievements.Add(new GemsCount(100));
		_achievements.Add(new CoinsCount(3500));

		_nbObjTotal = _achievements.Count;
		_charID = "Grandma";

		// Entries 0 to 2 start active and nine wait their turn; position, not kind, decides
		// unlocking.
		for (int i = 0; i < _nbObj; i++)
		{
			_achievements[i]._active = true;
		}
	}
}
