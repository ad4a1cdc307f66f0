/// <summary>
/// Jump data: a tap gives about 1.2 units of height, a held jump about 2.5.
/// </summary>
public static class JS
{
	public static float _yInstSpeed;
	public static float _yForce = 450f;
}
