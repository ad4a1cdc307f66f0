/*
 * Builds a serializable Character whose constructor appends twelve goals, sets _charID to "Idol
 * Brandy", stores the count in _nbObjTotal and marks the first _nbObj goals active.
 */
using UnityEngine;

[System.Serializable]
public class Brandy1 : Character
{
    public Brandy1()
    {
        _achievements.Add(new GemsCount(50));        
        _achievements.Add(new DoubleJumpCount(100));       
        _achievements.Add(new CoinsRunCount(300));
        _achievements.Add(new WallJumpCount(150));
        _achievements.Add(new KillFlyersCount(30));        
        _achievements.Add(new Bar360Count(40));
        _achievements.Add(new GemsCount(80));
        _achievements.Add(new JumpCount(500));
        _achievements.Add(new BarsCount(150));
        _achievements.Add(new KillRocketsCount(60));
        _achievements.Add(new GemsCount(150));        
        _achievements.Add(new CoinsCount(10000));
        
        _nbObjTotal = _achievements.Count;
        _charID = "Idol Brandy";
        // GemsCount rises 50, 80, 150 at indices 0, 6 and 10; only those with an index below
        // _nbObj start active.
        for (int i = 0; i < _nbObj; i++)
        {
            _achievements[i]._active = true;
        }
    }
}
