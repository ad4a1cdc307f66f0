/// <summary>
/// DoubleJump data; activated is set once the double jump is used.
/// </summary>
public static class DJS
{
	public static float _yInstSpeed;
	public static float _yForce = 350f;
	public static bool activated;
}
