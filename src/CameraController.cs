/*
 * Drives the camera every physics step from the player state held in DP. A switch on the
 * lowercased state name picks a target x, y, z and pitch. Each axis then eases toward its target
 * by its own rule, and DP._bumpState decides how the result is applied. A separate "blocked" mode
 * runs _blockedState 0→1→2: in state 2 the camera scrolls right on its own, a warning sprite
 * blinks, and a player left more than 3.2 units behind is killed. DoRaycastToGround supplies the
 * floor hit used by the airborne states, and ResetCamera clears blocked mode.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CameraController : MonoBehaviour
{
	/// <summary>
	/// When true, FixedUpdate returns at once and the camera stays where it is.
	/// </summary>
	public static bool isInEndDailyChallenge;

	private static Dictionary<string, int> pr;

	/// <summary>
	/// Alpha of UIData.killerCameraSprite while the camera auto-scrolls; it moves between 0 and
	/// 1.75, and switchClign gives the direction.
	/// </summary>
	private float clignotement = 1f;

	private float _tmpY;

	private float _tmpX;

	private float _tmpZ;

	private float targetX;

	private float targetY;

	private float targetZ;

	/// <summary>
	/// Once an axis is snapped, it follows its target exactly until the player state changes.
	/// </summary>
	private bool xSnapped;

	private bool ySnapped;

	private bool bWSfix;

	private bool bumpFix;

	/// <summary>
	/// Lowercased state from the previous step; the upward y easing slows to 0.2× right after
	/// "wallslide".
	/// </summary>
	private string _lastState;

	/// <summary>
	/// stepZ and stepZZ are z easing rates that grow while z is off target, to 2 and 3 at most;
	/// both reset once z is within 0.01 of the target.
	/// </summary>
	private float stepZ;

	private float stepZZ;

	private float _lastYValue;

	/// <summary>
	/// Last result of DoRaycastToGround; after a miss it is default, so its collider is null.
	/// </summary>
	private RaycastHit _lowFloor;

	/// <summary>
	/// 0 = normal follow, 1 = just blocked, 2 = auto-scroll at _blockedSpeed.
	/// </summary>
	private int _blockedState;

	private float _blockedSpeed;

	private Vector3 _lastBlockedPos;

	private GameObject _sky;

	/// <summary>
	/// Rises by 20 per second up to 8; while it is below 8, _tmpX cannot move back past
	/// _lastXSpeed.
	/// </summary>
	private float _cameraSpeed;

	private float _lastXSpeed;

	private float _targetXRotation;

	private int _grabBarState;

	private Vector3 _lastGrabBarPosition;

	public static float _minYCam;

	private float ref1;

	private float ref2;

	/// <summary>
	/// SmoothDamp keeps its velocities here between steps.
	/// </summary>
	private float _zVelocity;

	private float _yVelocity;

	private bool switchClign;

	private void Start()
	{
		bWSfix = false;
		targetZ = -8.5f;
		_lastState = string.Empty;
		xSnapped = false;
		ySnapped = false;
		_sky = GameObject.Find("UI Root/InGamePanel/anchor/frontPlaneSprite");
	}

	public void FixedUpdate()
	{
		if (isInEndDailyChallenge)
		{
			return;
		}
		if (bWSfix && DP._currentState.ToLower() != "wallslide")
		{
			bWSfix = false;
		}
		if (bumpFix && DP._currentState.ToLower() != "bump")
		{
			bumpFix = false;
		}
		// A new state clears both snaps, so the camera eases toward the new targets.
		if (_lastState != DP._currentState)
		{
			xSnapped = false;
			ySnapped = false;
		}
		// "death" leaves every target unchanged, and any state not listed holds the camera's
		// current x and y.
		switch (DP._currentState.ToLower())
		{
		case "jump":
			DoRaycastToGround();
			// If a Gap is below, or the camera is more than 2.5 below the player (camera 3, player
			// 6: (3−6)/2 = −1.5 < −1.25), the height is held. Falling faster than 6 aims 1.25
			// above a floor more than 1 below, or else 1.65 above the player. In any other case
			// targetY keeps its last value.
			if ((_lowFloor.collider != null && _lowFloor.collider.gameObject.tag == "Gap") || (base.transform.position.y - DP._player.transform.position.y) / 2f < -1.25f)
			{
				targetY = base.transform.position.y;
			}
			else if (DP._lastPosY > DP._player.transform.position.y && DP._actualYSpeed < -6f)
			{
				if (_lowFloor.collider != null && DP._player.transform.position.y - _lowFloor.point.y > 1f)
				{
					targetY = _lowFloor.point.y + 1.25f;
				}
				else
				{
					targetY = DP._player.transform.position.y + 1.65f;
				}
			}
			targetX = DP._player.transform.position.x + 1.65f;
			targetZ = -8.5f;
			_targetXRotation = 10f;
			break;
		case "jumpenemy":
			DoRaycastToGround();
			if ((_lowFloor.collider != null && _lowFloor.collider.gameObject.tag == "Gap") || (base.transform.position.y - DP._player.transform.position.y) / 2f < -1.25f)
			{
				targetY = base.transform.position.y;
			}
			else if (DP._lastPosY > DP._player.transform.position.y && DP._actualYSpeed < -6f)
			{
				if (_lowFloor.collider != null && DP._player.transform.position.y - _lowFloor.point.y > 1f)
				{
					targetY = _lowFloor.point.y + 1.25f;
				}
				else
				{
					targetY = DP._player.transform.position.y + 1.65f;
				}
			}
			targetX = DP._player.transform.position.x + 1.65f;
			targetZ = -8.5f;
			_targetXRotation = 10f;
			break;
		case "doublejump":
			DoRaycastToGround();
			if ((_lowFloor.collider != null && _lowFloor.collider.gameObject.tag == "Gap") || (base.transform.position.y - DP._player.transform.position.y) / 2f < -1.25f)
			{
				targetY = base.transform.position.y;
			}
			else if (DP._lastPosY > DP._player.transform.position.y && DP._actualYSpeed < -6f)
			{
				if (_lowFloor.collider != null && DP._player.transform.position.y - _lowFloor.point.y > 1f)
				{
					targetY = _lowFloor.point.y + 1.25f;
				}
				else
				{
					targetY = DP._player.transform.position.y + 1.65f;
				}
			}
			targetX = DP._player.transform.position.x + 1.65f;
			targetZ = -8.5f;
			_targetXRotation = 10f;
			break;
		case "walljump":
			targetY = DP._player.transform.position.y + 1.65f;
			targetX = DP._player.transform.position.x;
			targetZ = -8.5f;
			_targetXRotation = 10f;
			break;
		case "fall":
			DoRaycastToGround();
			if ((_lowFloor.collider != null && _lowFloor.collider.gameObject.tag == "Gap") || (base.transform.position.y - DP._player.transform.position.y) / 2f < -1.25f)
			{
				targetY = base.transform.position.y;
			}
			else if (DP._lastPosY > DP._player.transform.position.y && DP._actualYSpeed < -6f)
			{
				if (_lowFloor.collider != null && DP._player.transform.position.y - _lowFloor.point.y > 1f)
				{
					targetY = _lowFloor.point.y + 1.25f;
				}
				else
				{
					targetY = DP._player.transform.position.y + 1.65f;
				}
			}
			targetX = DP._player.transform.position.x + 1.65f;
			targetZ = -8.5f;
			_targetXRotation = 10f;
			break;
		case "wallslide":
			DoRaycastToGround();
			// Over a Gap, the last targetY is kept.
			if (_lowFloor.collider != null && _lowFloor.collider.gameObject.tag == "Gap")
			{
				targetY = targetY;
			}
			else
			{
				// While sliding, the target is 0.5 below the player; when the vertical speed is
				// exactly 0, it is at the player's height.
				targetY = DP._player.transform.position.y - 0.5f * (float)((DP._actualYSpeed == 0f) ? 0 : 1);
			}
			targetX = DP._player.transform.position.x;
			targetZ = -8.5f;
			_targetXRotation = 10f;
			break;
		case "run":
			_grabBarState = 0;
			// On a bumper chunk the camera moves in close (z −2), lower and behind the player, and
			// the pitch is left as it was.
			if (!LevelManager.Singleton._onBumperChunk)
			{
				targetY = DP._player.transform.position.y + 1.65f;
				targetX = DP._player.transform.position.x + 1.65f;
				targetZ = -8.5f;
				_targetXRotation = 10f;
			}
			else
			{
				targetY = DP._player.transform.position.y - 2f;
				targetX = DP._player.transform.position.x - 1f;
				targetZ = -2f;
			}
			break;
		case "blocked":
			// The first blocked step records the player's position and enters state 1; later
			// blocked steps keep that state.
			if (_blockedState == 0)
			{
				_lastBlockedPos = DP._player.transform.position;
				_blockedState = 1;
			}
			if (_blockedState == 1)
			{
				// Only state 1 trails the player by 1.25; in state 2 targetX keeps its last value.
				targetX = DP._player.transform.position.x - 1.25f;
			}
			targetY = DP._player.transform.position.y + 1.65f;
			targetZ = -8.5f;
			_targetXRotation = 10f;
			break;
		case "bump":
			bumpFix = true;
			targetZ = -2f;
			_targetXRotation = 10f;
			break;
		case "autojump":
			targetX = DP._player.transform.position.x + 1.65f;
			_targetXRotation = 10f;
			break;
		case "mainmenustate":
			if (MenuManager.singleton._stateMainMenu == 0)
			{
				// SmoothDamp smoothing time scales with frame time; _yVelocity carries its velocity
				// between frames.
				targetY = Mathf.SmoothDamp(base.transform.position.y, DP._player.transform.position.y + 0.65f, ref _yVelocity, 10f * Time.deltaTime);
				targetX = DP._player.transform.position.x + 0.1f;
				targetZ = -1.9f;
			}
			else
			{
				targetY = Mathf.SmoothDamp(base.transform.position.y, DP._player.transform.position.y + 2.65f, ref _yVelocity, 10f * Time.deltaTime);
				targetX = DP._player.transform.position.x + 0.1f;
				targetZ = -1.9f;
			}
			_targetXRotation = 0f;
			break;
		case "grabbar":
			// Hanging from a bar locks the target to the position at grab time; "run" and
			// "jumpbar" reset _grabBarState.
			if (_grabBarState == 0)
			{
				_lastGrabBarPosition = DP._player.transform.position;
				_grabBarState++;
				targetY = _lastGrabBarPosition.y + 1.65f;
				targetX = _lastGrabBarPosition.x + 1f;
			}
			else
			{
				targetY = _lastGrabBarPosition.y + 1.65f;
				targetX = _lastGrabBarPosition.x + 1f;
			}
			targetZ = -8.5f;
			_targetXRotation = 10f;
			break;
		case "jumpbar":
			_grabBarState = 0;
			DoRaycastToGround();
			// Like the airborne states, but a "Bar" below also holds the height, and a fast fall
			// aims 1 below the floor.
			if ((_lowFloor.collider != null && (_lowFloor.collider.gameObject.tag == "Gap" || _lowFloor.collider.gameObject.tag == "Bar")) || (base.transform.position.y - DP._player.transform.position.y) / 2f < -1.25f)
			{
				targetY = base.transform.position.y;
			}
			else if (DP._lastPosY > DP._player.transform.position.y && DP._actualYSpeed < -6f)
			{
				if (_lowFloor.collider != null && DP._player.transform.position.y - _lowFloor.point.y > 1f)
				{
					targetY = _lowFloor.point.y - 1f;
				}
				else
				{
					targetY = DP._player.transform.position.y + 1.65f;
				}
			}
			targetX = DP._player.transform.position.x + 0.65f;
			targetZ = -8.5f;
			_targetXRotation = 10f;
			break;
		default:
			targetY = base.transform.position.y;
			targetX = base.transform.position.x;
			targetZ = -8.5f;
			_targetXRotation = 10f;
			break;
		case "death":
			break;
		}
		// Upward speed is the distance × 2 × |vertical speed| (1 if the speed is 0). Example: y 2,
		// target 4, speed −10, dt 0.02 gives 2 + 0.02·10·4 = 2.8. Downward moves at 2·(|speed|+1)
		// per second. Overshooting snaps to the target.
		if (targetY > base.transform.position.y && !ySnapped)
		{
			_tmpY = base.transform.position.y + Time.deltaTime * ((DP._actualYSpeed != 0f) ? Mathf.Abs(DP._actualYSpeed) : 1f) * (Mathf.Abs(base.transform.position.y - targetY) * 2f * ((_lastState == "wallslide") ? 0.2f : 1f));
			if (_tmpY > targetY)
			{
				ySnapped = true;
				_tmpY = targetY;
			}
		}
		else if (targetY < base.transform.position.y && !ySnapped)
		{
			_tmpY = base.transform.position.y - Time.deltaTime * (Mathf.Abs(DP._actualYSpeed) + 1f) * 2f;
			if (_tmpY < targetY)
			{
				ySnapped = true;
				_tmpY = targetY;
			}
		}
		else
		{
			ySnapped = true;
			_tmpY = targetY;
		}
		// If the result is more than 2 above the target, it drops to 1 below the last floor hit,
		// which may be from an earlier step.
		if (_tmpY - targetY > 2f)
		{
			_tmpY = _lowFloor.point.y - 1f;
		}
		// Z moves a growing fraction of the gap each step; with aspect ≥ 0.6 the point is pushed
		// +0.5 (forward) or +0.1 (back).
		if (base.transform.position.z - targetZ < -0.01)
		{
			if (stepZ < 2f)
			{
				stepZ += Time.deltaTime * 3f;
			}
			if (Camera.main.aspect >= 0.6f)
			{
				_tmpZ = base.transform.position.z + (0f - base.transform.position.z + targetZ) * Time.deltaTime * stepZ + 0.5f;
			}
			else
			{
				_tmpZ = base.transform.position.z + (0f - base.transform.position.z + targetZ) * Time.deltaTime * stepZ;
			}
		}
		else if (base.transform.position.z - targetZ > 0.01)
		{
			if (stepZZ < 3f)
			{
				stepZZ += Time.deltaTime * 6f;
			}
			if (Camera.main.aspect >= 0.6f)
			{
				_tmpZ = base.transform.position.z + (0f - base.transform.position.z + targetZ) * Time.deltaTime * stepZZ + 0.1f;
			}
			else
			{
				_tmpZ = base.transform.position.z + (0f - base.transform.position.z + targetZ) * Time.deltaTime * stepZZ;
			}
		}
		else
		{
			stepZZ = 0f;
			stepZ = 0f;
			if (Camera.main.aspect >= 0.6f)
			{
				_tmpZ = targetZ;
			}
			else
			{
				_tmpZ = targetZ;
			}
		}
		// In state 0, moving right adds _actXSpeed × 1.3 without deltaTime. While still blocked in
		// state 1, targetX = player − 1.25, so |target − player − 1.25| = 2.5 > 1.9 and the camera
		// switches at once to state 2 (player 10: |8.75 − 11.25| = 2.5).
		if (targetX > base.transform.position.x && !xSnapped && _blockedState != 2)
		{
			if (_blockedState == 0)
			{
				_tmpX = base.transform.position.x + DP._actXSpeed * 1.3f;
			}
			else if (_blockedState == 1)
			{
				_tmpX = targetX;
				if (Mathf.Abs(_tmpX - DP._player.transform.position.x - 1.25f) > 1.9)
				{
					_blockedState = 2;
				}
			}
			if (_tmpX > targetX)
			{
				xSnapped = true;
				_tmpX = targetX;
			}
		}
		else if (targetX < base.transform.position.x && !xSnapped && _blockedState != 2)
		{
			if (_blockedState == 0)
			{
				_tmpX = base.transform.position.x - Time.deltaTime * DP._actXSpeed * 1.3f * Mathf.Abs(base.transform.position.x - targetX);
			}
			else if (_blockedState == 1)
			{
				_tmpX = targetX;
				if (Mathf.Abs(_tmpX - DP._player.transform.position.x - 1.25f) > 1.9f)
				{
					_blockedState = 2;
				}
			}
			if (_tmpX < targetX)
			{
				xSnapped = true;
				_tmpX = targetX;
			}
		}
		else if (_blockedState == 0)
		{
			xSnapped = true;
			_tmpX = targetX;
		}
		else if (_blockedState == 1)
		{
			xSnapped = true;
			_tmpX = targetX;
			_blockedState = 2;
		}
		else if (_blockedState == 2)
		{
			_blockedSpeed += 0.55f * Time.deltaTime;
			_tmpX += Time.deltaTime * _blockedSpeed;
		}
		switch (DP._bumpState)
		{
		case 0:
			if (_blockedState == 0)
			{
				// While the speed ramps (0 to 8 takes 0.4 s), x never goes below the highest _tmpX
				// seen; an unchanged value is pushed 1.25 ahead.
				if (_cameraSpeed < 8f)
				{
					_cameraSpeed += 20f * Time.deltaTime;
					if (_lastXSpeed < _tmpX)
					{
						_lastXSpeed = _tmpX;
					}
					else if (_tmpX == _lastXSpeed)
					{
						_tmpX = _lastXSpeed + 1.25f;
					}
					else
					{
						_tmpX = _lastXSpeed;
					}
				}
				else
				{
					_cameraSpeed = 8f;
				}
				// The main menu places the camera on the target directly, with no easing.
				if (DP._currentState == "mainmenustate")
				{
					base.transform.position = new Vector3(targetX, targetY, targetZ);
				}
				else
				{
					// X and z are capped at 8 per second, and y separately at 9.5 per second.
					base.transform.position = Vector3.MoveTowards(base.transform.position, new Vector3(_tmpX, base.transform.position.y, _tmpZ), 8f * Time.deltaTime);
					base.transform.position = Vector3.MoveTowards(base.transform.position, new Vector3(base.transform.position.x, _tmpY, base.transform.position.z), 9.5f * Time.deltaTime);
				}
			}
			else if (_blockedState == 1)
			{
				base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(_tmpX, base.transform.position.y, base.transform.position.z), 2f * Time.deltaTime);
				base.transform.position = Vector3.MoveTowards(base.transform.position, new Vector3(base.transform.position.x, _tmpY, _tmpZ), 8f * Time.deltaTime);
			}
			else if (_blockedState == 2)
			{
				// Once the player is more than 3.2 behind, the camera stops so the blocked kill
				// check below can trigger.
				if (DP._player.transform.position.x - base.transform.position.x < -3.2f)
				{
					base.transform.position = base.transform.position;
				}
				else
				{
					base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(_tmpX, base.transform.position.y, base.transform.position.z), 8f * Time.deltaTime);
					base.transform.position = Vector3.MoveTowards(base.transform.position, new Vector3(base.transform.position.x, _tmpY, _tmpZ), 9.5f * Time.deltaTime);
				}
			}
			break;
		case 1:
			// While bumped, the camera closes to 2 in front of the player in z, smoothed, with
			// +0.5 on wide screens.
			if (BS._bumped)
			{
				_tmpY = DP._player.transform.position.y + 0.33f;
				_tmpX = DP._player.transform.position.x + 0.005f;
				if (Camera.main.aspect >= 0.6f)
				{
					_tmpZ = Mathf.SmoothDamp(base.transform.position.z, DP._player.transform.position.z - 2f + 0.5f, ref _zVelocity, 10f * Time.deltaTime);
				}
				else
				{
					_tmpZ = Mathf.SmoothDamp(base.transform.position.z, DP._player.transform.position.z - 2f, ref _zVelocity, 10f * Time.deltaTime);
				}
			}
			else
			{
				_tmpY = base.transform.position.y;
				_tmpX = base.transform.position.x + DP._actXSpeed * 1.3f;
				if (Camera.main.aspect >= 0.6f)
				{
					_tmpZ = DP._player.transform.position.z - 8.5f + 0.5f;
				}
				else
				{
					_tmpZ = DP._player.transform.position.z - 8.5f;
				}
			}
			// If the player is within 0.2 of the camera in x, or behind it, the move is slow;
			// otherwise it is 35 per second.
			if (DP._player.transform.position.x - Camera.main.transform.position.x < 0.2f)
			{
				base.transform.position = Vector3.MoveTowards(base.transform.position, new Vector3(_tmpX, _tmpY, base.transform.position.z), 2f * Time.deltaTime);
				base.transform.position = Vector3.MoveTowards(base.transform.position, new Vector3(base.transform.position.x, base.transform.position.y, _tmpZ), 0.05f * Time.deltaTime);
			}
			else
			{
				base.transform.position = Vector3.MoveTowards(base.transform.position, new Vector3(_tmpX, _tmpY, _tmpZ), 35f * Time.deltaTime);
			}
			break;
		case 2:
			// X and y lock to the player while z smooths back to 8.5 behind.
			_tmpX = DP._player.transform.position.x + 0.005f;
			_tmpY = DP._player.transform.position.y + 0.33f;
			if (Camera.main.aspect >= 0.6f)
			{
				_tmpZ = Mathf.SmoothDamp(base.transform.position.z, DP._player.transform.position.z - 8.5f + 0.5f, ref _zVelocity, 225f * Time.deltaTime);
			}
			else
			{
				_tmpZ = Mathf.SmoothDamp(base.transform.position.z, DP._player.transform.position.z - 8.5f, ref _zVelocity, 225f * Time.deltaTime);
			}
			base.transform.position = new Vector3(_tmpX, _tmpY, _tmpZ);
			break;
		case 3:
			// Bump states 3 and 4 lock to the player at a fixed close z, closer on wide screens.
			_tmpX = DP._player.transform.position.x + 0.005f;
			_tmpY = DP._player.transform.position.y + 0.33f;
			if (Camera.main.aspect >= 0.6f)
			{
				_tmpZ = -1.5f;
			}
			else
			{
				_tmpZ = -2f;
			}
			base.transform.position = new Vector3(_tmpX, _tmpY, _tmpZ);
			break;
		case 4:
			_tmpX = DP._player.transform.position.x + 0.005f;
			_tmpY = DP._player.transform.position.y + 0.33f;
			if (Camera.main.aspect >= 0.6f)
			{
				_tmpZ = -1.5f;
			}
			else
			{
				_tmpZ = -2f;
			}
			base.transform.position = new Vector3(_tmpX, _tmpY, _tmpZ);
			break;
		}
		// The pitch is applied directly each step, with no easing.
		base.transform.eulerAngles = new Vector3(_targetXRotation, 0f, 0f);
		// Blocked mode ends once auto-scroll has started and the player is more than 0.25 past the
		// recorded position; the speed ramp restarts.
		if (_lastBlockedPos.x + 0.25 < (double)DP._player.transform.position.x && _blockedSpeed > 0f)
		{
			_blockedState = 0;
			_blockedSpeed = 0f;
			_cameraSpeed = 0f;
			_lastXSpeed = 0f;
		}
		// At 1.5 and 1.75 per second, one rise from 0 to 1.75 takes about 1.17 s and one fall
		// takes 1 s.
		if (_blockedSpeed > 0f)
		{
			if (!switchClign)
			{
				clignotement += Time.deltaTime * 1.5f;
				if (clignotement >= 1.75f)
				{
					switchClign = true;
				}
			}
			else
			{
				clignotement -= Time.deltaTime * 1.75f;
				if (clignotement <= 0f)
				{
					switchClign = false;
				}
			}
			UIData.killerCameraSprite.alpha = clignotement;
		}
		else
		{
			clignotement = 0f;
			UIData.killerCameraSprite.alpha = 0f;
		}
		_lastState = DP._currentState.ToLower();
		// A camera more than 4 off in x is snapped to the player, except during auto-scroll.
		float offsetX = (base.transform.position.x - DP._player.transform.position.x) / 2f;
		if ((offsetX > 2f || offsetX < -2f) && _blockedState != 2)
		{
			_tmpX = DP._player.transform.position.x + 1.65f;
			_tmpY = DP._player.transform.position.y;
			base.transform.position = new Vector3(_tmpX, _tmpY, _tmpZ);
		}
		// The check is skipped in the death state, so the kill is set only once.
		if (DP._player.transform.position.x - base.transform.position.x < -3.2f && _blockedState > 1)
		{
			if (DP._currentState.ToLower() != "death")
			{
				MenuManager.singleton._tmpDeathBy = "BlockedKill";
				DP._playerController.ConfigureState(Death.Instance);
			}
		}
	}

	/// <summary>
	/// Casts 5 units down along the player's down axis from 0.1 above the player, ignoring the
	/// Player, Ignore Raycast and Coins layers. A miss resets _lowFloor so collider checks fail.
	/// </summary>
	private void DoRaycastToGround()
	{
		Debug.DrawLine(DP._player.transform.position + DP._player.transform.up * 0.1f, DP._player.transform.position + DP._player.transform.up * -4.9f, Color.cyan);
		if (!Physics.Raycast(DP._player.transform.position + DP._player.transform.up * 0.1f, -DP._player.transform.up, out _lowFloor, 5f, ~LayerMask.GetMask("Player", "Ignore Raycast", "Coins")))
		{
			_lowFloor = default(RaycastHit);
		}
	}

	/// <summary>
	/// Clears blocked mode and sets _cameraSpeed to 8, which skips the no-backtrack ramp. X targets
	/// are set on the player; the transform itself is not moved.
	/// </summary>
	public void ResetCamera()
	{
		_blockedState = 0;
		_blockedSpeed = 0f;
		_cameraSpeed = 8f;
		_lastXSpeed = 0f;
		targetX = DP._player.transform.position.x;
		_tmpX = DP._player.transform.position.x;
	}
}
