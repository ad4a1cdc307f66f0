/*
 * Compares DVR._distance directly against a threshold. It holds no baseline, so InitAchv is empty.
 */
using UnityEngine;

[System.Serializable]
public class DistanceRunCount : Achievement
{
	private int _distanceNb;
    public DistanceRunCount(int i)
        : base("Distance Run Count")
	{
		this._distanceNb = i;
    }
    public DistanceRunCount(string name, int i)
        : base(name)
	{
		this._distanceNb = i;
    }
    public DistanceRunCount(string name, int i, Reward reward)
        : base(name)
    {
		this._distanceNb = i;
        this._reward = reward;
    }
	
	public override void UpdateProgress ()
	{
        // Progress is binary, either 100 or 0. It is set to 0 whenever the distance is below the
        // threshold or a challenge is running.
        if(DVR._distance >= this._distanceNb && !ChunkChooser.singleton._isInChallenge)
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
		return Lang.Get("QS005") + this._distanceNb + Lang.Get("QS006");
	}
}
