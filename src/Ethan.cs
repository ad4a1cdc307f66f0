/*
 * Defines a character with twelve mixed movement, coin and gem achievements; order alone sets
 * unlocking, so the 500 distance goal comes after the 765 one.
 */
using System;

[Serializable]
public class Ethan: Character
{
    public Ethan() : base()
    {
		_achievements.Add(new DistanceCount(765));
		_achievements.Add(new WallJumpCount(30));
		_achievements.Add(new CoinsCount(500));
		_achievements.Add(new BarsCount(20));
		_achievements.Add(new DoubleJumpCount(65));
		_achievements.Add(new JumpCount(125));
		_achievements.Add(new BarUpCount(25));
		_achievements.Add(new GemsCount(20));
		_achievements.Add(new WallJumpCount(125));
		_achievements.Add(new DistanceCount(500));
		_achievements.Add(new BarDownCount(35));
		_achievements.Add(new DoubleJumpCount(450));

		_nbObjTotal = _achievements.Count;
		_charID = "Ethan";

		// Entries 0 to 2 start active; the other nine follow one per finish.
		for (int i = 0; i < _nbObj; i++)
		{
			_achievements[i]._active = true;
		}
    }
}
