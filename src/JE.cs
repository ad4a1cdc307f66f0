/// <summary>
/// JumpEnemy data: the bounce off an enemy.
/// </summary>
public static class JE
{
	public static float _yInstSpeed;
	public static float _yForce = 400f;
}
