/*
 * Turns growth of the current character's _killenemiesCount since a baseline into a completion
 * percentage for a target N. The constructors snapshot the counter and InitAchv resets the
 * snapshot. UpdateProgress compares the live counter with it.
 */
using UnityEngine;

[System.Serializable]
public class KillEnemiesCount : Achievement
{
	private int _killEnemiesNb;
	/// <summary>
	/// Holds the counter value at the last snapshot. Only increments made after it count toward
	/// progress.
	/// </summary>
	private int _killEnemiesBase;
    public KillEnemiesCount(int i)
        : base("Kill Enemies")
	{
		this._killEnemiesNb = i;
		this._killEnemiesBase = GameManager.singleton._currentChar._killenemiesCount;
    }
    public KillEnemiesCount(string name, int i)
        : base(name)
	{
		this._killEnemiesNb = i;
		this._killEnemiesBase = GameManager.singleton._currentChar._killenemiesCount;
    }
    public KillEnemiesCount(string name, int i, Reward reward)
        : base(name)
    {
		this._killEnemiesNb = i;
		this._killEnemiesBase = GameManager.singleton._currentChar._killenemiesCount;
        this._reward = reward;
    }

	public override void UpdateProgress ()
	{
		// Progress is frozen while the achievement is achieved, inactive or in a challenge.
		if(!this._achieved && this._active && !ChunkChooser.singleton._isInChallenge)
		{
			if(GameManager.singleton._currentChar._killenemiesCount - this._killEnemiesBase >= this._killEnemiesNb)
			{
				this._progress = 100;
			}
			else
			{
				// For example, with a base of 5, a count of 15 and a target of 25, the result is
				// 10 / 25f * 100 = 40.
				this._progress = ((GameManager.singleton._currentChar._killenemiesCount - this._killEnemiesBase) / (this._killEnemiesNb * 1f)) * 100f;
			}
		}
	}
	
	public override void InitAchv ()
	{
		this._killEnemiesBase = GameManager.singleton._currentChar._killenemiesCount;
	}
	
	public override  string GetAchvName ()
	{
		return Lang.Get("QS011") + this._killEnemiesNb + Lang.Get("QS012");
	}
}
