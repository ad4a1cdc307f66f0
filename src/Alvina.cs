/*
 * Builds a serializable Character. Its constructor appends fifteen goal objects to the inherited
 * _achievements list, stores that count in _nbObjTotal, sets _charID to "Elena" and marks the
 * leading _nbObj goals active.
 */
using UnityEngine;

[System.Serializable]
public class Alvina : Character
{
	public Alvina()
	{
        _achievements.Add(new CoinsCount(750));
        _achievements.Add(new GemsCount(15));
        _achievements.Add(new CoinsRunCount(200));
        _achievements.Add(new DistanceRunCount(150));
        _achievements.Add(new HeadHitsCount(10));
        _achievements.Add(new KillEnemiesCount(40));
        _achievements.Add(new CoinsCount(1500));
        _achievements.Add(new DistanceCount(3000));
        _achievements.Add(new GemsCount(50));
        _achievements.Add(new CoinsRunCount(500));
        _achievements.Add(new KillEnemiesCount(80));
        _achievements.Add(new DistanceRunCount(350));
        _achievements.Add(new HeadHitsCount(50));
        _achievements.Add(new CoinsCount(5000));
        _achievements.Add(new DistanceCount(7500));

        _nbObjTotal = _achievements.Count;
        _charID = "Elena";
        // Activation follows insertion order, so moving an Add line changes which goals start
        // active. _nbObj must not exceed the fifteen entries added above.
        for (int i = 0; i < _nbObj; i++)
        {
            _achievements[i]._active = true;
        }
    }
}
