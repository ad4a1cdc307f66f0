using UnityEngine;

/// <summary>
/// AutoJump data: the step up onto a low ledge.
/// </summary>
public static class AJS
{
	public static Vector3 _playerStartPos;
	public static Vector3 _playerFinalPos;
	public static float _yActSpeed = 6f;
	public static float _stepSpeed = 4f;
}
