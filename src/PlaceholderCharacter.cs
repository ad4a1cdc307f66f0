using System;

/// <summary>
/// A character whose own goal list does not exist yet: the placeholder goals the unfinished
/// characters share (as Brandy2 and Manetti2 list them), under the given id.
/// </summary>
[Serializable]
public class PlaceholderCharacter : Character
{
	public PlaceholderCharacter(string charID) : base()
	{
		_achievements.Add(new GetToWorld(2));
		_achievements.Add(new WallJumpCount(1));
		_achievements.Add(new GemsCount(2));
		_achievements.Add(new CoinsCount(20));
		_achievements.Add(new JumpCount(30));
		_achievements.Add(new CoinsCount(40));
		_achievements.Add(new JumpCount(50));
		_achievements.Add(new CoinsCount(60));
		_achievements.Add(new JumpCount(70));
		_achievements.Add(new CoinsCount(80));
		_achievements.Add(new JumpCount(90));
		_achievements.Add(new CoinsCount(100));
		_achievements.Add(new JumpCount(101));
		_achievements.Add(new CoinsCount(200));
		_achievements.Add(new JumpCount(300));

		_nbObjTotal = _achievements.Count;
		_charID = charID;

		for (int i = 0; i < _nbObj; i++)
		{
			_achievements[i]._active = true;
		}
	}
}
