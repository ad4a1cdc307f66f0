/*
 * A singleton state for the normal jump in the player's state machine. Enter zeroes the vertical
 * speed, loads the upward force from JS._yForce, attaches a pooled particle effect and may award
 * jump coins. Execute integrates vertical speed from that force minus gravity each frame and moves
 * the player. Update reads the raycast hits to pick the next state. Exit resets the shared force
 * and speed and hides the effects, so the next Enter starts clean.
 */
using UnityEngine;

public sealed class Jump : FMSstates
{
	/// <summary>
	/// One shared instance is reused for every jump, so its fields survive between jumps and are
	/// reset in Enter and Exit.
	/// </summary>
	private static readonly Jump instance = new Jump ();

	public static Jump Instance {
		get{ return instance; }
	}
	bool longJump;
	/// <summary>
	/// Once true, Execute stops feeding upward force and drives it negative, which ends the rise
	/// early.
	/// </summary>
	bool released;
	/// <summary>
	/// Current upward force: it starts at JS._yForce and is reduced every frame in Execute.
	/// </summary>
	public static float _yForce;
	ParticleSystem ps;
	ParticleSystem ps2;
	float _bugTimer;

	Jump ()
	{
	}

	public void Enter ()
	{
		DP._currentState = "Jump";

		DP._lastPosY = DP._player.transform.position.y;
		released = false;
		_yForce = JS._yForce;
		// Vertical speed starts at zero and is built up by _yForce in Execute.
		JS._yInstSpeed = 0;
		// A standing jump still gets a small forward speed.
		if (DP._actXSpeed == 0) {
			DP._actXSpeed = 1.75f;
		}
		// Takes the first free (inactive) pooled entry and shows it at the player.
		ps = ParticlesManager.singleton._pool [4].Find (x => !x.gameObject.activeSelf)._ps;
		ps.transform.parent.gameObject.SetActive (true);
		ps.transform.parent.transform.parent = DP._player.transform;
		ps.transform.parent.transform.position = DP._player.transform.position;
		ps.Play ();

		// Example: with _coinMultiplier true and _item2x of 1, each jump adds 2 coins to both
		// totals.
		if (LevelManager.singleton._boostType.Exists (x => x == BoostType.JUMPISMONEY)) {
			MenuManager.singleton._tmpCoins += (GV._coinMultiplier ? 2 : 1) * GV._item2x;
			GV._coinsCollectedCount += (GV._coinMultiplier ? 2 : 1) * GV._item2x;
			// ps2 is only taken here, which is why Exit checks it for null.
			ps2 = ParticlesManager.singleton._pool [19].Find (x => !x.gameObject.activeSelf)._ps;
			ps2.transform.parent.gameObject.SetActive (true);
			ps2.transform.parent.transform.parent = DP._player.transform;
			ps2.transform.parent.transform.localPosition = Vector3.zero;
			ps2.Play ();
		}

		DP._playerAnimator.SetInteger ("State", 4);
		GameManager.singleton._currentChar._jumpCount ++;
		SoundManager.singleton.playSfx ("sfxJump");
	}

	public void Execute ()
	{
		// A controller that is not ready counts as a release.
		if (!DP._playerController._ready) {
			released = true;
		}
		DP._grounded = false;
		// A hit point of Vector3.zero is treated as no hit. On a head hit, upward speed is cut and
		// the force flips downward, or grows by 500 per second if it already points down.
		if (DP._raycastHitHeadTop.point != Vector3.zero) {
			if (JS._yInstSpeed > 0) {
				GameManager.singleton._currentChar._HeadHitsCount ++;
				JS._yInstSpeed = 0;
			}
			if (_yForce > 0) {
				_yForce *= -1;
			} else {
				_yForce -= 500 * Time.deltaTime;
			}
		}
		// Example: force 20, gravity 10, deltaTime 0.02 adds 0.2 to the vertical speed.
		JS._yInstSpeed += (_yForce - DP._actGravity) * Time.deltaTime;
		if (!DP._grounded) {
			DP._player.transform.position += DP._player.transform.up * JS._yInstSpeed * Time.deltaTime;
		}
		DP._player.transform.position += DP._player.transform.right * DP._actXSpeed * Time.deltaTime;
		// After release, a rising force jumps straight to -7. Otherwise, at 60 fps the factor
		// deltaTime * 12 is about 0.2, so a held force fades to about a fifth each frame until it
		// is below 0.05.
		if (released) {
			if (_yForce > 0) {
				_yForce = -7;
			} else if (_yForce > -7) {
				_yForce = (_yForce - DP._actGravity) * Time.deltaTime * 18;
			}
		} else if (_yForce > 0.05f) {
			_yForce = _yForce * Time.deltaTime * 12;
		} else {
			_yForce = (_yForce - DP._actGravity) * Time.deltaTime * 2;
		}
		if (DP._raycastHitFeetDown.point != Vector3.zero) {
			// Non-Platform surfaces land the player at any time, while Platform surfaces only land
			// while falling, so the player can rise up through a platform.
			if (DP._raycastHitFeetDown.collider.gameObject.tag != "Platform" || (DP._raycastHitFeetDown.collider.gameObject.tag == "Platform" && JS._yInstSpeed <= 0)) {
				DP._grounded = true;
				DP._player.transform.position = new Vector3 (DP._player.transform.position.x, DP._raycastHitFeetDown.point.y, DP._player.transform.position.z);
				DP._playerRigidbody.velocity = Vector3.zero;
			}
		}
		if (DP._playerSide == "Left" && JS._yInstSpeed <= 0) {
			DP._playerAnimator.SetInteger ("State", 7);
		} else if (DP._playerSide == "Right" && JS._yInstSpeed <= 0) {
			DP._playerAnimator.SetInteger ("State", 6);
		}
	}

