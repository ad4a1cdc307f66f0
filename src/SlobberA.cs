/*
 * Serializable PlaceholderCharacter subclass that hands its base constructor the string "Eddy".
 */
using System;

[Serializable]
public class SlobberA : PlaceholderCharacter
{
	public SlobberA() : base("Eddy")
	{
	}
}
