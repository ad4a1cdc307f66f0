/*
 * Moves a flying enemy along its negative right axis at _speed once it is within _TriggerDistStart
 * of the player along x. It has no ground check. When the player is more than _TriggerDistEnd past
 * it, or when it touches a Gap object, it only deactivates. Touching the player stops it. The
 * death chain matches the crawler's: a blend-shape tween, then pool 27's effect with the flyer
 * sound, then a kill count and reset after two seconds.
 */
using UnityEngine;
using System.Collections;

public class FlyingEnemy : Enemy
{
	public float _speed;
	public float _TriggerDistStart;
	public float _TriggerDistEnd;

	float _yInstSpeed;
	float _multGravity = 0.03f;
	float _actGravity = 9;
	bool goesRight;
	RaycastHit _hit;
	SkinnedMeshRenderer _renderer;
	ParticleSystem ps;

	bool didOnce = false;

	void Update()
	{
		if (_active)
		{
			// Uses raw world x positions, so the check only passes once the enemy is less than
			// _TriggerDistStart ahead of the player.
			if (transform.position.x - DP._player.transform.position.x < _TriggerDistStart)
			{
				transform.position -= transform.right * _speed * Time.deltaTime;
			}
		}
		if (DP._player.transform.position.x - transform.position.x > _TriggerDistEnd) {
			// Unlike reset, this leaves occupied set and keeps the enemy in its spawner's list.
			// newSpawn will not pick it again until EnemySpawn.reset resets it.
			gameObject.SetActive(false);
		}
	}

	void Fall()
	{
		transform.position -= transform.up * _yInstSpeed;
		_yInstSpeed += _multGravity * _actGravity * Time.deltaTime;
	}

	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "Gap")
		{
			gameObject.SetActive(false);
		}
		else if (col.gameObject.tag == "Player")
		{
			Stop();
		}
	}

	public override void DoDeath()
	{
		// iTween sends values from 0 to 100 over 0.1 s to AnimationDeath, then calls FXDeath.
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
		// Sets _renderer, which FXDeath needs when it hides the mesh.
		_renderer = transform.FindChild("robotFlying_rig/robotFlying").GetComponent<SkinnedMeshRenderer>();
		_renderer.SetBlendShapeWeight(0,i);
	}

	void FXDeath()
	{
		ps = ParticlesManager.singleton._pool [27].Find(x => !x.gameObject.activeSelf)._ps;
		ps.transform.parent.gameObject.SetActive (true);
		ps.transform.parent.transform.position = transform.position;
		ps.Play ();
		SoundManager.singleton.playSfx ("sfxFlyerExplose");
		// Turning off the collider stops further hits during the two-second effect.
		gameObject.GetComponent<BoxCollider> ().enabled = false;
		_renderer.gameObject.SetActive (false);
		StartCoroutine (FinalDeath ());
	}

	void OnDisable()
	{
		// Runs on any deactivation, including the one in Update, and restores the mesh, blend
		// shape and collider.
		_renderer = transform.FindChild("robotFlying_rig/robotFlying").GetComponent<SkinnedMeshRenderer>();
		_renderer.SetBlendShapeWeight(0, 0);
		_renderer.gameObject.SetActive (true);
			gameObject.GetComponent<BoxCollider>().enabled = true;
		didOnce = false;
	}

	IEnumerator FinalDeath()
	{
		yield return new WaitForSeconds (2);
		if (ps != null) {
			ps.Stop ();
			ps.transform.parent.gameObject.SetActive (false);
		}
		// Adds to the player's total kill count, the flyer kill count and the global kill count;
		// FinalDeathReset skips all three.
		GameManager.singleton._currentChar._killenemiesCount++;
		GameManager.singleton._currentChar._killflyersCount++;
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
