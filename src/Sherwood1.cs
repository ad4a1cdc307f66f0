/*
 * Serializable PlaceholderCharacter subclass that hands its base constructor the string "Bard
 * Sherwood".
 */
using System;

[Serializable]
public class Sherwood1 : PlaceholderCharacter
{
	public Sherwood1() : base("Bard Sherwood")
	{
	}
}
