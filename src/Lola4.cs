/*
 * Sets up a character with ten achievements covering bar, coin, head-hit, gem and jump goals,
 * where coins rise from 5000 to 10000 to 20000.
 */
using System;

[Serializable]
public class Lola4: Character
{
    public Lola4() : base()
    {
		_achievements.Add(new Bar360Count(10));
		_achievements.Add(new CoinsCount(5000));
		_achievements.Add(new HeadHitsCount(100));
		_achievements.Add(new GemsCount(100));
		_achievements.Add(new BarUpCount(100));
		_achievements.Add(new CoinsCount(10000));
		_achievements.Add(new BarsCount(100));
		_achievements.Add(new GemsCount(150));
		_achievements.Add(new JumpCount(1500));
		_achievements.Add(new CoinsCount(20000));

		_nbObjTotal = _achievements.Count;
		_charID = "Elf Lola";

		// Three start active and seven wait.
		for (int i = 0; i < _nbObj; i++)
		{
			_achievements[i]._active = true;
		}
    }
}
