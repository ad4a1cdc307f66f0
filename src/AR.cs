/// <summary>
/// Fall data. The speed is a per-frame step that grows by _multGravity * gravity * deltaTime, so
/// with 0.02 (the fixed step) the fall accelerates at the jump gravity.
/// </summary>
public static class AR
{
	public static float _yInstSpeed;
	public static float _multGravity = 0.02f;
}
