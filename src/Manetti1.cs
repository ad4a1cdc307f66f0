/*
 * Builds the "Caveman Manetti" character from kill goals only, then records the list size and
 * activates the leading entries as the other characters do.
 */
using UnityEngine;

[System.Serializable]
public class Manetti1 : Character
{
    public Manetti1()
    {
        // The goals come in four tiers. Each tier has crawler, flyer and rocket kills followed by
        // a total-kills goal, for example 10, 10 and 10 and then 100 enemies.
        _achievements.Add(new KillCrawlersCount(10));
        _achievements.Add(new KillFlyersCount(10));
        _achievements.Add(new KillRocketsCount(10));
        _achievements.Add(new KillEnemiesCount(100));
        _achievements.Add(new KillCrawlersCount(25));
        _achievements.Add(new KillFlyersCount(25));
        _achievements.Add(new KillRocketsCount(25));
        _achievements.Add(new KillEnemiesCount(250));
        _achievements.Add(new KillCrawlersCount(50));
        _achievements.Add(new KillFlyersCount(50));
        _achievements.Add(new KillRocketsCount(50));
        _achievements.Add(new KillEnemiesCount(500));
        _achievements.Add(new KillCrawlersCount(75));
        _achievements.Add(new KillFlyersCount(75));
        _achievements.Add(new KillRocketsCount(75));
        _achievements.Add(new KillEnemiesCount(750));
        // This is read after the adds, so all sixteen goals are counted.
        _nbObjTotal = _achievements.Count;
        _charID = "Caveman Manetti";
        for (int i = 0; i < _nbObj; i++)
            _achievements[i]._active = true;
    }
}
