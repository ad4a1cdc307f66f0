/*
 * Serializable PlaceholderCharacter subclass that hands its base constructor the string
 * "Sherwood".
 */
using System;

[Serializable]
public class Sherwood : PlaceholderCharacter
{
	public Sherwood() : base("Sherwood")
	{
	}
}
