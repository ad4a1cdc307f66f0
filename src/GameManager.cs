/*
 * Central controller for the game's lifecycle. Awake registers the static singleton, seeds global
 * state and runs the data and level initializers. On the first frame, Update does a one-time load
 * of saved progress, purchase flags, quality and language. StartRun, EndRun, Resurrect, Replay and
 * Home move the game between menu and play by resetting LevelManager and MenuManager and switching
 * the player controller state, the blur and Time.timeScale. EndRun freezes time at zero, and each
 * path back to play restores it from GV._timeScale; askForDeathReplay chooses between restarting,
 * the extra-life menu and ending the run.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

internal class GameManager : MonoBehaviour
{
	private GameManager()
	{
	}

	public static GameManager Singleton
	{
		get
		{
			return GameManager.singleton;
		}
	}

	/// <summary>
	/// Unity runs Awake before any Start, so the static singleton is assigned here before other
	/// components' Start methods can read it. The start time recorded here is the first baseline
	/// for the 40-second ad gap in Resurrect.
	/// </summary>
	private void Awake()
	{
		GameManager.singleton = this;
		this._activeBumpBonus = true;
		GV._timeGameStart = DateTime.Now;
		UIData.Init();
		ResourcesData.Init();
		DynamicObjectPool.singleton.Init();
		ChunkParser.singleton.Parse();
		LevelManager.singleton.cc.ComputeCumul();
		LevelManager.singleton.Initialize();
		Achievement.initRewards();
		this.blur = Camera.main.GetComponent<Blur>();
		DP.X2Follower = GameObject.Find("X2Follower");
		DP.GiftFollower = GameObject.Find("GiftFollower");
		DP.MagnetFollower = GameObject.Find("magnetFollower");
		// The character list is seeded only when it is empty, so running Awake again with a filled
		// list adds no duplicates.
		if (GV._unlockedCharacters.Count == 0)
		{
			GV._unlockedCharacters.Add(new Angelo());
			GV._unlockedCharacters.Add(new Angelo1());
			GV._unlockedCharacters.Add(new Angelo2());
			GV._unlockedCharacters.Add(new Angelo3());
			GV._unlockedCharacters.Add(new Angelo4());
			GV._unlockedCharacters.Add(new Alvina());
			GV._unlockedCharacters.Add(new Alvina1());
			GV._unlockedCharacters.Add(new Alvina2());
			GV._unlockedCharacters.Add(new Alvina3());
			GV._unlockedCharacters.Add(new Brandy());
			GV._unlockedCharacters.Add(new Brandy1());
			GV._unlockedCharacters.Add(new Brandy2());
			GV._unlockedCharacters.Add(new Butterfinger());
			GV._unlockedCharacters.Add(new Butterfinger1());
			GV._unlockedCharacters.Add(new Butterfinger2());
			GV._unlockedCharacters.Add(new Coach());
			GV._unlockedCharacters.Add(new Coach1());
			GV._unlockedCharacters.Add(new Coach2());
			GV._unlockedCharacters.Add(new Dad());
			GV._unlockedCharacters.Add(new Dad1());
			GV._unlockedCharacters.Add(new Dad2());
			GV._unlockedCharacters.Add(new Gigi());
			GV._unlockedCharacters.Add(new Gigi1());
			GV._unlockedCharacters.Add(new Gigi2());
			GV._unlockedCharacters.Add(new Gilbert());
			GV._unlockedCharacters.Add(new Gilbert1());
			GV._unlockedCharacters.Add(new Gilbert2());
			GV._unlockedCharacters.Add(new Grandma());
			GV._unlockedCharacters.Add(new Grandma1());
			GV._unlockedCharacters.Add(new Grandma2());
			GV._unlockedCharacters.Add(new Lola());
			GV._unlockedCharacters.Add(new Lola1());
			GV._unlockedCharacters.Add(new Lola2());
			GV._unlockedCharacters.Add(new Lola3());
			GV._unlockedCharacters.Add(new Lola4());
			GV._unlockedCharacters.Add(new Manetti());
			GV._unlockedCharacters.Add(new Manetti1());
			GV._unlockedCharacters.Add(new Manetti2());
			GV._unlockedCharacters.Add(new Manetti3());
			GV._unlockedCharacters.Add(new MissPerla());
			GV._unlockedCharacters.Add(new MissPerla1());
			GV._unlockedCharacters.Add(new MissPerla2());
			GV._unlockedCharacters.Add(new Mom());
			GV._unlockedCharacters.Add(new Mom1());
			GV._unlockedCharacters.Add(new Mom2());
			GV._unlockedCharacters.Add(new Monica());
			GV._unlockedCharacters.Add(new Monica1());
			GV._unlockedCharacters.Add(new Monica2());
			GV._unlockedCharacters.Add(new Peter());
			GV._unlockedCharacters.Add(new Peter1());
			GV._unlockedCharacters.Add(new Peter2());
			GV._unlockedCharacters.Add(new Sherwood());
			GV._unlockedCharacters.Add(new Sherwood1());
			GV._unlockedCharacters.Add(new Sherwood2());
			GV._unlockedCharacters.Add(new Sherwood3());
			GV._unlockedCharacters.Add(new Sherwood4());
			GV._unlockedCharacters.Add(new SlobberA());
			GV._unlockedCharacters.Add(new SlobberA1());
			GV._unlockedCharacters.Add(new SlobberA2());
			GV._unlockedCharacters.Add(new SlobberB());
			GV._unlockedCharacters.Add(new SlobberB1());
			GV._unlockedCharacters.Add(new SlobberB2());
			GV._unlockedCharacters.Add(new Tracy());
			GV._unlockedCharacters.Add(new Tracy1());
			GV._unlockedCharacters.Add(new Tracy2());
			GV._unlockedCharacters.Add(new Candy());
			GV._unlockedCharacters.Add(new Candy1());
			GV._unlockedCharacters.Add(new Candy2());
			GV._unlockedCharacters.Add(new Ethan());
			GV._unlockedCharacters.Add(new Ethan1());
			GV._unlockedCharacters.Add(new Ethan2());
			GV._unlockedCharacters.Add(new Ethan3());
		}
	}

	/// <summary>
	/// Puts the level into main-menu mode with the blur off.
	/// </summary>
	private void Start()
	{
		this.blur.enabled = false;
		LevelManager.singleton._mainMenu = true;
		LevelManager.singleton.Init();
		// The empty catch swallows any exception from the animator call, so clearRaycast still
		// runs.
		try
		{
			DP._playerAnimator.Play("angelo_run");
		}
		catch
		{
		}
		DP._playerController.clearRaycast();
	}

	private void Update()
	{
		// _firstTime is cleared after one shift, so the UI shift runs at most once while the flag
		// stays false.
		if (PlayerPrefs.HasKey("heightShift") && GV._firstTime)
		{
			UIData.ShiftUI();
			GV._firstTime = false;
		}
		// Any left mouse press releases the block set by DisplayTuto.
		if (this._tutoBlocked && Input.GetMouseButtonDown(0))
		{
			this._tutoBlocked = false;
		}
		// Runs on the first Update only, by which time the Awake and Start of objects loaded with
		// the scene have already run.
		if (!this.doneOnceInLife)
		{
			this.doneOnceInLife = true;
			// A missing key is written as 0 so later launches find it; the bought flag keeps its
			// current value in that case.
			if (PlayerPrefs.HasKey("HALLOWEENPACK"))
			{
				GV._boughtHalloweenPack = (PlayerPrefs.GetInt("HALLOWEENPACK") == 1);
			}
			else
			{
				PlayerPrefs.SetInt("HALLOWEENPACK", 0);
			}
			if (PlayerPrefs.HasKey("CHRISTMASPACK"))
			{
				GV._boughtChristmasPack = (PlayerPrefs.GetInt("CHRISTMASPACK") == 1);
			}
			else
			{
				PlayerPrefs.SetInt("CHRISTMASPACK", 0);
			}
			// Saved data loads after the pack keys are read, and the pack unlocks below run
			// afterwards, so they apply to the character data as it stands after loading.
			SaveManager.LoadGame();
			// Having at least one booster equipment unlocked marks the booster tutorial as done.
			if (GV._boostEquipmentsUnlocked >= 1)
			{
				GV._tutoBoosterDoneB = true;
			}
			// Setting 0 selects quality level 0, enables the high button and disables the low one,
			// so only the button for the other level can be pressed; any other value selects level
			// 1 and does the reverse.
			if (GV._qualitySettingNum == 0)
			{
				QualitySettings.SetQualityLevel(0, true);
				UIData.graphicsQualityHighButton.isEnabled = true;
				UIData.graphicsQualityLowButton.isEnabled = false;
			}
			else
			{
				QualitySettings.SetQualityLevel(1, true);
				UIData.graphicsQualityHighButton.isEnabled = false;
				UIData.graphicsQualityLowButton.isEnabled = true;
			}
			// The device language is adopted only until a language has been set once. Spanish,
			// French and German map to their own language, and every other system language falls
			// back to English.
			if (!GV.didSwitchLangOnce)
			{
				if (Application.systemLanguage == SystemLanguage.Spanish)
				{
					GV.currentLang = LangToChoose.Spanish;
				}
				else if (Application.systemLanguage == SystemLanguage.French)
				{
					GV.currentLang = LangToChoose.French;
				}
				else if (Application.systemLanguage == SystemLanguage.German)
				{
					GV.currentLang = LangToChoose.German;
				}
				else
				{
					GV.currentLang = LangToChoose.English;
				}
				GV.didSwitchLangOnce = true;
			}
			// Runs on each first frame, so a language restored from the save is applied as well.
			OptionsMenu.singleton.UpdateLang();
			// Pack purchases unlock characters by matching display names; a name that does not
			// match stays locked.
			if (GV._boughtStarterPack)
			{
				for (int i = 0; i < MCS._charactersData.Count; i++)
				{
					if (MCS._charactersData[i]._characterName == "Cowboy Angelo" || MCS._charactersData[i]._characterName == "Magica Lola" || MCS._charactersData[i]._characterName == "Pirate Sherwood")
					{
						MCS._charactersData[i]._unlocked = true;
					}
				}
			}
			if (GV._boughtHalloweenPack)
			{
				for (int j = 0; j < MCS._charactersData.Count; j++)
				{
					if (CharacterShopMenu._singleton.IsHalloweenCharacter(MCS._charactersData[j]._characterName))
					{
						MCS._charactersData[j]._unlocked = true;
					}
				}
			}
			if (GV._boughtChristmasPack)
			{
				for (int k = 0; k < MCS._charactersData.Count; k++)
				{
					if (CharacterShopMenu._singleton.IsChristmasCharacter(MCS._charactersData[k]._characterName))
					{
						MCS._charactersData[k]._unlocked = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// The pause button is shown only once the tutorial is done.
	/// </summary>
	public void StartRun()
	{
		if (GV._tutoDone)
		{
			UIData.inGamePauseButton.gameObject.SetActive(true);
		}
		else
		{
			UIData.inGamePauseButton.gameObject.SetActive(false);
		}
		SoundManager.singleton.playSfx("sfxBoutonGo");
		// _started is set before the try block, so it stays true even if a later step throws.
		this._started = true;
		// Any exception skips the remaining steps. The message and stack trace go to the debug
		// label when one exists and are logged, and the exception is not rethrown.
		try
		{
			DP._player.GetComponent<CapsuleCollider>().enabled = true;
			MainMenu.RemoveOld();
			this.blur.enabled = false;
			LevelManager.singleton.reset();
			LevelManager.singleton.StartRun();
			MenuManager.singleton.StartRun();
			MenuManager.singleton.reset();
			Time.timeScale = GV._timeScale;
			DP._playerAnimator.Play("angelo_run");
			DP._playerController.ConfigureState(Run.Instance);
			DP._playerController.clearRaycast();
			// Puts the camera at the player's x and y, at a fixed depth of -6.5.
			DP._camController.transform.position = new Vector3(DP._player.transform.position.x, DP._player.transform.position.y, -6.5f);
			DP._actXSpeed = DP._maxXSpeed;
			DP._player.transform.eulerAngles = Vector3.zero;
			DP._didOnceInRunHighScore = false;
		}
		catch (Exception ex)
		{
			if (UIData.debugLabel != null)
			{
				UIData.debugLabel.text = ex.Message + "\n" + ex.StackTrace;
			}
			Debug.LogError(ex.Message + "\n" + ex.StackTrace);
		}
	}

	/// <summary>
	/// Freezes time at zero behind the end menu and frees unused assets and memory. It then resets
	/// per-run values: the extra-life flag, the random price back to 1 and each bump sprite's use
	/// count back to 1.
	/// </summary>
	public void EndRun()
	{
		this.blur.enabled = true;
		Time.timeScale = 0f;
		MenuManager.singleton.EndRun();
		DynamicObjectPool.singleton.resetEnemies();
		Resources.UnloadUnusedAssets();
		GC.Collect();
		this._started = false;
		DP._didHeartPlusOnce = false;
		MBS._randomPrice = 1;
		for (int i = 0; i < BumpMenu._sprites.Count; i++)
		{
			BumpMenu._sprites[i]._timesUsed = 1;
		}
	}

	/// <summary>
	/// In a challenge, the death is logged and counted, and the level is rebuilt and restarted at
	/// once with no menu. Outside a challenge, a player who already used the extra life gets the
	/// end of the run, and anyone else is offered one more life.
	/// </summary>
	public void askForDeathReplay()
	{
		if (ChunkChooser.singleton._isInChallenge)
		{
			AnalyticsFunctions.DeathInDaily(UIData.inGameIslandNbLabel.text, UIData.chunkNameLabel.text, MenuManager.singleton._tmpDeathBy);
			GV._timesDiedDaily++;
			DynamicObjectPool.singleton.resetEnemies();
			Resources.UnloadUnusedAssets();
			GC.Collect();
			ChunkChooser.singleton.InitMySameLevel();
			// The run count and the challenge flag are set again after InitMySameLevel, so they
			// hold the saved values whatever that call left in them.
			ChunkChooser.singleton._challengeRunCount = GV._challengeSavedRun;
			ChunkChooser.singleton._isInChallenge = true;
			// StartRun resets the level first; Resurrect then resets and restarts it again and
			// places the player at the first queued chunk.
			GameManager.singleton.StartRun();
			this.Resurrect();
		}
		else if (DP._didHeartPlusOnce)
		{
			this.EndRun();
		}
		else
		{
			EndRunOneMoreLifeMenu.Open();
		}
	}

	/// <summary>
	/// Restores the time scale from GV._timeScale, since EndRun left it at zero, then rebuilds the
	/// level in main-menu mode.
	/// </summary>
	public void Home()
	{
		Time.timeScale = GV._timeScale;
		this.blur.enabled = false;
		LevelManager.singleton.reset();
		LevelManager.singleton._mainMenu = true;
		LevelManager.singleton.Init();
		DP._playerAnimator.Play("angelo_run");
		DP._playerController.ConfigureState(MainMenuState.Instance);
		DP._playerController.clearRaycast();
		MenuManager.singleton.Home();
		// The button sound plays only when the end-game panel alpha is exactly 1.
		if (UIData.endGamePanel.alpha == 1f)
		{
			SoundManager.singleton.playSfx("sfxButton");
		}
	}

	/// <summary>
	/// Rebuilds the same level with the saved challenge run count and the blue environment, then
	/// starts a fresh run. _started is cleared first and set again by StartRun.
	/// </summary>
	public void Replay()
	{
		ChunkChooser.singleton.InitMySameLevel();
		ChunkChooser.singleton._challengeRunCount = GV._challengeSavedRun;
		LevelManager.singleton._envType = EnvType.BLUE;
		MenuManager.singleton.StartRun();
		MenuManager.singleton.reset();
		this._started = false;
		LevelManager.singleton.reset();
		this.StartRun();
		if (UIData.endGamePanel.alpha == 1f)
		{
			SoundManager.singleton.playSfx("sfxButton");
		}
	}

	public void Resurrect()
	{
		try
		{
			FacebookAnalyticsFunctions.DidReplayDaily();
			// An interstitial is requested only without the no-ads purchase and only when at least
			// 40 seconds have passed since the baseline, which is then reset. With a baseline at 0
			// s, a resurrect at 35 s shows no ad; one at 50 s shows an ad and moves the baseline
			// to 50 s, so the next ad needs 90 s or later.
			if (!GV._noAds && (DateTime.Now - GV._timeGameStart).TotalSeconds >= 40.0)
			{
				GV._timeGameStart = DateTime.Now;
				AdvertisementManager._singleton.WatchAd(AdvertisementManager.advertisementType.Interstitial);
			}
			DP._player.GetComponent<CapsuleCollider>().enabled = true;
			DP._playerController.TweenDeathKill();
			this.blur.enabled = false;
			LevelManager.singleton.reset();
			LevelManager.singleton.Restart();
			MenuManager.singleton.StartRun();
			Time.timeScale = GV._timeScale;
			DP._playerAnimator.Play("angelo_run");
			DP._playerController.ConfigureState(Run.Instance);
			DP._playerController.clearRaycast();
			DP._camController.transform.position = new Vector3(DP._player.transform.position.x, DP._player.transform.position.y, -6.5f);
			DP._actXSpeed = DP._maxXSpeed;
			DP._player.transform.eulerAngles = Vector3.zero;
			// Places the player at the first queued chunk: on each axis, the chunk position plus
			// half its _start offset plus 0.5, keeping z. For example, a chunk at x 10 with
			// _start.x 4 gives 10 + 2 + 0.5 = 12.5.
			DP._player.transform.position = new Vector3(LevelManager.singleton._queue[0].transform.position.x + LevelManager.singleton._queue[0]._start.x / 2f + 0.5f, LevelManager.singleton._queue[0].transform.position.y + LevelManager.singleton._queue[0]._start.y / 2f + 0.5f, DP._player.transform.position.z);
			DP._playerController.ConfigureState(Run.Instance);
		}
		catch (Exception ex)
		{
			if (UIData.debugLabel != null)
			{
				UIData.debugLabel.text = ex.Message + "\n" + ex.StackTrace;
			}
			Debug.LogError(ex.Message + "\n" + ex.StackTrace);
		}
	}

	public void bumpState()
	{
		DP._playerController.ConfigureState(Bump.Instance);
	}

	/// <summary>
	/// Skips the bump sequence: hides the rope explosion effects, sets bump state 4, switches to
	/// the in-game menu and fades out the bump plane and the black screen.
	/// </summary>
	public void SkipBump()
	{
		SoundManager.singleton.playSfx("sfxButtonSkip");
		UIData.boosterRopeExplosionFX.gameObject.SetActive(false);
		UIData.boosterRopeExplosion2FX.gameObject.SetActive(false);
		UIData.boosterRopeExplosion3FX.gameObject.SetActive(false);
		DP._bumpState = 4;
		MenuInGame.Init();
		BumpMenu.Close();
		MenuManager.singleton.CloseTuto();
		MenuManager.singleton.OpenInGame();
		Color planeBumpColor = LevelManager.singleton._planeBumpTrans.material.color;
		planeBumpColor.a = 0f;
		// SetUpdate(true) makes both fades ignore Time.timeScale, so they run even while time is
		// frozen. The plane fades to alpha 0 over 0.75 s after a 1 s delay and then calls
		// Bump.KillBump; the black screen fades at once over 0.75 s.
		DOTween.To(() => LevelManager.singleton._planeBumpTrans.material.color, delegate(Color x)
		{
			LevelManager.singleton._planeBumpTrans.material.color = x;
		}, planeBumpColor, 0.75f).SetEase(Ease.OutSine).SetUpdate(true).SetDelay(1f).OnComplete<TweenerCore<Color, Color, ColorOptions>>(new TweenCallback(Bump.KillBump));
		DOTween.To(() => UIData.fTLBlackScreenPanel.alpha, delegate(float x)
		{
			UIData.fTLBlackScreenPanel.alpha = x;
		}, 0f, 0.75f).SetEase(Ease.OutSine).SetUpdate(true).SetDelay(0f);
	}

	/// <summary>
	/// chunkName is not used; the block lasts until Update sees a left mouse press.
	/// </summary>
	public void DisplayTuto(string chunkName)
	{
		this._tutoBlocked = true;
	}

	public void Achvievement()
	{
		MenuManager.singleton.AchvMenu();
	}

	/// <summary>
	/// RedeemAchv1 to RedeemAchv3 pass positions 0, 1 and 2 to RedeemAchv.
	/// </summary>
	public void RedeemAchv1()
	{
		this.RedeemAchv(0);
		// On the first call, the character button appears by fading its alpha from 0 to 1 over 0.5
		// s, ignoring time scale, and scaling from 0.25 to 1 over 0.25 s. The flag set afterwards
		// keeps this from repeating, and the game is saved on each call, even when nothing was
		// redeemed.
		if (!GV._tutoGotLola)
		{
			UIData.characterButton.GetComponent<UISprite>().alpha = 0f;
			UIData.characterButton.transform.localScale = Vector3.one * 0.25f;
			DOTween.To(() => UIData.characterButton.GetComponent<UISprite>().alpha, delegate(float x)
			{
				UIData.characterButton.GetComponent<UISprite>().alpha = x;
			}, 1f, 0.5f).SetUpdate(true);
			UIData.characterButton.transform.DOScale(1f, 0.25f).SetEase(Ease.OutQuad);
			UIData.characterButton.gameObject.SetActive(true);
		}
		GV._tutoGotLola = true;
		SaveManager.SaveGame();
	}

	public void RedeemAchv2()
	{
		this.RedeemAchv(1);
		if (!GV._tutoGotLola)
		{
			UIData.characterButton.GetComponent<UISprite>().alpha = 0f;
			UIData.characterButton.transform.localScale = Vector3.one * 0.25f;
			DOTween.To(() => UIData.characterButton.GetComponent<UISprite>().alpha, delegate(float x)
			{
				UIData.characterButton.GetComponent<UISprite>().alpha = x;
			}, 1f, 0.5f).SetUpdate(true);
			UIData.characterButton.transform.DOScale(1f, 0.25f).SetEase(Ease.OutQuad);
			UIData.characterButton.gameObject.SetActive(true);
		}
		GV._tutoGotLola = true;
		SaveManager.SaveGame();
	}

	public void RedeemAchv3()
	{
		this.RedeemAchv(2);
		if (!GV._tutoGotLola)
		{
			UIData.characterButton.GetComponent<UISprite>().alpha = 0f;
			UIData.characterButton.transform.localScale = Vector3.one * 0.25f;
			DOTween.To(() => UIData.characterButton.GetComponent<UISprite>().alpha, delegate(float x)
			{
				UIData.characterButton.GetComponent<UISprite>().alpha = x;
			}, 1f, 0.5f).SetUpdate(true);
			UIData.characterButton.transform.DOScale(1f, 0.25f).SetEase(Ease.OutQuad);
			UIData.characterButton.gameObject.SetActive(true);
		}
		GV._tutoGotLola = true;
		SaveManager.SaveGame();
	}

	/// <summary>
	/// Only achievements that are active and not achieved, or achieved and not redeemed, are
	/// counted; the one at position _i is redeemed if it is achieved and not yet redeemed. With
	/// [redeemed, active unachieved, achieved unredeemed] and _i = 1, the first is skipped, the
	/// second is number 0 and the third is number 1, so the third is validated, redeemed and
	/// deactivated. If position _i is still unachieved, nothing is redeemed.
	/// </summary>
	private void RedeemAchv(int _i)
	{
		int num = 0;
		foreach (Achievement achievement in GameManager.singleton._currentChar._achievements)
		{
			if ((achievement._active && !achievement._achieved) || (achievement._achieved && !achievement._redeemed))
			{
				if (_i == num && achievement._achieved && !achievement._redeemed)
				{
					achievement.Validate();
					achievement._redeemed = true;
					achievement._active = false;
					MainMenu.animRedeem(_i);
					break;
				}
				num++;
			}
		}
	}

	/// <summary>
	/// The amount is multiplied by GV._item2x, so 50 with a multiplier of 2 adds 100. The game is
	/// saved on each call.
	/// </summary>
	public static void addCoinsMenu(int amount)
	{
		GV._coins += amount * GV._item2x;
		MainMenu.animCoins();
		SaveManager.SaveGame();
	}

	/// <summary>
	/// Same multiplier and save as addCoinsMenu, applied to gems.
	/// </summary>
	public static void addGemsMenu(int amount)
	{
		GV._gems += amount * GV._item2x;
		MainMenu.animGems();
		SaveManager.SaveGame();
	}

	private void OnApplicationQuit()
	{
	}

	/// <summary>
	/// Set in Awake; the Singleton property returns the same reference.
	/// </summary>
	public static GameManager singleton;

	/// <summary>
	/// True from StartRun until EndRun or Replay clears it.
	/// </summary>
	public bool _started;

	[NonSerialized]
	private Dictionary<string, Action> _bonus = new Dictionary<string, Action>();

	/// <summary>
	/// Set by DisplayTuto and cleared by the next left mouse press seen in Update.
	/// </summary>
	private bool _tutoBlocked;

	public Blur blur;

	public int indexTestChunk = -1;

	public int indexTestChunkDiff = -1;

	public Character _currentChar;

	public bool _activeBumpBonus;

	/// <summary>
	/// Guards the first-frame load in Update so that it runs once per instance.
	/// </summary>
	public bool doneOnceInLife;
}
