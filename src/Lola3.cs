/*
 * Defines a character with twelve larger-goal achievements, including 500 and 750 gems and worlds
 * 4, 5 and 6, unlocked in list order.
 */
using System;

[Serializable]
public class Lola3: Character
{
	public Lola3() : base()
	{
		_achievements.Add(new Bar360Count(10));
		_achievements.Add(new CoinsCount(5000));
		_achievements.Add(new GemsCount(500));
		_achievements.Add(new GetToWorld (4));
		_achievements.Add(new WallJumpCount(250));
		_achievements.Add(new DistanceCount(10000));
		_achievements.Add(new GemsCount(750));
		_achievements.Add(new GetToWorld (5));
		_achievements.Add(new JumpCount(2500));
		_achievements.Add(new CoinsCount(10000));
		_achievements.Add(new BarsCount(250));
		_achievements.Add(new GetToWorld (6));

		_nbObjTotal = _achievements.Count;
		_charID = "Voodoo Doll Lola";

		// Entries 0 to 2 start active; nine remain queued.
		for (int i = 0; i < _nbObj; i++)
		{
			_achievements[i]._active = true;
		}
	}
}
