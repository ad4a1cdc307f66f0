using UnityEngine;

/// <summary>
/// GrabBar data: the bar held and the way the player leaves it.
/// </summary>
public static class GB
{
	public static GameObject _targetBar;
	public static Direction _dir;
}
