/*
 * Drives the in-game HUD for a run. Start assigns the singleton and wires the action and pause
 * buttons. Each frame, while the panel is fully shown, it turns the player's forward movement into
 * distance, refreshes the coin, gem and meter labels, and fades out transient labels after a
 * delay. It also checks achievements and switches the layout for challenge mode. The static Init,
 * Open, Display and Close methods set up and tear down the HUD, and pausing comes from the button
 * or from losing focus.
 */
using UnityEngine;
using DG.Tweening;

class MenuInGame : MonoBehaviour {

	EventDelegate ed;

    /// <summary>
    /// Shared delay counter for both the island-name and gem labels. It resets to 0 whenever either
    /// fade starts, and in Close.
    /// </summary>
    public static float _timer;

    float _DisplayIslandNameTime = 2;
    float _DisplayGemTime = 1f;

    public static MenuInGame _singleton;

    void Start()
    {
        // The singleton is assigned in Start, so it is null until the first Start runs.
        _singleton = this;

        ed = new EventDelegate (DP._playerController, "ButtonTap");
		UIData.actionEventTrigger.onPress.Add (ed);
		ed = new EventDelegate (DP._playerController, "ButtonRelease");
		UIData.actionEventTrigger.onRelease.Add (ed);

		ed = new EventDelegate (this, "OpenPauseMenu");
		UIData.inGamePauseButton.onClick.Add (ed);
	}

	void Update()
	{
		
		// Comparing alpha to exactly 1 means nothing updates until the fade-in tween has finished.
		if (UIData.inGamePanel.alpha == 1) 
		{
			// Distance grows only in steps of more than one unit. Example: with _startPos 10 and x
			// 12.4, the cast gives 2, or 4 with DOUBLEMETERS, and _startPos becomes 12.4. The cast
			// happens before the doubling. _distanceCount rises once per step, not once per metre.
			if (DP._player.transform.position.x - DVR._startPos > 1 && !ChunkChooser.singleton._isInChallenge) {
				if (LevelManager.singleton._boostType.Exists (x => x == BoostType.DOUBLEMETERS)) {
                    DVR._distance += (int)(DP._player.transform.position.x - DVR._startPos) * 2;
				} else {
                    DVR._distance += (int)(DP._player.transform.position.x - DVR._startPos);
				}
                DVR._startPos = DP._player.transform.position.x;
                GameManager.singleton._currentChar._distanceCount++;
			}

			// The totals shown are the saved amount plus this run's pickups minus MenuManager's
			// last values.
			UIData.coinsNbLabel.text = "" + (GV._coins + MenuManager.singleton._tmpCoins - MenuManager.singleton.lastCoins);
            UIData.inGameGemNbLabel.text = "" + (GV._gems + MenuManager.singleton._tmpGem - MenuManager.singleton.lastGems);

			UIData.metersLabel.text = "" + (int)DVR._distance + " m";

            MenuManager.singleton._timer += Time.deltaTime;

            if (UIData.inGameIslandNbLabel.alpha == 1)
            {
                // Example: once the island label reaches full alpha, _timer must pass 2 seconds
                // before the 0.5 second fade-out starts.
                if (_timer > _DisplayIslandNameTime)
                {

                    DOTween.To(() => UIData.inGameIslandNbLabel.alpha, x => UIData.inGameIslandNbLabel.alpha = x, 0, 0.5f).SetEase(Ease.OutSine).SetUpdate(true);

                    _timer = 0;
                }
                else
                {
                    _timer += Time.deltaTime;
                }
            }

            if (UIData.inGameGemNbLabel.alpha == 1)
            {
                if (_timer > _DisplayGemTime)
                {

                    DOTween.To(() => UIData.inGameGemNbLabel.alpha, x => UIData.inGameGemNbLabel.alpha = x, 0, 0.5f).SetEase(Ease.OutSine).SetUpdate(true);

                    _timer = 0;
                }
                else
                {
                    _timer += Time.deltaTime;
                }
            }

            GameManager.singleton._currentChar.CheckAchievements();
		}

		// Challenge mode hides the meters and moves the coin label up by 106 units. Both layouts
		// keep it 102 units tall.
		if (ChunkChooser.singleton._isInChallenge) {
			UIData.metersLabel.alpha = 0;
			UIData.sprite.alpha = 0;

            UIData.coinsNbLabel.leftAnchor.absolute = -289;
            UIData.coinsNbLabel.rightAnchor.absolute = 289;
            UIData.coinsNbLabel.bottomAnchor.absolute = -154;
            UIData.coinsNbLabel.topAnchor.absolute = -52;
        } else {
			UIData.metersLabel.alpha = 1;
			UIData.sprite.alpha = 1;

            UIData.coinsNbLabel.leftAnchor.absolute = -289;
            UIData.coinsNbLabel.rightAnchor.absolute = 289;
            UIData.coinsNbLabel.bottomAnchor.absolute = -260;
            UIData.coinsNbLabel.topAnchor.absolute = -158;
        }
    }
    /// <summary>
    /// Open fades the panel in and sets the meter bonus. The gem label stays inactive until
    /// DisplayGem reactivates it.
    /// </summary>
    public static void Init()
    {
        Open();
        DisplayMultiplier();
        DisplayIslandName();

        UIData.inGameGemNbLabel.gameObject.SetActive(false);
    }

