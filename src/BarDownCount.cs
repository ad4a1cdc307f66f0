/*
 * Measures progress toward N more _bardownCount increments on the current character, relative to a
 * count captured at construction or by InitAchv. UpdateProgress writes a 0 to 100 percentage into
 * _progress, and GetAchvName places the target number between two localized strings.
 */
using UnityEngine;

[System.Serializable]
public class BarDownCount : Achievement
{
	private int _bardownNb;
	private int _bardownBase;
    public BarDownCount(int i)
        : base("Bar down Count")
	{
		this._bardownNb = i;
		this._bardownBase = GameManager.singleton._currentChar._bardownCount;
    }
    public BarDownCount(string name, int i)
        : base(name)
	{
		this._bardownNb = i;
		this._bardownBase = GameManager.singleton._currentChar._bardownCount;
    }
    public BarDownCount(string name, int i, Reward reward)
        : base(name)
    {
		this._bardownNb = i;
		this._bardownBase = GameManager.singleton._currentChar._bardownCount;
        this._reward = reward;
    }

	public override void UpdateProgress ()
	{
		// Nothing changes while the achievement is achieved, inactive or in a challenge. The
		// baseline is not moved during a challenge, so any counter growth there is still included
		// on the next update outside one.
		if(!this._achieved && this._active && !ChunkChooser.singleton._isInChallenge)
		{
			if(GameManager.singleton._currentChar._bardownCount - this._bardownBase >= this._bardownNb)
			{
				this._progress = 100;
			}
			else
			{
				this._progress = ((GameManager.singleton._currentChar._bardownCount - this._bardownBase) / (this._bardownNb * 1f)) * 100f;
			}
		}
	}
	
	public override void InitAchv ()
	{
		this._bardownBase = GameManager.singleton._currentChar._bardownCount;
	}
	
	public override  string GetAchvName ()
	{
		return Lang.Get("QS018") + this._bardownNb + Lang.Get("QS017");
	}
}
