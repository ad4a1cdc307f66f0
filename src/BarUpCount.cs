/*
 * Turns growth of the current character's _barupCount since a stored baseline into a completion
 * percentage for a target of N. The constructor sets the baseline and InitAchv resets it.
 * GetAchvName uses the same localized suffix key as BarDownCount.
 */
using UnityEngine;

[System.Serializable]
public class BarUpCount : Achievement
{
	private int _barupNb;
	private int _barupBase;
    public BarUpCount(int i)
        : base("Bar Up Count")
	{
		this._barupNb = i;
		this._barupBase = GameManager.singleton._currentChar._barupCount;
    }
    public BarUpCount(string name, int i)
        : base(name)
	{
		this._barupNb = i;
		this._barupBase = GameManager.singleton._currentChar._barupCount;
    }
    public BarUpCount(string name, int i, Reward reward)
        : base(name)
    {
		this._barupNb = i;
		this._barupBase = GameManager.singleton._currentChar._barupCount;
        this._reward = reward;
    }

	public override void UpdateProgress ()
	{
		if(!this._achieved && this._active && !ChunkChooser.singleton._isInChallenge)
		{
			if(GameManager.singleton._currentChar._barupCount - this._barupBase >= this._barupNb)
			{
				this._progress = 100;
			}
			else
			{
				// The subtraction happens in int, then the 1f turns the divisor into a float.
				// Without it, any partial gain would truncate to 0.
				this._progress = ((GameManager.singleton._currentChar._barupCount - this._barupBase) / (this._barupNb * 1f)) * 100f;
			}
		}
	}
	
	public override void InitAchv ()
	{
		this._barupBase = GameManager.singleton._currentChar._barupCount;
	}
	
	public override  string GetAchvName ()
	{
		return Lang.Get("QS016") + this._barupNb + Lang.Get("QS017");
	}
}
