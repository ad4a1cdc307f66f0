/*
 * Gives a character eleven achievements covering coins, jumps, gems, wall jumps, distance and head
 * hits, unlocked in list order.
 */
using System;

[Serializable]
public class Dad: Character
{
    public Dad() : base()
    {
		_achievements.Add(new CoinsCount(1000));
		_achievements.Add(new JumpCount(500));
		_achievements.Add(new GemsCount(50));
		_achievements.Add(new WallJumpCount(500));
		_achievements.Add(new DistanceCount(10000));
		_achievements.Add(new CoinsCount(4000));
		_achievements.Add(new WallJumpCount(1000));
		_achievements.Add(new HeadHitsCount(20));
		_achievements.Add(new GemsCount(150));
		_achievements.Add(new DistanceCount(20000));
		_achievements.Add(new CoinsCount(20000));

		// Set after the adds, so 11; entries 0 to 2 then start active.
		_nbObjTotal = _achievements.Count;
		_charID = "Dad";

		for (int i = 0; i < _nbObj; i++)
		{
			_achievements[i]._active = true;
		}
    }
}
