/*
 * Accumulates distance from the current character's _distanceCount since a stored baseline and
 * reports how much of a target of N has been covered. The baseline is captured at construction and
 * again by InitAchv. GetAchvName places the target between two localized strings.
 */
using UnityEngine;

[System.Serializable]
public class DistanceCount : Achievement
{
	private int _distanceNb;
	private int _distanceBase;
    public DistanceCount(int i)
        : base("Total Distance Count")
	{
		this._distanceNb = i;
		this._distanceBase = GameManager.singleton._currentChar._distanceCount;
    }
    public DistanceCount(string name, int i)
        : base(name)
	{
		this._distanceNb = i;
		this._distanceBase = GameManager.singleton._currentChar._distanceCount;
    }
    public DistanceCount(string name, int i, Reward reward)
        : base(name)
    {
		this._distanceNb = i;
		this._distanceBase = GameManager.singleton._currentChar._distanceCount;
        this._reward = reward;
    }

	public override void UpdateProgress ()
	{
        // Only the challenge flag gates this update. Progress keeps updating even after _achieved
        // is set or while the achievement is inactive.
        if(!ChunkChooser.singleton._isInChallenge)
		{
			if(GameManager.singleton._currentChar._distanceCount - this._distanceBase >= this._distanceNb)
			{
				this._progress = 100;
			}
			else
			{
				this._progress = ((GameManager.singleton._currentChar._distanceCount - this._distanceBase) / (this._distanceNb * 1f)) * 100f;
			}
		}
	}
	
	public override void InitAchv ()
	{
		this._distanceBase = GameManager.singleton._currentChar._distanceCount;
	}
	
	public override  string GetAchvName ()
	{
		return Lang.Get("QS005") + this._distanceNb + Lang.Get("QS007");
	}
}
