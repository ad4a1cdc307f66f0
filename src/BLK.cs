/// <summary>
/// Blocked data: the knock-back off a wall, pushed back along -right with a short hop.
/// </summary>
public static class BLK
{
	public static float _yInstSpeed;
	public static float _standXForce = -2f;
	public static float _standYForce = 80f;
}
