/*
 * A serializable character with the shared placeholder goals, whose _charID is "Mom".
 */
using System;

[Serializable]
public class Mom : PlaceholderCharacter
{
	public Mom() : base("Mom")
	{
	}
}
