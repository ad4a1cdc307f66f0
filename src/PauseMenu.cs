/*
 * Drives the in-run pause screen. The static Open freezes game time, fades the panel in, blurs the
 * main camera and fills the world, distance and coin labels; Close restores the stored time scale
 * and fades the panel out. Start wires four pause buttons to the instance methods by name and
 * records the instance in singleton. RestartGame and GoHome both bank the run's coins and gems,
 * clear power-ups, followers and bonus effects, and reset distance and player pose, then hand off
 * to Replay or Home. GetOneMoreHeart requests a rewarded ad, and the extra life is granted from
 * the ad-hidden callback.
 */
using DG.Tweening;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class PauseMenu : MonoBehaviour
{
	public static PauseMenu singleton;
	
	/// <summary>
	/// Each delegate is built, added to its button, then overwritten by the next, so this field
	/// ends up holding only the last one.
	/// </summary>
	EventDelegate ed;
	
	void Start()
	{		
		// EventDelegate finds the method by its string name, so renaming any of these four methods
		// without updating the strings here disconnects its button.
		this.ed = new EventDelegate(this, "CloseMenu");
		UIData.pauseStartButton.onClick.Add(this.ed);
		
		this.ed = new EventDelegate(this, "GetOneMoreHeart");
		UIData.pauseExtralifeButton.onClick.Add(this.ed);
		
		this.ed = new EventDelegate(this, "GoHome");
		UIData.pauseHomeButton.onClick.Add(this.ed);
		
		this.ed = new EventDelegate(this, "RestartGame");
		UIData.pauseRestartButton.onClick.Add(this.ed);
		
		singleton = this;
	}
	
	/// <summary>
	/// While a challenge run is active, the extra-life button is hidden every frame, overriding the
	/// choice Open makes from _didHeartPlusOnce.
	/// </summary>
	void Update()
	{
		if (ChunkChooser.singleton._isInChallenge)
		{
			UIData.pauseExtralifeButton.gameObject.SetActive(false);
		}
	}
	
	public static void Open()
	{
		Time.timeScale = 0.0f;
		// SetUpdate(true) runs the tween on unscaled time; without it the fade would not advance,
		// because timeScale has just been set to 0.
		DOTween.To(()=> UIData.pausePanel.alpha, x=> UIData.pausePanel.alpha = x, 1f, 0.25f).SetEase(Ease.InExpo).SetUpdate (true);
		Camera.main.GetComponent<Blur>().enabled = true;
		if (ChunkChooser.singleton._isInChallenge)
		{
			// Challenge progress shows _challengeRunCount divided by ten with integer division, so
			// a count of 37 shows "3/8".
			UIData.pauseWorldLabel.text = string.Empty + ChunkChooser.singleton._challengeRunCount/10 + "/8";
			UIData.pauseWorldShadowLabel.text = string.Empty + ChunkChooser.singleton._challengeRunCount/10 + "/8";
		}
		else
		{
			// When the world is 0 and the tutorial is done, the label shows world 1 instead of 0.
			if (LevelManager.singleton._world == 0 && GV._tutoDone)
			{
				UIData.pauseWorldLabel.text = Lang.Get("PS001") + 1;
				UIData.pauseWorldShadowLabel.text = Lang.Get("PS001") + 1;
			}
			else
			{
				UIData.pauseWorldLabel.text = Lang.Get("PS001") + LevelManager.singleton._world;
				UIData.pauseWorldShadowLabel.text = Lang.Get("PS001") + LevelManager.singleton._world;
			}
		}
		UIData.pauseMetersLabel.text = string.Empty + (int)DVR._distance + Lang.Get("DS002");
		// The coin label shows the saved total plus this run's gain, _tmpCoins minus lastCoins;
		// for example, 500 saved, _tmpCoins 80 and lastCoins 20 gives 560.
		UIData.pauseCoinsNbLabel.text = string.Empty + (GV._coins + MenuManager.singleton._tmpCoins - MenuManager.singleton.lastCoins);
		if (DP._didHeartPlusOnce)
		{
			UIData.pauseExtralifeButton.gameObject.SetActive(false);
		}
		else
		{
			UIData.pauseExtralifeButton.gameObject.SetActive(true);
		}
		SoundManager.singleton.stopSounds();
	}
	
	public static void Close()
	{
		// Restores GV._timeScale rather than 1, so the game speed set before pausing comes back.
		Time.timeScale = GV._timeScale;
		DOTween.To(()=> UIData.pausePanel.alpha, x=> UIData.pausePanel.alpha = x, 0f, 0.25f).SetEase(Ease.OutSine).SetUpdate (true);
		SoundManager.singleton.playSounds();
	}
	
	public void CloseMenu()
	{
		SoundManager.singleton.playSfx("sfxPauseButtonMenu");
		Close();
		MenuInGame.Open();
		Camera.main.GetComponent<Blur>().enabled = false;
	}
	
	public void RestartGame()
	{
		SoundManager.singleton.playSfx("sfxPauseButtonMenu");
		// The run's gains are added to the saved totals before anything is reset, so SaveGame
		// below stores the banked coins and gems.
		GV._coins += MenuManager.singleton._tmpCoins - MenuManager.singleton.lastCoins;
		GV._gems += MenuManager.singleton._tmpGem - MenuManager.singleton.lastGems;
		Close();
		DP.giftGotten = false;
		GV._coinMultiplier = false;
		DP.magnetGotten = false;
		DP.X2Follower.SetActive(false);
		DP.GiftFollower.SetActive(false);
		DP.MagnetFollower.SetActive(false);
		DP._didHeartPlusOnce = false;
		// The bump state, the random price and every sprite's usage count return to their starting
		// values for the new run.
		DP._bumpState = 0;
		MBS._randomPrice = 1;
		for (int i = 0; i < BumpMenu._sprites.Count; i++)
		{
			BumpMenu._sprites[i]._timesUsed = 1;
		}
		if (BonusFunctions.psBubble != null)
		{
			BonusFunctions.psBubble.Stop();
			BonusFunctions.psBubble.transform.parent.gameObject.SetActive(false);
		
			// When the bubble effect is not the pooled clone, it is swapped for an inactive one from
			// pool 40 and reattached to the player.
			if (BonusFunctions.psBubble.transform.parent.name != "0040_bubblePop(Clone)(Clone)")
			{
				// Takes the first entry of pool 40 whose object is inactive and uses its particle
				// system as the new bubble effect.
				BonusFunctions.psBubble = ParticlesManager.singleton._pool[40].Find(x=> !x.gameObject.activeSelf)._ps;
				BonusFunctions.psBubble.transform.parent.gameObject.SetActive(true);
				BonusFunctions.psBubble.transform.parent.transform.parent = DP._player.transform;
				BonusFunctions.psBubble.transform.parent.transform.localPosition = Vector3.zero;
				BonusFunctions.psBubble.Play();
			}
		}
		if (BonusFunctions.psInvincibility != null)
		{
			BonusFunctions.psInvincibility.Stop();
			BonusFunctions.psInvincibility.transform.parent.gameObject.SetActive(false);
		}
		
		GV._extraLife = 0;
		for (int i = 0; i < DP._followers.Count; i++)
		{
			DP._followers[i].gameObject.SetActive(false);
		}
		// The hearts are deactivated before the list is emptied, which leaves them as inactive
		// pool entries that OnAdHidden can pick again.
		DP._followers.Clear();
		
		// The game is saved only once doneOnceInLife is set.
		if (GameManager.singleton.doneOnceInLife)
		{
			SaveManager.SaveGame();
		}
		
		DVR._distance = 0f;
		// Unlike GoHome, this path puts the controller back into the Run state before Replay
		// starts the new run.
		DP._playerController.ConfigureState(Run.Instance);
		DP._player.transform.eulerAngles = Vector3.zero;
		DP._player.transform.position = new Vector3(60, 2.5f, 0);
		GameManager.singleton.Replay();
	}
	
	public void GoHome()
	{
		SoundManager.singleton.playSfx("sfxPauseButtonMenu");
		GV._coins += MenuManager.singleton._tmpCoins - MenuManager.singleton.lastCoins;
		GV._gems += MenuManager.singleton._tmpGem - MenuManager.singleton.lastGems;
		Close();
		DP.giftGotten = false;
		GV._coinMultiplier = false;
		DP.magnetGotten = false;
		DP.X2Follower.SetActive(false);
		DP.GiftFollower.SetActive(false);
		DP.MagnetFollower.SetActive(false);
		DP._didHeartPlusOnce = false;
		// Clearing _started marks the game as no longer running while the home screen is shown.
		GameManager.singleton._started = false;
		MBS._randomPrice = 1;
		for (int i = 0; i < BumpMenu._sprites.Count; i++)
		{
			BumpMenu._sprites[i]._timesUsed = 1;
		}
		if (BonusFunctions.psBubble != null)
		{
			BonusFunctions.psBubble.Stop();
			BonusFunctions.psBubble.transform.parent.gameObject.SetActive(false);
		
			if (BonusFunctions.psBubble.transform.parent.name != "0040_bubblePop(Clone)(Clone)")
			{
				BonusFunctions.psBubble = ParticlesManager.singleton._pool[40].Find(x=> !x.gameObject.activeSelf)._ps;
				BonusFunctions.psBubble.transform.parent.gameObject.SetActive(true);
				BonusFunctions.psBubble.transform.parent.transform.parent = DP._player.transform;
				BonusFunctions.psBubble.transform.parent.transform.localPosition = Vector3.zero;
				BonusFunctions.psBubble.Play();
			}
		}
		if (BonusFunctions.psInvincibility != null)
		{
			BonusFunctions.psInvincibility.Stop();
			BonusFunctions.psInvincibility.transform.parent.gameObject.SetActive(false);
		}
		
		GV._extraLife = 0;
		for (int i = 0; i < DP._followers.Count; i++)
		{
			DP._followers[i].gameObject.SetActive(false);
		}
		DP._followers.Clear();
		
		if (GameManager.singleton.doneOnceInLife)
		{
			SaveManager.SaveGame();
		}
		
		DVR._distance = 0f;
		DP._player.transform.eulerAngles = Vector3.zero;
		DP._player.transform.position = new Vector3(60, 2.5f, 0);
		GameManager.singleton.Home();
	}
	
	public void GetOneMoreHeart()
	{
		SoundManager.singleton.playSfx("sfxPauseButtonMenu");
		// Handlers stay on until their own event fires or an error clears them all; those left by
		// an earlier tap that showed no ad are removed first, so each is on once.
		AdinCubeRewardedEventManager.OnError -= OnError;
		AdinCubeRewardedEventManager.OnAdHidden -= OnAdHidden;
		AdinCubeRewardedEventManager.OnAdCompleted -= OnAdCompleted;
		AdinCubeRewardedEventManager.OnError += OnError;
		AdinCubeRewardedEventManager.OnAdHidden += OnAdHidden;
		AdinCubeRewardedEventManager.OnAdCompleted += OnAdCompleted;
		// WatchAd only starts the ad; the reward is given later in OnAdHidden.
		AdvertisementManager._singleton.WatchAd(AdvertisementManager.advertisementType.OneMoreHeartPause);
	}
	
	private void OnAdCompleted()
	{
		AdinCubeRewardedEventManager.OnAdCompleted -= OnAdCompleted;
		// Requests the next rewarded ad so that one can be ready for a later tap.
		AdinCube.Rewarded.Fetch();
	}

	private void OnAdHidden()
	{
		AdinCubeRewardedEventManager.OnAdHidden -= OnAdHidden;
		Debug.Log( "The ad was successfully shown." );
		// This flag makes Open hide the extra-life button on later pauses until a restart or a
		// return home clears it.
		DP._didHeartPlusOnce = true;
		GV._extraLife++;
		// Takes the first inactive heart from the pool, adds it as the newest follower and shows
		// it, matching the +1 to _extraLife.
		DP._followers.Add(DynamicObjectPool.singleton._heartsPool.Find(x=> x.gameObject.activeSelf == false));
		DP._followers[DP._followers.Count-1].gameObject.SetActive(true);
		UIData.pauseExtralifeButton.gameObject.SetActive(false);
	}

	//Ad cannot be displayed.
	private void OnError( string ErrorCode )
	{
		AdinCubeRewardedEventManager.OnError -= OnError;
		AdinCubeRewardedEventManager.OnAdCompleted -= OnAdCompleted;
		AdinCubeRewardedEventManager.OnAdHidden -= OnAdHidden;
		Debug.Log("Couldn't display Ad " + ErrorCode);
	}
}
