/*
 * A serializable character with the shared placeholder goals, whose _charID is "Monica".
 */
using System;

[Serializable]
public class Monica : PlaceholderCharacter
{
	public Monica() : base("Monica")
	{
	}
}
