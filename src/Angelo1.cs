/*
 * Builds a serializable Character. The constructor appends fifteen goals that mix per-type
 * enemy-kill counts with coin, gem, jump and bar counts, sets _charID to "Cowboy Angelo", records
 * the total in _nbObjTotal and activates the leading _nbObj goals.
 */
using UnityEngine;

[System.Serializable]
public class Angelo1 : Character
{
    public Angelo1()
    {
        _achievements.Add(new KillCrawlersCount(10));        
        _achievements.Add(new JumpCount(50));        
        _achievements.Add(new CoinsCount(400));
        _achievements.Add(new KillFlyersCount(10));
        _achievements.Add(new DoubleJumpCount(100));        
        _achievements.Add(new GemsCount(10));
        _achievements.Add(new KillRocketsCount(10));
        _achievements.Add(new CoinsCount(800));
        _achievements.Add(new WallJumpCount(100));
        _achievements.Add(new GemsCount(25));
        _achievements.Add(new KillEnemiesCount(100));        
        _achievements.Add(new BarsCount(100));
        _achievements.Add(new CoinsCount(1000));
        _achievements.Add(new DistanceRunCount(1500));
        _achievements.Add(new KillEnemiesCount(200));        

        _nbObjTotal = _achievements.Count;
        _charID = "Cowboy Angelo";
        // With _nbObj of 3, for example, KillCrawlersCount(10), JumpCount(50) and CoinsCount(400)
        // would start active and the rest would not.
        for (int i = 0; i < _nbObj; i++)
        {
            _achievements[i]._active = true;
        }
    }
}
