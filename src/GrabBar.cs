/*
 * Swings the player around a bar. Enter snaps the player under GB._targetBar, freezes physics and
 * switches off the bar's collider. Each Execute turns the player around the bar at a speed that
 * depends on the angle, counts full turns, and keeps a swing effect and sound running. A tap hands
 * over to JumpBar. Exit places the player beside, on top of or under the bar by the final angle,
 * records the side in GB._dir, restores the collider and stops the effects.
 */
using UnityEngine;

public class GrabBar : FMSstates
{
	private static readonly GrabBar instance;

	/// <summary>
	/// Holds the sign of the rotation quaternion's z from the previous frame; it starts at 1 and
	/// carries over between grabs.
	/// </summary>
	private float oldSignRotation = 1f;

	private ParticleSystem ps;

	private ParticleSystem ps2;

	private float speed;

	public static GrabBar Instance
	{
		get
		{
			return instance;
		}
	}

	static GrabBar()
	{
		instance = new GrabBar();
	}

	private GrabBar()
	{
	}

	public void Enter()
	{
		GameManager.singleton._currentChar._barsCount++;
		DP._currentState = "GrabBar";
		// Each grab restarts at speed 350, which turns at 350 × 1.5 = 525 degrees per second.
		speed = 350f;
		DP._playerRigidbody.constraints = RigidbodyConstraints.FreezeAll;
		// The collider stays off for the whole swing and is switched back on in Exit.
		GB._targetBar.GetComponent<CapsuleCollider>().enabled = false;
		DP._playerRigidbody.velocity = Vector3.zero;
		DP._player.transform.eulerAngles = Vector3.zero;
		// Because the rotation is reset first, the swing starts with the player hanging 0.975
		// below the bar at angle 0, on the z = 0 plane.
		DP._player.transform.position = new Vector3(GB._targetBar.transform.position.x, GB._targetBar.transform.position.y - 0.975f, 0f);
		ps = ParticlesManager.singleton._pool[16].Find((Particles x) => !x.gameObject.activeSelf)._ps;
		ps.transform.parent.gameObject.SetActive(true);
		ps.transform.parent.transform.parent = DP._player.transform;
		ps.transform.parent.transform.position = DP._player.transform.position;
		ps.Play();
		if (DP._playerSide == "Right")
		{
			DP._playerAnimator.SetInteger("State", 16);
		}
		else
		{
			DP._playerAnimator.SetInteger("State", 17);
		}
		SoundManager.singleton.playSfx("grabbar");
	}

