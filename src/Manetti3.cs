/*
 * A serializable character with the shared placeholder goals, whose _charID is "Manetti Pilot".
 */
using System;

[Serializable]
public class Manetti3 : PlaceholderCharacter
{
	public Manetti3() : base("Manetti Pilot")
	{
	}
}
