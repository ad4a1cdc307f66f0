/*
 * Builds a serializable Character with three blocks of Jump, WallJump and DoubleJump counts at
 * 200, 300 and 400, each closed by GetToWorld 3, 4 or 5. It sets _charID to "Hotdog Butterfingers"
 * and activates the first _nbObj goals.
 */
using UnityEngine;

[System.Serializable]
public class Butterfinger1 : Character
{
    public Butterfinger1()
    {
        _achievements.Add(new JumpCount(200));
        _achievements.Add(new WallJumpCount(200));
        _achievements.Add(new DoubleJumpCount(200));
        _achievements.Add(new GetToWorld(3));
        _achievements.Add(new JumpCount(300));
        _achievements.Add(new WallJumpCount(300));
        _achievements.Add(new DoubleJumpCount(300));
        _achievements.Add(new GetToWorld(4));        
        _achievements.Add(new JumpCount(400));
        _achievements.Add(new WallJumpCount(400));
        _achievements.Add(new DoubleJumpCount(400));
        _achievements.Add(new GetToWorld(5));

        _nbObjTotal = _achievements.Count;
        _charID = "Hotdog Butterfingers";
        // An _nbObj of 4 would activate exactly the first block, ending at GetToWorld(3).
        for (int i = 0; i < _nbObj; i++)
        {
            _achievements[i]._active = true;
        }
    }
}
