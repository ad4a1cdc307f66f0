/*
 * Builds a character with thirteen achievements in four rounds of run distance, jumps and coins,
 * each round raising the goals, and ending on a gem total.
 */
using System;

[Serializable]
public class Gigi: Character
{
	public Gigi() : base()
	{
		_achievements.Add(new DistanceRunCount(100));
		_achievements.Add(new JumpCount(50));
		_achievements.Add(new CoinsCount(1000));
		_achievements.Add(new DistanceRunCount(200));
		_achievements.Add(new JumpCount(100));
		_achievements.Add(new CoinsCount(2000));
		_achievements.Add(new DistanceRunCount(300));
		_achievements.Add(new JumpCount(200));
		_achievements.Add(new CoinsCount(4000));
		_achievements.Add(new DistanceRunCount(400));
		_achievements.Add(new JumpCount(400));
		_achievements.Add(new CoinsCount(8000));
		_achievements.Add(new GemsCount(50));

		_nbObjTotal = _achievements.Count;
		_charID = "Gigi";

		// The first round's three goals start active: run distance 100, jumps 50 and coins 1000.
		for (int i = 0; i < _nbObj; i++)
		{
			_achievements[i]._active = true;
		}
	}
}
