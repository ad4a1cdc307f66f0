/*
 * Runs a bumper that waits delay seconds after being enabled, then attaches a pooled BUMP particle
 * to the gift follower and redeems the gift reward. Each frame it also tells its child animators
 * to enter once the player is near, and plays a recharge sound when an animator reaches the bump
 * state. On player contact it plays the local explosion and hides the pooled particle.
 */
using UnityEngine;

using DG.Tweening;

public class BumpBehaviour : MonoBehaviour
{
	private bool doingIt = false;
	private float timer;
	private bool donOnce;
	private float delay = 1;

	/// <summary>
	/// Static, so every bumper shares one pooled particle, and whichever bumper the player touches
	/// next stops and hides it.
	/// </summary>
	private static ParticleSystem ps;
	private GameObject _player;

	// Use this for initialization
	void Start ()	
	{
		_player = GameObject.Find("Player");
	}

	public void bump()
	{
		Animator[] animators = GetComponentsInChildren<Animator>();

		foreach (UnityEngine.Animator animator in animators)
		{
			// Together the two tests pick an animator between 0 and 1 unit behind the player on x:
			// with the animator at 9.5 and the player at 10 the difference is -0.5, so the
			// explosion plays.
			if(animator.transform.position.x - DP._player.transform.position.x < 0)
			{
				if(animator.transform.position.x - DP._player.transform.position.x > -1)
				{
					transform.GetComponentInChildren<ParticleSystem>().Play();
					SoundManager.singleton.playSfx("sfxCanonPropExplosion");
				}
			}
		}
	}
	
	private void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Player")
		{
			bump();
			GameManager.singleton.bumpState();
			if(ps != null)
			{
				ps.Stop();
				ps.transform.parent.gameObject.SetActive(false);
				ps = null;
			}
		}
	}

	private void OnDisable()
	{
		doingIt = false;

		Animator[] animators = GetComponentsInChildren<Animator>();

		foreach (UnityEngine.Animator animator in animators)
		{
			animator.SetBool("enterBumper",false);
			if(animator != null)
				animator.Play("idle");
		}
	}

	/// <summary>
	/// Restarts the delay timer and the sound latch and puts every animator back in idle, so a
	/// reused bumper runs its sequence again.
	/// </summary>
	private void OnEnable()
	{
		timer = 0;
		doingIt = true;
		donOnce = false;
		Animator[] animators = GetComponentsInChildren<Animator>();

		foreach (UnityEngine.Animator animator in animators)
		{
			animator.SetBool("enterBumper",false);
			if(animator != null)
				animator.Play("idle");
		}
	}

	void Update ()	
	{
		if(doingIt)
		{
			timer += Time.deltaTime;
			// With delay 1, this runs once after one second and redeems the reward once, since
			// doingIt is cleared here.
			if(timer > delay)
			{
				doingIt = false;
				// The predicate matches a free (inactive) BUMP particle.
				ps = ParticlesManager.singleton._pool[(int)ParticleType.BUMP].Find(x => !x.gameObject.activeSelf)._ps;
                ps.transform.parent.gameObject.SetActive(true);
                // The particle's holder object is moved under the gift follower and placed at a
                // fixed local offset.
                ps.transform.parent.transform.parent = DP.GiftFollower.transform;
                ps.transform.parent.transform.localPosition = new Vector3(-340,0,0);
                ps.Play();
				BumpMenu.RedeemGiftReward();
			}
		}

		Animator[] animators = GetComponentsInChildren<Animator>();

		foreach (UnityEngine.Animator animator in animators)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).IsName("bump") && !donOnce)
			{
				donOnce = true;
				SoundManager.singleton.playSfx("sfxCanonPropRecharge");
			}			
		}


		// Negative differences also pass, so the enter flag stays set while the bumper is less
		// than 2 units ahead of the player or anywhere behind.
		if(transform.position.x - _player.transform.position.x  < 2)
		{
			foreach (UnityEngine.Animator animator in animators)
			{
			    animator.SetBool("enterBumper",true);
			}
		}
	}
}
