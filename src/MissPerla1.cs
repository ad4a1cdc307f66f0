/*
 * A serializable character with the shared placeholder goals, whose _charID is "Harlequin Miss
 * Perla".
 */
using System;

[Serializable]
public class MissPerla1 : PlaceholderCharacter
{
	public MissPerla1() : base("Harlequin Miss Perla")
	{
	}
}
