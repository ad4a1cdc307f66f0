/*
 * Builds a serializable Character whose constructor appends fifteen goals, sets _charID to
 * "Brandy", records the count in _nbObjTotal and activates the first _nbObj goals.
 */
using UnityEngine;

[System.Serializable]
public class Brandy : Character
{
    public Brandy()
    {
        _achievements.Add(new HeadHitsCount(10));      
        _achievements.Add(new WallJumpCount(50));        
        _achievements.Add(new GemsCount(25));
        _achievements.Add(new CoinsCount(2500));
        _achievements.Add(new JumpCount(300));
        _achievements.Add(new DistanceCount(5000));
        _achievements.Add(new KillRocketsCount(50));
        _achievements.Add(new BarsCount(100));        
        _achievements.Add(new JumpCount(700));
        _achievements.Add(new CoinsCount(7500));
        _achievements.Add(new GemsCount(60));
        _achievements.Add(new DistanceCount(10000));
        _achievements.Add(new KillFlyersCount(100));       
        _achievements.Add(new CoinsCount(200));
        _achievements.Add(new JumpCount(300));
        
        _nbObjTotal = _achievements.Count;
        _charID = "Brandy";
        // JumpCount(300) appears at indices 4 and 14 as two separate entries. Each one is
        // activated or not according to its own index compared with _nbObj.
        for (int i = 0; i < _nbObj; i++)
        {
            _achievements[i]._active = true;
        }
    }
}
