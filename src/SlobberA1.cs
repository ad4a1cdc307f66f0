/*
 * Serializable PlaceholderCharacter subclass that hands its base constructor the string "Rock band
 * Eddy".
 */
using System;

[Serializable]
public class SlobberA1 : PlaceholderCharacter
{
	public SlobberA1() : base("Rock band Eddy")
	{
	}
}
