/*
 * Serializable PlaceholderCharacter subclass that hands its base constructor the string "Eddy XX".
 */
using System;

[Serializable]
public class SlobberA2 : PlaceholderCharacter
{
	public SlobberA2() : base("Eddy XX")
	{
	}
}
