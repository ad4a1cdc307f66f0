/*
 * Builds a serializable Character. Its constructor appends thirteen goals, sets _charID to "Winter
 * Elena", records the count in _nbObjTotal and flags the first _nbObj goals as active.
 */
using UnityEngine;

[System.Serializable]
public class Alvina3 : Character
{
    public Alvina3()
    {
        _achievements.Add(new WallJumpCount(250));        
        _achievements.Add(new DistanceCount(4000));
        _achievements.Add(new HeadHitsCount(100));
        _achievements.Add(new GetToWorld(4));
        _achievements.Add(new DoubleJumpCount(500));
        _achievements.Add(new KillEnemiesCount(100));
        _achievements.Add(new BarsCount(500));
        _achievements.Add(new GetToWorld(5));
        _achievements.Add(new CoinsCount(5000));
        _achievements.Add(new GemsCount(50));
        _achievements.Add(new JumpCount(1000));
        _achievements.Add(new DistanceCount(1000));
        _achievements.Add(new JumpCount(1500));

        _nbObjTotal = _achievements.Count;
        _charID = "Winter Elena";
        // Goals stay in the order they were added, not in threshold order. So DistanceCount(4000)
        // at index 1 is activated before DistanceCount(1000) at index 11.
        for (int i = 0; i < _nbObj; i++)
        {
            _achievements[i]._active = true;
        }
    }
}
