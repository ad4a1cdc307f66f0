using System;
using System.Collections.Generic;

/// <summary>
/// Base of every quest goal. Progress runs from 0 to 100; a goal done at 100 is marked achieved by
/// Character and pays its reward when redeemed. Saved with the characters by BinaryFormatter.
/// </summary>
[Serializable]
public abstract class Achievement
{
	public bool _active;
	public bool _achieved;
	public bool _redeemed;
	public float _progress;
	public string _name;
	public Reward _reward;

	/// <summary>
	/// Quest rewards rolled once at start, taken in order; the index is saved as iteratorRewardQuest.
	/// </summary>
	private static List<Reward> _listRewards = new List<Reward>();
	public static int iteratorReward = 0;

	public Achievement(string name, Reward reward = null)
	{
		_name = name;
		_reward = reward;
	}

	/// <summary>
	/// The first quest reward is Lola (her shop entry cannot be bought), then coins and gems
	/// alternate as in the bump rewards.
	/// </summary>
	public static void initRewards()
	{
		_listRewards.Clear();
		_listRewards.Add(new CharacterReward("Lola"));
		for (int i = 0; i < 500; i++)
		{
			_listRewards.Add(new CoinsReward(100 * UnityEngine.Random.Range(1, 50)));
			_listRewards.Add(new GemsReward(UnityEngine.Random.Range(1, 25)));
		}
	}

	/// <summary>
	/// Pays the goal's own reward, or the next rolled one; past the end the rolled list starts over.
	/// </summary>
	public void Validate()
	{
		Reward reward = _reward;
		if (reward == null)
		{
			reward = _listRewards[iteratorReward % _listRewards.Count];
			iteratorReward++;
		}
		reward.RedeemReward();
	}

	/// <summary>
	/// Runs after UpdateProgress while active; a goal that just reached 100 shows the in-run banner
	/// once, since Character marks it achieved right after.
	/// </summary>
	public void Update()
	{
		if (_active && !_achieved && !_redeemed && _progress == 100f)
		{
			MenuInGame.AchvCompleted(this);
		}
	}

	public abstract void UpdateProgress();
	public abstract void InitAchv();
	public abstract string GetAchvName();
}
