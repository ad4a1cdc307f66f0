/*
 * A singleton state for leaping off a bar, where GB._dir shapes the motion. A down launch gives a
 * boosted horizontal push and allows a double jump. An up launch rises more softly. Any other
 * direction reverses the force. Execute integrates JB._yInstSpeed and moves the player. Update
 * lands the player or hands off to wall, ledge or bar states from the raycast hits, and Exit may
 * switch the player's side.
 */
using UnityEngine;

public class JumpBar : FMSstates
{
	private static readonly JumpBar instance = new JumpBar ();

	public static JumpBar Instance {
		get{ return instance; }
	}

	ParticleSystem ps;
	/// <summary>
	/// Horizontal speed multiplier, copied from JB._xMultiple on Enter.
	/// </summary>
	float _xMultiple;
	public static float _yForce;
	float _bugTimer;

	JumpBar ()
	{
	}

	public void Enter ()
	{
		DP._currentState = "JumpBar";

		DP._lastPosY = DP._player.transform.position.y;
		JB._yInstSpeed = JB._yForce;
		_xMultiple = JB._xMultiple;
		_yForce = JB._yForce;
		// The speed set two lines above is overwritten, so the vertical speed starts at zero.
		JB._yInstSpeed = 0;
		// Speeds of 1 or less jump to the maximum, so a bar launch never starts slow.
		if (DP._actXSpeed <= 1) {
			DP._actXSpeed = DP._maxXSpeed;
		}
		// Zeroing the rotation makes transform.up and transform.right match world up and right for
		// the movement below.
		DP._player.transform.eulerAngles = Vector3.zero;
		if (DP._playerSide == "Right") {
			DP._playerAnimator.SetInteger ("State", 18);
		} else {
			DP._playerAnimator.SetInteger ("State", 19);
		}
		SoundManager.singleton.playSfx ("sfxJumpFromBar");
	}

	public void Execute ()
	{
		// At 60 fps, 1.5 * deltaTime is 0.025, so a multiplier of 2 becomes 0.05 and is then reset
		// to 1 the next frame. The boost lasts about one frame.
		if (_xMultiple > 1) {
			_xMultiple = _xMultiple * 1.5f * Time.deltaTime;
		} else {
			_xMultiple = 1;
		}
		// The speed rises by 0.5 per second and is clamped at the maximum.
		if (DP._actXSpeed < DP._maxXSpeed) {
			DP._actXSpeed += 0.5f * Time.deltaTime;
		} else {
			DP._actXSpeed = DP._maxXSpeed;
		}
		DP._grounded = false;
		if (DP._raycastHitHeadTop.point != Vector3.zero) {
			if (JB._yInstSpeed > 0) {
				GameManager.singleton._currentChar._HeadHitsCount ++;
				JB._yInstSpeed = 0;
			}
			if (_yForce > 0) {
				_yForce *= -1;
			} else {
				_yForce -= 500 * Time.deltaTime;
			}
		}
		// Horizontal movement happens only for a down launch, scaled by an extra 1.25. The left
		// side moves along -right.
		if (DP._playerSide == "Right") {
			if (GB._dir == Direction.down) {
				DP._player.transform.position += DP._player.transform.right * DP._actXSpeed * _xMultiple * Time.deltaTime * 1.25f;
			}
		} else {
			if (GB._dir == Direction.down) {
				DP._player.transform.position += -DP._player.transform.right * DP._actXSpeed * _xMultiple * Time.deltaTime * 1.25f;
			}
		}
		if (GB._dir == Direction.down) {
			if (JB._yInstSpeed > 0) {
				JB._yInstSpeed += (_yForce - DP._actGravity) * Time.deltaTime * 1;
			} else if (!DP._grounded) {
				JB._yInstSpeed += (_yForce - DP._actGravity) * Time.deltaTime;
			}
		} else if (GB._dir == Direction.up) {
			// An up launch adds only 75% of the net force while rising.
			if (JB._yInstSpeed > 0) {
				JB._yInstSpeed += (_yForce - DP._actGravity) * Time.deltaTime * 0.75f;
			} else if (!DP._grounded) {
				JB._yInstSpeed += (_yForce - DP._actGravity) * Time.deltaTime;
			}
		} else {
			if (JB._yInstSpeed > 0) {
				// In any other direction, a rising speed is negated, so 3 becomes -3 plus the
				// reversed-force term.
				JB._yInstSpeed = (-JB._yInstSpeed) + (-_yForce - DP._actGravity) * Time.deltaTime;
			} else {
				JB._yInstSpeed += (-_yForce - DP._actGravity) * Time.deltaTime;
			}
		}

		if (!DP._grounded) {
			DP._player.transform.position += DP._player.transform.up * JB._yInstSpeed * Time.deltaTime;
		} else {
			JB._yInstSpeed = 0;
		}
		// Any positive force is dropped to 0 after one frame. A negative force is rescaled by
		// deltaTime * 14, about 0.23 at 60 fps.
		if (_yForce > 0) {
			_yForce = 0;
		} else {
			_yForce = (_yForce - DP._actGravity) * Time.deltaTime * 14;
		}
		if (DP._raycastHitFeetDown.point != Vector3.zero) {
			if (DP._raycastHitFeetDown.collider.gameObject.tag != "Platform" || (DP._raycastHitFeetDown.collider.gameObject.tag == "Platform" && WJ._yInstSpeed <= 0)) {
				DP._grounded = true;
				DP._player.transform.position = new Vector3 (DP._player.transform.position.x, DP._raycastHitFeetDown.point.y, DP._player.transform.position.z);
				DP._playerRigidbody.velocity = Vector3.zero;
			}
		}
		if (JB._yInstSpeed < 0) {
			if (DP._playerSide == "Right") {
				DP._playerAnimator.SetInteger ("State", 6);
			} else {
				DP._playerAnimator.SetInteger ("State", 7);
			}
		}
	}

