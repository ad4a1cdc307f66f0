/*
 * Serializable PlaceholderCharacter subclass that hands its base constructor the string "Pirate
 * Sherwood".
 */
using System;

[Serializable]
public class Sherwood2 : PlaceholderCharacter
{
	public Sherwood2() : base("Pirate Sherwood")
	{
	}
}
