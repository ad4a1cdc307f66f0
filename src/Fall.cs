/*
 * Handles free falling. Enter records the start height, zeroes AR's fall speed and takes a
 * horizontal drift from FS only when facing right. Each Execute either lands into Run, switches to
 * WallSlide or AutoJump on contact, or moves the player down by a step that grows every frame.
 * Update repeats the contact checks and adds bar grabs. A tap within FS._maxDelayTime of the
 * fall's start still gives a normal jump; a later tap gives a double jump.
 */
using UnityEngine;

public sealed class Fall : FMSstates
{
	private static readonly Fall instance;

	private float _actXSpeed;

	private ParticleSystem ps;

	private float _actTime;

	public static Fall Instance
	{
		get
		{
			return instance;
		}
	}

	static Fall()
	{
		instance = new Fall();
	}

	private Fall()
	{
	}

	public void Enter()
	{
		DP._currentState = "Fall";
		DP._lastPosY = DP._player.transform.position.y;
		AR._yInstSpeed = 0f;
		_actXSpeed = FS._actXSpeed;
		_actTime = 0f;
		if (DP._playerSide == "Right")
		{
			DP._playerAnimator.SetInteger("State", 6);
		}
		else
		{
			DP._playerAnimator.SetInteger("State", 7);
			// Facing left, the fall is straight down.
			_actXSpeed = 0f;
		}
	}

	public void Execute()
	{
		// Landing on a Traps-tagged collider does not end the fall.
		if (DP._grounded && DP._raycastHitFeetDown.collider != null && DP._raycastHitFeetDown.collider.gameObject.tag != "Traps")
		{
			DP._playerController.ConfigureState(Run.Instance);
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
			DP._playerController.ConfigureState(AutoJump.Instance);
		}
		else
		{
			// AR._yInstSpeed is a per-frame step, not a rate. It moves the player before it grows,
			// so the first frame moves 0; with _multGravity 1, gravity 20 and deltaTime 0.02 it
			// grows by 0.4 each frame.
			DP._player.transform.position -= DP._player.transform.up * AR._yInstSpeed;
			_actTime += Time.deltaTime;
			DP._player.transform.position += DP._player.transform.right * _actXSpeed * Time.deltaTime;
			AR._yInstSpeed += AR._multGravity * DP._actGravity * Time.deltaTime;
		}
	}

	public void Exit()
	{
	}

	public void EnterTrigger(Transform trigger, Transform col)
	{
		if (trigger.name == "FootCollider")
		{
			DP._grounded = true;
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
		// A set DJS.activated blocks further air jumps, and taps while facing left are ignored.
		if (!DJS.activated && DP._playerSide == "Right")
		{
			// _actTime counts seconds spent falling, so a tap just after walking off an edge is
			// still handled as a ground jump.
			if (_actTime < FS._maxDelayTime)
			{
				DP._playerController.ConfigureState(Jump.Instance);
			}
			else
			{
				DJS.activated = true;
				DP._playerController.ConfigureState(DoubleJump.Instance);
			}
		}
	}

	public void Release()
	{
	}

	public void Update()
	{
		// Against a wall, WallSlide starts when the player moves sideways; with no sideways speed
		// it starts only while JS._yInstSpeed is negative.
		if (((DP._raycastHitHeadRight.point != Vector3.zero && DP._raycastHitHipsRight.point != Vector3.zero) || (DP._raycastHitHeadLeft.point != Vector3.zero && DP._raycastHitHipsLeft.point != Vector3.zero)) && ((DP._actXSpeed == 0f && JS._yInstSpeed < 0f) || DP._actXSpeed != 0f))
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
