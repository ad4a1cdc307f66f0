/*
 * Serializable PlaceholderCharacter subclass that hands its base constructor the string "Rock band
 * Alex".
 */
using System;

[Serializable]
public class SlobberB1 : PlaceholderCharacter
{
	public SlobberB1() : base("Rock band Alex")
	{
	}
}
