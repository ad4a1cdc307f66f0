/*
 * A singleton state. Enter opens EndGameDaily and closes MenuInGame. Each Execute frame keeps the
 * idle animation playing and the main camera's Blur effect enabled. Exit clears
 * CameraController.isInEndDailyChallenge. The trigger and input hooks do nothing.
 */
using UnityEngine;
public sealed class AtChest : FMSstates {
	private static readonly AtChest instance = new AtChest();

	static AtChest() {
	}

	private AtChest() {
	}

	public static AtChest Instance {
		get { return instance; }
	}

	public void Enter(){
		EndGameDaily.Open ();
		MenuInGame.Close ();
	}

	public void Execute(){
		DP._playerAnimator.Play ("angelo_idle");
		Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Blur> ().enabled = true;
	}

	public void Exit(){
		CameraController.isInEndDailyChallenge = false;
	}

	public void EnterTrigger(Transform trigger, Transform col){
	}

	public void ExitTrigger(Transform trigger, Transform col){
	}

	public FMSstates GetInstance(){
		return Instance;
	}

	public void Tap(){
	}

	public void Release(){
	}

	public void Update(){
	}
}
