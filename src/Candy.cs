/*
 * Builds a character with fifteen achievements that mix per-run coin goals, gem totals and other
 * counts; list order is the unlock order, and entries are not sorted by kind.
 */
using System;

[Serializable]
public class Candy: Character
{
    public Candy() : base()
    {
		_achievements.Add (new CoinsRunCount (100));
		_achievements.Add (new GemsCount (10));
		_achievements.Add (new HeadHitsCount (10));
		_achievements.Add (new CoinsRunCount (200));
		_achievements.Add (new GemsCount (20));
		_achievements.Add (new CoinsCount (1000));
		_achievements.Add (new CoinsRunCount (300));
		_achievements.Add (new GemsCount (30));
		_achievements.Add (new BarsCount (50));
		_achievements.Add (new CoinsRunCount (400));
		_achievements.Add (new GemsCount (40));
		_achievements.Add (new WallJumpCount (500));
		_achievements.Add (new CoinsRunCount (500));
		_achievements.Add (new GemsCount (50));
		_achievements.Add (new DistanceCount (10000));

		_nbObjTotal = _achievements.Count;
		_charID = "Candy";

		// Activates entries 0 to 2; when entry 0 finishes, CheckAchievements skips entries 1 and 2
		// because they are active, and activates entry 3.
		for (int i = 0; i < _nbObj; i++)
		{
			_achievements[i]._active = true;
		}
    }
}
