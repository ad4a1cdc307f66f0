/// <summary>
/// WallJump data: _yForce acts for one frame; _xMultiple boosts the first frame away from the wall.
/// </summary>
public static class WJ
{
	public static float _yInstSpeed;
	public static float _yForce = 700f;
	public static float _xMultiple = 1.7f;
	public static float _timerTapWallJump;
}
