/*
 * Counts increments of the current character's _bar360revertCount since a baseline and reports how
 * much of the target has been reached as a percentage. Each constructor takes the baseline and
 * InitAchv takes it again, so only gains after that point count.
 */
using UnityEngine;

[System.Serializable]
public class Bar360RevertCount : Achievement
{
	private int _bar360revertNb;
	/// <summary>
	/// Holds a snapshot of _bar360revertCount. Reading it needs GameManager.singleton._currentChar
	/// to be set when the object is created.
	/// </summary>
	private int _bar360revertBase;
    public Bar360RevertCount(int i)
        : base("bar360revert Count")
	{
		this._bar360revertNb = i;
		this._bar360revertBase = GameManager.singleton._currentChar._bar360revertCount;
    }
    public Bar360RevertCount(string name, int i)
        : base(name)
	{
		this._bar360revertNb = i;
		this._bar360revertBase = GameManager.singleton._currentChar._bar360revertCount;
    }
    public Bar360RevertCount(string name, int i, Reward reward)
        : base(name)
    {
		this._bar360revertNb = i;
		this._bar360revertBase = GameManager.singleton._currentChar._bar360revertCount;
        this._reward = reward;
    }

	public override void UpdateProgress ()
	{
		if(!this._achieved && this._active && !ChunkChooser.singleton._isInChallenge)
		{
			// With a target of 0, this branch is taken as soon as the gain is not negative, so the
			// division below is skipped.
			if(GameManager.singleton._currentChar._bar360revertCount - this._bar360revertBase >= this._bar360revertNb)
			{
				this._progress = 100;
			}
			else
			{
				this._progress = ((GameManager.singleton._currentChar._bar360revertCount - this._bar360revertBase) / (this._bar360revertNb * 1f)) * 100f;
			}
		}
	}
	
	public override void InitAchv ()
	{
		this._bar360revertBase = GameManager.singleton._currentChar._bar360revertCount;
	}
	
	public override  string GetAchvName ()
	{
		return Lang.Get("QS003") + this._bar360revertNb + Lang.Get("QS015");
	}
}
