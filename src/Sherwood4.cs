/*
 * Serializable PlaceholderCharacter subclass that hands its base constructor the string "Deer
 * Sherwood".
 */
using System;

[Serializable]
public class Sherwood4 : PlaceholderCharacter
{
	public Sherwood4() : base("Deer Sherwood")
	{
	}
}