	public void Exit ()
	{
		released = false;
		_yForce = JS._yForce;
		JS._yInstSpeed = 0;
		ps.Stop ();

		ps.transform.parent.gameObject.SetActive (false);
		if (ps2 != null) {
			ps2.Stop ();
			ps2.transform.parent.gameObject.SetActive (false);
			ps2 = null;
		}
	}

	public void EnterTrigger (Transform trigger, Transform col)
	{
		// Same platform rule as the feet raycast. Bar colliders never ground the player, and the
		// height snaps to the nearest point of the box bounds.
		if (trigger.name == "FootCollider") {
			if (col.gameObject.tag != "Platform" || (col.gameObject.tag == "Platform" && JS._yInstSpeed <= 0)) {
				if (col.gameObject.tag != "Bar") {
					DP._grounded = true;
					DP._player.transform.position = new Vector3 (DP._player.transform.position.x, col.GetComponent<BoxCollider> ().bounds.ClosestPoint (DP._player.transform.position).y, DP._player.transform.position.z);
					DP._playerRigidbody.velocity = Vector3.zero;
				}


			}
		}
	}

	public void ExitTrigger (Transform trigger, Transform col)
	{
		if (trigger.name == "FootCollider") {
			DP._grounded = false;
		}
	}

	public FMSstates GetInstance ()
	{
		return Instance;
	}

	public void Tap ()
	{
		DP._playerController.ConfigureState (DoubleJump.Instance);
	}

	public void Release ()
	{
		released = true;
	}

	public void Update ()
	{
		// Landing needs falling speed. The player is set 0.1 above the hit point, and the landing
		// effect comes from pool 6.
		if (DP._grounded && JS._yInstSpeed < 0) {
			DP._player.transform.position = DP._raycastHitFeetDown.point + DP._player.transform.up * 0.1f;
			DP._playerController.ConfigureState (Run.Instance);
			ps.Stop ();

			ps = ParticlesManager.singleton._pool [6].Find (x => x.transform.parent.gameObject.activeSelf)._ps;
			ps.transform.parent.gameObject.SetActive (true);
			ps.transform.parent.transform.parent = DP._player.transform;
			ps.transform.parent.transform.position = DP._player.transform.position;
			ps.Play ();

		} else if ((DP._raycastHitHeadRight.point != Vector3.zero && DP._raycastHitHipsRight.point != Vector3.zero || DP._raycastHitHeadLeft.point != Vector3.zero && DP._raycastHitHipsLeft.point != Vector3.zero) && ((DP._actXSpeed == 0 && JS._yInstSpeed < 0) || DP._actXSpeed != 0)) {
			DP._playerController.ConfigureState (WallSlide.Instance);
		} else if (DP._raycastHitHeadRight.point == Vector3.zero && DP._raycastHitHipsRight.point != Vector3.zero || DP._raycastHitHeadLeft.point == Vector3.zero && DP._raycastHitHipsLeft.point != Vector3.zero) {
			if (DP._raycastHitHipsRight.point != Vector3.zero && DP._raycastHitHipsRight.collider.tag == "Bar") {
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
