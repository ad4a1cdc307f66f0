/*
 * Serializable PlaceholderCharacter subclass that hands its base constructor the string "Alex XX".
 */
using System;

[Serializable]
public class SlobberB2 : PlaceholderCharacter
{
	public SlobberB2() : base("Alex XX")
	{
	}
}
