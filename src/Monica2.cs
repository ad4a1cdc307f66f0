/*
 * A serializable character with the shared placeholder goals, whose _charID is "Monica XX".
 */
using System;

[Serializable]
public class Monica2 : PlaceholderCharacter
{
	public Monica2() : base("Monica XX")
	{
	}
}
