/*
 * Drives the end-of-run panel. Init runs when a run ends: it opens the panel through Open, adds
 * the run's coins, gems, distance and island progress to the GV totals, saves, and then replays
 * the player's progress as an animation of island pins. Eight pins form two sets of four that take
 * turns: the parity of moduloCount decides which set slides into the four on-screen slots while
 * the other slides out. CheckIslandComplition then marks each reached island green with a reward,
 * or red where the run ended. A green fourth island calls CheckForNewWrold, which pays gems,
 * advances worldCount and moduloCount together and calls DoPositioning again, so the sequence
 * repeats for each world the player has passed. Friend pictures are built on the pins from
 * Facebook scores and removed by cleanFriendDisplay, and Update advances the reward particle
 * effects by hand with unscaled time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class MenuEndGame : MonoBehaviour {
	/// <summary>
	/// Holds each delegate built in Start only until it is added to its button's onClick list, so
	/// overwriting the field does not unregister anything.
	/// </summary>
	private EventDelegate ed;
	
	/// <summary>
	/// Parity selects the active pin set: when even, pins 0-3 belong to the current world and pins
	/// 4-7 are outgoing; when odd, the reverse. Init sets it to 1 and CheckForNewWrold increments
	/// it along with worldCount, so during one replay it has the same parity as worldCount.
	/// </summary>
	private static int moduloCount = 0;
	/// <summary>
	/// World currently shown by the pin animation. It starts at 1 in Init and is advanced by
	/// CheckForNewWrold, and it feeds the pin captions, the reward amounts and the friend
	/// placement.
	/// </summary>
	private static int worldCount = 1;
	
	/// <summary>
	/// The eight pins added in Start, where indices 0-3 and 4-7 are the two alternating sets. On
	/// each pin, the UISprite at index 1 of GetComponentsInChildren is the completion marker that
	/// gets hidden, coloured and faded in. Its UILabel holds the world-island caption and its
	/// UIButton holds the friend grid.
	/// </summary>
	public static List<GameObject> _worldPins = new List<GameObject>();
	/// <summary>
	/// Entries 0-3 are the four on-screen slots from left to right. Entry 4 (x = 700) is where idle
	/// pins wait and where incoming pins start, and entry 5 (x = -700) is where outgoing pins slide
	/// to.
	/// </summary>
	public static List<Vector3> _worldPinsPos = new List<Vector3>();

	/// <summary>
	/// Marker colours set in Start: green for a cleared island, red for the island where the run
	/// ended.
	/// </summary>
	private static Color _red;
	private static Color _green;

	/// <summary>
	/// Extra start delay for the incoming pins' tweens in DoPositioning; both branches set it to 0
	/// before it is used.
	/// </summary>
	private static float addedDelay;

	/// <summary>
	/// Wires the end-panel buttons and fills the pin tables. The replay button gets two delegates:
	/// GameManager's Replay and DidReplay here. _worldPins must hold eight entries and
	/// _worldPinsPos six before Init runs, because every later method indexes them directly.
	/// </summary>
	void Start()
	{
		_red = new Color32 (234, 47, 22, 255);
		_green = new Color32 (6, 234, 71, 255);

		ed = new EventDelegate (GameManager.singleton, "Home");
		UIData.homeEndButton.onClick.Add (ed);
		ed = new EventDelegate (GameManager.singleton, "Replay");
		UIData.replayEndButton.onClick.Add (ed);
		ed = new EventDelegate (this, "DidReplay");
		UIData.replayEndButton.onClick.Add (ed);
		ed = new EventDelegate (this, "ShowLeaderBoard");
		UIData.leaderBoardEndButton.onClick.Add (ed);
		ed = new EventDelegate(this, "ShareScore");
		UIData.shareScoreFacebookButton.onClick.Add(ed);


		_worldPins.Add (UIData.t001WorldWhiteTokenSprite.gameObject);
		_worldPins.Add (UIData.t002WorldWhiteTokenSprite.gameObject);
		_worldPins.Add (UIData.t003WorldWhiteTokenSprite.gameObject);
		_worldPins.Add (UIData.t004WorldWhiteTokenSprite.gameObject);
		_worldPins.Add (UIData.t005WorldWhiteTokenSprite.gameObject);
		_worldPins.Add (UIData.t006WorldWhiteTokenSprite.gameObject);
		_worldPins.Add (UIData.t007WorldWhiteTokenSprite.gameObject);
		_worldPins.Add (UIData.t008WorldWhiteTokenSprite.gameObject);

		// DoPositioning moves the pin with set index k to entry k, so entries 0-3 must stay the
		// left-to-right slots, entry 4 the right waiting spot and entry 5 the left one.
		_worldPinsPos.Add (new Vector3 (-350f, 0f, 0f));
		_worldPinsPos.Add (new Vector3 (-125f, 0f, 0f));
		_worldPinsPos.Add (new Vector3 (125f, 0f, 0f));
		_worldPinsPos.Add (new Vector3 (350f, 0f, 0f));
		_worldPinsPos.Add (new Vector3 (700f, 0f, 0f));
		_worldPinsPos.Add (new Vector3 (-700f, 0f, 0f));

	}

	void ShowLeaderBoard()
	{
		GPGScript.ShowLeaderboardUI();
	}

	/// <summary>
	/// Added to the replay button alongside GameManager's Replay, so each replay press also reports
	/// to both analytics services.
	/// </summary>
	public void DidReplay()
	{
		FacebookAnalyticsFunctions.DidReplayInfinite();
		AnalyticsFunctions.DidReplay (true);
	}

	/// <summary>
	/// Called once per finished run. Open runs first; it saves and resets per-run state. The totals
	/// and labels are then updated, and the pin replay starts with worldCount and moduloCount both
	/// at 1, which makes pins 4-7 the first set.
	/// </summary>
	public static void Init()
	{
		Open ();
		// Only the gain since the previous Init is added. For example, with _tmpCoins 150 and
		// lastCoins 100, 50 coins are added and lastCoins becomes 150, so a second call with no
		// new pickups adds nothing.
		GV._coins += MenuManager.singleton._tmpCoins - MenuManager.singleton.lastCoins;
		GV._gems += MenuManager.singleton._tmpGem - MenuManager.singleton.lastGems;
		GV._boostsUsed += MenuManager.singleton._tmpBoosters;
		MenuManager.singleton.lastCoins = MenuManager.singleton._tmpCoins;
		MenuManager.singleton.lastGems = MenuManager.singleton._tmpGem;
		AnalyticsFunctions.EndGame (MenuManager.singleton._tmpCoins, MenuManager.singleton._tmpGem, UIData.inGameIslandNbLabel.text, UIData.chunkNameLabel.text, MenuManager.singleton._tmpDeathBy, MenuManager.singleton._tmpBoosters, MenuManager.singleton._timer, GV._coins, GV._gems, GV._boostsUsed);

		UIData.endGamePanelCoinLabel.text = GV._coins.ToString();
		UIData.endGamePanelGemsLabel.text = GV._gems.ToString();
		// distRun keeps this run's distance for ShareScore, because DVR._distance is set to 0 at
		// the end of Init.
		distRun = (int)DVR._distance;
		if (GV._highScoreDistance < DVR._distance) 
		{
			GV._highScoreDistance = (int)DVR._distance; 
			SetScoreFB ();
		}
		GV._totalMetersCount += (int)DVR._distance;
		GV._deathCount++;
		// Island progress is packed as world * 10 + envType. For example, world 2 at envType 3
		// gives 23, and the stored maximum only ever rises.
		if (GV._maxIsland < (int)LevelManager.singleton._envType + LevelManager.singleton._world * 10) {
			GV._maxIsland = (int)LevelManager.singleton._envType + LevelManager.singleton._world * 10;
		}

		// At this point highscoreToDisplay still holds the earlier value; it is updated below, and
		// the label is written again at the end of Init.
		UIData.endGamePanelDistanceLabel.text = "" + highscoreToDisplay + Lang.Get ("DS002");
		UIData.endGameDistanceDailyLabel.text = Lang.Get("DS003") + GV._highScoreDistance + Lang.Get("DS002");
		GPGScript.AddScoreToLeaderBoard("YOUR_LEADERBOARD_ID", GV._highScoreDistance);

        worldCount = 1;
		moduloCount = 1;
		UIData.worldDeathLabel.text = Lang.Get("DS001") + worldCount;
		UIData.worldDeathShadowLabel.text = Lang.Get("DS001") + worldCount;
		// A zero distance leaves highscoreToDisplay unchanged, so the label keeps showing the
		// previous run's distance instead of 0.
		if ((int)DVR._distance != 0) {
			highscoreToDisplay =  (int)DVR._distance;
		}
		Debug.LogWarning ("END GAME STATS  >>>>  _totalMetersCount" + GV._totalMetersCount + "  _deathCount  " + GV._deathCount + "   _maxIsland " + GV._maxIsland + "  HIGH SCORE  " +  GV._highScoreDistance + "  " + DVR._distance );
		// Parking every pin at the waiting spot first means DoPositioning finds the outgoing set
		// already parked, so it skips the slide-out tweens and calls ResetOuterPinsPos directly.
		ResetPinsPos ();
		// Starts the pin replay; the tween callbacks carry it on after Init returns.
		DoPositioning ();
		if(GameManager.singleton.doneOnceInLife)
			SaveManager.SaveGame ();
		DVR._distance = 0;
		UIData.endGamePanelDistanceLabel.text = "" + highscoreToDisplay + Lang.Get ("DS002");
	}

	/// <summary>
	/// Brings the current world's set of four pins on screen. The incoming pins get hidden markers,
	/// a "world-island" caption (worldCount 2, third pin gives "2-3") and rebuilt friend pictures.
	/// The outgoing set slides out unless it is already parked, and the incoming pins slide into
	/// the slots. Durations and delays are paired (1 s with no delay, 0.75 s after 0.25 s, and so
	/// on), so all four arrive together at 1 s, when the last one's OnComplete calls
	/// CheckIslandComplition.
	/// </summary>
	public static void DoPositioning()
	{
		if (moduloCount % 2 == 0) 
		{ // Para
			// Friend lists are built for all eight pins, but only the four indices of the incoming
			// set are passed on to DisplayFriendsToChallenge.
			List<List<Texture>> friendsToChallengePicList = DisplayFriendsToChallengeList((int)DVR._distance, worldCount);

			for (int i =  0; i < 4 ; i ++) 
			{
				_worldPins[i].GetComponentsInChildren<UISprite>()[1].transform.localScale = Vector3.zero;
				_worldPins[i].GetComponentsInChildren<UISprite>()[1].alpha = 0; // <- New pin
				_worldPins[i].GetComponentInChildren<UILabel>().text = "" + worldCount + "-" + (i + 1);
				DisplayFriendsToChallenge(friendsToChallengePicList, i);
			}


			// If the pin's x is not the waiting spot's x, the pin is still in place from the
			// previous world. The outgoing set then slides to the left spot over 0.25 to 1 s, and
			// ResetOuterPinsPos parks it when the last one arrives.
			if (_worldPins [4].transform.localPosition.x != _worldPinsPos [4].x) {
				// SetUpdate(true) makes the tween ignore Time.timeScale; every tween in this class
				// sets it.
				_worldPins [4].transform.DOLocalMove (_worldPinsPos [5], 0.25f).SetUpdate (true);
				_worldPins [5].transform.DOLocalMove (_worldPinsPos [5], 0.5f).SetUpdate (true);
				_worldPins [6].transform.DOLocalMove (_worldPinsPos [5], 0.75f).SetUpdate (true);
				_worldPins [7].transform.DOLocalMove (_worldPinsPos [5], 1).SetUpdate (true).OnComplete (ResetOuterPinsPos);
				addedDelay = 0f;
			}
			else{
				ResetOuterPinsPos ();
				addedDelay = 0f;
			}


			_worldPins[0].transform.DOLocalMove (_worldPinsPos [0], 1f).SetUpdate (true).SetDelay (addedDelay);
			_worldPins[1].transform.DOLocalMove (_worldPinsPos [1], 0.75f).SetUpdate (true).SetDelay (addedDelay + 0.25f);
			_worldPins[2].transform.DOLocalMove (_worldPinsPos [2], 0.5f).SetUpdate (true).SetDelay (addedDelay + 0.5f);
			_worldPins[3].transform.DOLocalMove (_worldPinsPos [3], 0.25f).SetUpdate (true).SetDelay (addedDelay + 0.75f).OnComplete (CheckIslandComplition);
		} 
		else if (moduloCount % 2 == 1) 
		{// Impair
			
			List<List<Texture>> friendsToChallengePicList = DisplayFriendsToChallengeList((int)DVR._distance, worldCount);
			for (int i = 4 ; i < 8; i ++) 
			{
				_worldPins[i].GetComponentsInChildren<UISprite>()[1].transform.localScale = Vector3.zero;
				_worldPins[i].GetComponentsInChildren<UISprite>()[1].alpha = 0; // <- New pin
				_worldPins[i].GetComponentInChildren<UILabel>().text = "" + worldCount + "-" + (i - 4 + 1);
				DisplayFriendsToChallenge(friendsToChallengePicList, i);
			}

			// Only this odd-parity branch sets the flag, and Init always starts at odd parity, so
			// the flag is set on every end screen. Close uses it to clear friend pictures, and
			// ShareScore requires it.
			endOfGameReached = true;

			// Same steps as the even branch with the sets swapped: pins 0-3 leave and pins 4-7
			// take slots 0-3.
			if (_worldPins [0].transform.localPosition.x != _worldPinsPos [4].x) {
				_worldPins [0].transform.DOLocalMove (_worldPinsPos [5], 0.25f).SetUpdate (true);
				_worldPins [1].transform.DOLocalMove (_worldPinsPos [5], 0.5f).SetUpdate (true);
				_worldPins [2].transform.DOLocalMove (_worldPinsPos [5], 0.75f).SetUpdate (true);
				_worldPins [3].transform.DOLocalMove (_worldPinsPos [5], 1).SetUpdate (true).OnComplete (ResetOuterPinsPos);
				addedDelay = 0f;
			}
			else{
				ResetOuterPinsPos ();
				addedDelay = 0f;
			}

			_worldPins[4].transform.DOLocalMove (_worldPinsPos [0], 1f).SetUpdate (true).SetDelay (addedDelay);
			_worldPins[5].transform.DOLocalMove (_worldPinsPos [1], 0.75f).SetUpdate (true).SetDelay (addedDelay + 0.25f);
			_worldPins[6].transform.DOLocalMove (_worldPinsPos [2], 0.5f).SetUpdate (true).SetDelay (addedDelay + 0.5f);
			_worldPins[7].transform.DOLocalMove (_worldPinsPos [3], 0.25f).SetUpdate (true).SetDelay (addedDelay + 0.75f).OnComplete (CheckIslandComplition);
		}
	}

	/// <summary>
	/// Parks the set that is not current at the waiting spot, removes its friend pictures and hides
	/// the markers of the current set. It runs either directly from DoPositioning or when the
	/// outgoing slide finishes, and it reads moduloCount at that moment to decide which set is
	/// which.
	/// </summary>
	public static void ResetOuterPinsPos()
	{
		if (moduloCount % 2 == 0) 
		{ // Para
			_worldPins[4].transform.localPosition = _worldPinsPos[4];
			_worldPins[5].transform.localPosition = _worldPinsPos[4];
			_worldPins[6].transform.localPosition = _worldPinsPos[4];
			_worldPins[7].transform.localPosition = _worldPinsPos[4];
			cleanFriendDisplay(4);		
			cleanFriendDisplay(5);		
			cleanFriendDisplay(6);		
			cleanFriendDisplay(7);
			for (int i =  0; i < 4 ; i ++) 
			{
				_worldPins[i].GetComponentsInChildren<UISprite>()[1].transform.localScale = Vector3.zero;
				_worldPins[i].GetComponentsInChildren<UISprite>()[1].alpha = 0;
			}
		}
		else if (moduloCount % 2 == 1) 
		{
			_worldPins[0].transform.localPosition = _worldPinsPos[4];
			_worldPins[1].transform.localPosition = _worldPinsPos[4];
			_worldPins[2].transform.localPosition = _worldPinsPos[4];
			_worldPins[3].transform.localPosition = _worldPinsPos[4];
			cleanFriendDisplay(0);		
			cleanFriendDisplay(1);		
			cleanFriendDisplay(2);		
			cleanFriendDisplay(3);		
			for (int i =  4; i < 8 ; i ++) 
			{
				_worldPins[i].GetComponentsInChildren<UISprite>()[1].transform.localScale = Vector3.zero;
				_worldPins[i].GetComponentsInChildren<UISprite>()[1].alpha = 0;
			}
		}
	}

	/// <summary>
	/// Parks every pin at the waiting spot before a replay. It then resets to scale 0 and alpha 0
	/// the markers of the pins from index 0 up to the second-to-last list entry.
	/// </summary>
	public static void ResetPinsPos()
	{
		for (int i = 0; i < _worldPins.Count; i++) 
		{
			_worldPins [i].transform.localPosition = _worldPinsPos [4];
		}
		for (int i = 0; i < _worldPins.Count - 1; i++) 
		{
			_worldPins [i].GetComponentsInChildren<UISprite>()[1].transform.localScale = Vector3.zero;
			_worldPins [i].GetComponentsInChildren<UISprite>()[1].alpha = 0;
		}
	}

	/// <summary>
	/// Reveals the current set's markers one island at a time, 0.25 s apart. Let p = envType, plus
	/// 1 outside the tutorial. Island k is shown when p &gt;= k; it is red when p == k and green
	/// when p &gt; k. A world earlier than LevelManager's _world shows all four green. For example,
	/// outside the tutorial with envType 2, p = 3: islands 1 and 2 turn green and pay coins, island
	/// 3 turns red, and island 4 stays hidden.
	/// </summary>
	public static void CheckIslandComplition()
	{
		if (moduloCount % 2 == 0) 
		{ // Para
			if ((int)LevelManager.singleton._envType + (LevelManager.singleton._tuto ? 0 : 1) >= 1  || worldCount < LevelManager.singleton._world) 
			{
				_worldPins [0].GetComponentsInChildren<UISprite> () [1].transform.DOScale (Vector3.one * 1.2f, 0.25f).SetUpdate (true);
				if ((int)LevelManager.singleton._envType + (LevelManager.singleton._tuto ? 0 : 1) != 1  || worldCount < LevelManager.singleton._world) 
				{
					_worldPins [0].GetComponentsInChildren<UISprite> () [1].color = _green;
					DOTween.To (() => _worldPins [0].GetComponentsInChildren<UISprite> () [1].alpha, x => _worldPins [0].GetComponentsInChildren<UISprite> () [1].alpha = x, 1f, 0.25f).SetUpdate (true).OnComplete (() => {
						// The coin reward is 10 per island number plus worldCount, so island 1 of
						// world 2 pays 12 and island 3 pays 32. The pin index tells
						// UpdateCoinValue where to place its particle effect.
						UpdateCoinValue(10 + worldCount, 0);
					}).OnStart(PlayCoinsReward);
				}
				else
				{
					_worldPins [0].GetComponentsInChildren<UISprite> () [1].color = _red;
					DOTween.To (() => _worldPins [0].GetComponentsInChildren<UISprite> () [1].alpha, x => _worldPins [0].GetComponentsInChildren<UISprite> () [1].alpha = x, 1f, 0.25f).SetUpdate (true).OnStart(PlayFailIsland);
				}
			}

			if ((int)LevelManager.singleton._envType + (LevelManager.singleton._tuto ? 0 : 1) >= 2 || worldCount < LevelManager.singleton._world) 
			{
				_worldPins [1].GetComponentsInChildren<UISprite> () [1].transform.DOScale (Vector3.one * 1.2f, 0.25f).SetUpdate (true).SetDelay (0.25f);
				if ((int)LevelManager.singleton._envType + (LevelManager.singleton._tuto ? 0 : 1) != 2  || worldCount < LevelManager.singleton._world) 
				{
					_worldPins [1].GetComponentsInChildren<UISprite> () [1].color = _green;
					DOTween.To (() => _worldPins [1].GetComponentsInChildren<UISprite> () [1].alpha, x => _worldPins [1].GetComponentsInChildren<UISprite> () [1].alpha = x, 1f, 0.25f).SetUpdate (true).SetDelay (0.25f).OnComplete (() => {
						UpdateCoinValue(20 + worldCount, 1);
					}).OnStart(PlayCoinsReward);
				}
				else
				{
					_worldPins [1].GetComponentsInChildren<UISprite> () [1].color = _red;
					DOTween.To (() => _worldPins [1].GetComponentsInChildren<UISprite> () [1].alpha, x => _worldPins [1].GetComponentsInChildren<UISprite> () [1].alpha = x, 1f, 0.25f).SetUpdate (true).SetDelay (0.25f).OnStart(PlayFailIsland);
				}
			}

			if ((int)LevelManager.singleton._envType + (LevelManager.singleton._tuto ? 0 : 1) >= 3 || worldCount < LevelManager.singleton._world)
			{
				_worldPins [2].GetComponentsInChildren<UISprite> () [1].transform.DOScale (Vector3.one * 1.2f, 0.25f).SetUpdate (true).SetDelay (0.5f);
				if ((int)LevelManager.singleton._envType + (LevelManager.singleton._tuto ? 0 : 1) != 3  || worldCount < LevelManager.singleton._world) 
				{
					_worldPins [2].GetComponentsInChildren<UISprite> () [1].color = _green;
					DOTween.To (() => _worldPins [2].GetComponentsInChildren<UISprite> () [1].alpha, x => _worldPins [2].GetComponentsInChildren<UISprite> () [1].alpha = x, 1f, 0.25f).SetUpdate (true).SetDelay (0.5f).OnComplete (() => {
						UpdateCoinValue(30 + worldCount, 2);
					}).OnStart(PlayCoinsReward);
				}
				else
				{
					_worldPins [2].GetComponentsInChildren<UISprite> () [1].color = _red;
					DOTween.To (() => _worldPins [2].GetComponentsInChildren<UISprite> () [1].alpha, x => _worldPins[2].GetComponentsInChildren<UISprite> () [1].alpha = x, 1f, 0.25f).SetUpdate (true).SetDelay (0.5f).OnStart(PlayFailIsland);
				}
			}

			if ((int)LevelManager.singleton._envType + (LevelManager.singleton._tuto ? 0 : 1) >=4 || worldCount < LevelManager.singleton._world) 
			{
				_worldPins [3].GetComponentsInChildren<UISprite> () [1].transform.DOScale (Vector3.one * 1.2f, 0.25f).SetUpdate (true).SetDelay (0.75f);
				if ((int)LevelManager.singleton._envType + (LevelManager.singleton._tuto ? 0 : 1) != 4  || worldCount < LevelManager.singleton._world) 
				{
					_worldPins [3].GetComponentsInChildren<UISprite> () [1].color = _green;
					DOTween.To (() => _worldPins [3].GetComponentsInChildren<UISprite> () [1].alpha, x => _worldPins [3].GetComponentsInChildren<UISprite> () [1].alpha = x, 1f, 0.25f).SetUpdate (true).OnComplete (() => {
						// A green fourth island pays gems and moves on to the next world through
						// CheckForNewWrold instead of paying coins. This needs p >= 5 or an
						// earlier world.
						CheckForNewWrold(3);
					}).SetDelay (0.75f).OnStart(PlayGemsReward);
				}
				else
				{
					_worldPins [3].GetComponentsInChildren<UISprite> () [1].color = _red;
					DOTween.To (() => _worldPins [3].GetComponentsInChildren<UISprite> () [1].alpha, x => _worldPins [3].GetComponentsInChildren<UISprite> () [1].alpha = x, 1f, 0.25f).SetUpdate (true).SetDelay (0.75f).OnStart(PlayFailIsland);
				}
			}

		} 
		else if (moduloCount % 2 == 1) 
		{// Impair
			// The same rules, applied to pins 4-7, the set used when moduloCount is odd.
			if ((int)LevelManager.singleton._envType + (LevelManager.singleton._tuto ? 0 : 1) >= 1  || worldCount < LevelManager.singleton._world) 
			{
				_worldPins [4].GetComponentsInChildren<UISprite> () [1].transform.DOScale (Vector3.one * 1.2f, 0.25f).SetUpdate (true);
				if ((int)LevelManager.singleton._envType + (LevelManager.singleton._tuto ? 0 : 1) != 1  || worldCount < LevelManager.singleton._world) 
				{
					_worldPins [4].GetComponentsInChildren<UISprite> () [1].color = _green;
					DOTween.To (() => _worldPins [4].GetComponentsInChildren<UISprite> () [1].alpha, x => _worldPins [4].GetComponentsInChildren<UISprite> () [1].alpha = x, 1f, 0.25f).SetUpdate (true).OnComplete (() => {
						UpdateCoinValue(10 + worldCount, 4);
					}).OnStart(PlayCoinsReward);
				}
				else
				{
					_worldPins [4].GetComponentsInChildren<UISprite> () [1].color = _red;
					DOTween.To (() => _worldPins [4].GetComponentsInChildren<UISprite>()[1].alpha, x => _worldPins [4].GetComponentsInChildren<UISprite> () [1].alpha = x, 1f, 0.25f).SetUpdate (true).OnStart(PlayFailIsland);
				}
			}

			if ((int)LevelManager.singleton._envType + (LevelManager.singleton._tuto ? 0 : 1) >= 2  || worldCount < LevelManager.singleton._world) 
			{
				_worldPins [5].GetComponentsInChildren<UISprite> () [1].transform.DOScale (Vector3.one * 1.2f, 0.25f).SetUpdate (true).SetDelay (0.25f);
				if ((int)LevelManager.singleton._envType + (LevelManager.singleton._tuto ? 0 : 1) != 2  || worldCount < LevelManager.singleton._world) 
				{
					_worldPins [5].GetComponentsInChildren<UISprite> () [1].color = _green;
					DOTween.To (() => _worldPins [5].GetComponentsInChildren<UISprite> () [1].alpha, x => _worldPins [5].GetComponentsInChildren<UISprite> () [1].alpha = x, 1f, 0.25f).SetUpdate (true).SetDelay (0.25f).OnComplete (() => {
						UpdateCoinValue(20 + worldCount, 5);
					}).OnStart(PlayCoinsReward);
				}
				else
				{
					_worldPins [5].GetComponentsInChildren<UISprite> () [1].color = _red;
					DOTween.To (() => _worldPins [5].GetComponentsInChildren<UISprite>()[1].alpha, x => _worldPins [5].GetComponentsInChildren<UISprite> () [1].alpha = x, 1f, 0.25f).SetUpdate (true).SetDelay (0.25f).OnStart(PlayFailIsland);
				}
			}

			if ((int)LevelManager.singleton._envType + (LevelManager.singleton._tuto ? 0 : 1) >= 3  || worldCount < LevelManager.singleton._world) 
			{
				_worldPins [6].GetComponentsInChildren<UISprite> () [1].transform.DOScale (Vector3.one * 1.2f, 0.25f).SetUpdate (true).SetDelay (0.5f);
				if ((int)LevelManager.singleton._envType + (LevelManager.singleton._tuto ? 0 : 1) != 3  || worldCount < LevelManager.singleton._world) 
				{
					_worldPins [6].GetComponentsInChildren<UISprite> () [1].color = _green;
					DOTween.To (() => _worldPins [6].GetComponentsInChildren<UISprite> () [1].alpha, x => _worldPins [6].GetComponentsInChildren<UISprite> () [1].alpha = x, 1f, 0.25f).SetUpdate (true).SetDelay (0.5f).OnComplete (() => {
						UpdateCoinValue(30 + worldCount, 6);
					}).OnStart(PlayCoinsReward);
				}
				else
				{
					_worldPins [6].GetComponentsInChildren<UISprite> () [1].color = _red;
					DOTween.To (() => _worldPins [6].GetComponentsInChildren<UISprite>()[1].alpha, x => _worldPins [6].GetComponentsInChildren<UISprite> () [1].alpha = x, 1f, 0.25f).SetUpdate (true).SetDelay (0.5f).OnStart(PlayFailIsland);
				}
			}

			if ((int)LevelManager.singleton._envType + (LevelManager.singleton._tuto ? 0 : 1) >=4 || worldCount < LevelManager.singleton._world) 
			{
				_worldPins [7].GetComponentsInChildren<UISprite> () [1].transform.DOScale (Vector3.one * 1.2f, 0.25f).SetUpdate (true).SetDelay (0.75f);
				if ((int)LevelManager.singleton._envType + (LevelManager.singleton._tuto ? 0 : 1) != 4  || worldCount < LevelManager.singleton._world) 
				{
					_worldPins [7].GetComponentsInChildren<UISprite> () [1].color = _green;
					DOTween.To (() => _worldPins [7].GetComponentsInChildren<UISprite> () [1].alpha, x => _worldPins [7].GetComponentsInChildren<UISprite> () [1].alpha = x, 1f, 0.25f).SetUpdate (true).OnComplete (() => {
						CheckForNewWrold(7);
					}).SetDelay (0.75f).OnStart(PlayGemsReward);
				}
				else
				{
					_worldPins [7].GetComponentsInChildren<UISprite> () [1].color = _red;
					DOTween.To (() => _worldPins [7].GetComponentsInChildren<UISprite> () [1].alpha, x => _worldPins [7].GetComponentsInChildren<UISprite> () [1].alpha = x, 1f, 0.25f).SetUpdate (true).SetDelay (0.75f).OnStart(PlayFailIsland);
				}
			}
		}
	}

	/// <summary>
	/// These sound cues are attached with OnStart, so each plays when its delayed fade actually
	/// begins.
	/// </summary>
	public static void PlayCoinsReward()
	{
		SoundManager.singleton.playSfx ("sfxGOCoinsReward");
	}
	public static void PlayGemsReward()
	{
		SoundManager.singleton.playSfx ("sfxGOGemsReward");
	}

	public static void PlayFailIsland()
	{
		SoundManager.singleton.playSfx ("sfxGOFailed");
	}

	/// <summary>
	/// Particle effects currently shown on the coin pins: ps1 serves pins 0 and 4, ps2 pins 1 and
	/// 5, ps3 pins 2 and 6. Once set, Update advances them every frame.
	/// </summary>
	static ParticleSystem ps1;
	static ParticleSystem ps2;
	static ParticleSystem ps3;
	/// <summary>
	/// Adds value to GV._coins and bumps the coin label. Before a new effect is taken, the previous
	/// effect for the same pin position is stopped and its parent deactivated, so each position
	/// shows one effect at a time. A pinCount of 3 or 7 plays no effect here but still adds the
	/// coins.
	/// </summary>
	public static void UpdateCoinValue(int value, int pinCount)
	{

		if (pinCount == 0 || pinCount == 4) 
		{
			if (ps1 != null) {
				ps1.Stop ();
				ps1.transform.parent.gameObject.SetActive (false);
			}
			// This takes an inactive entry from pool 26.
			ps1 = ParticlesManager.singleton._pool [26].Find (x => !x.gameObject.activeSelf)._ps;
			ps1.transform.parent.gameObject.SetActive (true);
			ps1.transform.parent.transform.position =  _worldPins [pinCount].transform.position;
			ps1.transform.parent.transform.localScale =  Vector3.one * 0.05f;
			// With restart set to true, the new effect starts from time zero; Update then keeps it
			// running with restart set to false.
			ps1.Simulate (Time.unscaledDeltaTime, true, true);


		}
		if (pinCount == 1 || pinCount == 5) 
		{
			if (ps2 != null) {
				ps2.Stop ();
				ps2.transform.parent.gameObject.SetActive (false);
			}
			ps2 = ParticlesManager.singleton._pool [26].Find (x => !x.gameObject.activeSelf)._ps;
			ps2.transform.parent.gameObject.SetActive (true);
			ps2.transform.parent.transform.position =  _worldPins [pinCount].transform.position;
			ps2.transform.parent.transform.localScale =  Vector3.one * 0.05f;
			ps2.Simulate (Time.unscaledDeltaTime, true, true);
		}
		if (pinCount == 2 || pinCount == 6) 
		{
			if (ps3 != null) {
				ps3.Stop ();
				ps3.transform.parent.gameObject.SetActive (false);
			}
			ps3 = ParticlesManager.singleton._pool [26].Find (x => !x.gameObject.activeSelf)._ps;
			ps3.transform.parent.gameObject.SetActive (true);
			ps3.transform.parent.transform.position =  _worldPins [pinCount].transform.position;
			ps3.transform.parent.transform.localScale =  Vector3.one * 0.05f;
			ps3.Simulate (Time.unscaledDeltaTime, true, true);
		}
		GV._coins += value;
		// Killing both ids first makes a reward that arrives 0.25 s after another restart the bump
		// from scale 1 instead of stacking on a half-finished one. CoinsUpdate refreshes the text
		// when the grow tween ends, and the shrink tween starts at 0.26 s, just after.
		DOTween.Kill ("coinValue1");
		DOTween.Kill ("coinValue2");
		UIData.endGamePanelCoinLabel.transform.localScale = Vector3.one;
		DOTween.To (() => UIData.endGamePanelCoinLabel.transform.localScale, x => UIData.endGamePanelCoinLabel.transform.localScale = x, Vector3.one * 1.2f, 0.25f).SetUpdate(true).OnComplete (CoinsUpdate).SetId ("coinValue1");
		DOTween.To (() => UIData.endGamePanelCoinLabel.transform.localScale, x => UIData.endGamePanelCoinLabel.transform.localScale = x, Vector3.one, 0.25f).SetUpdate(true).SetDelay(0.26f).SetId ("coinValue2");
	}

	public static void CoinsUpdate()
	{
		UIData.endGamePanelCoinLabel.text = GV._coins.ToString ();
	}


	/// <summary>
	/// Gem version of UpdateCoinValue. It uses pool 25 and ps4 for the fourth pin of either set (3
	/// or 7).
	/// </summary>
	public static void UpdateGemsValue(int value, int pinCount)
	{
		if (pinCount == 3 || pinCount == 7) 
		{
			if (ps4 != null) {
				ps4.Stop ();
				ps4.transform.parent.gameObject.SetActive (false);
			}
			ps4 = ParticlesManager.singleton._pool [25].Find (x => !x.gameObject.activeSelf)._ps;
			ps4.transform.parent.gameObject.SetActive (true);
			ps4.transform.parent.transform.position =  _worldPins [pinCount].transform.position;
			ps4.transform.parent.transform.localScale =  Vector3.one * 0.05f;
			ps4.Simulate (Time.unscaledDeltaTime, true, true);
		}
		GV._gems += value;
		DOTween.Kill ("gemValue1");
		DOTween.Kill ("gemValue2");
		UIData.endGamePanelGemsLabel.transform.localScale = Vector3.one;
		DOTween.To (() => UIData.endGamePanelGemsLabel.transform.localScale, x => UIData.endGamePanelGemsLabel.transform.localScale = x, Vector3.one * 1.2f, 0.25f).SetUpdate(true).OnComplete (GemsUpdate).SetId ("gemValue1");
		DOTween.To (() => UIData.endGamePanelGemsLabel.transform.localScale, x => UIData.endGamePanelGemsLabel.transform.localScale = x, Vector3.one, 0.25f).SetUpdate(true).SetDelay(0.26f).SetId ("gemValue2");
	}

	static ParticleSystem ps4;
	public static void GemsUpdate()
	{
		UIData.endGamePanelGemsLabel.text = GV._gems.ToString ();
	}

	/// <summary>
	/// Pays 1 + worldCount gems (world 1 pays 2), then advances worldCount. While worldCount is no
	/// greater than LevelManager's _world, moduloCount switches to the other set and DoPositioning
	/// runs again. A player on world 3 therefore sees worlds 1, 2 and 3 replayed in turn; beyond
	/// that the chain stops.
	/// </summary>
	public static void CheckForNewWrold(int pinCount)
	{
		UpdateGemsValue (1 + worldCount, pinCount);
		worldCount++;
		UIData.worldDeathLabel.text = Lang.Get("DS001") + worldCount;
		UIData.worldDeathShadowLabel.text = Lang.Get("DS001") + worldCount;
		if (worldCount <= LevelManager.singleton._world) 
		{
			moduloCount++;
			DoPositioning ();
		} 
		else
			Debug.LogWarning ("No more worlds passed");
	}

	/// <summary>
	/// Shows the end panel and clears per-run state: bonus flags and followers, the random price,
	/// sprite use counters, and the bubble and invincibility effects. It also saves and may request
	/// an interstitial.
	/// </summary>
	public static void Open()
	{
		// On wider screens with an aspect of 0.6 or more (3:4 gives 0.75; 9:16 gives about 0.56
		// and is left alone), the UI camera's orthographic size is 0.8 while the panel is open;
		// Close sets it back to 1.
		if (Camera.main.aspect >= 0.6f) {
			GameObject.Find ("UI Root/Camera").GetComponent<Camera> ().orthographicSize = 0.8f;
		}
		DP._didHeartPlusOnce = false;
		DP.giftGotten = false;
		DP.magnetGotten = false;
		GV._coinMultiplier = false;
		DP.X2Follower.SetActive (false);
		DP.GiftFollower.SetActive (false);
		DP.MagnetFollower.SetActive (false);
		MBS._randomPrice = 1;
		// Each bump-menu sprite's use counter goes back to 1 for the next run.
		for (int i = 0; i < BumpMenu._sprites.Count; i++) 
		{
			BumpMenu._sprites [i]._timesUsed = 1;
		}
		GV._runsDoneCount++;
		if (BonusFunctions.psBubble != null) 
		{
			BonusFunctions.psBubble.Stop ();
			BonusFunctions.psBubble.transform.parent.gameObject.SetActive (false);
			// When the bubble effect is not the pooled bubble-pop instance, it is swapped for an
			// inactive entry from pool 40 and attached to the player.
			if (BonusFunctions.psBubble.transform.parent.name != "0040_bubblePop(Clone)(Clone)") 
			{
				BonusFunctions.psBubble = ParticlesManager.singleton._pool [40].Find (x => !x.gameObject.activeSelf)._ps;
				BonusFunctions.psBubble.transform.parent.gameObject.SetActive (true);
				BonusFunctions.psBubble.transform.parent.transform.parent = DP._player.transform;
				BonusFunctions.psBubble.transform.parent.transform.localPosition = Vector3.zero;
				BonusFunctions.psBubble.Play ();
			}

		}
		if (BonusFunctions.psInvincibility != null) 
		{
			BonusFunctions.psInvincibility.Stop ();
			BonusFunctions.psInvincibility.transform.parent.gameObject.SetActive (false);
		}
		DOTween.To(()=> UIData.endGamePanel.alpha, x=> UIData.endGamePanel.alpha = x, 1f, 0.25f).SetEase(Ease.InExpo).SetUpdate(true);
		SaveManager.SaveGame ();
		DP._doInterstitiel++;
		// An interstitial is requested only without the no-ads flag and when at least 40 seconds
		// have passed since GV._timeGameStart. The timestamp is reset when an ad is requested, so
		// another end screen within 40 s of it gets none.
		if (!GV._noAds) {
			if (System.DateTime.Now.Subtract (GV._timeGameStart).TotalSeconds >= 40) {
				GV._timeGameStart = System.DateTime.Now;
				AdvertisementManager._singleton.WatchAd(AdvertisementManager.advertisementType.Interstitial);
			}
		}
	}

	/// <summary>
	/// Reverses Open's camera change and fades the panel out. When a replay has run, it also
	/// removes the friend pictures from all eight pins.
	/// </summary>
	public static void Close()
	{
		if (Camera.main.aspect >= 0.6f) {
			GameObject.Find ("UI Root/Camera").GetComponent<Camera> ().orthographicSize = 1f;
		}
		DOTween.To(()=> UIData.endGamePanel.alpha, x=> UIData.endGamePanel.alpha = x, 0f, 0.25f).SetEase(Ease.OutSine).SetUpdate(true);
		if (endOfGameReached) 
		{
			for (int i = 0; i < 8; i++) 
				cleanFriendDisplay (i);
			endOfGameReached = false;
		}
	}

	/// <summary>
	/// Particle effects taken in UpdateCoinValue and UpdateGemsValue are stepped here by the
	/// unscaled frame time, so they keep playing whatever Time.timeScale is, like the panel's
	/// tweens.
	/// </summary>
	public void Update()
	{
		if (ps1 != null)
			ps1.Simulate (Time.unscaledDeltaTime, true, false);
		if (ps2 != null)
			ps2.Simulate (Time.unscaledDeltaTime, true, false);
		if (ps3 != null)
			ps3.Simulate (Time.unscaledDeltaTime, true, false);
		if (ps4 != null)
			ps4.Simulate (Time.unscaledDeltaTime, true, false);
		// Debug
		if (Input.GetKeyDown (KeyCode.O)) 
		{
			// Debug keys: O re-initialises the same level in ChunkChooser, and P only clears its
			// challenge run count.
			ChunkChooser.singleton.InitMySameLevel ();
			ChunkChooser.singleton._challengeRunCount = 0;
		}
		if (Input.GetKeyDown (KeyCode.P)) 
		{

			ChunkChooser.singleton._challengeRunCount = 0;
		}
	}

	//works for both endless and tutorial as both init using Init();
	private void ShareScore()
	{
		//The player has to pass mid island in order to share the island details, otherwise his distance is too low... 
		if (endOfGameReached && FBMScript.Instance.IsLoggedIn) {
			// Shares distRun, saved in Init, rather than DVR._distance, which Init has already set
			// to 0.
			FBMScript.Instance.Share (distRun);
		} else if (endOfGameReached && !FBMScript.Instance.IsLoggedIn && !FacebookLoginPopUp.Instance.DontWantToLogIn) {
			UIData.facebookLoginPanel.gameObject.SetActive (true);
			UIData.facebookLoginPanel.alpha = 1.0f;
			// The coroutine is started by name, so this string must match the method below.
			StartCoroutine ("WaitForShareScore");
		}
		else if (!FBMScript.Instance.IsLoggedIn && FacebookLoginPopUp.Instance.DontWantToLogIn) {
			FacebookLoginPopUp.Instance.DontWantToLogIn = false;
		}
	}

	/// <summary>
	/// Polls once per frame until the login panel's alpha is exactly 0, then tries the share again.
	/// </summary>
	IEnumerator WaitForShareScore()
	{
		while (UIData.facebookLoginPanel.alpha != 0)
			yield return null;
		ShareScore ();
	}

	/// <summary>
	/// Called from Init only when the high score improved; without a login, nothing is sent.
	/// </summary>
	private static void SetScoreFB()
	{
		if (FBMScript.Instance.IsLoggedIn) {
			FBMScript.Instance.SetScore (GV._highScoreDistance);
		}
	}

	/// <summary>
	/// Rebuilds the friend pictures on pin i from islandPics[i]. Any existing display is removed
	/// first. If there is at least one picture, a tag sprite named "T00" + (i + 1) + " Sprite" is
	/// placed below the pin. One panel per picture is then stacked in the pin's grid.
	/// cleanFriendDisplay finds the sprite by that exact name, so the two must change together.
	/// </summary>
	private static void DisplayFriendsToChallenge(List<List<Texture>> islandPics, int i)
	{
		cleanFriendDisplay (i);
		UIButton pinButton = _worldPins [i].GetComponentInChildren<UIButton> ();
		UIGrid grid = pinButton.GetComponentInChildren<UIGrid> ();

		if (islandPics [i].Count > 0) 
		{
			UISprite tmpSprite = (UISprite)GameObject.Instantiate (Resources.Load("Facebook/T00xSprite", typeof(UISprite)));
			tmpSprite.alpha = 1f;
			tmpSprite.name = "T00" + (i + 1) + " Sprite";
			tmpSprite.transform.parent = pinButton.transform.parent;
			tmpSprite.transform.localPosition = new Vector3 (0, -85f, 0);
			tmpSprite.transform.localScale = new Vector3 (1, 1, 1);
		}
		// Pictures are built from last to first, each faded and offset by its index. With three
		// pictures, j = 0, 1 and 2 get alpha 1, about 0.67 and about 0.33, and offsets of 0, 25
		// and 50 down-right before the division by 1000. Depths 3, 2 and 1 keep the first picture
		// on top.
		for (int j = islandPics[i].Count - 1 ; j >= 0 ; j--)
		{
			UIPanel tmpPanel = (UIPanel)GameObject.Instantiate (Resources.Load("Facebook/T00xPanel", typeof(UIPanel)));
			tmpPanel.name = "T00" + (i + 1) + " Panel" + j;
			tmpPanel.alpha = 1f;
			tmpPanel.transform.localPosition = new Vector3 (0, 0, 0);

			UITexture profileFBtexture = tmpPanel.GetComponentsInChildren<UITexture> ()[0];
			UITexture profileFBFrameTexture = tmpPanel.GetComponentsInChildren<UITexture> ()[1];
			Texture profileFBFrame = (Texture)GameObject.Instantiate (Resources.Load("Facebook/Textures/friend_tag_square"));

			profileFBtexture.gameObject.name = "T00" + (i + 1) + " Texture";
			profileFBtexture.mainTexture = islandPics[i][j];
			profileFBtexture.transform.localScale /= 1000;
			profileFBtexture.width -= 20;
			profileFBtexture.height -= 20;
			float alphaVal = 1f - ((float)j / islandPics[i].Count);
			profileFBtexture.color = new Color (1, 1, 1, alphaVal);
			profileFBtexture.transform.localPosition = new Vector3((j * 25), (-1 * j * 25), 0) / 1000;
			profileFBFrameTexture.gameObject.name = "T00" + (i + 1) + " FrameTexture";
			// The frame is made 15 larger than the picture, whose size was already reduced by 20.
			profileFBFrameTexture.width = profileFBtexture.width + 15;
			profileFBFrameTexture.height = profileFBtexture.height + 15;
			profileFBFrameTexture.mainTexture = profileFBFrame;
			profileFBFrameTexture.color = new Color (1, 1, 1, alphaVal);
			profileFBFrameTexture.transform.localPosition = new Vector3((j * 25), (-1 * j * 25), 0) / 1000;

			grid.AddChild (tmpPanel.transform);
			grid.repositionNow = true;
			grid.Reposition ();

			tmpPanel.transform.localPosition =  new Vector3 (0, 0, 0);
			tmpPanel.depth = islandPics[i].Count - j;
		}
	}

	/// <summary>
	/// Sorts friend pictures into the eight pin slots. Each score is split at 70 per island and 280
	/// per world: island = score % 280 / 70 + 1 and world = score / 280 + 1, so 500 gives world 2,
	/// island 4. Friends in the current world go to the active set and friends one world back go to
	/// the other set. The entry at UserPosition - 1 is skipped, and a slot gets at most five
	/// pictures, because the scan stops once it holds more than four.
	/// </summary>
	private static List<List<Texture>> DisplayFriendsToChallengeList(int myScore, int worldNumber)
	{
		List<List<Texture>> PicList = new List<List<Texture>>();
		for (int j = 0; j < 8; j++) 
		{
			List<Texture> tmpList = new List<Texture>();
			int friendsTodisplay = 4;
			int scoredist = 70;

			int userScore;
			int userPos = -1;
			int userWorld = -1;

			int myWorld = worldNumber;
			for (int i1 = 0; i1 < FBMScript.Instance.ScoresDebugList.Count && tmpList.Count <= friendsTodisplay && myWorld >= 0; i1++) 
			{
				userScore = System.Convert.ToInt32 (FBMScript.Instance.ScoresDebugList [i1]);
				userPos = userScore % (scoredist * 4) / scoredist + 1;
				userWorld = userScore / (scoredist * 4) + 1;
				int pinPos = -1;
				if (userWorld == myWorld) {
					// worldCount % 2 * 4 gives the first index of the active set: odd worlds use
					// pins 4-7 and even worlds pins 0-3, matching the parity of moduloCount. For
					// example, worldCount 2 and island 4 give pin 3.
					pinPos = (worldCount % 2) * 4 + (userPos - 1);
				} else if (userWorld == myWorld - 1) {
					pinPos = ((worldCount + 1) % 2) * 4 + (userPos - 1);
				}
				if (i1 != FBMScript.Instance.UserPosition - 1 && pinPos == j) {
					// FriendsPic is indexed in step with ScoresDebugList, so the two lists must
					// stay aligned.
					tmpList.Add (FBMScript.Instance.FriendsPic [i1]);
				}
			}
			PicList.Add (tmpList);
		}
		return PicList;
	}

	/// <summary>
	/// Removes the tag sprite and every panel in pin i's grid. Destroy takes effect at the end of
	/// the frame, so calling GetComponentsInChildren again inside the loop returns the same array
	/// and the countdown stays in range.
	/// </summary>
	private static void cleanFriendDisplay(int i)
	{
		UIGrid grid = _worldPins [i].GetComponentInChildren<UIGrid> ();
		GameObject.Destroy (GameObject.Find ("T00" + (i + 1) + " Sprite"));
		for (int j = grid.GetComponentsInChildren<UIPanel> ().Length - 1 ; j >= 0 ; j--)
		{
			GameObject.Destroy (grid.GetComponentsInChildren<UIPanel> () [j].gameObject);
		}
	}

	/// <summary>
	/// Set in the odd branch of DoPositioning and cleared by Close; it gates sharing and the friend
	/// cleanup in Close.
	/// </summary>
	private static bool endOfGameReached = false;

	private static int distRun = 0;

	/// <summary>
	/// Distance shown on the panel; it keeps an earlier run's value when the latest distance is 0.
	/// </summary>
	private static int highscoreToDisplay;
	
}
