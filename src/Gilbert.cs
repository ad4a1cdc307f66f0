/*
 * Creates a character with eleven achievements covering distance, coins, jumps, kills, gems and
 * double jumps, unlocked in list order.
 */
using System;

[Serializable]
public class Gilbert: Character
{
	public Gilbert() : base()
	{
		_achievements.Add(new DistanceCount(2000));
		_achievements.Add(new CoinsCount(2500));
		_achievements.Add(new JumpCount(500));
		_achievements.Add(new KillEnemiesCount(1000));
		_achievements.Add(new GemsCount(100));
		_achievements.Add(new WallJumpCount(500));
		_achievements.Add(new KillEnemiesCount(2000));
		_achievements.Add(new DistanceCount(15000));
		_achievements.Add(new DoubleJumpCount(500));
		_achievements.Add(new CoinsCount(10000));
		_achievements.Add(new GemsCount(250));

		_nbObjTotal = _achievements.Count;
		_charID = "Geezer";

		// The distance, coin and jump goals start active; finishing any of them first activates
		// the kill goal at index 3.
		for (int i = 0; i < _nbObj; i++)
		{
			_achievements[i]._active = true;
		}
	}
}
