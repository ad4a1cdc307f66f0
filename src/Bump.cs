/*
 * A singleton state for the jump that follows the end of an island. Enter reports the finished
 * island to analytics, clears boosters and followers, stops bonus effects and launches the player
 * upward. Execute moves the player along an arc; on the first falling frame it regenerates the
 * level, then snaps the player onto the first queued chunk. Update leaves for Run on landing, for
 * WallSlide when head and hip rays both hit, and for AutoJump when only a hip ray hits.
 * DP._bumpState is set to 2 while falling, 3 after generation and 0 on landing.
 */
using UnityEngine;
using DG.Tweening;

public sealed class Bump : FMSstates {
	private static readonly Bump instance = new Bump();

	static Bump() {
		_maxXSpeed = 60f;
		_maxYSpeed = 12.44f;
	}

	bool longBump;

	public static float _yForce;

	bool _generated;
	public static float _actXSpeed;
	float Yspeed;
	public static float _actYSpeed;
	float _xPos;
	/// <summary>
	/// When true on Exit, this adds one to GV._extraLife and a heart follower, then resets to
	/// false.
	/// </summary>
	public static bool _boughtHeart;
	public static float _maxXSpeed;
	public static float _maxYSpeed;

	float saveXInst;
	float saveYInst;

	public static float timer;

	ParticleSystem ps;

	bool canGenerate;
	bool doneOnce;

	EventDelegate ed;

	private Bump() {
	}

	public static Bump Instance {
		get { return instance; }
	}

	public void Enter(){
		// Subtracting the values stored at the last Exit gives the time, coins and gems gained
		// during the island that just ended.
		AnalyticsFunctions.EndIsland(UIData.inGameIslandNbLabel.text,
			MenuManager.singleton._timer - MenuManager.singleton._timeEnter,
			MenuManager.singleton._tmpCoins - MenuManager.singleton._coinsEnter,
			MenuManager.singleton._tmpGem - MenuManager.singleton._gemsEnter,
			MenuManager.singleton._tmpBoosterA,
			MenuManager.singleton._tmpBoosterB,
			MenuManager.singleton._tmpBoosterC);

		MenuManager.singleton._tmpBoosterA = string.Empty;
		MenuManager.singleton._tmpBoosterB = string.Empty;
		MenuManager.singleton._tmpBoosterC = string.Empty;

		DP.X2Follower.SetActive (false);
		DP.GiftFollower.SetActive (false);
		DP.MagnetFollower.SetActive (false);

		if (BonusFunctions.psBubble != null) {
			BonusFunctions.psBubble.Stop ();
			BonusFunctions.psBubble.transform.parent.gameObject.SetActive (false);

			// Unless the current bubble effect is already the pop effect, an entry from pool 40
			// replaces it and plays on the player.
			if (BonusFunctions.psBubble.transform.parent.name != "0040_bubblePop(Clone)(Clone)") {
				BonusFunctions.psBubble = ParticlesManager.singleton._pool [40].Find (x => !x.gameObject.activeSelf)._ps;
				BonusFunctions.psBubble.transform.parent.gameObject.SetActive (true);
				BonusFunctions.psBubble.transform.parent.transform.parent = DP._player.transform;
				BonusFunctions.psBubble.transform.parent.transform.localPosition = Vector3.zero;
				BonusFunctions.psBubble.Play ();
			}
		}


		if (BonusFunctions.psInvincibility != null) {
			BonusFunctions.psInvincibility.Stop ();
			BonusFunctions.psInvincibility.transform.parent.gameObject.SetActive (false);
		}
		DP._currentState = "Bump";

		_actXSpeed = BS._xForce;
		_yForce = BS._yForce;
		BS._yInstSpeed = 0f;

		DP._grounded = false;

		_generated = false;

		_xPos = DP._player.transform.position.x;
		saveXInst = 0;
		saveYInst = 0;
		timer = 0f;

		DP._tmpBump = DP._bumpTimeInAir;
		DP._tmpBump2 = DP._bumpTimeInAir + 1f;

		BumpMenu.lastINT = 6;

		// A fresh RaycastHit has a zero point, which the checks in Update treat as no hit.
		DP._raycastHitFeetDown = new RaycastHit ();

		// This overrides the 0 set above, so each launch starts at upward speed 20. The rising
		// branch removes 20 per second, so the climb lasts about one second.
		BS._yInstSpeed = 20f;

		DP._playerAnimator.SetInteger ("State", 15);

		foreach (FollowPlayer f in DP._followers) {
			f.gameObject.SetActive (false);
		}

		LevelManager.singleton.BumpInit ();

		BS._bumped = true;

		if (GameManager.singleton.doneOnceInLife) {
			SaveManager.SaveGame ();	
		}
	}

