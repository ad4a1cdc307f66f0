/// <summary>
/// Bump data: _xForce is the horizontal speed in the air (applied at 0.2), _yForce the launch force.
/// </summary>
public static class BS
{
	public static float _yInstSpeed;
	public static float _xForce = 20f;
	public static float _yForce = 20f;
	public static bool _bumped;
}
