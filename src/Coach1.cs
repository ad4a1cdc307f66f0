/*
 * Creates a character with fourteen kill, jump and bar achievements in two rounds, where the
 * second round raises each goal; for example, crawler kills go from 50 to 100.
 */
using System;

[Serializable]
public class Coach1: Character
{
	public Coach1() : base()
	{
		_achievements.Add(new KillCrawlersCount(50));
		_achievements.Add(new DoubleJumpCount(300));
		_achievements.Add(new KillFlyersCount(50));
		_achievements.Add(new BarsCount(100));
		_achievements.Add(new KillRocketsCount(50));
		_achievements.Add(new WallJumpCount(500));
		_achievements.Add(new KillEnemiesCount(250));
		_achievements.Add(new KillCrawlersCount(100));
		_achievements.Add(new DoubleJumpCount(1000));
		_achievements.Add(new KillFlyersCount(100));
		_achievements.Add(new BarsCount(500));
		_achievements.Add(new KillRocketsCount(100));
		_achievements.Add(new WallJumpCount(1000));
		_achievements.Add(new KillEnemiesCount(500));

		// Counted after the adds, so 14; the loop below activates three of them.
		_nbObjTotal = _achievements.Count;
		_charID = "Soldier 67";

		for (int i = 0; i < _nbObj; i++)
		{
			_achievements[i]._active = true;
		}
	}
}