	public void Execute(){

		// Bump state 3 means the next level has been generated; the bump effect is attached
		// only once per bump, guarded by doneOnce.
		if (DP._bumpState == 3 && !doneOnce) {
			doneOnce = true;
			ps = ParticlesManager.singleton._pool [(int)ParticleType.BUMP].Find (x => !x.gameObject.activeSelf)._ps;
			ps.transform.parent.gameObject.SetActive (true);
			ps.transform.parent.transform.parent = DP._player.transform;
			ps.transform.parent.transform.localPosition = Vector3.zero;
			ps.transform.parent.transform.localEulerAngles = Vector3.zero;
			ps.Play ();

			ps.transform.parent.transform.DORotate (new Vector3 (0, 0, -10), 0.5f).SetUpdate (false);
		}

		// Movement happens only until generation sets state 3; after that, each frame runs only
		// the animation choice and the transition.
		if (DP._bumpState != 3) {

			_actYSpeed = Yspeed;
			DP._grounded = false;
		

			if (ps != null && BS._yInstSpeed < -0.5f) {
				ps.transform.parent.transform.DORotate (new Vector3 (0, 0, -30), 2f).SetUpdate (false);
			}


			// Falling removes only 13.25 per second and scales vertical motion by 0.3, compared
			// with 20 per second and 0.4 while rising, so the descent is gentler than the climb.
			if (BS._yInstSpeed < 0f) {
				DP._bumpState = 2;
				canGenerate = true;

				BS._yInstSpeed -= 13.25f * Time.deltaTime;

				DP._player.transform.position += DP._player.transform.right * _actXSpeed * Time.deltaTime * 0.2f;
				DP._player.transform.position += DP._player.transform.up * BS._yInstSpeed * Time.deltaTime * 0.3f;
			} else {
				DP._player.transform.position += DP._player.transform.right * _actXSpeed * Time.deltaTime * 0.2f;
				DP._player.transform.position += DP._player.transform.up * BS._yInstSpeed * Time.deltaTime * 0.4f;

				BS._yInstSpeed -= 20f * Time.deltaTime;
			}


			// Once the level exists, dropping below the landing point snaps the player there,
			// grounded and with zero velocity. The landing point is the first queued chunk plus
			// half its _start offset, then half a unit right and half a unit up.
			if (_generated) {
				if (DP._player.transform.position.y < (LevelManager.singleton._queue[0].transform.position + LevelManager.singleton._queue[0].GetComponent<ChunkData>()._start / 2f + DP._player.transform.right * 0.5f + DP._player.transform.up * 0.5f).y) {
					DP._grounded = true;
					DP._player.transform.position = LevelManager.singleton._queue[0].transform.position + LevelManager.singleton._queue[0].GetComponent<ChunkData>()._start / 2f + DP._player.transform.right * 0.5f + DP._player.transform.up * 0.5f;
					DP._playerRigidbody.velocity = Vector3.zero;
				}
			}
		}




		// The falling animation depends on the side: 7 for Left and 6 for Right.
		if (DP._playerSide == "Left" && BS._yInstSpeed <= 0f) {
			DP._playerAnimator.SetInteger ("State", 7);
		} else if (DP._playerSide == "Right" && BS._yInstSpeed <= 0f) {
			DP._playerAnimator.SetInteger ("State", 6);
		}

		// Generation runs only once per bump, on a falling frame, because canGenerate is set only
		// in the falling branch. Example: entering at x 100 and generating at x 112 sets
		// _startXPosLevel to 12.
		if (!_generated && BS._yInstSpeed <= 0f && canGenerate) {
			LevelManager.singleton._startXPosLevel = DP._player.transform.position.x - _xPos;
			LevelManager.singleton.reset ();
			LevelManager.singleton.Init ();

			if (GameManager.singleton._activeBumpBonus && GV._didTutoDaily) {
				BumpMenu.Init ();
			}

			DP._bumpState = 3;
			_generated = true;

			// With the bump bonus active, outside a challenge and before the daily tutorial is
			// done, the bump is skipped. Exit then starts the daily challenge under the same
			// condition.
			if (GameManager.singleton._activeBumpBonus && !ChunkChooser.singleton._isInChallenge && !GV._didTutoDaily) {
				GameManager.singleton.SkipBump ();
			}
		}

		LevelManager.singleton.BumpTransition ();
	}

