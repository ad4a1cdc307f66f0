/*
 * Serializable PlaceholderCharacter subclass that hands its base constructor the string "Evil
 * Queen Tracy".
 */
using System;

[Serializable]
public class Tracy1 : PlaceholderCharacter
{
	public Tracy1() : base("Evil Queen Tracy")
	{
	}
}
