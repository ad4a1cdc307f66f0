/// <summary>
/// WallSlide data: the slide starts after _delaySlide at gravity * _gravityModifier units per second.
/// </summary>
public static class WS
{
	public static bool _canSlide;
	public static float _delaySlide = 0.25f;
	public static float _gravityModifier = 0.06f;
	public static float _maxTimerTapWallJump = 0.2f;
}
