/*
 * Builds a serializable Character whose constructor appends fifteen goals, with GetToWorld steps 2
 * to 5 mixed among count goals. It then sets _charID to "70s Elena", records the total in
 * _nbObjTotal and activates the first _nbObj goals.
 */
using UnityEngine;

[System.Serializable]
public class Alvina1 : Character
{
    public Alvina1()
    {
        _achievements.Add(new GetToWorld(2));
        _achievements.Add(new CoinsCount(250));
        _achievements.Add(new JumpCount(100));
        _achievements.Add(new DistanceRunCount(500));
        _achievements.Add(new GetToWorld(3));
        _achievements.Add(new GemsCount(10));
        _achievements.Add(new DoubleJumpCount(100));
        _achievements.Add(new DistanceCount(3500));
        _achievements.Add(new GetToWorld(4));
        _achievements.Add(new CoinsRunCount(250));
        _achievements.Add(new WallJumpCount(75));
        _achievements.Add(new DistanceRunCount(1250));
        _achievements.Add(new JumpCount(250));
        _achievements.Add(new CoinsCount(2500));
        _achievements.Add(new GetToWorld(5));
        

        _charID = "70s Elena";
        _nbObjTotal = _achievements.Count;
        // Only indices below _nbObj are touched. If _nbObj were 4, the goals from GetToWorld(2)
        // through DistanceRunCount(500) would start active and the other eleven would not.
        for (int i = 0; i < _nbObj; i++)
        {
            _achievements[i]._active = true;
        }
    }
}
