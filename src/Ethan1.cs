/*
 * Sets up a character with twelve achievements spanning jumps, bars, kills, gems and coins, in a
 * fixed unlock order.
 */
using System;

[Serializable]
public class Ethan1: Character
{
	public Ethan1() : base()
	{
		_achievements.Add(new DoubleJumpCount(100));
		_achievements.Add(new WallJumpCount(50));
		_achievements.Add(new BarsCount(100));
		_achievements.Add(new GemsCount(20));
		_achievements.Add(new KillCrawlersCount(52));
		_achievements.Add(new JumpCount(153));
		_achievements.Add(new BarDownCount(25));
		_achievements.Add(new KillEnemiesCount(100));
		_achievements.Add(new WallJumpCount(85));
		_achievements.Add(new BarsCount(125));
		_achievements.Add(new KillRocketsCount(65));
		_achievements.Add(new CoinsCount(1500));

		// Must follow the adds; here it is 12, with three activated by the loop below and nine
		// waiting.
		_nbObjTotal = _achievements.Count;
		_charID = "Ethan Lasergame";

		for (int i = 0; i < _nbObj; i++)
		{
			_achievements[i]._active = true;
		}
	}
}