	public void Execute()
	{
		// A turn is counted when the sign flips back to positive, and Mathf.Sign gives 1 for zero
		// too. Facing right adds to _bar360Count, otherwise to _bar360revertCount.
		if (oldSignRotation != Mathf.Sign(DP._player.transform.rotation.z))
		{
			oldSignRotation = Mathf.Sign(DP._player.transform.rotation.z);
			if (oldSignRotation == 1f)
			{
				if (DP._playerSide == "Right")
				{
					GameManager.singleton._currentChar._bar360Count++;
				}
				else
				{
					GameManager.singleton._currentChar._bar360revertCount++;
				}
			}
		}
		if (DP._playerSide == "Right")
		{
			// Right swings in the positive direction about the player's forward axis and Left in
			// the negative, at speed × 1.5 degrees per second.
			DP._player.transform.RotateAround(GB._targetBar.transform.position, DP._player.transform.forward, speed * Time.deltaTime * 1.5f);
		}
		else
		{
			DP._player.transform.RotateAround(GB._targetBar.transform.position, DP._player.transform.forward, -speed * Time.deltaTime * 1.5f);
		}
		if (DP._playerSide == "Right")
		{
			// Speed follows eight 45° sectors of the z angle, each with a target. Speed on the far
			// side of the target eases toward it at 200 or 1000 per second; speed on the near side
			// jumps to it. Entering 45–90° at 350 drops by 1000 per second to 200, while entering
			// below 200 jumps straight to 200. Facing right, the swing slows over 0–180° and
			// speeds up over 180–360°.
			if (DP._player.transform.eulerAngles.z < 45f)
			{
				if (speed > 350f)
				{
					speed -= 200f * Time.deltaTime;
				}
				else
				{
					speed = 350f;
				}
			}
			else if (DP._player.transform.eulerAngles.z < 90f)
			{
				if (speed > 200f)
				{
					speed -= 1000f * Time.deltaTime;
				}
				else
				{
					speed = 200f;
				}
			}
			else if (DP._player.transform.eulerAngles.z < 135f)
			{
				if (speed > 150f)
				{
					speed -= 200f * Time.deltaTime;
				}
				else
				{
					speed = 150f;
				}
			}
			else if (DP._player.transform.eulerAngles.z < 180f)
			{
				if (speed > 100f)
				{
					speed -= 200f * Time.deltaTime;
				}
				else
				{
					speed = 100f;
				}
			}
			else if (DP._player.transform.eulerAngles.z < 225f)
			{
				if (speed < 450f)
				{
					speed += 1000f * Time.deltaTime;
				}
				else
				{
					speed = 450f;
				}
			}
			else if (DP._player.transform.eulerAngles.z < 270f)
			{
				if (speed < 500f)
				{
					speed += 200f * Time.deltaTime;
				}
				else
				{
					speed = 500f;
				}
			}
			else if (DP._player.transform.eulerAngles.z < 315f)
			{
				if (speed < 550f)
				{
					speed += 200f * Time.deltaTime;
				}
				else
				{
					speed = 550f;
				}
			}
			else if (DP._player.transform.eulerAngles.z < 360f)
			{
				if (speed < 600f)
				{
					speed += 200f * Time.deltaTime;
				}
				else
				{
					speed = 600f;
				}
			}
		}
		if (DP._playerSide == "Left")
		{
			// Left mirrors the right table: angle z here matches 360 − z there, so below 45°
			// targets 600, as 315–360° does for Right.
			if (DP._player.transform.eulerAngles.z < 45f)
			{
				if (speed < 600f)
				{
					speed += 200f * Time.deltaTime;
				}
				else
				{
					speed = 600f;
				}
			}
			else if (DP._player.transform.eulerAngles.z < 90f)
			{
				if (speed < 550f)
				{
					speed += 200f * Time.deltaTime;
				}
				else
				{
					speed = 550f;
				}
			}
			else if (DP._player.transform.eulerAngles.z < 135f)
			{
				if (speed < 500f)
				{
					speed += 200f * Time.deltaTime;
				}
				else
				{
					speed = 500f;
				}
			}
			else if (DP._player.transform.eulerAngles.z < 180f)
			{
				if (speed < 450f)
				{
					speed += 1000f * Time.deltaTime;
				}
				else
				{
					speed = 450f;
				}
			}
			else if (DP._player.transform.eulerAngles.z < 225f)
			{
				if (speed > 100f)
				{
					speed -= 200f * Time.deltaTime;
				}
				else
				{
					speed = 100f;
				}
			}
			else if (DP._player.transform.eulerAngles.z < 270f)
			{
				if (speed > 150f)
				{
					speed -= 200f * Time.deltaTime;
				}
				else
				{
					speed = 150f;
				}
			}
			else if (DP._player.transform.eulerAngles.z < 315f)
			{
				if (speed > 200f)
				{
					speed -= 1000f * Time.deltaTime;
				}
				else
				{
					speed = 200f;
				}
			}
			else if (DP._player.transform.eulerAngles.z < 360f)
			{
				if (speed > 350f)
				{
					speed -= 200f * Time.deltaTime;
				}
				else
				{
					speed = 350f;
				}
			}
		}
		if (DP._playerSide == "Right")
		{
			// Every frame of the swing takes the same effect, the pool's first entry (its parent is
			// always active), and plays it; Exit stops it.
			ps2 = ParticlesManager.singleton._pool[17].Find((Particles x) => x.transform.parent.gameObject.activeSelf)._ps;
			ps2.transform.parent.gameObject.SetActive(true);
			ps2.transform.parent.transform.parent = DP._player.transform;
			ps2.transform.parent.transform.position = DP._player.transform.position;
			ps2.Play();
		}
		else
		{
			ps2 = ParticlesManager.singleton._pool[20].Find((Particles x) => x.transform.parent.gameObject.activeSelf)._ps;
			ps2.transform.parent.gameObject.SetActive(true);
			ps2.transform.parent.transform.parent = DP._player.transform;
			ps2.transform.parent.transform.position = DP._player.transform.position;
			ps2.Play();
		}
		// Called on every swing frame; Exit stops the sound.
		SoundManager.singleton.playTurningBar();
	}

