/*
 * A singleton state that lifts the player by a computed height and then steps it sideways.
 * Bump.Update picks this state when a hip raycast hits but the matching head raycast does not.
 * Enter sets the target height, and Execute raises the player until that height is reached, then
 * moves it along x. Update hands control to Run once the player is above the target height and
 * past the x target posx. The FootCollider triggers keep DP._grounded current.
 */
using UnityEngine;
public sealed class AutoJump : FMSstates {
	private static readonly AutoJump instance = new AutoJump();

	static AutoJump() {
	}

	float posx;
	float op = 1f;

	private AutoJump() {
	}

	public static AutoJump Instance {
		get { return instance; }
	}

	public void Enter(){
		// Clearing only the X and Y position freeze bits leaves every other constraint frozen,
		// including the Z position and all rotations.
		DP._playerRigidbody.constraints = ~(RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY);
		posx = 0f;
		op = 1f;

		DP._currentState = "AutoJump";

		AJS._playerStartPos = DP._player.transform.position;

		float dist = 0.4f;

		// A zero hit point means the right hip ray missed, so the left hit is used and op becomes
		// -0.5, which makes the later sideways step go left at half length. Example: an obstacle
		// 1.0 above the player gives dist = 0.4 + 1.0 + 0.15 = 1.55.
		if (DP._raycastHitHipsRight.point != Vector3.zero) {
			dist += DP._raycastHitHipsRight.collider.gameObject.transform.position.y - DP._player.transform.position.y + 0.15f;
		} else {
			dist += DP._raycastHitHipsLeft.collider.gameObject.transform.position.y - DP._player.transform.position.y + 0.15f;
			op = -0.5f;
		}
		AJS._playerFinalPos = AJS._playerStartPos + Vector3.up * dist;

		DP._playerAnimator.SetInteger ("State", 3);
		DP._playerRigidbody.velocity = Vector3.zero;
	}

	public void Execute(){
		if (AJS._playerFinalPos.y > DP._player.transform.position.y) {
			if (DP._playerSide == "Left") {
				DP._player.transform.position += DP._player.transform.up * AJS._yActSpeed * Time.deltaTime;
			} else {
				DP._player.transform.position += DP._player.transform.up * AJS._yActSpeed * Time.deltaTime + DP._player.transform.right * DP._actXSpeed * Time.deltaTime;
			}
		} else {
			// posx is fixed only once per entry, because Enter resets it to 0; Update compares the
			// player's x against it.
			if (posx == 0f) {
				posx = DP._player.transform.position.x + AJS._stepSpeed * op;
			}

			var step = AJS._stepSpeed * Time.deltaTime;

			// The MoveTowards target is rebuilt from the current x each frame, so the player keeps
			// advancing by step every frame until Update switches state.
			DP._player.transform.position = Vector3.MoveTowards (DP._player.transform.position, new Vector3 (DP._player.transform.position.x + AJS._stepSpeed * op, DP._player.transform.position.y, DP._player.transform.position.z), step);
		}
	}

	public void Exit(){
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
	}

	public void Release(){
	}

	public void Update(){
		if (DP._playerSide == "Left" && DP._player.transform.position.x <= posx && DP._player.transform.position.y > AJS._playerFinalPos.y) {
			DP._playerController.ConfigureState (Run.Instance);
			return;
		}

		if (DP._playerSide == "Right" && DP._player.transform.position.x >= posx && DP._player.transform.position.y > AJS._playerFinalPos.y) {
			DP._playerController.ConfigureState (Run.Instance);
		}
	}
	
}
