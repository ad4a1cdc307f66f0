/*
 * A serializable character with the shared placeholder goals, whose _charID is "Peter".
 */
using System;

[Serializable]
public class Peter : PlaceholderCharacter
{
	public Peter() : base("Peter")
	{
	}
}
