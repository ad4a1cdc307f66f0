/*
 * Achievement that measures wall jumps made since a baseline. The baseline is read from the
 * current character's counter at construction and again in InitAchv.
 */
using UnityEngine;

[System.Serializable]
public class WallJumpCount : Achievement
{
	private int _walljumpNb;
	private int _walljumpBase;
	
	/// <summary>
	/// This constructor and the next leave the reward unset.
	/// </summary>
	public WallJumpCount(int i) : base("Wall Jump Count", null)
	{
		_walljumpNb = i;
		_walljumpBase = GameManager.singleton._currentChar._walljumpCount;
	}
	
	public WallJumpCount(string name, int i) : base(name, null)
	{
		_walljumpNb = i;
		_walljumpBase = GameManager.singleton._currentChar._walljumpCount;
	}
	
	public WallJumpCount(string name, int i, Reward reward) : base(name, null)
	{
		_walljumpNb = i;
		_walljumpBase = GameManager.singleton._currentChar._walljumpCount;
		_reward = reward;
	}
	
	public override void UpdateProgress()
	{
		// Progress stops changing once achieved, while inactive, or during a challenge.
		if(!_achieved && _active && !ChunkChooser.singleton._isInChallenge)
		{
			if((GameManager.singleton._currentChar._walljumpCount - _walljumpBase) >= _walljumpNb)
			{
				_progress = 100;
			}
			else
			{
				// Float division gives a percentage: base 40, counter 55 and target 30 give 15 of
				// 30, which is 50.
				_progress = (((GameManager.singleton._currentChar._walljumpCount - _walljumpBase) / (_walljumpNb*1f))*100);
			}
		}
	}
	
	public override void InitAchv()
	{
		_walljumpBase = GameManager.singleton._currentChar._walljumpCount;
	}
	
	public override string GetAchvName()
	{
		return Lang.Get("QS003") + _walljumpNb + Lang.Get("QS004");
	}
}
