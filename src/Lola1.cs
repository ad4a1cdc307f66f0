/*
 * Creates a character with fifteen achievements in tiers, each led by a world goal (world 2, then
 * 4, then 5) and followed by rising distance, coin and other goals.
 */
using System;

[Serializable]
public class Lola1: Character
{
	public Lola1() : base()
	{
		_achievements.Add(new GetToWorld (2));
		_achievements.Add(new DistanceCount(750));
		_achievements.Add(new CoinsCount(500));
		_achievements.Add(new JumpCount(75));
		_achievements.Add(new GemsCount(5));
		_achievements.Add(new Bar360Count(5));
		_achievements.Add(new GetToWorld (4));
		_achievements.Add(new DistanceCount(1500));
		_achievements.Add(new CoinsCount(2000));
		_achievements.Add(new JumpCount(250));
		_achievements.Add(new GemsCount(25));
		_achievements.Add(new BarsCount(50));
		_achievements.Add(new GetToWorld (5));
		_achievements.Add(new DistanceCount(5000));
		_achievements.Add(new CoinsCount(7500));

		_nbObjTotal = _achievements.Count;
		_charID = "Firefighter Lola";

		// The world 2, distance 750 and 500-coin goals start active.
		for (int i = 0; i < _nbObj; i++)
		{
			_achievements[i]._active = true;
		}
	}
}
