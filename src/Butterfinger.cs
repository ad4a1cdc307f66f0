/*
 * Builds a serializable Character whose constructor appends twelve goals, sets _charID to
 * "Butterfingers", stores the count in _nbObjTotal and activates the first _nbObj goals.
 */
using UnityEngine;

[System.Serializable]
public class Butterfinger : Character
{
    public Butterfinger()
    {
        _achievements.Add(new JumpCount(50));        
        _achievements.Add(new DistanceCount(1250));        
        _achievements.Add(new WallJumpCount(25));
        _achievements.Add(new BarsCount(20));
        _achievements.Add(new DoubleJumpCount(50));
        _achievements.Add(new DistanceCount(2500));
        _achievements.Add(new JumpCount(100));
        _achievements.Add(new BarUpCount(20));
        _achievements.Add(new WallJumpCount(150));
        _achievements.Add(new DistanceCount(500));
        _achievements.Add(new BarsCount(70));        
        _achievements.Add(new JumpCount(500));
        
        _nbObjTotal = _achievements.Count;
        _charID = "Butterfingers";
        // DistanceCount 1250, 2500 and 500 sit at indices 1, 5 and 9. Insertion order, not
        // threshold, decides which of them start active.
        for (int i = 0; i < _nbObj; i++)
        {
            _achievements[i]._active = true;
        }
    }
}
