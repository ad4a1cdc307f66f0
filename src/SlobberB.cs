/*
 * Serializable PlaceholderCharacter subclass that hands its base constructor the string "Alex".
 */
using System;

[Serializable]
public class SlobberB : PlaceholderCharacter
{
	public SlobberB() : base("Alex")
	{
	}
}
