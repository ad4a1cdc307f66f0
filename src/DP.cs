using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Player data shared by the states, the camera and the menus.
/// </summary>
public static class DP
{
	public static GameObject _player;
	public static PlayerController _playerController;
	public static Animator _playerAnimator;
	public static Rigidbody _playerRigidbody;
	public static CameraController _camController;

	/// <summary>
	/// Probe results, passed as out to Physics.Raycast; a zero point means no hit.
	/// </summary>
	public static RaycastHit _raycastHitFeetDown;
	public static RaycastHit _raycastHitHeadLeft;
	public static RaycastHit _raycastHitHeadRight;
	public static RaycastHit _raycastHitHeadTop;
	public static RaycastHit _raycastHitHipsLeft;
	public static RaycastHit _raycastHitHipsRight;

	public static string _currentState = "";
	public static string _playerSide = "Right";
	public static bool _grounded;

	/// <summary>
	/// Horizontal speed, ramped by 0.5 per second up to _maxXSpeed (also the menu scroll speed).
	/// </summary>
	public static float _actXSpeed;
	public static float _maxXSpeed = 4f;
	/// <summary>
	/// Gravity of every jump integration, in units per second squared.
	/// </summary>
	public static float _actGravity = 25f;
	public static float _actualYSpeed;
	public static float _lastPosY;
	public static float _oldPosY;

	/// <summary>
	/// 0 run, 1 bumper stop reached, 2 falling, 3 next level generated, 4 bump skipped.
	/// </summary>
	public static int _bumpState;
	/// <summary>
	/// Seconds the booster rope of the bump menu burns.
	/// </summary>
	public static float _bumpTimeInAir = 5f;
	public static float _tmpBump;
	public static float _tmpBump2;

	public static List<FollowPlayer> _followers = new List<FollowPlayer>();
	public static ParticleSystem _ps;
	/// <summary>
	/// Radius the protection bubble clears, wider than the 1 unit of invincibility.
	/// </summary>
	public static float _rayonBubbleInvincibility = 3f;
	public static bool _didHeartPlusOnce;
	public static bool _didOnceInRunHighScore;
	public static int _doInterstitiel;
	public static int _doInterstitielOnIsland;

	public static GameObject X2Follower;
	public static GameObject GiftFollower;
	public static GameObject MagnetFollower;
	public static bool giftGotten;
	public static bool magnetGotten;
}
