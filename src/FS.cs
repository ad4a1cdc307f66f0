/// <summary>
/// Fall data: speed carried from the ground, and the delay after leaving it in which a tap is still
/// a normal jump.
/// </summary>
public static class FS
{
	public static float _actXSpeed;
	public static float _maxDelayTime = 0.1f;
}
