/*
 * Serializable PlaceholderCharacter subclass that hands its base constructor the string "Mafia
 * Tracy".
 */
using System;

[Serializable]
public class Tracy2 : PlaceholderCharacter
{
	public Tracy2() : base("Mafia Tracy")
	{
	}
}
