/*
 * Switches the game's UI between home, run, end-of-run, achievements, shop and character-shop
 * screens by closing every other menu and initialising the target one. Awake caches named scene
 * objects into MCS, sets the singleton and ends by calling Home, so the scene starts on the main
 * menu. The class also holds per-run counters that reset clears. FormatTime turns _timer into
 * mm:ss and, as a side effect, pays coins whenever the seconds value changes while the TIMEISMONEY
 * boost is active and DP._bumpState is 0.
 */
using DG.Tweening;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class MenuManager : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so a later-woken MenuManager would replace an earlier one.
	/// </summary>
	public static MenuManager singleton;

	/// <summary>
	/// Run time in seconds, read by FormatTime.
	/// </summary>
	public float _timer;

	public int _tmpCoins;

	public int _tmpGem;

	public int _tmpDistance;

	public GameObject cloud;

	public ParticleSystem ps;

	public int lastCoins;

	public int lastGems;

	public int _tmpBoosters;

	public string _tmpDeathBy;

	public string _tmpBoosterA;

	public string _tmpBoosterB;

	public string _tmpBoosterC;

	public float _timeEnter;

	public int _coinsEnter;

	public int _gemsEnter;

	/// <summary>
	/// Seconds value at which TIMEISMONEY last paid; starting at -10 means the first second read (0
	/// to 59) always differs and pays.
	/// </summary>
	public int _lastsec = -10;

	/// <summary>
	/// Set to 1 by Shop, ShopGems and CharacterShop, and to 0 by Home and StartRun.
	/// </summary>
	public int _stateMainMenu;

	private void Awake()
	{
		// GameObject.Find only returns active objects, so these must be active when Awake runs.
		MCS._runLight = GameObject.Find("[IN RUN]Directional light");
		MCS._charsLight = GameObject.Find("[CHARS]Directional light");
		MCS._charsLightSelected = GameObject.Find("[CHARSSELECTED]Directional light");
		MCS._cameraRenderPersos = GameObject.Find("UI Root/CharacterPanel/CameraCharacterShop");
		MCS.tiles = GameObject.Find("GameManager/Tiles");
		singleton = this;
		this.cloud = GameObject.Find("Main Camera/cloud");
		UIData.anchorBoosterRopePanel.gameObject.SetActive(false);
		// Home runs before Start, so menus close before Lang relabels them.
		this.Home();
	}

	private void Start()
	{
		// Lang.Init must precede ChangeLabelsFromLang.
		Lang.Init();
		Lang.ChangeLabelsFromLang();
	}

	/// <summary>
	/// Leaves _timeEnter, _coinsEnter, _gemsEnter, _lastsec and the booster names untouched.
	/// </summary>
	public void reset()
	{
		this._timer = 0f;
		this._tmpCoins = 0;
		this._tmpGem = 0;
		this.lastCoins = 0;
		this.lastGems = 0;
		LevelManager.singleton._world = 0;
		LevelManager.singleton._envType  = EnvType.BLUE;
		this._tmpBoosters = 0;
		this._tmpDeathBy = string.Empty;
	}

	public void StartRun()
	{
		this._stateMainMenu = 0;
		if (DP._playerAnimator != null)
		{
			DP._playerAnimator.Play("angelo_run");
		}
		DVR._startPos = DP._player.transform.position.x;
		this.cloud.SetActive(false);
		MenuEndGame.Close();
		BumpMenu.Close();
		MainMenu.Close();
		MenuTuto.Close();
		ShopMenu.Close();
		CharacterShopMenu.Close();
		// Only the in-game menu is opened; every other panel is closed.
		MenuInGame.Init();
		MenuIndependent.CloseMenu();
		PauseMenu.Close();
		OptionsMenu.Close();
	}

	public void EndRun()
	{
		this.cloud.SetActive(true);
		MenuInGame.Close();
		MainMenu.Close();
		BumpMenu.Close();
		ShopMenu.Close();
		CharacterShopMenu.Close();
		MenuEndGame.Init();
	}

	public void AchvMenu()
	{
		this.cloud.SetActive(false);
		MenuEndGame.Close();
		MenuInGame.Close();
		MainMenu.Close();
		BumpMenu.Close();
		ShopMenu.Close();
		CharacterShopMenu.Close();
		AchievementMenu.Init();
		PauseMenu.Close();
		OptionsMenu.Close();
	}

	public void Home()
	{
		// Alpha exactly 1 means the shop was fully shown; any exception from the sounds is
		// swallowed so Home still completes.
		if (UIData.shopPanel.alpha == 1f)
		{
			try
			{
				SoundManager.singleton.playSfx("sfxShopBack");
				SoundManager.singleton.playSfx("sfxCameraWoosh");
			}
			catch
			{
			}
		}
		this.cloud.SetActive(false);
		MenuInGame.Close();
		MenuEndGame.Close();
		BumpMenu.Close();
		MenuTuto.Close();
		AchievementMenu.Close();
		ShopMenu.Close();
		CharacterShopMenu.Close();
		MainMenu.Init();
		MenuIndependent.CloseMenu();
		PauseMenu.Close();
		OptionsMenu.Close();
		this._stateMainMenu = 0;
		// Labels are refreshed from GV totals on every screen change.
		UIData.anchorMoneyPanelCoinCoinLabel.text = GV._coins.ToString();
		UIData.anchorMoneyPanelGemGemLabel.text = GV._gems.ToString();
		if (DP._playerAnimator != null)
		{
			DP._playerAnimator.Play("angelo_run");
		}
		if (UIData.characterPanel.alpha == 1f)
		{
			SoundManager.singleton.playSfx("sfxBack");
			SoundManager.singleton.playSfx("sfxCameraWoosh");
		}
	}

	public void BumpMenuOpen()
	{
		this.cloud.SetActive(true);
		ShopMenu.Close();
		UIData.bumperPanel.alpha = 1f;
		Camera.main.GetComponent<Blur>().enabled = false;
		UIData.anchorMoneyPanelCoinCoinLabel.text = GV._coins.ToString();
		UIData.anchorMoneyPanelGemGemLabel.text = GV._gems.ToString();
	}

	public void OpenShopFromBumper()
	{
		this.cloud.SetActive(false);
		ShopMenu.Open();
		// The bumper is hidden by alpha, whereas CloseBumpMenu deactivates its GameObject.
		UIData.bumperPanel.alpha = 0f;
		UIData.anchorMoneyPanelCoinCoinLabel.text = GV._coins.ToString();
		UIData.anchorMoneyPanelGemGemLabel.text = GV._gems.ToString();
	}

	public void Shop()
	{
		MainMenu.Close();
		MenuInGame.Close();
		MenuEndGame.Close();
		BumpMenu.Close();
		MenuTuto.Close();
		AchievementMenu.Close();
		CharacterShopMenu.Close();
		ShopMenu.Init();
		MenuIndependent.CloseMenu();
		PauseMenu.Close();
		OptionsMenu.Close();
		this._stateMainMenu = 1;
		UIData.anchorMoneyPanelCoinCoinLabel.text = GV._coins.ToString();
		UIData.anchorMoneyPanelGemGemLabel.text = GV._gems.ToString();
		SoundManager.singleton.playSfx("sfxBoutonShop");
		SoundManager.singleton.playSfx("sfxCameraWoosh");
	}

	public void ShopGems()
	{
		MainMenu.Close();
		MenuInGame.Close();
		MenuEndGame.Close();
		BumpMenu.Close();
		MenuTuto.Close();
		AchievementMenu.Close();
		CharacterShopMenu.Close();
		ShopMenu.OpenShopGems();
		MenuIndependent.CloseMenu();
		PauseMenu.Close();
		OptionsMenu.Close();
		this._stateMainMenu = 1;
		UIData.anchorMoneyPanelCoinCoinLabel.text = GV._coins.ToString();
		UIData.anchorMoneyPanelGemGemLabel.text = GV._gems.ToString();
		SoundManager.singleton.playSfx("sfxBoutonShop");
	}

	public void CharacterShop()
	{
		MainMenu.Close();
		MenuInGame.Close();
		MenuEndGame.Close();
		BumpMenu.Close();
		MenuTuto.Close();
		AchievementMenu.Close();
		ShopMenu.Close();
		CharacterShopMenu.Init();
		PauseMenu.Close();
		OptionsMenu.Close();
		this._stateMainMenu = 1;
		UIData.anchorMoneyPanelCoinCoinLabel.text = GV._coins.ToString();
		UIData.anchorMoneyPanelGemGemLabel.text = GV._gems.ToString();
		SoundManager.singleton.playSfx("sfxBoutonShop");
		SoundManager.singleton.playSfx("sfxCameraWoosh");
		// SetUpdate(true) makes the 0.25 s fade ignore Time.timeScale, so it finishes even while
		// paused.
		DOTween.To(() => UIData.fTLBlackScreenPanel.alpha, delegate(float x)
		{
			UIData.fTLBlackScreenPanel.alpha = x;
		}, 0f, 0.25f).SetEase(Ease.Linear).SetUpdate(true);
	}

	public void DisplayTuto(string message)
	{
		MenuTuto.Init();
		MenuTuto.DisplayTuto(message);
	}

	public string FormatTime()
	{
		// Example: _timer 125.7 gives num 2 and num2 5, returned as "02:05".
		int num = Mathf.FloorToInt(this._timer / 60f);
		int num2 = Mathf.FloorToInt(this._timer % 60f);
		// FormatTime must be called at least once per second for every second to pay.
		if (num2 != this._lastsec && LevelManager.singleton._boostType.Exists((BoostType x) => x == BoostType.TIMEISMONEY) && DP._bumpState == 0)
		{
			// Pays 1 coin, or 2 with _coinMultiplier, times GV._item2x, cast to int; for example 2
			// × 2 gives 4. The payout is added to both the run total and GV's collected count.
			this._tmpCoins += (int)(((!GV._coinMultiplier) ? 1 : 2) * GV._item2x);
			GV._coinsCollectedCount += (int)(((!GV._coinMultiplier) ? 1 : 2) * GV._item2x);
			this._lastsec = num2;
			this.ps.Play();
		}
		string str = string.Empty;
		// Minutes are not capped, so 100 minutes print as three digits.
		if (num < 10)
		{
			str += "0";
		}
		str = str + num + ":";
		if (num2 < 10)
		{
			str += "0";
		}
		return str + num2;
	}

	public void OpenBumpMenu()
	{
		UIData.inGamePanel.gameObject.SetActive(false);
		UIData.bumperPanel.gameObject.SetActive(true);
	}

	public void CloseBumpMenu()
	{
		UIData.inGamePanel.gameObject.SetActive(true);
		UIData.bumperPanel.gameObject.SetActive(false);
	}

	public void OpenInGame()
	{
		MenuInGame.Open();
	}
	
	public void CloseTuto() {
		MenuTuto.Close();
	}
}
