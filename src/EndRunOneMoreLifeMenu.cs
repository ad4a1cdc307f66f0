/*
 * Runs the one-more-life popup shown when a run ends. Open clears the active bonuses, fades the
 * panel in, fills the distance labels and starts a countdown of _delay seconds. Update counts down
 * only while the panel is fully visible, and at zero it calls Close, which ends the run. Watching
 * an ad parks the timer: a completed ad resurrects the player, while a hidden ad or an error
 * restarts the countdown.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class EndRunOneMoreLifeMenu : MonoBehaviour {

    static EventDelegate ed;
	// Use this for initialization
	void Start () {
        ed = new EventDelegate(this, "Close");
        UIData.closePopUpEndRUnOneMoreFailButton.onClick.Add(ed);

        _singleton = this;
	}
	
    static float _timer;
    static float _delay = 5;
    static int lastINT;

    public static EndRunOneMoreLifeMenu _singleton;
	// Update is called once per frame
	void Update () {
        // Clamps the timer at 0; the huge value set while an ad plays holds the countdown until the
        // ad is hidden or fails.
        if(_timer <= 0)
        {
            _timer = 0;
        }
        // OnAdHidden and OnError set the timer to exactly _delay, so this test lets the countdown
        // resume from its full length.
        if (_timer > _delay)
        {
            return;
        }
        // The comparison is exact, so the countdown starts only after the fade-in tween finishes
        // and stops once Close's fade-out begins.
        if (UIData.endRunOneMorelifePanel.alpha == 1)
        {            
            _timer -= Time.deltaTime;
            // Example with _delay 5: Open sets lastINT to 6 and the timer to 5. A first frame
            // leaves about 4.98, which truncates to 4, so lastINT drops to 5 and then to 4 on the
            // next frame. After that, each fall to a lower whole second plays the tick once.
            if (lastINT > (int)_timer)
            {
                SoundManager.singleton.playSfx("sfxExtraTimer");
                lastINT--;
                UIData.endPopUpTimerLabel.transform.DOPunchScale(new Vector3(0.6f, 0.6f, 0.6f), 0.25f, 1, 0.1f).SetUpdate(true).SetEase(Ease.InOutQuad);
            }
            // Both labels show the truncated whole seconds, so 4.98 displays as 4.
            UIData.endPopUpTimerLabel.text = "" + ((int)_timer);
            UIData.endPopUpTimerShadowLabel.text = "" + ((int)_timer);
            // At zero the game-over sound plays and Close ends the run. The clamp above then holds
            // the timer at 0.
            if (_timer <= 0 )
            {
                SoundManager.singleton.playSfx("sfxGameOverSound");
                Close();
            }
        }
    }

    public static void Open()
    {
        // Clears the gift, magnet and coin-multiplier bonuses and hides their follower objects
        // before the popup appears.
        DP.giftGotten = false;
        DP.magnetGotten = false;
        GV._coinMultiplier = false;
        DP.X2Follower.SetActive(false);
        DP.GiftFollower.SetActive(false);
        DP.MagnetFollower.SetActive(false);

        if(BonusFunctions.psBubble != null)
        {
            BonusFunctions.psBubble.Stop();
            BonusFunctions.psBubble.transform.parent.gameObject.SetActive(false);
            // A bubble effect from another clone is swapped for an inactive one from pool 40 and
            // reattached to the player at its origin.
            if (BonusFunctions.psBubble.transform.parent.name != "0040_bubblePop(Clone)(Clone)")
            {
                BonusFunctions.psBubble = ParticlesManager.singleton._pool[40].Find(x => !x.gameObject.activeSelf)._ps;
                BonusFunctions.psBubble.transform.parent.gameObject.SetActive(true);
                BonusFunctions.psBubble.transform.parent.transform.parent = DP._player.transform;
                BonusFunctions.psBubble.transform.parent.transform.localPosition = Vector3.zero;
                BonusFunctions.psBubble.Play();
            }
        }
        // The invincibility effect is stopped and hidden, not replaced.
        if (BonusFunctions.psInvincibility != null)
        {
            BonusFunctions.psInvincibility.Stop();
            BonusFunctions.psInvincibility.transform.parent.gameObject.SetActive(false);
        }








        DOTween.To(() => { return UIData.endRunOneMorelifePanel.alpha; }, x => UIData.endRunOneMorelifePanel.alpha = x, 1, 0.35f).SetEase(Ease.Linear).SetUpdate(true);
        DOTween.To(() => { return UIData.inGamePanel.alpha; }, x => UIData.inGamePanel.alpha = x, 0, 0.35f).SetEase(Ease.Linear).SetUpdate(true);
        UIData.endPopUpTimerLabel.transform.localScale = Vector3.one;
        _timer = _delay;
        lastINT = (int)_delay+1;

        // If the high score is still ahead, for example 1200 against a run of 950, the label shows
        // 250 followed by the CS001 text.
        if(GV._highScoreDistance - (int)DVR._distance > 0)
        {
            UIData.metersLeftToBestScoretLabel.text = "" + (GV._highScoreDistance - (int)DVR._distance) + Lang.Get("CS001");
            UIData.metersLeftToBestScoreShadowtLabel.text = "" + (GV._highScoreDistance - (int)DVR._distance) + Lang.Get("CS001");
        }
        else
        {
            // Otherwise the target defaults to a random 400 to 499. When FetchTargetFriend returns
            // a positive one-based index, the target becomes that friend's score minus this run's
            // distance.
            int target = Random.Range(400, 500);
            string name;
            int targetFriend = FBMScript.Instance.FetchTargetFriend((int)DVR._distance);
            if (targetFriend > 0)
            {
                target = System.Convert.ToInt32(FBMScript.Instance.ScoresDebugList[targetFriend - 1]) - (int)DVR._distance;
                name = FBMScript.Instance.NamesDebugList[targetFriend - 1];
            }
            else
            {
                name = "Dark Angelo";
            }
            
            UIData.metersLeftToBestScoretLabel.text = "" + target + Lang.Get("CS004") + name + Lang.Get("CS005");
            UIData.metersLeftToBestScoreShadowtLabel.text = "" + target + Lang.Get("CS004") + name + Lang.Get("CS005");
        }

        UIData.endRunOneMorelifeMetersLabel.text = "" + (int)DVR._distance + Lang.Get("DS002");
        UIData.endRunOneMorelifeCoinsNbLabel.text = "" + GV._coins;
        // The blur stays on while the popup shows, and OnAdCompleted turns it off.
        Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Blur>().enabled = true;
    }

    public void Close()
    {
        SoundManager.singleton.playSfx("sfxExtraLifeButton");
        DOTween.To(() => { return UIData.endRunOneMorelifePanel.alpha; }, x => UIData.endRunOneMorelifePanel.alpha = x, 0, 0.15f).SetEase(Ease.Linear).SetUpdate(true);

        // The popup closes through the button or when time runs out, and either way the run ends.
        GameManager.singleton.EndRun();
    }

    public void WatchAddAndMoreHeart()
    {
        SoundManager.singleton.playSfx("sfxExtraLifeButton");
        _timer = 1000000000000000000;

        // Handlers are added once: any left by an earlier call are removed first. Each removes
        // itself when it fires; OnAdHidden and OnError remove all three.
        AdinCubeRewardedEventManager.OnError -= OnError;
        AdinCubeRewardedEventManager.OnAdHidden -= OnAdHidden;
        AdinCubeRewardedEventManager.OnAdCompleted -= OnAdCompleted;
        AdinCubeRewardedEventManager.OnError += OnError;
        AdinCubeRewardedEventManager.OnAdHidden += OnAdHidden;
        AdinCubeRewardedEventManager.OnAdCompleted += OnAdCompleted;

        AdvertisementManager._singleton.WatchAd(AdvertisementManager.advertisementType.OneMoreLife);
    }

    private void OnAdCompleted()
    {
        AdinCubeRewardedEventManager.OnAdCompleted -= OnAdCompleted;
        Debug.Log("The ad was successfully shown.");
        // Resurrects the player, hides the popup and marks the extra life as used. Delayer fades
        // the in-game panel back in 0.3 s later. OnAdHidden and OnError stay subscribed after this
        // handler runs.
        GameManager.singleton.Resurrect();
        DOTween.To(() => { return UIData.endRunOneMorelifePanel.alpha; }, x => UIData.endRunOneMorelifePanel.alpha = x, 0, 0.15f).SetEase(Ease.Linear).SetUpdate(true);
        DP._didHeartPlusOnce = true;
        Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Blur>().enabled = false;
        StartCoroutine(Delayer());
    }

    private void OnAdHidden()
    {
        AdinCubeRewardedEventManager.OnAdHidden -= OnAdHidden;
        AdinCubeRewardedEventManager.OnAdCompleted -= OnAdCompleted;
        AdinCubeRewardedEventManager.OnError -= OnError;
        _timer = _delay;
    }

    private void OnError(string ErrorCode)
    {
        AdinCubeRewardedEventManager.OnError -= OnError;
        AdinCubeRewardedEventManager.OnAdCompleted -= OnAdCompleted;
        AdinCubeRewardedEventManager.OnAdHidden -= OnAdHidden;
        _timer = _delay;

        Debug.Log("Couldn't display Ad " + ErrorCode);
    }

    IEnumerator Delayer()
    {
        yield return new WaitForSeconds(0.3f);
        DOTween.To(() => { return UIData.inGamePanel.alpha; }, x => UIData.inGamePanel.alpha = x, 1, 0.15f).SetEase(Ease.Linear).SetUpdate(true);
    }
}
