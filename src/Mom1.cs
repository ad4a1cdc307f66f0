/*
 * A serializable character with the shared placeholder goals, whose _charID is "Knight Mom".
 */
using System;

[Serializable]
public class Mom1 : PlaceholderCharacter
{
	public Mom1() : base("Knight Mom")
	{
	}
}
