/*
 * Sets up a character with a fifteen-step chain: reach world 2, one wall jump, two gems, then coin
 * and jump goals that alternate upward to 200 coins and 300 jumps.
 */
using System;

[Serializable]
public class Gigi2: Character
{
    public Gigi2() : base()
    {
		_achievements.Add(new GetToWorld (2));
		_achievements.Add(new WallJumpCount(1));
		_achievements.Add(new GemsCount(2));
		_achievements.Add(new CoinsCount(20));
		_achievements.Add(new JumpCount(30));
		_achievements.Add(new CoinsCount(40));
		_achievements.Add(new JumpCount(50));
		_achievements.Add(new CoinsCount(60));
		_achievements.Add(new JumpCount(70));
		_achievements.Add(new CoinsCount(80));
		_achievements.Add(new JumpCount(90));
		_achievements.Add(new CoinsCount(100));
		_achievements.Add(new JumpCount(101));
		_achievements.Add(new CoinsCount(200));
		_achievements.Add(new JumpCount(300));

		// Set after the adds, so 15; the first three entries start active.
		_nbObjTotal = _achievements.Count;
		_charID = "GIGI XX";

		for (int i = 0; i < _nbObj; i++)
		{
			_achievements[i]._active = true;
		}
	}
}
