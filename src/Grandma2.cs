/*
 * Builds a character with a fifteen-step chain: reach world 4, 50 wall jumps, 20 gems, then coin
 * and jump goals that alternate upward to 2000 coins and 3000 jumps.
 */
using System;

[Serializable]
public class Grandma2: Character
{
	public Grandma2() : base()
	{
		_achievements.Add(new GetToWorld (4));
		_achievements.Add(new WallJumpCount(50));
		_achievements.Add(new GemsCount(20));
		_achievements.Add(new CoinsCount(200));
		_achievements.Add(new JumpCount(300));
		_achievements.Add(new CoinsCount(400));
		_achievements.Add(new JumpCount(500));
		_achievements.Add(new CoinsCount(600));
		_achievements.Add(new JumpCount(700));
		_achievements.Add(new CoinsCount(800));
		_achievements.Add(new JumpCount(900));
		_achievements.Add(new CoinsCount(1000));
		_achievements.Add(new JumpCount(1001));
		_achievements.Add(new CoinsCount(2000));
		_achievements.Add(new JumpCount(3000));

		// Set after the adds, so 15; three of them start active.
		_nbObjTotal = _achievements.Count;
		_charID = "Witch Grandma";

		for (int i = 0; i < _nbObj; i++)
		{
			_achievements[i]._active = true;
		}
	}
}
