/*
 * A serializable character with the shared placeholder goals, whose _charID is "Miss Perla XX".
 */
using System;

[Serializable]
public class MissPerla2 : PlaceholderCharacter
{
	public MissPerla2() : base("Miss Perla XX")
	{
	}
}
