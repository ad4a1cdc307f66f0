/*
 * Builds a serializable Character whose constructor adds thirteen goals in two blank-line
 * separated groups of five and eight. It sets _charID to "Mime Elena", stores the count in
 * _nbObjTotal and activates the first _nbObj goals.
 */
using UnityEngine;

[System.Serializable]
public class Alvina2 : Character
{
    public Alvina2()
    {
        _achievements.Add(new JumpCount(100));
        _achievements.Add(new WallJumpCount(100));
        _achievements.Add(new DoubleJumpCount(100));
        _achievements.Add(new BarsCount(100));
        _achievements.Add(new DistanceCount(10000));

        _achievements.Add(new JumpCount(1000));
        _achievements.Add(new DoubleJumpCount(1000));
        _achievements.Add(new WallJumpCount(1000));
        _achievements.Add(new DistanceCount(20000));
        _achievements.Add(new Bar360Count(50));
        _achievements.Add(new Bar360RevertCount(20));
        _achievements.Add(new HeadHitsCount(100));
        _achievements.Add(new JumpCount(5000));

        _nbObjTotal = _achievements.Count;
        _charID = "Mime Elena";
        // The loop bound is _nbObj, not _nbObjTotal, and it must stay within the thirteen entries
        // added above.
        for (int i = 0; i < _nbObj; i++)
        {
            _achievements[i]._active = true;
        }
    }
}
