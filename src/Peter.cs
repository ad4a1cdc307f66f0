using System;

[Serializable]
public class Peter : Character
{
	public Peter() : base()
	{
		// The placeholder goals shared by the unfinished characters.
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
		_charID = "Peter";

		for (int i = 0; i < _nbObj; i++)
		{
			_achievements[i]._active = true;
		}
	}
}