    public static void Open()
    {
        DOTween.To(() => UIData.inGamePanel.alpha, x => UIData.inGamePanel.alpha = x, 1, 0.25f).SetEase(Ease.InExpo).SetUpdate(true);
        DOTween.To(() => UIData.moneyPanel.alpha, x => UIData.moneyPanel.alpha = x, 0, 0.25f).SetEase(Ease.OutSine).SetUpdate(true);

        DisplayMultiplierMeters();
    }

    public static void DisplayIslandName()
    {
        SoundManager.singleton.playSfx("sfxWorldNumber");

        UIData.inGameIslandNbLabel.alpha = 0;
        if (ChunkChooser.singleton._isInChallenge)
        {
            // Integer division shows the challenge run count divided by 10; for example, 25 shows
            // 2.
            UIData.inGameIslandNbLabel.text = "" + ChunkChooser.singleton._challengeRunCount/10;
        }
        else
        {
            // The level number is the environment enum value, plus 1 outside the tutorial. World 0
            // is shown as 1 once the tutorial is done. World 0 with a level number of 0 shows an
            // empty label.
            if (LevelManager.singleton._world == 0 && GV._tutoDone)
            {
                UIData.inGameIslandNbLabel.text = 1 + " - " + ((int)LevelManager.singleton._envType + (LevelManager.singleton._tuto ? 0 : 1));
            }
            else
            {
                if (LevelManager.singleton._world == 0 && (int)LevelManager.singleton._envType + (LevelManager.singleton._tuto ? 0 : 1) == 0)
                {
                    UIData.inGameIslandNbLabel.text = "";
                }
                else
                {
                    UIData.inGameIslandNbLabel.text = LevelManager.singleton._world + " - " + ((int)LevelManager.singleton._envType + (LevelManager.singleton._tuto ? 0 : 1));
                }
            }
        }
        // The label appears after a 0.5 second delay. Update fades it out again once _timer passes
        // the display time.
        DOTween.To(() => UIData.inGameIslandNbLabel.alpha, x => UIData.inGameIslandNbLabel.alpha = x, 1, 0.25f).SetEase(Ease.InExpo).SetUpdate(true).SetDelay(0.5f);
    }

    public static void DisplayGem()
    {
        if (!UIData.inGameGemNbLabel.gameObject.activeSelf)
        {
            UIData.inGameGemNbLabel.gameObject.SetActive(true);
        }

        UIData.inGameGemNbLabel.alpha = 0;
        UIData.inGameGemNbLabel.text = "+ 1";

        DOTween.To(() => UIData.inGameGemNbLabel.alpha, x => UIData.inGameGemNbLabel.alpha = x, 1, 0.25f).SetEase(Ease.InExpo).SetUpdate(true);
    }

