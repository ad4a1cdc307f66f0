/*
 * Builds a serializable Character whose constructor appends nine goals ending with GetToWorld(7).
 * It sets _charID to "Skeleton Angelo", records the count in _nbObjTotal and activates the first
 * _nbObj goals.
 */
using UnityEngine;

[System.Serializable]
public class Angelo3 : Character
{
    public Angelo3()
    {
        _achievements.Add(new DistanceCount(25000));
        _achievements.Add(new WallJumpCount(1000));        
        _achievements.Add(new GemsCount(300));
        _achievements.Add(new KillEnemiesCount(1000));
        _achievements.Add(new CoinsCount(20000));
        _achievements.Add(new JumpCount(1000));
        _achievements.Add(new CoinsRunCount(2500));
        _achievements.Add(new DistanceRunCount(3000));
        _achievements.Add(new GetToWorld(7));
        
        _nbObjTotal = _achievements.Count;
        _charID = "Skeleton Angelo";
        // _nbObj must be at most nine here.
        for (int i = 0; i < _nbObj; i++)
        {
            _achievements[i]._active = true;
        }
    }
}
