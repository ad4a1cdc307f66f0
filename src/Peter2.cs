/*
 * A serializable character with the shared placeholder goals, whose _charID is "Vampire Peter".
 */
using System;

[Serializable]
public class Peter2 : PlaceholderCharacter
{
	public Peter2() : base("Vampire Peter")
	{
	}
}
