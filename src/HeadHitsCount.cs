/*
 * Tracks increments of the current character's _HeadHitsCount since a baseline and reports the
 * share of a target N as a percentage in _progress. The baseline is captured on construction and
 * by InitAchv. GetAchvName shares its suffix key with JumpCount.
 */
using UnityEngine;

[System.Serializable]
public class HeadHitsCount : Achievement
{
	private int _hitsNb;
	private int _hitsBase;
    public HeadHitsCount(int i)
        : base("Head Hits Count")
	{
		this._hitsNb = i;
		this._hitsBase = GameManager.singleton._currentChar._HeadHitsCount;
    }
    public HeadHitsCount(string name, int i)
        : base(name)
	{
		this._hitsNb = i;
		this._hitsBase = GameManager.singleton._currentChar._HeadHitsCount;
    }
    public HeadHitsCount(string name, int i, Reward reward)
        : base(name)
    {
		this._hitsNb = i;
		this._hitsBase = GameManager.singleton._currentChar._HeadHitsCount;
        this._reward = reward;
    }

	public override void UpdateProgress ()
	{
		// Updates stop once the achievement is achieved, while it is inactive, or in a challenge.
		if(!this._achieved && this._active && !ChunkChooser.singleton._isInChallenge)
		{
			if(GameManager.singleton._currentChar._HeadHitsCount - this._hitsBase >= this._hitsNb)
			{
				this._progress = 100;
			}
			else
			{
				// The 1f keeps partial gains from truncating to zero.
				this._progress = ((GameManager.singleton._currentChar._HeadHitsCount - this._hitsBase) / (this._hitsNb * 1f)) * 100f;
			}
		}
	}
	
	public override void InitAchv ()
	{
		this._hitsBase = GameManager.singleton._currentChar._HeadHitsCount;
	}
	
	public override  string GetAchvName ()
	{
		return Lang.Get("QS026") + this._hitsNb + Lang.Get("QS027");
	}
}
