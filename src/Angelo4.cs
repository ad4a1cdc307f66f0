/*
 * Builds a serializable Character whose constructor appends fifteen goals, with GetToWorld(2), (4)
 * and (6) at indices 0, 5 and 9. It sets _charID to "Angelo Santa", stores the count in
 * _nbObjTotal and activates the first _nbObj goals.
 */
using UnityEngine;

[System.Serializable]
public class Angelo4 : Character
{
    public Angelo4()
    {
        _achievements.Add(new GetToWorld(2));
        _achievements.Add(new DistanceCount(5000));
        _achievements.Add(new WallJumpCount(100));
        _achievements.Add(new GemsCount(25));
        _achievements.Add(new KillEnemiesCount(50));
        _achievements.Add(new GetToWorld(4));
        _achievements.Add(new DistanceCount(15000));
        _achievements.Add(new WallJumpCount(500));
        _achievements.Add(new GemsCount(100));
        _achievements.Add(new GetToWorld(6));
        _achievements.Add(new KillEnemiesCount(1000));
        _achievements.Add(new CoinsCount(25000));
        _achievements.Add(new JumpCount(1000));
        _achievements.Add(new CoinsRunCount(2500));
        _achievements.Add(new DistanceRunCount(5000));

        _nbObjTotal = _achievements.Count;
        _charID = "Angelo Santa";
        // If _nbObj were 5, the first group from GetToWorld(2) through KillEnemiesCount(50) would
        // start active and GetToWorld(4) would not.
        for (int i = 0; i < _nbObj; i++)
        {
            _achievements[i]._active = true;
        }
    }
}
