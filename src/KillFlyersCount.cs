/*
 * Measures increments of the current character's _killflyersCount after a baseline snapshot
 * against a target N and stores a percentage in _progress. The fields keep the _killEnemies names
 * but track only _killflyersCount here. InitAchv restarts the count from the present value.
 */
using UnityEngine;

[System.Serializable]
public class KillFlyersCount : Achievement
{
	private int _killEnemiesNb;
	private int _killEnemiesBase;
    public KillFlyersCount(int i)
        : base("Kill Flyers")
	{
		this._killEnemiesNb = i;
		this._killEnemiesBase = GameManager.singleton._currentChar._killflyersCount;
    }
    public KillFlyersCount(string name, int i)
        : base(name)
	{
		this._killEnemiesNb = i;
		this._killEnemiesBase = GameManager.singleton._currentChar._killflyersCount;
    }
    public KillFlyersCount(string name, int i, Reward reward)
        : base(name)
    {
		this._killEnemiesNb = i;
		this._killEnemiesBase = GameManager.singleton._currentChar._killflyersCount;
        this._reward = reward;
    }

	public override void UpdateProgress ()
	{
		// No update happens once the achievement is achieved, while it is inactive, or during a
		// challenge, so _progress keeps its last value.
		if(!this._achieved && this._active && !ChunkChooser.singleton._isInChallenge)
		{
			if(GameManager.singleton._currentChar._killflyersCount - this._killEnemiesBase >= this._killEnemiesNb)
			{
				this._progress = 100;
			}
			else
			{
				// For example, 9 of 12 gives 75.
				this._progress = ((GameManager.singleton._currentChar._killflyersCount - this._killEnemiesBase) / (this._killEnemiesNb * 1f)) * 100f;
			}
		}
	}
	
	public override void InitAchv ()
	{
		this._killEnemiesBase = GameManager.singleton._currentChar._killflyersCount;
	}
	
	public override  string GetAchvName ()
	{
		return Lang.Get("QS011") + this._killEnemiesNb + Lang.Get("QS025");
	}
}
