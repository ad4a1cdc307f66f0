/*
 * Counts the current character's jumps since a stored baseline and converts them into a percentage
 * of a target N. Each constructor takes the baseline from _jumpCount, so the current character
 * must be set when it runs. InitAchv takes the baseline again later.
 */
using UnityEngine;

[System.Serializable]
public class JumpCount : Achievement
{
	private int _jumpNb;
	private int _jumpBase;
    public JumpCount(int i)
        : base("Jump Count")
	{
		this._jumpNb = i;
		this._jumpBase = GameManager.singleton._currentChar._jumpCount;
    }
    public JumpCount(string name, int i)
        : base(name)
	{
		this._jumpNb = i;
		this._jumpBase = GameManager.singleton._currentChar._jumpCount;
    }
    public JumpCount(string name, int i, Reward reward)
        : base(name)
    {
		this._jumpNb = i;
		this._jumpBase = GameManager.singleton._currentChar._jumpCount;
        this._reward = reward;
    }

	public override void UpdateProgress ()
	{
		if(!this._achieved && this._active && !ChunkChooser.singleton._isInChallenge)
		{
			// For example, with a base of 40 and a target of 10, reaching 50 jumps sets exactly
			// 100.
			if(GameManager.singleton._currentChar._jumpCount - this._jumpBase >= this._jumpNb)
			{
				this._progress = 100;
			}
			else
			{
				this._progress = ((GameManager.singleton._currentChar._jumpCount - this._jumpBase) / (this._jumpNb * 1f)) * 100f;
			}
		}
	}
	
	public override void InitAchv ()
	{
		this._jumpBase = GameManager.singleton._currentChar._jumpCount;
	}
	
	public override  string GetAchvName ()
	{
		return Lang.Get("QS008") + this._jumpNb + Lang.Get("QS027");
	}
}
