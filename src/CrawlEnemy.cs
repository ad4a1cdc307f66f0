/*
 * Drives a ground-walking enemy that moves along its negative right axis once the player is close,
 * and that sticks to the ground found by a short downward ray or falls with growing speed. When
 * the player has passed far enough, the enemy goes back to its pool through Enemy.reset. Touching
 * a Gap or Traps object starts the death chain: DoDeath tweens a blend shape, FXDeath plays a
 * pooled effect and hides the mesh, and FinalDeath counts the kill two seconds later and resets.
 * OnDisable undoes those death changes so the pooled object can be reused.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class CrawlEnemy : Enemy
{
	float _speed = 0.75f;
	float _TriggerDistStart = 10.0f;
	public float _TriggerDistEnd;

	float _yInstSpeed;
	float _multGravity = 0.03f;
	float _actGravity = 1.5f;
	bool _grounded;

	RaycastHit _hit;
	SkinnedMeshRenderer _renderer;
	ParticleSystem ps;

	bool didOnce = false;

	void Update()
	{
		if (_active)
		{
			Vector3 localTargetCrawler = transform.TransformPoint(transform.position);
			Vector3 localTargetPlayer = transform.TransformPoint(DP._player.transform.position);
			// Movement is scaled by Time.deltaTime, so 0.75 means 0.75 units per second.
			if (localTargetCrawler.x - localTargetPlayer.x < _TriggerDistStart)
			{
				_speed = 0.75f;
				transform.position -= transform.right * _speed * Time.deltaTime;
			}
		}

		// Enemy.reset deactivates the object, so this check stops running right after it fires.
		if (DP._player.transform.position.x - transform.position.x > _TriggerDistEnd) {
			reset ();
		}
		// Draws the ground ray checked below: it starts 0.1 above the pivot, points 0.2 down, and
		// skips the Enemy, Player and Coins layers.
		Debug.DrawLine(transform.position + transform.up*0.1f,transform.position + transform.up*0.1f - transform.up * 0.2f, Color.red);
		//Gravity
		if (_active && !Physics.Raycast(transform.position + transform.up * 0.1f, -transform.up, out _hit, 0.2f, ~LayerMask.GetMask("Enemy","Player","Coins")))
		{
			// _yInstSpeed is only added to here, so a later fall resumes at the speed the previous
			// one reached.
			Fall();
		}
		else
		{
			_grounded = true;
			// When _active is false, short-circuiting skips the raycast, so this snap uses the hit
			// stored by the last cast.
			transform.position = new Vector3(transform.position.x, _hit.point.y, transform.position.z);
		}
	}

	void Fall()
	{
		// Each frame the position drops by the whole speed, not scaled by time, while the speed
		// grows by 0.03 * 1.5 = 0.045 per second.
		transform.position -= transform.up * _yInstSpeed;
		_yInstSpeed += _multGravity * _actGravity * Time.deltaTime;
	}

	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "Gap" || col.gameObject.tag == "Traps")
		{
			DoDeath ();
		}
		else if (col.gameObject.tag == "Player")
		{
			// Stop only clears _active, so movement and ground checks halt but the object stays
			// visible.
			Stop();
		}
	}

	public override void DoDeath()
	{
		// iTween calls the named methods on this GameObject: AnimationDeath for each value from 0
		// to 100 over 0.1 s, then FXDeath.
		Hashtable ht2 = new Hashtable();
		ht2.Add("from", 0f);
		ht2.Add("to", 100f);
		ht2.Add("time", .1f);
		ht2.Add("onupdate", "AnimationDeath");
		ht2.Add("oncomplete", "FXDeath");
		iTween.ValueTo(gameObject, ht2);
	}

	void AnimationDeath(float i)
	{
		// FXDeath uses _renderer as set here, so this tween step must run before it.
		_renderer = transform.FindChild("enemy_rig/enemyCrawl").GetComponent<SkinnedMeshRenderer>();
		_renderer.SetBlendShapeWeight(0,i);
	}

	void FXDeath()
	{
		// Takes the first free (inactive) pooled effect and moves it to the crawler.
		ps = ParticlesManager.singleton._pool [3].Find(x => !x.gameObject.activeSelf)._ps;
		ps.transform.parent.gameObject.SetActive (true);
		ps.transform.parent.transform.position = transform.position;
		ps.Play ();
		SoundManager.singleton.playSfx ("sfxCrawlerExplose");
		// The collider is turned off so nothing else hits the enemy while the effect plays.
		gameObject.GetComponent<BoxCollider> ().enabled = false;
		_renderer.gameObject.SetActive (false);
		StartCoroutine (FinalDeath ());
	}

	void OnDisable()
	{
		// Runs when reset deactivates the object and restores the blend shape, mesh and collider
		// that the death chain changed.
		_renderer = transform.FindChild("enemy_rig/enemyCrawl").GetComponent<SkinnedMeshRenderer>();
		_renderer.SetBlendShapeWeight(0, 0);
		_renderer.gameObject.SetActive (true);
		_grounded = false;
			gameObject.GetComponent<BoxCollider>().enabled = true;
		didOnce = false;
	}

	IEnumerator FinalDeath()
	{
		yield return new WaitForSeconds (2);
		// ps stays null if FXDeath never ran on this instance.
		if (ps != null) {
			ps.Stop ();
			ps.transform.parent.gameObject.SetActive (false);
		}
		// Only this path counts a kill; FinalDeathReset goes back to the pool without counting.
		GameManager.singleton._currentChar._killenemiesCount++;
		GameManager.singleton._currentChar._killcrawlersCount++;
		GV._killEnemiesCount++;
		reset ();
	}

	public IEnumerator FinalDeathReset()
	{
		yield return new WaitForSeconds (2);
		if (ps != null) {
			ps.Stop ();
			ps.transform.parent.gameObject.SetActive (false);
		}
		reset ();
	}
}
