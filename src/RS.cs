using UnityEngine;

/// <summary>
/// Run data: the running speed.
/// </summary>
public static class RS
{
	public static float _actRunSpeed = 4f;
	public static RaycastHit _raycastHit;
}
