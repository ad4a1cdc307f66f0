/*
 * Counts the gems the current character has collected after a baseline snapshot and expresses them
 * as a percentage of a target N. Each constructor sets the baseline. InitAchv resets it, which
 * restarts counting from the current total.
 */
using UnityEngine;

[System.Serializable]
public class GemsCount : Achievement
{
	/// <summary>
	/// The number of gems to gain beyond the baseline.
	/// </summary>
	private int _gemsNb;
	private int _gemsBase;
    public GemsCount(int i)
        : base("Gems Count")
	{
		this._gemsNb = i;
		this._gemsBase = GameManager.singleton._currentChar._gemsCount;
    }
    public GemsCount(string name, int i)
        : base(name)
	{
		this._gemsNb = i;
		this._gemsBase = GameManager.singleton._currentChar._gemsCount;
    }
    public GemsCount(string name, int i, Reward reward)
        : base(name)
    {
		this._gemsNb = i;
		this._gemsBase = GameManager.singleton._currentChar._gemsCount;
        this._reward = reward;
    }

	public override void UpdateProgress ()
	{
		if(!this._achieved && this._active && !ChunkChooser.singleton._isInChallenge)
		{
			if(GameManager.singleton._currentChar._gemsCount - this._gemsBase >= this._gemsNb)
			{
				this._progress = 100;
			}
			else
			{
				// For example, with a base of 0, a count of 3 and a target of 4, the result is 3 /
				// 4f * 100 = 75.
				this._progress = ((GameManager.singleton._currentChar._gemsCount - this._gemsBase) / (this._gemsNb * 1f)) * 100f;
			}
		}
	}
	
	public override void InitAchv ()
	{
		this._gemsBase = GameManager.singleton._currentChar._gemsCount;
	}
	
	public override  string GetAchvName ()
	{
		return Lang.Get("QS001") + this._gemsNb + Lang.Get("QS022");
	}
}
