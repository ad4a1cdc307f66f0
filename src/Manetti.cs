/*
 * Builds the Manetti character. It fills the inherited achievement list, records the list size and
 * an ID, and then activates the leading entries.
 */
using UnityEngine;

[System.Serializable]
public class Manetti : Character
{
    public Manetti()
    {
        _achievements.Add(new KillEnemiesCount(20));
        _achievements.Add(new HeadHitsCount(10));
        _achievements.Add(new CoinsCount(500));
        _achievements.Add(new JumpCount(100));
        _achievements.Add(new KillCrawlersCount(50));
        // This repeat of HeadHitsCount(10) is its own entry and is counted in the total.
        _achievements.Add(new HeadHitsCount(10));
        _achievements.Add(new GemsCount(25));
        _achievements.Add(new WallJumpCount(100));
        _achievements.Add(new KillFlyersCount(50));
        _achievements.Add(new HeadHitsCount(10));
        _achievements.Add(new CoinsRunCount(1000));
        _achievements.Add(new DoubleJumpCount(100));
        _achievements.Add(new GetToWorld(4));
        _nbObjTotal = _achievements.Count;
        _charID = "Manetti";
        // Only the first _nbObj entries, in list order, start active, so _nbObj must not exceed
        // the list size.
        for (int i = 0; i < _nbObj; i++)
            _achievements[i]._active = true;
    }
}
