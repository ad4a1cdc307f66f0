/*
 * Builds a character with the same ten achievements, in the same order, as Candy1; only the
 * identifier differs.
 */
using System;

[Serializable]
public class Candy2: Character
{
    public Candy2() : base()
    {
        _achievements.Add(new GetToWorld(2));
		_achievements.Add(new DistanceCount(2000));
		_achievements.Add(new KillEnemiesCount(100));
		_achievements.Add(new GetToWorld(4));
		_achievements.Add(new DistanceCount(4000));
		_achievements.Add(new KillCrawlersCount(100));
		_achievements.Add(new GetToWorld(6));
		_achievements.Add(new DistanceCount(6000));
		_achievements.Add(new KillFlyersCount(100));
		_achievements.Add(new GemsCount(200));

		_nbObjTotal = _achievements.Count;
		_charID = "1001 Nights Candy";

		// Only entries 0 to 2 start active; the other seven wait for CheckAchievements to activate
		// them one per finish.
		for (int i = 0; i < _nbObj; i++)
        {
            _achievements[i]._active = true;
        }
    }
}
