/*
 * Serializable PlaceholderCharacter subclass that hands its base constructor the string "Tracy".
 */
using System;

[Serializable]
public class Tracy : PlaceholderCharacter
{
	public Tracy() : base("Tracy")
	{
	}
}
