/*
 * A serializable character with the shared placeholder goals, whose _charID is "Beach Peter".
 */
using System;

[Serializable]
public class Peter1 : PlaceholderCharacter
{
	public Peter1() : base("Beach Peter")
	{
	}
}