	public static void KillBump(){
		LevelManager.singleton._planeBumpTrans.gameObject.SetActive (false);
	}

	public void Exit(){
		if (GameManager.singleton._activeBumpBonus && !ChunkChooser.singleton._isInChallenge && !GV._didTutoDaily) {
			AnalyticsFunctions.WhichModeStarted ("Daily mode");
			GV._didTutoDaily = true;
			AnalyticsFunctions.FirstTimeLoopF(true);
			ChunkChooser.singleton._isInChallenge = true;
			MainMenu._singleton.DoDailyChallenge ();
		}

		// These values become the baselines that Enter subtracts on the next bump.
		MenuManager.singleton._timeEnter = MenuManager.singleton._timer;
		MenuManager.singleton._coinsEnter = MenuManager.singleton._tmpCoins;
		MenuManager.singleton._gemsEnter = MenuManager.singleton._tmpGem;

		DVR._startPos = DP._player.transform.position.x;
		DVR._savedDistanceInRun = DVR._distance;

		canGenerate = false;
		doneOnce = false;

		_yForce = BS._yForce;
		BS._yInstSpeed = 0f;

		DP._playerController._ready = true;

		// Zeroed hits count as misses in the point checks of Update and AutoJump.Enter.
		DP._raycastHitHeadRight = new RaycastHit ();
		DP._raycastHitHipsRight = new RaycastHit ();

		// doneOnce is cleared below, so the next bump's state 3 attaches a fresh effect.
		if (ps != null) {
			ps.Stop ();
			ps.transform.parent.gameObject.SetActive (false);
		}

		foreach (FollowPlayer f in DP._followers) {
			f.gameObject.SetActive (true);
		}

		if (_boughtHeart) {
			GV._extraLife += 1;

			// The heart follower is the first inactive entry of the hearts pool, appended and
			// activated as the last follower.
			DP._followers.Add (DynamicObjectPool.singleton._heartsPool.Find (x => !x.gameObject.activeSelf));
			DP._followers [DP._followers.Count - 1].gameObject.SetActive (true);
			_boughtHeart = false;
		}

		BS._bumped = false;

		if (GameManager.singleton.doneOnceInLife) {
			SaveManager.SaveGame ();	
		}

		// Clearing before Add leaves exactly one handler on the button, MenuManager.Home.
		UIData.backToMainMenuButton.onClick.Clear ();
		ed = new EventDelegate (MenuManager.singleton, "Home");
		UIData.backToMainMenuButton.onClick.Add (ed);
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
		// Landing is checked before the wall checks and needs a falling speed, so the launch frame
		// itself cannot count as a landing.
		if (DP._grounded && BS._yInstSpeed < 0f) {
			DP._ps = ParticlesManager.singleton._pool [18].Find (x => !x.gameObject.activeSelf)._ps;
			DP._ps.transform.parent.gameObject.SetActive (true);
			DP._ps.transform.parent.transform.parent = DP._player.transform;
			DP._ps.transform.parent.transform.localPosition = Vector3.zero;
			DP._ps.Play ();
			DP._bumpState = 0;

			DP._playerController.ConfigureState (Run.Instance);
			SoundManager.singleton.playSfx ("sfxAterrissage");
		} else if ((DP._raycastHitHeadRight.point != Vector3.zero && DP._raycastHitHipsRight.point != Vector3.zero)
			|| (DP._raycastHitHeadLeft.point != Vector3.zero && DP._raycastHitHipsLeft.point != Vector3.zero)) {
			DP._playerController.ConfigureState (WallSlide.Instance);
		} else if ((DP._raycastHitHeadRight.point == Vector3.zero && DP._raycastHitHipsRight.point != Vector3.zero)
			|| (DP._raycastHitHeadLeft.point == Vector3.zero && DP._raycastHitHipsLeft.point != Vector3.zero)) {
			DP._playerController.ConfigureState (AutoJump.Instance);
		}
	}
}
