/// <summary>
/// Distance run, from the x position where it was last started.
/// </summary>
public static class DVR
{
	public static float _distance;
	public static float _startPos;
	public static float _savedDistanceInRun;
}
