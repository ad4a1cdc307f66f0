/*
 * A serializable character with the shared placeholder goals, whose _charID is "Mom XX".
 */
using System;

[Serializable]
public class Mom2 : PlaceholderCharacter
{
	public Mom2() : base("Mom XX")
	{
	}
}
