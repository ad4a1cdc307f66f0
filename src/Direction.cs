/// <summary>
/// Way the player leaves a bar.
/// </summary>
public enum Direction
{
	up,
	down,
	Left,
	Right
}
