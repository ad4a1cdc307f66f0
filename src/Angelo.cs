/*
 * Builds a serializable Character whose constructor appends fourteen goals, mostly with small
 * thresholds, plus GetToWorld(2) and two run goals of 100. It sets _charID to "Angelo", stores the
 * count in _nbObjTotal and activates the first _nbObj goals.
 */
using UnityEngine;

[System.Serializable]
public class Angelo : Character
{
    public Angelo()
    {
        _achievements.Add(new CoinsCount(10));      
        _achievements.Add(new JumpCount(10));       
        _achievements.Add(new DistanceCount(200));
        _achievements.Add(new GemsCount(1));
        _achievements.Add(new KillEnemiesCount(2));
        _achievements.Add(new DoubleJumpCount(10));        
        _achievements.Add(new BarsCount(1));
        _achievements.Add(new Bar360Count(1));        
        _achievements.Add(new Bar360RevertCount(1));
        _achievements.Add(new BarUpCount(1));
        _achievements.Add(new BarDownCount(1));
        _achievements.Add(new GetToWorld(2));
        _achievements.Add(new CoinsRunCount(100));
        _achievements.Add(new DistanceRunCount(100));

        _nbObjTotal = _achievements.Count;
        _charID = "Angelo";
        // _nbObj must not exceed fourteen, the number of entries added above.
        for (int i = 0; i < _nbObj; i++)
        {
            _achievements[i]._active = true;
        }
    }
}
