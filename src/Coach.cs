/*
 * Creates a character whose ten achievements cover jumps, bars, runs and distance, unlocked
 * strictly in the order added.
 */
using System;

[Serializable]
public class Coach: Character
{
    public Coach() : base()
    {
		_achievements.Add(new JumpCount(200));
		_achievements.Add(new WallJumpCount(150));
		_achievements.Add(new BarsCount (50));
		_achievements.Add(new DistanceRunCount(300));
		_achievements.Add(new DoubleJumpCount(100));
		_achievements.Add(new BarUpCount (100));
		_achievements.Add(new HeadHitsCount (100));
		_achievements.Add(new JumpCount(1000));
		_achievements.Add(new BarDownCount (100));
		_achievements.Add(new DistanceCount(42000));

		_nbObjTotal = _achievements.Count;
		_charID = "Coach Czonka";

		// Entries 0 to 2 start active; the other seven remain queued until earlier ones finish.
		for (int i = 0; i < _nbObj; i++)
		{
			_achievements[i]._active = true;
		}
    }
}
