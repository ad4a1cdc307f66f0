/*
 * Drives a rising enemy. Reposition lowers it by 0.25 and turns off its collider. FixedUpdate then
 * raises it slowly for 0.75 s, after which it speeds up and turns the collider back on. It goes
 * back to its pool once the player is 6 units past it along x. Gap or Traps contact starts a death
 * chain with pool 28's effect and a rocket kill count. Player contact stops it. OnDisable restores
 * the countdown, blend shape and collider for reuse.
 */
using UnityEngine;
using System.Collections;

public class UperEnemy : Enemy {

	float _speed = 1.75f;
	float _TriggerDistStart = 2.0f;
	public float _TriggerDistEnd = 6;

	float _yInstSpeed;
	float _multGravity = 0.0f;
	float _actGravity = 0;
	bool _grounded;
	/// <summary>
	/// Countdown in seconds for the slow emerging phase; OnDisable sets it back to 0.75.
	/// </summary>
	float timer = 0.75f;

	public bool _first = true;

	RaycastHit _hit;
	SkinnedMeshRenderer _renderer;
	ParticleSystem ps;

	public override void Reposition ()
	{
		base.Reposition ();
		// The collider stays off while the enemy rises out of the ground and comes back in
		// FixedUpdate after the countdown.
		GetComponent<Collider> ().enabled = false;
		transform.position -= transform.up * 0.25f;
	}

	void FixedUpdate()
	{
		if (_active)
		{
			// For the first 0.75 s it rises at 0.15 units/s, about 0.11 units in total, then at
			// 1.75 units/s.
			if (timer < 0) {
				_speed = 1.75f;
				GetComponent<Collider> ().enabled = true;
			} else {
				timer -= Time.fixedDeltaTime;
				_speed = 0.15f;
			}
			transform.position += transform.up * _speed * Time.fixedDeltaTime;
		}

		// Uses the literal 6 here, not _TriggerDistEnd.
		if (DP._player.transform.position.x - transform.position.x > 6) {
			reset ();
		}
	}

	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "Gap" || col.gameObject.tag == "Traps")
		{
			DoDeath ();
		}
		else if (col.gameObject.tag == "Player")
		{
			Stop();
			// Turning off the collider after touching the player prevents repeat hits.
			gameObject.GetComponent<BoxCollider> ().enabled = false;
		}
	}

	public override void DoDeath()
	{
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
		_renderer = transform.FindChild("enemy_rig/enemyUper").GetComponent<SkinnedMeshRenderer>();
		_renderer.SetBlendShapeWeight(0,i);
		// Stops the first particle system found on this object or its children on each tween step.
		transform.GetComponentInChildren<ParticleSystem> ().Stop ();
	}

	void FXDeath()
	{
		ps = ParticlesManager.singleton._pool [28].Find(x => !x.gameObject.activeSelf)._ps;
		ps.transform.parent.gameObject.SetActive (true);
		ps.transform.parent.transform.position = transform.position;
		ps.Play ();
		SoundManager.singleton.playSfx ("sfxRocketExplose");
		_renderer.gameObject.SetActive (false);
		StartCoroutine (FinalDeath ());
	}

	void OnDisable()
	{
		// Restarts the countdown so a reused instance emerges slowly again.
		timer = 0.75f;
		_first = true;
		_renderer = transform.FindChild("enemy_rig/enemyUper").GetComponent<SkinnedMeshRenderer>();
		_renderer.SetBlendShapeWeight(0, 0);
		_renderer.gameObject.SetActive (true);
		_grounded = false;
			gameObject.GetComponent<BoxCollider>().enabled = true;
	}

	IEnumerator FinalDeath()
	{
		yield return new WaitForSeconds (2);
		if (ps != null) {
			ps.Stop ();
			ps.transform.parent.gameObject.SetActive (false);
		}
		// Counted only on the death path; FinalDeathReset resets without counting.
		GameManager.singleton._currentChar._killenemiesCount++;
		GameManager.singleton._currentChar._KillRocketsCount++;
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
