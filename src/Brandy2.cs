/*
 * Builds a serializable Character with fifteen goals. After GetToWorld(2), WallJumpCount(1) and
 * GemsCount(2), it alternates CoinsCount and JumpCount with rising thresholds. It sets _charID to
 * "Brandy XX", records the count and activates the first _nbObj goals.
 */
using UnityEngine;

[System.Serializable]
public class Brandy2 : Character
{
    public Brandy2()
    {        
        _achievements.Add(new GetToWorld(2));
        _achievements.Add(new WallJumpCount(1));        
        _achievements.Add(new GemsCount(2));
        _achievements.Add(new CoinsCount(20));
        _achievements.Add(new JumpCount(30));
        _achievements.Add(new CoinsCount(40));
        _achievements.Add(new JumpCount(50));
        _achievements.Add(new CoinsCount(60));
        _achievements.Add(new JumpCount(70));
        _achievements.Add(new CoinsCount(80));
        _achievements.Add(new JumpCount(90));        
        _achievements.Add(new CoinsCount(100));
        _achievements.Add(new JumpCount(101));
        _achievements.Add(new CoinsCount(200));
        _achievements.Add(new JumpCount(300));

        _nbObjTotal = _achievements.Count;
        _charID = "Brandy XX";
        // With _nbObj of 5, say, the active goals would run from GetToWorld(2) through
        // JumpCount(30).
        for (int i = 0; i < _nbObj; i++)
        {
            _achievements[i]._active = true;
        }
    }
}
