/*
 * Runs the player's death state. Enter checks the active boosts first. With invincibility or a
 * protection bubble it sends the player into Fall and clears nearby hazards instead of dying.
 * Otherwise it starts the death animation and sound. Execute then waits for the end clip of that
 * animation and, once per death, spends an extra life, restarts the tutorial, or asks the game
 * manager for a replay.
 */
using UnityEngine;

internal class Death : FMSstates
{
	/// <summary>
	/// The static constructor builds the only instance and the private constructor blocks others,
	/// so callers switch to this state through Instance.
	/// </summary>
	private static readonly Death instance;

	private bool _doneOnce;

	public static Death Instance
	{
		get
		{
			return instance;
		}
	}

	static Death()
	{
		instance = new Death();
	}

	private Death()
	{
	}

	public void Enter()
	{
		if (LevelManager.singleton._boostType.Exists((BoostType x) => x == BoostType.INVINCIBILITY))
		{
			DP._playerController.ConfigureState(Fall.Instance);
			// Invincibility clears every Traps-tagged collider within radius 1 of the player,
			// replacing each with a spike effect before deactivating it.
			Collider[] array = Physics.OverlapSphere(DP._player.transform.position, 1f);
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i].tag == "Traps")
				{
					DP._playerController.singleton.InstantiateParticleSpike(array[i].gameObject);
					array[i].gameObject.SetActive(false);
				}
			}
			return;
		}
		if (LevelManager.singleton._boostType.Exists((BoostType x) => x == BoostType.PROTECTIONBUBBLE))
		{
			DP._playerController.ConfigureState(Fall.Instance);
			// The bubble uses DP._rayonBubbleInvincibility as its radius and also kills
			// Enemy-tagged objects it reaches.
			Collider[] array = Physics.OverlapSphere(DP._player.transform.position, DP._rayonBubbleInvincibility);
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i].tag == "Traps")
				{
					DP._playerController.singleton.InstantiateParticleSpike(array[i].gameObject);
					array[i].gameObject.SetActive(false);
				}
				else if (array[i].tag == "Enemy")
				{
					PlayerController.KillEnemy(array[i].gameObject);
				}
			}
			return;
		}
		DP._currentState = "Death";
		DP._playerAnimator.Play("angelo_death");
		// Reset here so that Execute's outcome runs only once for this death.
		_doneOnce = false;
		SoundManager.singleton.playSfx("sfxDeathAngelo");
	}

	public void EnterTrigger(Transform trigger, Transform col)
	{
	}

	public void Execute()
	{
		if (!LevelManager.singleton._boostType.Exists((BoostType x) => x == BoostType.INVINCIBILITY) || !LevelManager.singleton._boostType.Exists((BoostType x) => x == BoostType.PROTECTIONBUBBLE))
		{
			if (DP._playerAnimator.GetCurrentAnimatorStateInfo(0).IsName("angelo_death_end") && !_doneOnce)
			{
				DP._player.GetComponent<CapsuleCollider>().enabled = false;
				// Needs at least one follower while _extraLife is positive: each life spent hides
				// and removes the last follower, e.g. 2 lives and 3 followers leave 1 and 2.
				if (GV._extraLife > 0)
				{
					DP._followers[DP._followers.Count - 1].gameObject.SetActive(false);
					DP._followers.RemoveAt(DP._followers.Count - 1);
					GV._extraLife--;
					GameManager.singleton.Resurrect();
				}
				else if (LevelManager.singleton._tuto)
				{
					GameManager.singleton.Resurrect();
					DVR._distance = 0f;
				}
				else
				{
					GameManager.singleton.askForDeathReplay();
				}
				_doneOnce = true;
			}
		}
	}

	public void Exit()
	{
		if (!LevelManager.singleton._boostType.Exists((BoostType x) => x == BoostType.INVINCIBILITY) || !LevelManager.singleton._boostType.Exists((BoostType x) => x == BoostType.PROTECTIONBUBBLE))
		{
			DP._playerController.clearRaycast();
			DP._camController.ResetCamera();
		}
	}

	public void ExitTrigger(Transform trigger, Transform col)
	{
	}

	public FMSstates GetInstance()
	{
		return this;
	}

	public void Gravity()
	{
	}

	public void Release()
	{
	}

	public void Tap()
	{
	}

	public void Update()
	{
	}
}
