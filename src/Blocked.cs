/*
 * A singleton state entered when the player is blocked. Enter zeroes horizontal speed, loads the
 * stand forces from BLK, attaches a pooled effect to the player and plays a sound. Execute
 * integrates a fading upward force against gravity until the feet land, then snaps the player to
 * the ground hit point. Reaching a death animation switches to Death, and a tap while
 * angelo_blocked plays switches to Jump. Exit stops and hides the effect so its pool entry becomes
 * free again.
 */
using UnityEngine;

public sealed class Blocked : FMSstates {
	private static readonly Blocked instance = new Blocked();

	static Blocked() {
	}

	float _yForce;
	float _xForce;
	ParticleSystem ps;

	private Blocked() {
	}

	public static Blocked Instance {
		get { return instance; }
	}

	public void Enter(){
		DP._currentState = "Blocked";

		DP._actXSpeed = 0f;
		BLK._yInstSpeed = 0f;
		DP._grounded = false;

		_xForce = BLK._standXForce;
		_yForce = BLK._standYForce;

		// Pool 11 is the blocked effect; Find takes the first free (inactive) entry.
		ps = ParticlesManager.singleton._pool [11].Find (x => !x.gameObject.activeSelf)._ps;
		ps.transform.parent.gameObject.SetActive (true);
		ps.transform.parent.transform.parent = DP._player.transform;
		ps.transform.parent.transform.localPosition = Vector3.zero;
		ps.Play ();

		DP._playerAnimator.SetInteger ("State", 2);

		SoundManager.singleton.playSfx ("sfxBlockedSound");
	}

	public void Execute(){

		// _yForce shrinks 25 times faster than gravity is subtracted from the speed, so the upward
		// push dies out quickly and the speed turns negative.
		BLK._yInstSpeed += (_yForce - DP._actGravity) * Time.deltaTime;
		_yForce -= DP._actGravity * Time.deltaTime * 25f;

		// A landing is accepted only while the speed is zero or falling, so ground contact during
		// the rise does not stop the push.
		if (DP._grounded && BLK._yInstSpeed <= 0f) {
			BLK._yInstSpeed = 0f;
			_xForce = 0f;
			_yForce = 0f;

			DP._player.transform.position = new Vector3 (DP._player.transform.position.x, DP._raycastHitFeetDown.point.y, DP._player.transform.position.z);
		}

		DP._player.transform.position += DP._player.transform.up * BLK._yInstSpeed * Time.deltaTime;
		DP._player.transform.position += DP._player.transform.right * _xForce * Time.deltaTime;

		// If a Jump animation is still playing, it is set back to state 2, the value Enter used.
		if (DP._playerAnimator.GetCurrentAnimatorStateInfo (0).IsName("angelo_Jump")) {
			DP._playerAnimator.SetInteger ("State", 2);
		}

		if (DP._playerAnimator.GetCurrentAnimatorStateInfo (0).IsName("angelo_death") || DP._playerAnimator.GetCurrentAnimatorStateInfo (0).IsName("angelo_death_end")) {
			DP._playerController.ConfigureState (Death.Instance);
		}
	}

	public void Exit(){
		DP._playerController.clearRaycast ();

		ps.Stop ();
		ps.transform.parent.gameObject.SetActive (false);
	}

	public void EnterTrigger(Transform trigger, Transform col){
		if (trigger.name == "FootCollider") {
			DP._grounded = true;
		}
	}

	public void ExitTrigger(Transform trigger, Transform col){
		if (trigger.name == "FootCollider") {
			DP._grounded = false;
		}
	}

	public FMSstates GetInstance(){
		return Instance;
	}

	public void Tap(){
		if (DP._playerAnimator.GetCurrentAnimatorStateInfo (0).IsName ("angelo_blocked")) {
			DP._playerController.ConfigureState (Jump.Instance);
		}
	}

	public void Release(){
	}

	public void Update(){
	}
}
