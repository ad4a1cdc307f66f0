/*
 * Builds a character with fifteen achievements in which world goals from 2 to 6 recur every few
 * entries, separated by bar, gem, wall-jump, distance, jump and coin goals.
 */
using System;

[Serializable]
public class Lola2: Character
{
	public Lola2() : base()
	{
		_achievements.Add(new GetToWorld (2));
		_achievements.Add(new Bar360Count(5));
		_achievements.Add(new GemsCount(5));
		_achievements.Add(new GetToWorld (3));
		_achievements.Add(new WallJumpCount(50));
		_achievements.Add(new GemsCount(10));
		_achievements.Add(new GetToWorld (4));
		_achievements.Add(new DistanceCount(2500));
		_achievements.Add(new GemsCount(20));
		_achievements.Add(new GetToWorld (5));
		_achievements.Add(new JumpCount(250));
		_achievements.Add(new CoinsCount(3500));
		_achievements.Add(new BarsCount(50));
		_achievements.Add(new GemsCount(50));
		_achievements.Add(new GetToWorld (6));

		_nbObjTotal = _achievements.Count;
		_charID = "Magica Lola";

		// The world 2 goal and the first bar and gem goals start active.
		for (int i = 0; i < _nbObj; i++)
		{
			_achievements[i]._active = true;
		}
	}
}
