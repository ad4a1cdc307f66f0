/*
 * Drives the player's second jump in the air. Enter resets vertical speed, loads the jump force
 * from DJS, starts a trail effect and, under the money boost, pays coins. Execute pits a force
 * that shrinks every frame against gravity, moves the player sideways by facing, and snaps them to
 * ground. Update then picks the next state: Run on landing, or WallSlide, GrabBar or AutoJump on
 * contact. A raycast hit counts as absent whenever its point equals Vector3.zero.
 */
using UnityEngine;

public sealed class DoubleJump : FMSstates
{
	private static readonly DoubleJump instance;

	private bool released;

	public static float _yForce;

	private ParticleSystem ps;

	private ParticleSystem ps2;

	private float _bugTimer;

	public static DoubleJump Instance
	{
		get
		{
			return instance;
		}
	}

	static DoubleJump()
	{
		instance = new DoubleJump();
	}

	private DoubleJump()
	{
	}

	public void Enter()
	{
		DP._currentState = "DoubleJump";
		released = false;
		_yForce = DJS._yForce;
		// Starting from zero makes the second jump independent of whatever speed it interrupts.
		DJS._yInstSpeed = 0f;
		// Takes a free (inactive) entry from pool slot 1, then switches it on and parents it to
		// the player so the effect follows.
		ps = ParticlesManager.singleton._pool[1].Find((Particles x) => !x.gameObject.activeSelf)._ps;
		ps.transform.parent.gameObject.SetActive(true);
		ps.transform.parent.transform.parent = DP._player.transform;
		ps.transform.parent.transform.position = DP._player.transform.position;
		ps.Play();
		if (DP._playerSide == "Right")
		{
			DP._playerAnimator.SetInteger("State", 5);
		}
		else
		{
			DP._playerAnimator.SetInteger("State", 20);
		}
		GameManager.singleton._currentChar._doublejumpCount++;
		if (LevelManager.singleton._boostType.Exists((BoostType x) => x == BoostType.JUMPISMONEY))
		{
			// Each double jump adds (2 if _coinMultiplier, else 1) times GV._item2x to both coin
			// counters, e.g. multiplier on and _item2x 3 give 6.
			MenuManager.singleton._tmpCoins = MenuManager.singleton._tmpCoins + ((GV._coinMultiplier ? 2 : 1) * GV._item2x);
			GV._coinsCollectedCount += (GV._coinMultiplier ? 2 : 1) * GV._item2x;
			ps2 = ParticlesManager.singleton._pool[19].Find((Particles x) => !x.gameObject.activeSelf)._ps;
			ps2.transform.parent.gameObject.SetActive(true);
			ps2.transform.parent.transform.parent = DP._player.transform;
			ps2.transform.parent.transform.localPosition = Vector3.zero;
			ps2.Play();
		}
		SoundManager.singleton.playSfx("sfxDoubleSaut");
	}

	public void Execute()
	{
		DP._grounded = false;
		// A ceiling hit stops upward speed, turns a still-upward force downward, or pushes an
		// already downward force further by 500 per second.
		if (DP._raycastHitHeadTop.point != Vector3.zero)
		{
			if (DJS._yInstSpeed > 0f)
			{
				GameManager.singleton._currentChar._HeadHitsCount++;
				DJS._yInstSpeed = 0f;
			}
			if (_yForce > 0f)
			{
				_yForce *= -1f;
			}
			else
			{
				_yForce -= 500f * Time.deltaTime;
			}
		}
		// Speed gains force minus gravity per second, and the position moves by that speed per
		// second along the player's up axis.
		DJS._yInstSpeed += (_yForce - DP._actGravity) * Time.deltaTime;
		DP._player.transform.position += DP._player.transform.up * DJS._yInstSpeed * Time.deltaTime;
		if (DP._playerSide == "Right")
		{
			DP._player.transform.position += DP._player.transform.right * DP._actXSpeed * Time.deltaTime;
		}
		else
		{
			DP._player.transform.position += -(DP._player.transform.right * DP._actXSpeed * Time.deltaTime);
		}
		if (released)
		{
			if (_yForce > 0f)
			{
				_yForce = -7f;
			}
			else if (_yForce > -7f)
			{
				_yForce = (_yForce - DP._actGravity) * Time.deltaTime * 18f;
			}
		}
		else
		{
			// Each frame the force is multiplied by deltaTime × 12, about 0.2 at 60 fps, so 1000
			// becomes 200 and then 40, and gravity soon takes over.
			_yForce *= Time.deltaTime * 12f;
		}
		// A Platform-tagged hit only grounds the player when they are not rising, so they pass up
		// through platforms; any other hit grounds them at once, with y snapped to the hit point.
		if (DP._raycastHitFeetDown.point != Vector3.zero && (DP._raycastHitFeetDown.collider.gameObject.tag != "Platform" || (DP._raycastHitFeetDown.collider.gameObject.tag == "Platform" && DJS._yInstSpeed <= 0f)))
		{
			DP._grounded = true;
			DP._player.transform.position = new Vector3(DP._player.transform.position.x, DP._raycastHitFeetDown.point.y, DP._player.transform.position.z);
			DP._playerRigidbody.velocity = Vector3.zero;
		}
		DP._actualYSpeed = DJS._yInstSpeed;
		// Falling animations 7 (left) and 6 (right) start once JS._yInstSpeed is at most 0.5.
		if (DP._playerSide == "Left" && JS._yInstSpeed <= 0.5f)
		{
			DP._playerAnimator.SetInteger("State", 7);
		}
		else if (DP._playerSide == "Right" && JS._yInstSpeed <= 0.5f)
		{
			DP._playerAnimator.SetInteger("State", 6);
		}
	}

