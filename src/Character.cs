/*
 * Stores a character's action tallies and its ordered achievement list, and moves that list
 * forward. Subclass constructors fill the list and activate the first _nbObj entries. Each
 * CheckAchievements call then updates the active entries and swaps each finished one for the next
 * untouched entry. Index lookups return a progress value or a name, or -1 or an empty string past
 * the end of the list.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class Character
{
	public int	_jumpCount;
	public int	_walljumpCount;
	public int	_doublejumpCount;
	public int	_barupCount;
	public int	_bardownCount;
	public int	_barsCount;
	public int	_bar360Count;
	public int	_bar360revertCount;
	public int	_killenemiesCount;
	public int	_killcrawlersCount;
	public int	_killflyersCount;
	public int	_KillRocketsCount;
	public int	_HeadHitsCount;
	public int	_coinsCount;
	public int	_gemsCount;
	public int	_distanceCount;

	public int _nbObjTotal;
	public string _charID;

    public List<Achievement> _achievements;

    public Character()
    {
        _achievements = new List<Achievement>();
    }

    /// <summary>
    /// An entry finishes only when its progress is exactly 100f and it is not redeemed. The first
    /// entry that is neither active nor achieved is then activated and initialised, and if it lies
    /// later in the list, this same pass updates it too.
    /// </summary>
    public void CheckAchievements()
    {
        foreach (Achievement achv in _achievements)
        {
            if (achv._active)
            {
                achv.UpdateProgress();
                achv.Update();
            }
            if (achv._active && achv._progress == 100f && !achv._redeemed)
            {
                achv._achieved = true;
                achv._active = false;
                foreach (Achievement ach in _achievements)
                {
                    if (!ach._active && !ach._achieved)
                    {
                        ach._active = true;
                        ach.InitAchv();
                        break;
                    }
                }
            }
        }
    }

    public float CheckAchievement(int i)
    {
        if (_achievements.Count > i)
        {
            return _achievements[i]._progress;
        }
        return -1f;
    }

    public float CheckAchievementCount(int i)
    {
        if (_achievements.Count > i)
        {
            return _achievements[i]._progress;
        }
        return -1f;
    }

    public string GetAchvName(int i)
    {
        if (_achievements.Count > i)
        {
            return _achievements[i].GetAchvName();
        }
        return string.Empty;
    }

    /// <summary>
    /// Static, so it is shared by all characters; subclass constructors index up to it, so each
    /// list must hold at least this many entries.
    /// </summary>
    public static int _nbObj = 3;
}