	public void Exit ()
	{
		// Leaving after a leftward launch switches the player's side to Left.
		if (GB._dir == Direction.Left && DP._playerSide != "Left") {
			DP._playerSide = "Left";
		}

		// ps is only taken in Update on landing, so it can be null when another transition ends
		// the state.
		if (ps != null) {
			ps.Stop ();
			ps.transform.parent.gameObject.SetActive (false);
		}

	}

	/// <summary>
	/// Triggers are ignored here; only the feet raycast grounds the player.
	/// </summary>
	public void EnterTrigger (Transform trigger, Transform col)
	{
	}

	public void ExitTrigger (Transform trigger, Transform col)
	{
	}

	public FMSstates GetInstance ()
	{
		return Instance;
	}

	public void Tap ()
	{
		// A double jump is allowed only after a downward launch.
		if (GB._dir == Direction.down) {
			DP._playerController.ConfigureState (DoubleJump.Instance);
		}
	}

	public void Release ()
	{
	}

	public void Update ()
	{
		// Unlike Jump, landing here needs no falling speed.
		if (DP._grounded) {
			DP._player.transform.position = DP._raycastHitFeetDown.point + DP._player.transform.up * 0.1f;
			DP._playerController.ConfigureState (Run.Instance);
			ps = ParticlesManager.singleton._pool [6].Find (x => x.transform.parent.gameObject.activeSelf)._ps;
			ps.transform.parent.gameObject.SetActive (true);
			ps.transform.parent.transform.parent = DP._player.transform;
			ps.transform.parent.transform.position = DP._player.transform.position;
			ps.Play ();

		} else if ((DP._raycastHitHipsLeft.point != Vector3.zero && DP._raycastHitHeadLeft.point != Vector3.zero) || (DP._raycastHitHipsRight.point != Vector3.zero && DP._raycastHitHeadRight.point != Vector3.zero)) {
		
			DP._playerController.ConfigureState (WallSlide.Instance);
		} else if ((DP._raycastHitHipsLeft.point != Vector3.zero && DP._raycastHitHeadLeft.point == Vector3.zero) || (DP._raycastHitHipsRight.point != Vector3.zero && DP._raycastHitHeadRight.point == Vector3.zero)) {
			if (DP._raycastHitHipsLeft.point != Vector3.zero && DP._raycastHitHipsLeft.collider.tag == "Bar") {
				GB._targetBar = DP._raycastHitHipsLeft.collider.gameObject.transform.parent.gameObject;
				DP._playerController.ConfigureState (GrabBar.Instance);
			} else if (DP._raycastHitHipsRight.point != Vector3.zero && DP._raycastHitHipsRight.collider.tag == "Bar") {
				GB._targetBar = DP._raycastHitHipsRight.collider.gameObject.transform.parent.gameObject;
				DP._playerController.ConfigureState (GrabBar.Instance);
			} else {
				DP._playerController.ConfigureState (AutoJump.Instance);
			}
		} else if (DP._raycastHitHeadTop.point != Vector3.zero && DP._raycastHitHeadTop.collider.tag == "Bar") {
			GB._targetBar = DP._raycastHitHeadTop.collider.gameObject.transform.parent.gameObject;
			DP._playerController.ConfigureState (GrabBar.Instance);
		} else if (DP._raycastHitHeadRight.point != Vector3.zero && DP._raycastHitHeadRight.collider.tag == "Bar") {
			GB._targetBar = DP._raycastHitHeadRight.collider.gameObject.transform.parent.gameObject;
			DP._playerController.ConfigureState (GrabBar.Instance);
		}

	}
}
