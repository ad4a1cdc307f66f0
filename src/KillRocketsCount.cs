/*
 * Tracks increments of the current character's _KillRocketsCount since a baseline and expresses
 * them as a percentage of a target N. Every constructor captures the baseline and InitAchv resets
 * it. UpdateProgress compares the live counter with it, and GetAchvName labels the target.
 */
using UnityEngine;

[System.Serializable]
public class KillRocketsCount : Achievement
{
	private int _killEnemiesNb;
	private int _killEnemiesBase;
    public KillRocketsCount(int i)
        : base("Kill Rockets")
	{
		this._killEnemiesNb = i;
		this._killEnemiesBase = GameManager.singleton._currentChar._KillRocketsCount;
    }
    public KillRocketsCount(string name, int i)
        : base(name)
	{
		this._killEnemiesNb = i;
		this._killEnemiesBase = GameManager.singleton._currentChar._KillRocketsCount;
    }
    public KillRocketsCount(string name, int i, Reward reward)
        : base(name)
    {
		this._killEnemiesNb = i;
		this._killEnemiesBase = GameManager.singleton._currentChar._KillRocketsCount;
        this._reward = reward;
    }

	public override void UpdateProgress ()
	{
		if(!this._achieved && this._active && !ChunkChooser.singleton._isInChallenge)
		{
			// Meeting or exceeding the target caps the value at 100 instead of letting the ratio
			// go past it.
			if(GameManager.singleton._currentChar._KillRocketsCount - this._killEnemiesBase >= this._killEnemiesNb)
			{
				this._progress = 100;
			}
			else
			{
				// The 1f makes the division a float division. For example, 1 of 4 gives 25.
				this._progress = ((GameManager.singleton._currentChar._KillRocketsCount - this._killEnemiesBase) / (this._killEnemiesNb * 1f)) * 100f;
			}
		}
	}
	
	public override void InitAchv ()
	{
		this._killEnemiesBase = GameManager.singleton._currentChar._KillRocketsCount;
	}
	
	public override  string GetAchvName ()
	{
		return Lang.Get("QS011") + this._killEnemiesNb + Lang.Get("QS024");
	}
}
