/*
 * A serializable character with the shared placeholder goals, whose _charID is "Egyptian Monica".
 */
using System;

[Serializable]
public class Monica1 : PlaceholderCharacter
{
	public Monica1() : base("Egyptian Monica")
	{
	}
}
