/*
 * Tracks N more _barsCount increments on the current character, measured from a snapshot taken in
 * the constructor or in InitAchv. UpdateProgress stores either 100 or a proportional float
 * percentage in _progress.
 */
using UnityEngine;

[System.Serializable]
public class BarsCount : Achievement
{
	private int _barsNb;
	/// <summary>
	/// Holds the starting counter value that gains are measured against. InitAchv must run again to
	/// restart counting from the present value.
	/// </summary>
	private int _barsBase;
    public BarsCount(int i)
        : base("Bars Count")
	{
		this._barsNb = i;
		this._barsBase = GameManager.singleton._currentChar._barsCount;
    }
    public BarsCount(string name, int i)
        : base(name)
	{
		this._barsNb = i;
		this._barsBase = GameManager.singleton._currentChar._barsCount;
    }
    public BarsCount(string name, int i, Reward reward)
        : base(name)
    {
		this._barsNb = i;
		this._barsBase = GameManager.singleton._currentChar._barsCount;
        this._reward = reward;
    }

	public override void UpdateProgress ()
	{
		if(!this._achieved && this._active && !ChunkChooser.singleton._isInChallenge)
		{
			// Meeting or passing the target sets exactly 100, so an overshoot does not report more
			// than that.
			if(GameManager.singleton._currentChar._barsCount - this._barsBase >= this._barsNb)
			{
				this._progress = 100;
			}
			else
			{
				this._progress = ((GameManager.singleton._currentChar._barsCount - this._barsBase) / (this._barsNb * 1f)) * 100f;
			}
		}
	}
	
	public override void InitAchv ()
	{
		this._barsBase = GameManager.singleton._currentChar._barsCount;
	}
	
	public override  string GetAchvName ()
	{
		return Lang.Get("QS023") + this._barsNb + Lang.Get("QS017");
	}
}
