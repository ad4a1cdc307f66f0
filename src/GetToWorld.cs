/*
 * Marks completion once LevelManager.singleton._world reaches a target world number. There is no
 * baseline and no partial progress.
 */
using UnityEngine;

[System.Serializable]
public class GetToWorld : Achievement
{
	private int _worldAim;
    public GetToWorld(int i)
        : base("Get To World")
	{
		this._worldAim = i;
    }
    public GetToWorld(string name, int i)
        : base(name)
	{
		this._worldAim = i;
    }
    public GetToWorld(string name, int i, Reward reward)
        : base(name)
    {
		this._worldAim = i;
        this._reward = reward;
    }

	public override void UpdateProgress ()
	{
        if(!this._achieved && this._active && !ChunkChooser.singleton._isInChallenge)
		{
			if(LevelManager.singleton._world >= this._worldAim)
			{
				this._progress = 100;
			}
			else
			{
				// Below the target, progress stays at 0 rather than showing a fraction.
				this._progress = 0;
			}
		}
	}
	
	public override void InitAchv ()
	{
	}
	
	public override  string GetAchvName ()
	{
		// The label is a localized prefix followed by the world number, with no suffix.
		return Lang.Get("QS020") + this._worldAim;
    }
}
