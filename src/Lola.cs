/*
 * Gives a character fourteen small-goal achievements over coins, movement, gems, kills, several
 * bar-related counts, one world and two per-run goals.
 */
using System;

[Serializable]
public class Lola: Character
{
    public Lola() : base()
    {
		_achievements.Add(new CoinsCount(20));
		_achievements.Add(new WallJumpCount(10));
		_achievements.Add(new DistanceCount(300));
		_achievements.Add(new GemsCount(5));
		_achievements.Add(new KillFlyersCount(10));
		_achievements.Add(new HeadHitsCount(10));
		_achievements.Add(new BarsCount(10));
		_achievements.Add(new Bar360Count(5));
		_achievements.Add(new Bar360RevertCount(5));
		_achievements.Add(new BarUpCount(5));
		_achievements.Add(new BarDownCount(5));
		_achievements.Add(new GetToWorld (3));
		_achievements.Add(new CoinsRunCount(500));
		_achievements.Add(new DistanceRunCount(1000));

		_nbObjTotal = _achievements.Count;
		_charID = "Lola";

		// The coin, wall-jump and distance goals start active; eleven follow, one per finish.
		for (int i = 0; i < _nbObj; i++)
		{
			_achievements[i]._active = true;
		}
    }
}
