using System;

/// <summary>
/// A character whose own goal list does not exist yet: the placeholder goals the unfinished
/// characters share, as Brandy2 lists them, under the given id.
/// </summary>
[Serializable]
public class PlaceholderCharacter : Brandy2
{
	public PlaceholderCharacter(string charID) : base()
	{
		_charID = charID;
	}
}
