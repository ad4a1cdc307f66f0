/*
 * Gives a character eleven achievements across jumps, gems, bars, coins and rocket kills, unlocked
 * one per finish in list order.
 */
using System;

[Serializable]
public class Gigi1: Character
{
	public Gigi1() : base()
	{
		_achievements.Add(new JumpCount(100));
		_achievements.Add(new GemsCount(75));
		_achievements.Add(new Bar360RevertCount(10));
		_achievements.Add(new WallJumpCount(100));
		_achievements.Add(new BarsCount(150));
		_achievements.Add(new CoinsCount(5000));
		_achievements.Add(new DoubleJumpCount(250));
		_achievements.Add(new GemsCount(150));
		_achievements.Add(new JumpCount(500));
		_achievements.Add(new CoinsCount(10000));
		_achievements.Add(new KillRocketsCount(500));

		_nbObjTotal = _achievements.Count;
		_charID = "Fairy Gigi";

		// Entries 0 to 2 start active, and the remaining eight stay queued until earlier ones
		// finish.
		for (int i = 0; i < _nbObj; i++)
		{
			_achievements[i]._active = true;
		}
	}
}
