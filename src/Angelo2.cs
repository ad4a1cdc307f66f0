/*
 * Builds a serializable Character whose constructor appends twelve goals, sets _charID to "Dark
 * Angelo", stores the count in _nbObjTotal and marks the first _nbObj goals active.
 */
using UnityEngine;

[System.Serializable]
public class Angelo2 : Character
{
    public Angelo2()
    {
        _achievements.Add(new CoinsRunCount(750));        
        _achievements.Add(new WallJumpCount(100));        
        _achievements.Add(new GemsCount(30));
        _achievements.Add(new Bar360RevertCount(20));
        _achievements.Add(new KillEnemiesCount(100));        
        _achievements.Add(new DistanceCount(15000));
        _achievements.Add(new CoinsCount(5000));
        _achievements.Add(new JumpCount(350));
        _achievements.Add(new GemsCount(100));
        _achievements.Add(new CoinsRunCount(1500));
        _achievements.Add(new DistanceRunCount(2500));        
        _achievements.Add(new DistanceCount(50000));
        

        _nbObjTotal = _achievements.Count;
        _charID = "Dark Angelo";
        // Several types repeat at higher thresholds: CoinsRunCount 750 then 1500, and
        // DistanceCount 15000 then 50000. List position alone decides which of them this loop
        // activates.
        for (int i = 0; i < _nbObj; i++)
        {
            _achievements[i]._active = true;
        }
    }
}
