/*
 * Builds a character whose nine achievements are reaching worlds 2 through 10 in turn.
 */
using System;

[Serializable]
public class Dad1: Character
{
	public Dad1() : base()
	{
		_achievements.Add(new GetToWorld (2));
		_achievements.Add(new GetToWorld (3));
		_achievements.Add(new GetToWorld (4));
		_achievements.Add(new GetToWorld (5));
		_achievements.Add(new GetToWorld (6));
		_achievements.Add(new GetToWorld (7));
		_achievements.Add(new GetToWorld (8));
		_achievements.Add(new GetToWorld (9));
		_achievements.Add(new GetToWorld (10));

		_nbObjTotal = _achievements.Count;
		_charID = "Astronaut Dad";

		// Worlds 2, 3 and 4 start active; finishing one activates the next world in the list.
		for (int i = 0; i < _nbObj; i++)
		{
			_achievements[i]._active = true;
		}
	}
}
