/*
 * Checks the coins held in MenuManager.singleton._tmpCoins against a threshold. There is no
 * baseline, so InitAchv has nothing to reset.
 */
using UnityEngine;

[System.Serializable]
public class CoinsRunCount : Achievement
{
	private int _coinsNb;
    public CoinsRunCount(int i)
        : base("Coins Run Count")
	{
		this._coinsNb = i;
    }
    public CoinsRunCount(string name, int i)
        : base(name)
	{
		this._coinsNb = i;
    }
    public CoinsRunCount(string name, int i, Reward reward)
        : base(name)
    {
		this._coinsNb = i;
        this._reward = reward;
    }
	
	public override void UpdateProgress ()
	{
        // Progress is all or nothing. It is 100 at or above the threshold outside a challenge, and
        // it is set to 0 otherwise, including during a challenge.
        if(MenuManager.singleton._tmpCoins >= this._coinsNb && !ChunkChooser.singleton._isInChallenge)
		{
			this._progress = 100;
		}
		else{
			this._progress = 0;
		}
	}
	
	public override void InitAchv ()
	{
	}
	
	public override  string GetAchvName ()
	{
		return Lang.Get("QS001") + this._coinsNb + Lang.Get("QS029");
	}
}
