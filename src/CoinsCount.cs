/*
 * Tracks the coins gathered by the current character since a baseline, toward a target of N, as a
 * percentage in _progress. Unlike most counters here, UpdateProgress does not check _achieved or
 * _active. It keeps recomputing progress after completion and while inactive, and only a challenge
 * suspends it.
 */
using UnityEngine;

[System.Serializable]
public class CoinsCount : Achievement
{
	private int _coinsNb;
	private int _coinsBase;
    public CoinsCount(int i)
        : base("Coins Count")
	{
		this._coinsNb = i;
		this._coinsBase = GameManager.singleton._currentChar._coinsCount;
    }
    public CoinsCount(string name, int i)
        : base(name)
	{
		this._coinsNb = i;
		this._coinsBase = GameManager.singleton._currentChar._coinsCount;
    }
    public CoinsCount(string name, int i, Reward reward)
        : base(name)
    {
		this._coinsNb = i;
		this._coinsBase = GameManager.singleton._currentChar._coinsCount;
        this._reward = reward;
    }

	public override void UpdateProgress ()
	{
        if(!ChunkChooser.singleton._isInChallenge)
		{
			if(GameManager.singleton._currentChar._coinsCount - this._coinsBase >= this._coinsNb)
			{
				this._progress = 100;
			}
			else
			{
				// For example, with a base of 200, a count of 250 and a target of 100, the result
				// is 50 / 100f * 100 = 50.
				this._progress = ((GameManager.singleton._currentChar._coinsCount - this._coinsBase) / (this._coinsNb * 1f)) * 100f;
			}
		}
	}
	
	public override void InitAchv ()
	{
		this._coinsBase = GameManager.singleton._currentChar._coinsCount;
	}
	
	public override  string GetAchvName ()
	{
		return Lang.Get("QS001") + this._coinsNb + Lang.Get("QS002");
	}
}