	public void Exit()
	{
		ps.Stop();
		ps.transform.parent.gameObject.SetActive(false);
		// ps2 is set only by a money-boost jump; clearing it stops later Exits from touching an
		// effect they did not start.
		if (ps2 != null)
		{
			ps2.Stop();
			ps2.transform.parent.gameObject.SetActive(false);
			ps2 = null;
		}
	}

	public void EnterTrigger(Transform trigger, Transform col)
	{
		// Uses the same one-way platform rule as Execute; with a BoxCollider the feet go to the
		// nearest point of its bounds.
		if (trigger.name == "FootCollider" && (col.gameObject.tag != "Platform" || (col.gameObject.tag == "Platform" && DJS._yInstSpeed <= 0f)))
		{
			DP._grounded = true;
			if (col.GetComponent<BoxCollider>() != null)
			{
				DP._player.transform.position = new Vector3(DP._player.transform.position.x, col.GetComponent<BoxCollider>().bounds.ClosestPoint(DP._player.transform.position).y, DP._player.transform.position.z);
			}
			DP._playerRigidbody.velocity = Vector3.zero;
		}
	}

	public void ExitTrigger(Transform trigger, Transform col)
	{
		if (trigger.name == "FootCollider")
		{
			DP._grounded = false;
		}
	}

	public FMSstates GetInstance()
	{
		return Instance;
	}

	public void Tap()
	{
	}

	public void Release()
	{
	}

	public void Update()
	{
		// Checks run in order, so landing beats walls and walls beat ledges and bars. Landing
		// needs ground and downward speed, and the player is set 0.1 above the hit along up before
		// Run takes over.
		if (DP._grounded && DJS._yInstSpeed < 0f)
		{
			DP._player.transform.position = DP._raycastHitFeetDown.point + DP._player.transform.up * 0.1f;
			DP._playerController.ConfigureState(Run.Instance);
			ps.Stop();
			ps = ParticlesManager.singleton._pool[6].Find((Particles x) => x.transform.parent.gameObject.activeSelf)._ps;
			ps.transform.parent.gameObject.SetActive(true);
			ps.transform.parent.transform.parent = DP._player.transform;
			ps.transform.parent.transform.position = DP._player.transform.position;
			ps.Play();
		}
		else if ((DP._raycastHitHeadRight.point != Vector3.zero && DP._raycastHitHipsRight.point != Vector3.zero) || (DP._raycastHitHeadLeft.point != Vector3.zero && DP._raycastHitHipsLeft.point != Vector3.zero))
		{
			DP._playerController.ConfigureState(WallSlide.Instance);
		}
		else if ((DP._raycastHitHeadRight.point == Vector3.zero && DP._raycastHitHipsRight.point != Vector3.zero) || (DP._raycastHitHeadLeft.point == Vector3.zero && DP._raycastHitHipsLeft.point != Vector3.zero))
		{
			if (DP._raycastHitHipsRight.point != Vector3.zero && DP._raycastHitHipsRight.collider.tag == "Bar")
			{
				GB._targetBar = DP._raycastHitHipsRight.collider.gameObject.transform.parent.gameObject;
				DP._playerController.ConfigureState(GrabBar.Instance);
			}
			else
			{
				DP._playerController.ConfigureState(AutoJump.Instance);
			}
		}
		else if (DP._raycastHitHeadTop.point != Vector3.zero && DP._raycastHitHeadTop.collider.tag == "Bar")
		{
			GB._targetBar = DP._raycastHitHeadTop.collider.gameObject.transform.parent.gameObject;
			DP._playerController.ConfigureState(GrabBar.Instance);
		}
		else if (DP._raycastHitHeadRight.point != Vector3.zero && DP._raycastHitHeadRight.collider.tag == "Bar")
		{
			GB._targetBar = DP._raycastHitHeadRight.collider.gameObject.transform.parent.gameObject;
			DP._playerController.ConfigureState(GrabBar.Instance);
		}
	}
}
