/*
 * Serializable PlaceholderCharacter subclass that hands its base constructor the string "Scarecrow
 * Sherwood".
 */
using System;

[Serializable]
public class Sherwood3 : PlaceholderCharacter
{
	public Sherwood3() : base("Scarecrow Sherwood")
	{
	}
}