	public void Exit()
	{
		// Facing right: up to 135° the player leaves beside the bar (0.33 right, 0.5 below), up to
		// 225° on top (0.05 above) counting a bar-up, and beyond that 1 below counting a bar-down.
		// Facing left uses the mirrored order and leaves 0.33 to the left at the far end.
		if (DP._playerSide == "Right")
		{
			if (DP._player.transform.eulerAngles.z <= 135f)
			{
				DP._player.transform.localPosition = new Vector3(GB._targetBar.transform.position.x + 0.33f, GB._targetBar.transform.position.y - 0.5f, 0f);
				GB._dir = Direction.Right;
			}
			else if (DP._player.transform.eulerAngles.z <= 225f)
			{
				DP._player.transform.localPosition = new Vector3(GB._targetBar.transform.position.x, GB._targetBar.transform.position.y + 0.05f, 0f);
				GB._dir = Direction.up;
				GameManager.singleton._currentChar._barupCount += 1;
			}
			else
			{
				DP._player.transform.localPosition = new Vector3(GB._targetBar.transform.position.x, GB._targetBar.transform.position.y - 1f, 0f);
				GB._dir = Direction.down;
				GameManager.singleton._currentChar._bardownCount += 1;
			}
		}
		else if (DP._player.transform.eulerAngles.z <= 135f)
		{
			DP._player.transform.localPosition = new Vector3(GB._targetBar.transform.position.x, GB._targetBar.transform.position.y - 1f, 0f);
			GB._dir = Direction.down;
			GameManager.singleton._currentChar._bardownCount += 1;
		}
		else if (DP._player.transform.eulerAngles.z <= 225f)
		{
			DP._player.transform.localPosition = new Vector3(GB._targetBar.transform.position.x, GB._targetBar.transform.position.y + 0.05f, 0f);
			GB._dir = Direction.up;
			GameManager.singleton._currentChar._barupCount += 1;
		}
		else
		{
			DP._player.transform.localPosition = new Vector3(GB._targetBar.transform.position.x - 0.33f, GB._targetBar.transform.position.y - 0.5f, 0f);
			GB._dir = Direction.Right;
		}
		GB._targetBar.GetComponent<CapsuleCollider>().enabled = true;
		ps.Stop();
		ps.transform.parent.gameObject.SetActive(false);
		if (ps2 != null)
		{
			ps2.Stop();
			ps2.transform.parent.gameObject.SetActive(false);
		}
		DP._playerRigidbody.constraints = RigidbodyConstraints.FreezeAll;
		SoundManager.singleton.StopTurningBar();
	}

	public void EnterTrigger(Transform trigger, Transform col)
	{
	}

	public void ExitTrigger(Transform trigger, Transform col)
	{
	}

	public FMSstates GetInstance()
	{
		return Instance;
	}

	public void Tap()
	{
		// A tap at any angle hands over to JumpBar.
		DP._playerController.ConfigureState(JumpBar.Instance);
	}

	public void Release()
	{
	}

	public void Update()
	{
	}
}
