/*
 * Measures the current character's double jumps since a baseline snapshot against a target of N
 * and writes a percentage into _progress. The constructors and InitAchv read _doublejumpCount for
 * the snapshot. UpdateProgress reads it again and divides the difference by the target.
 */
using UnityEngine;

[System.Serializable]
public class DoubleJumpCount : Achievement
{
	private int _doublejumpNb;
	private int _doublejumpBase;
    public DoubleJumpCount(int i)
        : base("Double Jump Count")
	{
		this._doublejumpNb = i;
		this._doublejumpBase = GameManager.singleton._currentChar._doublejumpCount;
    }
    public DoubleJumpCount(string name, int i)
        : base(name)
	{
		this._doublejumpNb = i;
		this._doublejumpBase = GameManager.singleton._currentChar._doublejumpCount;
    }
    public DoubleJumpCount(string name, int i, Reward reward)
        : base(name)
    {
		this._doublejumpNb = i;
		this._doublejumpBase = GameManager.singleton._currentChar._doublejumpCount;
        this._reward = reward;
    }

	public override void UpdateProgress ()
	{
        // This is skipped once the achievement is achieved, while it is inactive, or in a
        // challenge, so _progress keeps its last computed value.
        if(!this._achieved && this._active && !ChunkChooser.singleton._isInChallenge)
		{
			if(GameManager.singleton._currentChar._doublejumpCount - this._doublejumpBase >= this._doublejumpNb)
			{
				this._progress = 100;
			}
			else
			{
				// For example, 7 of 20 double jumps gives 35.
				this._progress = ((GameManager.singleton._currentChar._doublejumpCount - this._doublejumpBase) / (this._doublejumpNb * 1f)) * 100f;
			}
		}
	}
	
	public override void InitAchv ()
	{
		this._doublejumpBase = GameManager.singleton._currentChar._doublejumpCount;
	}
	
	public override  string GetAchvName ()
	{
		return Lang.Get("QS003") + this._doublejumpNb + Lang.Get("QS010");
	}
}