    public static void DisplayMultiplier()
    {
        // Shows X4 when both multipliers apply and X2 when only one does. X2Follower is turned off
        // when only the item doubles coins.
        if (GV._coinMultiplier || GV._item2x == 2)
        {
            if(GV._coinMultiplier && GV._item2x == 2)
            {
                UIData.coinsBonusSprite.spriteName = "X4";
            }
            else
            {
                if (!GV._coinMultiplier)
                {
                    DP.X2Follower.SetActive(false);
                }

                UIData.coinsBonusSprite.spriteName = "X2";
            }
            

            UIData.coinsBonusSprite.alpha = 1;
            UIData.coinsBonusFX.Play();
            UIData.coinsBonus2FX.Play();

            // In challenge mode the badge sits 121.5 units higher, matching the raised coin label.
            if (ChunkChooser.singleton._isInChallenge)
            {
				UIData.coinsBonusSprite.transform.localPosition = new Vector3 (192, 879.5f, 0);
            }
            else
            {
				UIData.coinsBonusSprite.transform.localPosition = new Vector3 (192, 758, 0);
            }
        }
        else
        {
            UIData.coinsBonusSprite.alpha = 0;
            UIData.coinsBonusFX.Stop();
            UIData.coinsBonus2FX.Stop();
        }
    }
    public static void DisplayMultiplierMeters()
    {
        if (LevelManager.singleton._boostType.Exists(x => x == BoostType.DOUBLEMETERS))
        {
            UIData.metersBonusSprite.alpha = 1;
            UIData.metersBonusFX.Play();
            UIData.metersBonus2FX.Play();
        }
        else
        {
            UIData.metersBonusSprite.alpha = 0;
            UIData.metersBonusFX.Stop();
            UIData.metersBonus2FX.Stop();
        }
    }
    public static void Close()
    {
        DOTween.To(() => UIData.inGamePanel.alpha, x => UIData.inGamePanel.alpha = x, 0, 0.35f).SetEase(Ease.OutSine).SetUpdate(true);

        // Resetting the counter lets the next run's label delays start from zero.
        _timer = 0;

        UIData.metersBonusFX.Stop();
        UIData.metersBonus2FX.Stop();
        UIData.coinsBonusFX.Stop();
        UIData.coinsBonus2FX.Stop();
    }

    public static void AchvCompleted(Achievement _achv)
    {
       
        // Killing the tweens by id lets a new achievement restart the slide instead of stacking on
        // a running one.
        DOTween.Kill("moveAch1");
        DOTween.Kill("moveAch2");
        ResetAchPanelPos();
        UIData.achvCompletedLabel.text = _achv.GetAchvName();

        // The panel slides from x 1800 to 0, waits 2 seconds, slides to -1800, then snaps back.
        // SetUpdate(false) uses scaled time, so the slide halts while the time scale is zero.
        UIData.objPanel.transform.DOLocalMoveX(0, 0.25f).SetEase(Ease.InOutQuad).SetUpdate(false).SetId("moveAch1");
        UIData.objPanel.transform.DOLocalMoveX(-1800, 0.25f).SetEase(Ease.InOutQuad).SetUpdate(false).SetDelay(2f).OnComplete(ResetAchPanelPos).SetId("moveAch2");
    }

    public static void ResetAchPanelPos()
    {
        // A zero-duration tween moves the panel to its off-screen start at once.
        UIData.objPanel.transform.DOLocalMoveX(1800, 0).SetUpdate(false);
    }

    public void OpenPauseMenu()
    {
        SoundManager.singleton.playSfx("sfxPauseButton");
        PauseMenu.Open();
        Close();
    }

    void OnApplicationFocus(bool pauseStatus)
    {
        // A false argument means the application lost focus. Pausing happens only if the HUD is
        // fully shown, so menus are left alone.
        if (!pauseStatus)
        {
            if (UIData.inGamePanel.alpha == 1)
            {
                OpenPauseMenu();
            }
        }
    }
}
