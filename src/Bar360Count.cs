/*
 * Tracks N further increments of the current character's _bar360Count, counted from a baseline
 * snapshot rather than from zero. The constructors and InitAchv take the snapshot, and
 * UpdateProgress turns the gain since then into a percentage in _progress.
 */
using UnityEngine;

[System.Serializable]
public class Bar360Count : Achievement
{
	private int _bar360Nb;
	private int _bar360Base;
    public Bar360Count(int i)
        : base("bar360 Count")
	{
		this._bar360Nb = i;
		this._bar360Base = GameManager.singleton._currentChar._bar360Count;
    }
    public Bar360Count(string name, int i)
        : base(name)
	{
		this._bar360Nb = i;
		this._bar360Base = GameManager.singleton._currentChar._bar360Count;
    }
    public Bar360Count(string name, int i, Reward reward)
        : base(name)
    {
		this._bar360Nb = i;
		this._bar360Base = GameManager.singleton._currentChar._bar360Count;
        this._reward = reward;
    }

	public override void UpdateProgress ()
	{
		// Progress stays frozen once the achievement is achieved, while it is inactive, or during
		// a challenge.
		if(!this._achieved && this._active && !ChunkChooser.singleton._isInChallenge)
		{
			if(GameManager.singleton._currentChar._bar360Count - this._bar360Base >= this._bar360Nb)
			{
				this._progress = 100;
			}
			else
			{
				// The 1f factor forces float division. For example, with a base of 10, a count of
				// 13 and a target of 5, the result is 3 / 5f * 100 = 60.
				this._progress = ((GameManager.singleton._currentChar._bar360Count - this._bar360Base) / ((this._bar360Nb * 1f))) * 100f;
			}
		}
	}
	
	public override void InitAchv ()
	{
		this._bar360Base = GameManager.singleton._currentChar._bar360Count;
	}
	
	public override  string GetAchvName ()
	{
		return Lang.Get("QS003") + this._bar360Nb + Lang.Get("QS014");
	}
}
