/*
 * Abstract base for redeemable rewards that holds a type tag and a done flag; subclasses define
 * RedeemReward.
 */
using UnityEngine;

[System.Serializable]
public abstract class Reward
{
	public string _type;
	public bool _done = false;
	
	public abstract void RedeemReward();
	
	public Reward(string type)
	{
		_type = type;
	}
	
	public void Update()
	{
	}
	
	public virtual string GetRewardType()
	{
		return _type;
	}
}
