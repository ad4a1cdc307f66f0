/*
 * Creates a character with thirteen achievements: a gem goal first, then coin and jump goals that
 * alternate and mostly double at each step, such as jumps going 50, 100, 200 and on up to 1600.
 */
using System;

[Serializable]
public class Dad2: Character
{
	public Dad2() : base()
	{
		_achievements.Add(new GemsCount(10));
		_achievements.Add(new CoinsCount(100));
		_achievements.Add(new JumpCount(50));
		_achievements.Add(new CoinsCount(200));
		_achievements.Add(new JumpCount(100));
		_achievements.Add(new CoinsCount(400));
		_achievements.Add(new JumpCount(200));
		_achievements.Add(new CoinsCount(800));
		_achievements.Add(new JumpCount(400));
		_achievements.Add(new CoinsCount(1600));
		_achievements.Add(new JumpCount(800));
		_achievements.Add(new CoinsCount(3600));
		_achievements.Add(new JumpCount(1600));

		// Counted after the adds, so 13.
		_nbObjTotal = _achievements.Count;
		_charID = "Christmas tree Dad";

		for (int i = 0; i < _nbObj; i++)
		{
			_achievements[i]._active = true;
		}
	}
}
