/*
 * Creates a character with eleven achievements covering run distance, per-run coins, totals and a
 * final world goal, unlocked in the order added.
 */
using System;

[Serializable]
public class Ethan3: Character
{
	public Ethan3() : base()
	{
		_achievements.Add(new DistanceRunCount(1500));
		_achievements.Add(new GemsCount(100));
		_achievements.Add(new CoinsRunCount(500));
		_achievements.Add(new DoubleJumpCount(1500));
		_achievements.Add(new DistanceRunCount(2500));
		_achievements.Add(new CoinsCount(10000));
		_achievements.Add(new CoinsRunCount(1000));
		_achievements.Add(new DistanceCount(7500));
		_achievements.Add(new GemsCount(150));
		_achievements.Add(new DistanceRunCount(3000));
		_achievements.Add(new GetToWorld(7));

		_nbObjTotal = _achievements.Count;
		_charID = "Ethan Party";

		// The run-distance, gem and per-run coin goals start active; eight remain queued.
		for (int i = 0; i < _nbObj; i++)
		{
			_achievements[i]._active = true;
		}
	}
}
