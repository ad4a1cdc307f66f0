/*
 * A serializable character with the shared placeholder goals, whose _charID is "Miss Perla".
 */
using System;

[Serializable]
public class MissPerla : PlaceholderCharacter
{
	public MissPerla() : base("Miss Perla")
	{
	}
}
