/// <summary>
/// JumpBar data: _yForce acts for one frame only.
/// </summary>
public static class JB
{
	public static float _yInstSpeed;
	public static float _yForce = 700f;
	public static float _xMultiple = 2f;
}
