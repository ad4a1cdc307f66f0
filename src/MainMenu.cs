/*
 * Drives the main menu screen: it wires NGUI button delegates in Start and then, every frame in
 * Update, reads swipes, lays out event and promo buttons, runs tutorial overlays, ticks promo,
 * free-ad and daily timers, and spins an unlocked-character model. The quest area is rebuilt by
 * PopulateObj, which fills up to Character._nbObj slots from the current character's achievements,
 * tweens progress bars with pooled particles, and arms gift buttons that animRedeem later plays
 * out. Much state is static (particle handles, quest lists, shake counters), so the static
 * Init/Open/Close path and the instance Update path share it. Init must run before PopulateObj,
 * because PopulateObj reads lists that Init allocates.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Scratch delegate that Start reuses for most button bindings; each bound button keeps its own
    /// EventDelegate instance, so overwriting this field later does not affect earlier bindings.
    /// </summary>
    EventDelegate ed;
    EventDelegate edRedeem1;
    EventDelegate edRedeem2;
    EventDelegate edRedeem3;

    /// <summary>
    /// Filled once by PopulateObj with the three quest name labels; the list index is the quest
    /// slot index used throughout PopulateObj.
    /// </summary>
    public static List<UILabel> mainMenuObjLabels;

    /// <summary>
    /// Redeem (gift) buttons by slot, filled lazily by PopulateObj in the same order as the labels.
    /// </summary>
    public static List<UIButton> mainMenuRedeemButtons;

    /// <summary>
    /// Clipping panels that act as progress bars; PopulateObj moves their clipOffset.x between -675
    /// (empty) and 0 (full).
    /// </summary>
    public static List<UIPanel> mainMenuSlider;

    /// <summary>
    /// Sprite names that ExplodeGift0/1/2 pick from at random when a quest reaches 100%.
    /// </summary>
    public static List<string> giftsSprites;

    /// <summary>
    /// Local positions of the three quest rows, recorded in Start; animRedeem slides rows onto
    /// these and PopulateObj snaps them back. They stay Vector3.zero until Start runs, and
    /// PopulateObj skips restoring while they are zero.
    /// </summary>
    static Vector3 posInitRedeem1;
    static Vector3 posInitRedeem2;
    static Vector3 posInitRedeem3;

    /// <summary>
    /// Position of the current character in the unlocked list; it persists between calls, so if the
    /// active character is not found the previous value is reused.
    /// </summary>
    int index;

    /// <summary>
    /// Touch start point (fp) and latest point (lp) for the swipe detection in Update.
    /// </summary>
    Vector3 fp;
    Vector3 lp;

    /// <summary>
    /// Minimum finger travel in pixels, on either axis, before a touch counts as a swipe; set in
    /// Start.
    /// </summary>
    float dragDistance;

    /// <summary>
    /// Particle currently played on a redeemed gift; animRedeem stops and releases it before taking
    /// a new one.
    /// </summary>
    static ParticleSystem ps;
    /// <summary>
    /// ps2, ps3 and ps4 ride along progress bars 1, 2 and 3; CloseFX1/2/3 stop them and null the
    /// field, which is how Close knows whether a bar particle is still out.
    /// </summary>
    static ParticleSystem ps2;
    static ParticleSystem ps3;
    static ParticleSystem ps4;
    /// <summary>
    /// Particle attached to the model from InstantiateChar or InstantiateCharBigMenu; either method
    /// releases it before loading a new model.
    /// </summary>
    static ParticleSystem ps5;

    /// <summary>
    /// Model shown by InstantiateChar/InstantiateCharBigMenu; destroyed before each new load so
    /// only one exists at a time.
    /// </summary>
    static GameObject perso;

    /// <summary>
    /// Logo label alpha ping-pong: alphaLogo moves between about 0 and 2, and valueAlphaLogo tells
    /// whether it is currently rising (true) or falling (false).
    /// </summary>
    private float alphaLogo = 2;
    private bool valueAlphaLogo;

    public MainMenu() {
    }

    /// <summary>
    /// Runs once when the component starts: binds every button, records quest row positions, then
    /// hides the main-menu widgets so only the logo screen shows until the player taps.
    /// </summary>
    void Start()
    {
        // Resets the pumpkin shake frame counter; Open also resets it whenever the menu reopens
        // during the Halloween event.
        _shakePumpkin = 0;

        // DontDoDailyChallenge clears the challenge flag and then calls StartRun once.
        ed = new EventDelegate(this, "DontDoDailyChallenge");
        // NGUI onClick keeps a list, so each Add appends; calling Start twice would double-bind.
        UIData.startButton.onClick.Add(ed);

        // Redeem buttons call GameManager directly, so GameManager.singleton must already be set
        // when this Start runs.
        edRedeem1 = new EventDelegate(GameManager.singleton, "RedeemAchv1");
        edRedeem2 = new EventDelegate(GameManager.singleton, "RedeemAchv2");
        edRedeem3 = new EventDelegate(GameManager.singleton, "RedeemAchv3");
        UIData.redeem1Button.onClick.Add(edRedeem1);
        UIData.redeem2Button.onClick.Add(edRedeem2);
        UIData.redeem3Button.onClick.Add(edRedeem3);

        // Captured before any animation moves the rows; animRedeem and PopulateObj rely on these
        // being the resting positions.
        posInitRedeem1 = UIData.backgroundObj1Sprite.transform.localPosition;
        posInitRedeem2 = UIData.backgroundObj2Sprite.transform.localPosition;
        posInitRedeem3 = UIData.backgroundObj3Sprite.transform.localPosition;

        ed = new EventDelegate(MenuManager.singleton, "Shop");
        UIData.shopButton.onClick.Add(ed);

        ed = new EventDelegate(MenuManager.singleton, "CharacterShop");
        UIData.characterButton.onClick.Add(ed);

        ed = new EventDelegate(this, "NextCharacter");
        // Both arrow buttons get two delegates: one switches character and one plays the arrow
        // sound. Swipes in Update call NextCharacter/LastCharacter directly, with a different
        // sound.
        UIData.nextCharacterButton.onClick.Add(ed);
        ed = new EventDelegate(this, "FlecheSon");
        UIData.nextCharacterButton.onClick.Add(ed);

        ed = new EventDelegate(this, "LastCharacter");
        UIData.previousCharacterButton.onClick.Add(ed);
        ed = new EventDelegate(this, "FlecheSon");
        UIData.previousCharacterButton.onClick.Add(ed);

        ed = new EventDelegate(this, "OpenOptions");
        UIData.optionButton.onClick.Add(ed);

        // promoMMButton may be absent, so every use of it in this class is null-checked.
        if (UIData.promoMMButton != null)
        {
            ed = new EventDelegate(this, "BuyStarterPromoPackage");
            UIData.promoMMButton.onClick.Add(ed);
        }

        ed = new EventDelegate(this, "CloseUnlockedCharacterGoMainMenu");
        UIData.characterNextCUButton.onClick.Add(ed);

        ed = new EventDelegate(this, "OpenCharacterShopFromUnlockedCharacter");
        UIData.characterSelectCUButton.onClick.Add(ed);

        ed = new EventDelegate(this, "ChallengeFriends");
        UIData.challengeFriendsFacebookButton.onClick.Add(ed);

        ed = new EventDelegate(this, "DoDailyChallenge");
        UIData.dailyButton.onClick.Add(ed);

        // The event pack button is bound only while the event flag is on; Update and Open also
        // gate the button on the same flag.
        if (GV._christmasEvent)
        {
            ed = new EventDelegate(DataMenu._menuChristmas, "OpenMenu");
            UIData.christmasPackButton.onClick.Add(ed);
        }

        // The playlist button is bound, shown and positioned only when the device language is
        // Arabic.
        if(Application.systemLanguage == SystemLanguage.Arabic)
        {
            ed = new EventDelegate(this, "OpenYoutube");
            UIData.youtubeButton.onClick.Add(ed);
        }

        ed = new EventDelegate(MenuManager.singleton, "ShopGems");
        // Both the coin and gem icons in the money panel open the gem shop.
        UIData.anchorMoneyPanelCoinSprite.GetComponent<UIButton>().onClick.Add(ed);
        ed = new EventDelegate(MenuManager.singleton, "ShopGems");
        UIData.anchorMoneyPanelGemSprite.GetComponent<UIButton>().onClick.Add(ed);

        // Integer arithmetic gives 15% of screen height, truncated: a 1920-pixel-tall screen gives
        // 28800 / 100 = 288 pixels; 1000 gives 150.
        dragDistance = Screen.height * 15 / 100;

        // Sets the menu state to 1 while every main button below is hidden; the tap handler in
        // Update later sets StateMainMenu.MainMenu.
        MenuManager.singleton._stateMainMenu = 1;
        UIData.startButton.gameObject.SetActive(false);
        UIData.shopButton.gameObject.SetActive(false);
        UIData.characterButton.gameObject.SetActive(false);
        UIData.optionButton.gameObject.SetActive(false);
        UIData.nextCharacterButton.gameObject.SetActive(false);
        UIData.previousCharacterButton.gameObject.SetActive(false);
        UIData.mainMenuObjSprite.gameObject.SetActive(false);
        UIData.highScoreMainLabel.gameObject.SetActive(false);
        UIData.moneyPanel.gameObject.SetActive(false);
        if (UIData.promoMMButton != null)
        {
            UIData.promoMMButton.gameObject.SetActive(false);
        }
        UIData.noAdsButton.gameObject.SetActive(false);
        UIData.challengeFriendsFacebookButton.gameObject.SetActive(false);
        // Event pack buttons exist in the UI only while their event runs, so they are only touched
        // under the event flag.
        if (GV._halloweenEvent)
        {
            UIData.halloweenPackButton.gameObject.SetActive(false);
        }
        if (GV._christmasEvent)
        {
            UIData.christmasPackButton.gameObject.SetActive(false);
        }
        UIData.youtubeButton.gameObject.SetActive(false);

        // Only the X offset of the quest reward sprite changes; Y and Z keep their scene values.
        UIData.mainMenuQuestRewardSprite.transform.localPosition = new Vector3(GV._shiftXQuestReward, UIData.mainMenuQuestRewardSprite.transform.localPosition.y, UIData.mainMenuQuestRewardSprite.transform.localPosition.z);

        // Static handle to this instance, set last so other code never sees it before the bindings
        // above exist.
        _singleton = this;
    }

    /// <summary>
    /// Three outcomes: logged in shares at once; not logged in and not yet declined shows the login
    /// panel and retries when it closes; not logged in and declined clears the decline flag without
    /// sharing, so the next tap offers the panel again.
    /// </summary>
    void ChallengeFriends()
    {
        if (FBMScript.Instance.IsLoggedIn)
        {
            FBMScript.Instance.ShareWithUsers();
        }
        else if (!FBMScript.Instance.IsLoggedIn && FacebookLoginPopUp.Instance.DontWantToLogIn == false)
        {
            UIData.facebookLoginPanel.gameObject.SetActive(true);
            UIData.facebookLoginPanel.alpha = 1;
            // Started by name, so the coroutine's method name must not change; WaitForChallenge
            // polls the panel alpha every frame.
            StartCoroutine("WaitForChallenge");
        }
        else if (!FBMScript.Instance.IsLoggedIn && FacebookLoginPopUp.Instance.DontWantToLogIn == true)
        {
            FacebookLoginPopUp.Instance.DontWantToLogIn = false;
        }
    }

    /// <summary>
    /// Waits until the login panel has faded fully to alpha 0, then calls ChallengeFriends again,
    /// which then takes whichever branch the new login and decline state selects.
    /// </summary>
    IEnumerator WaitForChallenge()
    {
        while (UIData.facebookLoginPanel.alpha != 0)
        {
            yield return null;
        }

        ChallengeFriends();
    }

    /// <summary>
    /// Requests scores when logged in and then waits for them in FetchScores; otherwise
    /// WaitForLoginForScore polls once a second and re-enters here after login.
    /// </summary>
    void GetScores()
    {
        if (FBMScript.Instance.IsLoggedIn)
        {
            FBMScript.Instance.QueryScore();

            FetchScores();
        }
        else
        {
            StartCoroutine("WaitForLoginForScore");
        }

    }

    IEnumerator WaitForLoginForScore()
    {
        while (!FBMScript.Instance.IsLoggedIn)
        {
            yield return new WaitForSeconds(1f);
        }
        GetScores();
    }

    /// <summary>
    /// Only raises the stored high score: if TopScore is 500 and the local best is 420, the best
    /// becomes 500; a lower TopScore leaves it unchanged. It needs ScoreSetUp plus non-null
    /// ScoresDebug and FriendsPic, or it polls once a second through WaitForScore.
    /// </summary>
    void FetchScores()
    {
        if(FBMScript.Instance.ScoreSetUp && FBMScript.Instance.ScoresDebug != null && FBMScript.Instance.FriendsPic != null)
        {
            if (GV._highScoreDistance < FBMScript.Instance.TopScore)
            {
                GV._highScoreDistance = FBMScript.Instance.TopScore;
            }
        }
        else
        {
            StartCoroutine("WaitForScore");
        }

    }

    IEnumerator WaitForScore()
    {
        while(!FBMScript.Instance.ScoreSetUp || FBMScript.Instance.ScoresDebug == null || FBMScript.Instance.FriendsPic == null)
        {
            yield return new WaitForSeconds(1f);
        }
        FetchScores();
    }

    /// <summary>
    /// Writes LogText and ProfileName into the label once both login and profile name are
    /// available, polling once a second for each through WaitForLogin and WaitForProfileName.
    /// </summary>
    void displayName()
    {
        if (FBMScript.Instance.IsLoggedIn)
        {
            if (FBMScript.Instance.ProfileName != null)
            {
                UIData.facebookLabel.text = FBMScript.Instance.LogText + " , " + FBMScript.Instance.ProfileName;
            }
            else
            {
                StartCoroutine("WaitForProfileName");
            }
        }
        else
        {
            StartCoroutine("WaitForLogin");
        }
    }

    IEnumerator WaitForLogin()
    {
        while (!FBMScript.Instance.IsLoggedIn)
        {
            yield return new WaitForSeconds(1f);
        }
        displayName();
    }

    IEnumerator WaitForProfileName()
    {
        while (FBMScript.Instance.ProfileName == null)
        {
            yield return new WaitForSeconds(1f);
        }
        UIData.facebookLabel.text = FBMScript.Instance.LogText + " , " + FBMScript.Instance.ProfileName;
    }

    /// <summary>
    /// Listeners are added each time an ad is requested, once: any left by an earlier request
    /// that showed no ad are removed first.
    /// </summary>
    void WatchRewardedAd()
    {
        AdinCubeRewardedEventManager.OnError -= OnError;
        AdinCubeRewardedEventManager.OnAdHidden -= OnAdHidden;
        AdinCubeRewardedEventManager.OnAdCompleted -= OnAdCompleted;
        AdinCubeRewardedEventManager.OnError += OnError;
        AdinCubeRewardedEventManager.OnAdHidden += OnAdHidden;
        AdinCubeRewardedEventManager.OnAdCompleted += OnAdCompleted;
        AdvertisementManager._singleton.WatchAd(AdvertisementManager.advertisementType.TenGems);
    }

    /// <summary>
    /// Rewards the completed ad with 10 gems and locks the offer for two hours by storing the next
    /// free time, then saves. It removes only its own handler; the hidden and error handlers stay
    /// attached until one of them runs or WatchRewardedAd clears them on the next request.
    /// </summary>
    private void OnAdCompleted()
    {
        AdinCubeRewardedEventManager.OnAdCompleted -= OnAdCompleted;
        GameManager.addGemsMenu(10);
        SoundManager.singleton.playSfx("sfxPopAchatConfirmeGems");
        // Update compares this date with now to decide when adFreeRewardButton reappears.
        GV._freeAddDate = System.DateTime.Now;
        GV._freeAddDate = GV._freeAddDate.AddHours(2);
        SaveManager.SaveGame();
        // Greys out the button at once; Update hides it once the stored date is at least one whole
        // hour ahead.
        UIData.adFreeRewardButton.isEnabled = false;

    }

    /// <summary>
    /// Closing the ad detaches all three handlers, whether or not it completed.
    /// </summary>
    private void OnAdHidden()
    {
        AdinCubeRewardedEventManager.OnAdHidden -= OnAdHidden;
        AdinCubeRewardedEventManager.OnAdCompleted -= OnAdCompleted;
        AdinCubeRewardedEventManager.OnError -= OnError;
    }

    /// <summary>
    /// A failed ad detaches all three handlers and only logs the code; no reward is given.
    /// </summary>
    private void OnError(string ErrorCode)
    {
        AdinCubeRewardedEventManager.OnError -= OnError;
        AdinCubeRewardedEventManager.OnAdCompleted -= OnAdCompleted;
        AdinCubeRewardedEventManager.OnAdHidden -= OnAdHidden;
        Debug.Log("Couldn't display Ad " + ErrorCode);
    }

    /// <summary>
    /// Starts a daily run: ChunkChooser is set to the shared daily level and the saved run count,
    /// and _isInChallenge is set before StartRun so the run starts in challenge mode.
    /// </summary>
    public void DoDailyChallenge()
    {
        FacebookAnalyticsFunctions.DailyLaunched();

        AnalyticsFunctions.WhichModeStarted("Daily mode");

        ChunkChooser.singleton.InitMySameLevel();

        ChunkChooser.singleton._challengeRunCount = GV._challengeSavedRun;

        ChunkChooser.singleton._isInChallenge = true;

        // Analytics for the first daily loop are sent only when _didTutoDaily is already set after
        // StartRun returns.
        GameManager.singleton.StartRun();

        if (GV._didTutoDaily)
        {

            AnalyticsFunctions.FirstTimeLoopG(true);
        }
    }

    /// <summary>
    /// Starts a normal run with _isInChallenge cleared; the first-loop analytics event fires only
    /// while every tutorial flag is still false.
    /// </summary>
    private void DontDoDailyChallenge()
    {

        FacebookAnalyticsFunctions.InfiniteLaunched();

        AnalyticsFunctions.WhichModeStarted("Normal mode");
        ChunkChooser.singleton._isInChallenge = false;

        GameManager.singleton.StartRun();

        if (!GV._tutoBoosterDone && !GV._tutoBoosterDoneB && !GV._tutoDone && !GV._tutoGotLola && !GV._tutoGotLolaB)
        {
            AnalyticsFunctions.FirstTimeLoopA(true);
        }
    }

    private void BuyStarterPromoPackage()
    {
        MenuManager.singleton.Shop();
    }

    /// <summary>
    /// Plays the transition sounds, opens the options menu, then fades this menu out through the
    /// static Close.
    /// </summary>
    void OpenOptions()
    {
        SoundManager.singleton.playSfx("sfxSwipeParFlechePerso");
        SoundManager.singleton.playSfx("sfxCameraWoosh");
        OptionsMenu.Open();
        Close();
    }

    void FlecheSon()
    {
        SoundManager.singleton.playSfx("sfxSwipeParFlechePerso");
    }

    /// <summary>
    /// Runs every frame whatever panel is showing; most blocks check mainPanel.alpha == 1 or the
    /// logo state themselves, so work such as the promo timer still runs while other menus are on
    /// top.
    /// </summary>
    void Update()
    {

        // Swipes are read only with exactly one finger down and the main panel fully visible.
        if ((Input.touchCount == 1) && UIData.mainPanel.alpha == 1)
        {
            Touch t = Input.GetTouch(0);
            if (t.phase == TouchPhase.Began)
            {
                fp = t.position;
                lp = t.position;

            }
            else if (t.phase == TouchPhase.Moved)
            {
                lp = t.position;

            }
            else if (t.phase == TouchPhase.Ended)
            {
                lp = t.position;

                // A swipe needs travel beyond dragDistance on either axis, and only
                // horizontal-dominant ones act. With dragDistance 288, fp (100,500) and lp
                // (450,560): dx 350 > 288 and 350 > 60, and lp.x > fp.x, so it calls
                // LastCharacter.
                if (Mathf.Abs(lp.x - fp.x) > dragDistance || Mathf.Abs(lp.y - fp.y) > dragDistance)
                {
                    // swipe 
                    if (Mathf.Abs(lp.x - fp.x) > Mathf.Abs(lp.y - fp.y))
                    {
                        // Swiping right goes to the previous character and swiping left to the
                        // next.
                        if (lp.x > fp.x)
                        {
                            SoundManager.singleton.playSfx("sfxSwipePerso");
                            LastCharacter();
                        }
                        else
                        {
                            SoundManager.singleton.playSfx("sfxSwipePerso");
                            NextCharacter();
                        }
                    }
                }
            }

        }

        // Event pack buttons follow the options button every frame, 150 units below it, so they
        // move with it.
        if (GV._halloweenEvent)
        {
            UIData.halloweenPackButton.gameObject.transform.localPosition = new Vector3(UIData.optionButton.gameObject.transform.localPosition.x, UIData.optionButton.gameObject.transform.localPosition.y - 150, UIData.optionButton.gameObject.transform.localPosition.z);
        }

        if (GV._christmasEvent)
        {
            UIData.christmasPackButton.gameObject.transform.localPosition = new Vector3(UIData.optionButton.gameObject.transform.localPosition.x, UIData.optionButton.gameObject.transform.localPosition.y - 150, UIData.optionButton.gameObject.transform.localPosition.z);
        }

        // True when no pack button can be on screen (no event, or the event pack is bought); only
        // then does the playlist button take the slot under options, otherwise it moves 200 units
        // left of it.
        bool halloweenChristmasBought = true;
        if (GV._halloweenEvent)
        {
            halloweenChristmasBought = GV._boughtHalloweenPack;
        }
        else if (GV._christmasEvent)
        {
            halloweenChristmasBought = GV._boughtChristmasPack;
        }

        if (halloweenChristmasBought && Application.systemLanguage == SystemLanguage.Arabic)
        {
            UIData.youtubeButton.gameObject.transform.localPosition = new Vector3(UIData.optionButton.gameObject.transform.localPosition.x, UIData.optionButton.gameObject.transform.localPosition.y - 150, UIData.optionButton.gameObject.transform.localPosition.z);
        }
        else if (Application.systemLanguage == SystemLanguage.Arabic)
        {
            UIData.youtubeButton.gameObject.transform.localPosition = new Vector3(UIData.optionButton.gameObject.transform.localPosition.x - 200, UIData.optionButton.gameObject.transform.localPosition.y - 150, UIData.optionButton.gameObject.transform.localPosition.z);
        }

        // The high-score banner fires when the current distance passes the best, at most once per
        // run because showRewardHighScore sets _didOnceInRunHighScore, and never during a daily
        // challenge.
        if (GV._highScoreDistance - (int)DVR._distance < 0 && !DP._didOnceInRunHighScore && !ChunkChooser.singleton._isInChallenge)
        {
            showRewardHighScore();
        }

        if (!GV._sFXON && UIData.mainPanel.alpha == 1)
        {
            SoundManager.singleton.stopSteps();
        }

        // Refreshes the best-distance label each frame while the menu is fully shown and clears
        // DP._bumpState.
        if (UIData.mainPanel.alpha == 1)
        {
            UIData.highScoreMainLabel.text = GV._highScoreDistance + "m";
            DP._bumpState = 0;
        }

        // Logo label ping-pong: falling from 2 at 3 per second takes about 0.67 s to pass 0, and
        // rising at 1.5 per second takes about 1.33 s to pass 2.
        if (UIData.logoSprite.gameObject.activeSelf)
        {
            if (!valueAlphaLogo)
            {
                alphaLogo -= Time.deltaTime * 3;
                if (alphaLogo < 0)
                {
                    valueAlphaLogo = true;
                }
            }
            else
            {
                alphaLogo += Time.deltaTime * 1.5f;
                if (alphaLogo > 2)
                {
                    valueAlphaLogo = false;
                }
            }

            UIData.logoLabel.alpha = alphaLogo;
        }

        // The first tap on the logo screen leaves it; GetMouseButtonDown also reports touches on
        // mobile.
        if (UIData.logoSprite.gameObject.activeSelf && UIData.mainPanel.alpha == 1 && Input.GetMouseButtonDown(0))
        {
            // A saved login flag triggers a silent login, then starts the name and score polling
            // coroutines.
            if (PlayerPrefs.HasKey("isLoggedIntoFacebook") && PlayerPrefs.GetInt("isLoggedIntoFacebook") == 1)
            {
                FBManager.Instance.InitFB();
                FBMScript.Instance.FBlogin2();
                displayName();
                GetScores();
            }

            // All three tutorial flags set: shows the full menu, the same widget set that Open
            // enables.
            if (GV._tutoDone && GV._tutoGotLola && GV._tutoGotLolaB)
            {
                MenuManager.singleton._stateMainMenu = (int)StateMainMenu.MainMenu;
                UIData.startButton.gameObject.SetActive(true);
                UIData.shopButton.gameObject.SetActive(true);
                UIData.characterButton.gameObject.SetActive(true);
                UIData.optionButton.gameObject.SetActive(true);
                UIData.nextCharacterButton.gameObject.SetActive(true);
                UIData.previousCharacterButton.gameObject.SetActive(true);
                UIData.mainMenuObjSprite.gameObject.SetActive(true);
                UIData.highScoreMainLabel.gameObject.SetActive(true);
                UIData.moneyPanel.gameObject.SetActive(true);
                UIData.logoSprite.gameObject.SetActive(false);
                if (!GV._noAds)
                {
                    UIData.noAdsButton.gameObject.SetActive(true);
                }
                UIData.challengeFriendsFacebookButton.gameObject.SetActive(true);
                if (GV._halloweenEvent && !GV._boughtHalloweenPack)
                {
                    UIData.halloweenPackButton.gameObject.SetActive(true);
                }
                if (GV._christmasEvent && !GV._boughtChristmasPack)
                {
                    UIData.christmasPackButton.gameObject.SetActive(true);
                }
                if (Application.systemLanguage == SystemLanguage.Arabic)
                {
                    UIData.youtubeButton.gameObject.SetActive(true);
                }
                UIData.fTLBlackScreenPanel.alpha = 0;
                Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Blur>().enabled = false;
            }
            else
            {
                // Tutorial done but a character step still pending: shows only the quest sprite
                // and fades in the black tutorial overlay; the per-frame blocks below then place
                // its hole and hint.
                if (GV._tutoDone)
                {
                    if (!GV._tutoGotLola || !GV._tutoGotLolaB)
                    {
                        MenuManager.singleton._stateMainMenu = (int)StateMainMenu.MainMenu;
                        if (GV._tutoGotLola)
                        {
                            UIData.characterButton.gameObject.SetActive(true);
                        }
                        else
                        {
                            UIData.characterButton.gameObject.SetActive(false);
                        }
                        UIData.mainMenuObjSprite.gameObject.SetActive(true);
                        Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Blur>().enabled = false;

                        UIData.logoSprite.gameObject.SetActive(false);

                        UIData.fTLBlackScreenPanel.transform.localPosition = new Vector3(350, -753, 0);
                        DOTween.To(() => UIData.fTLBlackScreenPanel.alpha, x => UIData.fTLBlackScreenPanel.alpha = x, 1, 0.25f).SetUpdate(true).SetEase(Ease.Linear);
                    }
                }
                else
                {
                    UIData.fTLBlackScreenPanel.alpha = 0;
                    GameManager.singleton.StartRun();
                    Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Blur>().enabled = false;
                }
            }
        }

        // First character tutorial step: shown while the character button is hidden and the
        // character panel is closed; sets the circular overlay size and position, the T009 hint
        // and the hand position.
        if (GV._tutoDone && !GV._tutoGotLola && !UIData.logoSprite.gameObject.activeSelf && UIData.characterPanel.alpha == 0 && !UIData.characterButton.gameObject.activeSelf)
        {
            DOTween.To(() => UIData.fTLBlackScreenPanel.alpha, x => UIData.fTLBlackScreenPanel.alpha = x, 1, 0.25f).SetUpdate(true).SetEase(Ease.Linear);

            UIData.fTLBlackScreenSprite.spriteName = "fond noir circle";
            UIData.fTLBlackScreenPanel.transform.localPosition = new Vector3(350, -753, 0);
            DOTween.To(() => UIData.fTLBlackScreenPanel.alpha, x => UIData.fTLBlackScreenPanel.alpha = x, 1, 0.25f).SetUpdate(true).SetEase(Ease.Linear);
            UIData.fTLBlackScreenSprite.height = 8940;
            UIData.fTLBlackScreenSprite.width = 6380;
            UIData.fTLBlackScreenSprite.transform.localPosition = new Vector3(-20, 1200, 0);

            UIData.fTLBumpMenuLabel.text = Lang.Get("T009");
            UIData.fTLBumpMenuLabel.transform.localPosition = new Vector3(-330, 640, 0);

            UIData.fTLHandSprite.transform.localPosition = new Vector3(-34, 1415, 0);
        }

        // Second step, chosen instead of the first once the character button is active: a smaller
        // circle, the T010 hint and the hand lower down.
        if (GV._tutoDone && !GV._tutoGotLolaB && !UIData.logoSprite.gameObject.activeSelf && UIData.characterPanel.alpha == 0 && UIData.characterButton.gameObject.activeSelf)
        {
            DOTween.To(() => UIData.fTLBlackScreenPanel.alpha, x => UIData.fTLBlackScreenPanel.alpha = x, 1, 0.25f).SetUpdate(true).SetEase(Ease.Linear);

            UIData.fTLBlackScreenSprite.spriteName = "fond noir circle";
            UIData.fTLBlackScreenPanel.transform.localPosition = new Vector3(350, -753, 0);
            DOTween.To(() => UIData.fTLBlackScreenPanel.alpha, x => UIData.fTLBlackScreenPanel.alpha = x, 1, 0.25f).SetUpdate(true).SetEase(Ease.Linear);
            UIData.fTLBlackScreenSprite.height = 6872;
            UIData.fTLBlackScreenSprite.width = 4570;
            UIData.fTLBlackScreenSprite.transform.localPosition = new Vector3(10, 10, 0);

            UIData.fTLBumpMenuLabel.text = Lang.Get("T010");
            UIData.fTLBumpMenuLabel.transform.localPosition = new Vector3(-320, 650, 0);

            UIData.fTLHandSprite.transform.localPosition = new Vector3(0, 270, 0);
        }

        // The 72-hour promo window starts once, the first frame after more than one run is done;
        // DateTime.MinValue means it has not started yet.
        if (GV._runsDoneCount > 1)
        {
            if (GV._promoHoursDate == DateTime.MinValue)
            {
                GV._promoHoursDate = DateTime.Now;
                GV._promoHoursDate = GV._promoHoursDate.AddHours(72);
                SaveManager.SaveGame();
            }
        }

        if (GV._runsDoneCount > 1)
        {
            if (GV._promoHoursDate != DateTime.MinValue && !UIData.logoSprite.isActiveAndEnabled)
            {
                if (UIData.promoTimerMMLabel != null)
                {
                    // Shows remaining time unpadded: 26 h 5 min 9 s left gives "26:5:9". Negating
                    // Now minus the promo date gives the minute and second parts of the remaining
                    // time.
                    UIData.promoTimerMMLabel.text = (string.Empty + (int)GV._promoHoursDate.Subtract(DateTime.Now).TotalHours + ":" + (-DateTime.Now.Subtract(GV._promoHoursDate).Minutes) + ":" + (-DateTime.Now.Subtract(GV._promoHoursDate).Seconds));
                }

                // The cast truncates toward zero, so TotalHours of -0.5 gives 0; the button counts
                // as expired only once TotalHours reaches -1 or less, or when the starter pack is
                // bought.
                if ((int)GV._promoHoursDate.Subtract(DateTime.Now).TotalHours < 0 || GV._boughtStarterPack)
                {
                    if (UIData.promoMMButton != null)
                    {
                        UIData.promoMMButton.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (!UIData.logoSprite.gameObject.activeSelf)
                    {
                        if (UIData.promoMMButton != null)
                        {
                            UIData.promoMMButton.gameObject.SetActive(true);
                        }
                    }
                }
                // More than 72 truncated hours past expiry (TotalHours of -73 or less) with no
                // purchase restarts a new 72-hour window and shows the button again.
                if ((int)GV._promoHoursDate.Subtract(DateTime.Now).TotalHours < -72 && GV._boughtStarterPack == false)
                {
                    GV._promoHoursDate = DateTime.Now;
                    GV._promoHoursDate = GV._promoHoursDate.AddHours(72);
                    SaveManager.SaveGame();
                    if (UIData.promoMMButton != null)
                    {
                        UIData.promoMMButton.gameObject.SetActive(true);
                    }
                }
            }
        }

        // The free-ad button exists only after _tutoGotLolaB and off the logo screen. With
        // truncated hours it reappears when the stored date is at least one hour past, and hides
        // while at least one hour remains; between these it keeps its current state.
        if (GV._tutoGotLolaB && !UIData.logoSprite.gameObject.activeSelf)
        {
            if (UIData.mainPanel.alpha == 1)
            {
                if ((int)GV._freeAddDate.Subtract(DateTime.Now).TotalHours < 0 && !UIData.adFreeRewardButton.gameObject.activeSelf)
                {
                    UIData.adFreeRewardButton.gameObject.SetActive(true);
                    UIData.adFreeRewardButton.isEnabled = true;
                }
            }

            if (UIData.mainPanel.alpha == 1)
            {
                if ((int)GV._freeAddDate.Subtract(DateTime.Now).TotalHours > 0 && UIData.adFreeRewardButton.gameObject.activeSelf)
                {
                    UIData.adFreeRewardButton.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            UIData.adFreeRewardButton.gameObject.SetActive(false);
        }

        // An idle unlocked-character model turns 0.75 degrees per frame. During the bought
        // animation it spins by 6.5 / _countTour degrees per frame (13 degrees at 0.5 s), so it
        // slows as the elapsed seconds grow.
        if (_charToAnim != null)
        {
            if (!_animIsPlaying)
            {
                _charToAnim.transform.eulerAngles = new Vector3(0, _charToAnim.transform.eulerAngles.y + 0.75f, 0);
            }
            else
            {
                // After 0.55 s the value 999 marks the settle tween as started so it is not
                // started again; the model turns to face 180 degrees, first going round through
                // 361 when it is past 180.
                if (_countTour > 0.55f && _countTour != 999f)
                {
                    _countTour = 999f;
                    if (_charToAnim.transform.rotation.eulerAngles.y <= 180)
                        _charToAnim.transform.DORotate(new Vector3(0, 180, 0), 0.25f).SetEase(Ease.OutSine).OnComplete(animBought2);
                    else
                    {
                        _charToAnim.transform.DORotate(new Vector3(0, 361, 0), 0.1f).SetEase(Ease.Linear);
                        _charToAnim.transform.DORotate(new Vector3(0, 180, 0), 0.25f).SetDelay(0.11f).SetEase(Ease.OutSine).OnComplete(animBought2);
                    }
                }
                else if (_countTour != 999f)
                {
                    _charToAnim.transform.eulerAngles = new Vector3(0, _charToAnim.transform.eulerAngles.y + (6.5f / _countTour), 0);
                    _countTour += Time.deltaTime;
                }
            }
        }

        // The daily button needs the logo screen gone and _tutoGotLolaB set.
        if (UIData.logoSprite.gameObject.activeSelf || !GV._tutoGotLolaB)
        {
            UIData.dailyButton.gameObject.SetActive(false);
        }
        else
        {
            UIData.dailyButton.gameObject.SetActive(true);
        }

        // A finished daily disables the button collider and shows, in grey, the time left until
        // local midnight; otherwise the label shows the MS003 text at a larger size.
        if (GV._isDailyDone)
        {
            UIData.dailyButton.GetComponent<BoxCollider>().enabled = false;
            UIData.dailyLabel.color = Color.grey;
            UIData.dailyLabel.fontSize = 82;
            UIData.dailyShadowLabel.fontSize = 82;
            UIData.dailyLabel.text = DailyRunCount();
            UIData.dailyShadowLabel.text = DailyRunCount();
        }
        else
        {
            UIData.dailyButton.GetComponent<BoxCollider>().enabled = true;
            UIData.dailyLabel.color = Color.white;
            UIData.dailyLabel.fontSize = 116;
            UIData.dailyShadowLabel.fontSize = 116;
            UIData.dailyLabel.text = Lang.Get("MS003");
            UIData.dailyShadowLabel.text = Lang.Get("MS003");
        }

        // Saves every frame while all five tutorial flags are set, the logo is gone and the main
        // panel is fully shown.
        if(GV._tutoBoosterDone && GV._tutoBoosterDoneB && GV._tutoDone && GV._tutoGotLola && GV._tutoGotLolaB && !UIData.logoSprite.gameObject.activeSelf && UIData.mainPanel.alpha == 1)
        {
            SaveManager.SaveGame();
        }



        // Counts frames; every 175th frame (_shakePumpkinGO), with the menu visible and the pack
        // button active, it enlarges the button to 1.75 and starts the ring1/ring2 rotation chain.
        if (GV._halloweenEvent)
        {
            _shakePumpkin++;
            if (_shakePumpkin % _shakePumpkinGO == 0 && UIData.mainPanel.alpha == 1 && UIData.halloweenPackButton.isActiveAndEnabled)
            {
                _shakePumpkinBackAndForth = 1;
                UIData.halloweenPackButton.transform.DOScale(new Vector3(1.75f, 1.75f, 1f), 0.1f);
                UIData.halloweenPackButton.transform.DOLocalRotate(new Vector3(0, 0, 20), 0.1f).OnComplete(ring1).SetEase(Ease.InOutSine);
            }
        }

        if(GV._christmasEvent)
        {
            _shakeHat++;
            if (_shakeHat % _shakeHatGO == 0 && UIData.mainPanel.alpha == 1 && UIData.christmasPackButton.isActiveAndEnabled)
            {
                _shakeHatBackAndForth = 1;
                UIData.christmasPackButton.transform.DOScale(new Vector3(1.75f, 1.75f, 1f), 0.1f);
                UIData.christmasPackButton.transform.DOLocalRotate(new Vector3(0, 0, 20), 0.1f).OnComplete(ring1).SetEase(Ease.InOutSine);
            }
        }
        
    }

    /// <summary>
    /// One swing to -20 degrees; the event checks run Halloween first, so the Halloween button wins
    /// when both flags are on.
    /// </summary>
    void ring1()
    {
        if (GV._halloweenEvent)
        {
            UIData.halloweenPackButton.transform.DOLocalRotate(new Vector3(0, 0, -20), 0.1f).OnComplete(ring2).SetEase(Ease.InOutSine);
        }
        else if (GV._christmasEvent)
        {
            UIData.christmasPackButton.transform.DOLocalRotate(new Vector3(0, 0, -20), 0.1f).OnComplete(ring2).SetEase(Ease.InOutSine);
        }
    }

    /// <summary>
    /// Swings back to +20 and either loops to ring1 or, when the counter is a multiple of 3, ends
    /// in finishShake. Starting from 1, the counter goes 1, 2, 3, so each shake makes three swings
    /// to -20 before settling.
    /// </summary>
    void ring2()
    {
        if (GV._halloweenEvent)
        {
            if (_shakePumpkinBackAndForth % 3 == 0)
            {
                UIData.halloweenPackButton.transform.DOLocalRotate(new Vector3(0, 0, 20), 0.1f).OnComplete(finishShake).SetEase(Ease.InOutSine);
            }
            else
            {
                UIData.halloweenPackButton.transform.DOLocalRotate(new Vector3(0, 0, 20), 0.1f).OnComplete(ring1).SetEase(Ease.InOutSine);
                _shakePumpkinBackAndForth++;
            }
        }
        else if (GV._christmasEvent)
        {
            if (_shakeHatBackAndForth % 3 == 0)
            {
                UIData.christmasPackButton.transform.DOLocalRotate(new Vector3(0, 0, 20), 0.1f).OnComplete(finishShake).SetEase(Ease.InOutSine);
            }
            else
            {
                UIData.christmasPackButton.transform.DOLocalRotate(new Vector3(0, 0, 20), 0.1f).OnComplete(ring1).SetEase(Ease.InOutSine);
                _shakeHatBackAndForth++;
            }
        }
    }

    /// <summary>
    /// Returns the rotation to 0 and the resting scale: 1.5 for the pumpkin button, 1.25 for the
    /// hat button.
    /// </summary>
    void finishShake()
    {
        if (GV._halloweenEvent)
        {
            UIData.halloweenPackButton.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.1f);
            UIData.halloweenPackButton.transform.DOScale(new Vector3(1.5f, 1.5f, 1f), 0.1f);
        }
        else if (GV._christmasEvent)
        {
            UIData.christmasPackButton.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.1f);
            UIData.christmasPackButton.transform.DOScale(new Vector3(1.25f, 1.25f, 1f), 0.1f);
        }
    }

    /// <summary>
    /// Creates the shared quest lists, fills the quests once, then opens the menu; Open's fade also
    /// ends in DoPopulate, so the quests are filled twice.
    /// </summary>
    public static void Init()
    {
        mainMenuObjLabels = new System.Collections.Generic.List<UILabel>();
        mainMenuRedeemButtons = new System.Collections.Generic.List<UIButton>();
        mainMenuSlider = new System.Collections.Generic.List<UIPanel>();
        giftsSprites = new System.Collections.Generic.List<string>();

        PopulateObj();

        Open();

    }

    /// <summary>
    /// Shows the menu: fades the main and money panels in over 0.25 s of unscaled time, then
    /// refreshes quests through DoPopulate, and runs the periodic pop-ups driven by
    /// GV._mainMenuCount.
    /// </summary>
    public static void Open()
    {
        if (GV._halloweenEvent)
        {
            _shakePumpkin = 0;
        }

        if (GV._christmasEvent)
        {
            _shakeHat = 0;
        }

        // SetUpdate(true) lets the fade run while Time.timeScale is 0.
        DOTween.To(() => UIData.mainPanel.alpha, x => UIData.mainPanel.alpha = x, 1, 0.25f).SetUpdate(true).SetEase(Ease.InExpo).OnComplete(DoPopulate);
        DOTween.To(() => UIData.moneyPanel.alpha, x => UIData.moneyPanel.alpha = x, 1, 0.25f).SetUpdate(true).SetEase(Ease.InExpo);
        Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Blur>().enabled = false;

        if (GameManager.singleton.doneOnceInLife)
        {
            SaveManager.SaveGame();
        }

        if (GV._sFXON)
            SoundManager.singleton.playSteps();
        else
            SoundManager.singleton.stopSteps();

        // Full menu when every tutorial flag is set, plus any event pack that has already popped
        // up; with only _tutoDone, just the quest sprite shows.
        if (GV._tutoDone && GV._tutoGotLola && GV._tutoGotLolaB)
        {
            MenuManager.singleton._stateMainMenu = (int)StateMainMenu.MainMenu;
            UIData.startButton.gameObject.SetActive(true);
            UIData.shopButton.gameObject.SetActive(true);
            UIData.characterButton.gameObject.SetActive(true);
            UIData.optionButton.gameObject.SetActive(true);
            UIData.nextCharacterButton.gameObject.SetActive(true);
            UIData.previousCharacterButton.gameObject.SetActive(true);
            UIData.mainMenuObjSprite.gameObject.SetActive(true);
            UIData.highScoreMainLabel.gameObject.SetActive(true);
            UIData.moneyPanel.gameObject.SetActive(true);
            UIData.logoSprite.gameObject.SetActive(false);
            if (!GV._noAds)
            {
                UIData.noAdsButton.gameObject.SetActive(true);
            }
            UIData.challengeFriendsFacebookButton.gameObject.SetActive(true);
            if (GV._halloweenEvent && !GV._boughtHalloweenPack)
            {
                UIData.halloweenPackButton.gameObject.SetActive(true);
            }
            if (GV._christmasEvent && !GV._boughtChristmasPack)
            {
                UIData.christmasPackButton.gameObject.SetActive(true);
            }
            if (Application.systemLanguage == SystemLanguage.Arabic)
            {
                UIData.youtubeButton.gameObject.SetActive(true);
            }
            if (GV._halloweenEvent && GV._popedUpHalloween)
            {
                DataMenu._menuHalloween.OpenMenu(UIData.mainPanel);
            }
            if (GV._christmasEvent && GV._popedUpChristmas)
            {
                DataMenu._menuChristmas.OpenMenu(UIData.mainPanel);
            }

        }
        else if (GV._tutoDone && !GV._tutoGotLola)
        {
            MenuManager.singleton._stateMainMenu = (int)StateMainMenu.MainMenu;
            UIData.mainMenuObjSprite.gameObject.SetActive(true);

            UIData.logoSprite.gameObject.SetActive(false);

            UIData.noAdsButton.gameObject.SetActive(false);
        }

        // The starter promo button pops in from 0.25 scale and alpha 0 to full size over 0.25 s.
        if (GV._runsDoneCount > 1 && !GV._boughtStarterPack && GV._tutoGotLolaB)
        {
            if (UIData.promoMMButton != null)
            {
                UIData.promoMMButton.transform.localScale = Vector3.one * 0.25f;
                UIData.promoMMButton.GetComponent<UISprite>().alpha = 0;
                UIData.promoMMButton.gameObject.SetActive(true);
                DOTween.To(() => UIData.promoMMButton.GetComponent<UISprite>().alpha, x => UIData.promoMMButton.GetComponent<UISprite>().alpha = x, 1f, 0.25f).SetUpdate(true).SetEase(Ease.InExpo);
                UIData.promoMMButton.transform.DOScale(1, 0.25f).SetEase(Ease.OutQuad);
            }
        }

        // The rating popup opens on counts that are multiples of 10, counted before the increment
        // at the end, so the first open (count 0) qualifies too, then counts 10, 20 and so on.
        if (!GV._ratedGame && GV._tutoDone && GV._tutoGotLola && GV._tutoGotLolaB && GV._mainMenuCount % 10 == 0)
        {
            _askedForRatingOnce = true;
            OpenRatingWindow();
            SaveManager.SaveGame();
        }

        //Halloween Pack
        if (GV._halloweenEvent && GV._tutoDone && GV._tutoGotLola && GV._tutoGotLolaB && GV._boughtHalloweenPack == false && GV._mainMenuCount % 3 == 0)
        {
            DataMenu._menuHalloween.OpenMenu(UIData.mainPanel);
        }

        //Christmas Pack
        if (GV._christmasEvent && GV._tutoDone && GV._tutoGotLola && GV._tutoGotLolaB && GV._boughtChristmasPack == false && GV._mainMenuCount % 3 == 0)
        {
            DataMenu._menuChristmas.OpenMenu(UIData.mainPanel);
        }



        // Incremented last so every modulo check above sees the same value.
        GV._mainMenuCount++;
    }

    /// <summary>
    /// Parameterless wrapper so PopulateObj can be an OnComplete callback with its default 1-second
    /// duration.
    /// </summary>
    static void DoPopulate()
    {
        PopulateObj();
    }

    /// <summary>
    /// Fades the main panel out and releases any bar particle still travelling, after killing its
    /// move tween so that tween's OnComplete does not run CloseFX* again on the cleared field.
    /// CloseFX* dereferences the field directly, so these null checks are what keep Close from
    /// throwing when no particle is out.
    /// </summary>
    public static void Close()
    {
        DOTween.To(() => UIData.mainPanel.alpha, x => UIData.mainPanel.alpha = x, 0, 0.25f).SetUpdate(true).SetEase(Ease.OutSine);
        if (ps2 != null)
        {
            DOTween.Kill(ps2.transform.parent);
            CloseFX1();
        }

        if (ps3 != null)
        {
            DOTween.Kill(ps3.transform.parent);
            CloseFX2();
        }

        if (ps4 != null)
        {
            DOTween.Kill(ps4.transform.parent);
            CloseFX3();
        }
    }

    /// <summary>
    /// Plays the redeem animation for slot _i (0 to 2): a pooled burst on the gift, the gift grows
    /// to 2, its row fades, rows below slide up into the freed position, and PopulateObj(0) then
    /// redraws.
    /// </summary>
    public static void animRedeem(int _i)
    {
        if (ps != null)
        {
            ps.Stop();
            ps.transform.parent.gameObject.SetActive(false);
        }

        SoundManager.singleton.playSfx("ClickOnGift");

        switch (_i)
        {
            case 0:
                // Takes a free (inactive) entry from pool 32, then re-parents it under the gift.
                ps = ParticlesManager.singleton._pool[32].Find(x => x.gameObject.activeSelf == false)._ps;
                ps.transform.parent.gameObject.SetActive(true);
                ps.transform.parent.transform.parent = UIData.redeem1Button.transform;
                ps.transform.parent.transform.localPosition = new Vector3(0, 0, 0);
                ps.Play();
                UIData.redeem1Button.transform.DOScale(new Vector3(2f, 2f, 2f), 0.2f);
                DOTween.To(() => UIData.backgroundObj1Sprite.alpha, x => UIData.backgroundObj1Sprite.alpha = x, 0, 0.2f).SetUpdate(true).SetDelay(0.15f);
                // Row 2 moves onto row 1's resting position and row 3 onto row 2's, each slightly
                // later, so the list looks like it closes up before PopulateObj snaps the rows
                // back.
                UIData.backgroundObj2Sprite.transform.DOLocalMove(posInitRedeem1, 0.2f).SetDelay(0.2f).SetEase(Ease.InCubic);
                UIData.backgroundObj3Sprite.transform.DOLocalMove(posInitRedeem2, 0.2f).SetDelay(0.25f).SetEase(Ease.InCubic).OnComplete(() => PopulateObj(0));
                break;
            case 1:
                ps = ParticlesManager.singleton._pool[32].Find(x => x.gameObject.activeSelf == false)._ps;
                ps.transform.parent.gameObject.SetActive(true);
                ps.transform.parent.transform.parent = UIData.redeem2Button.transform;
                ps.transform.parent.transform.localPosition = new Vector3(0, 0, 0);
                ps.Play();
                UIData.redeem2Button.transform.DOScale(new Vector3(2, 2, 2), 0.2f);
                DOTween.To(() => UIData.backgroundObj2Sprite.alpha, x => UIData.backgroundObj2Sprite.alpha = x, 0, 0.2f).SetUpdate(true).SetDelay(0.15f);
                UIData.backgroundObj3Sprite.transform.DOLocalMove(posInitRedeem2, 0.2f).SetDelay(0.2f).SetEase(Ease.InCubic).OnComplete(() => PopulateObj(0));
                break;
            case 2:
                ps = ParticlesManager.singleton._pool[32].Find(x => x.gameObject.activeSelf == false)._ps;
                ps.transform.parent.gameObject.SetActive(true);
                ps.transform.parent.transform.parent = UIData.redeem3Button.transform;
                ps.transform.parent.transform.localPosition = new Vector3(0, 0, 0);
                ps.Play();
                UIData.redeem3Button.transform.DOScale(new Vector3(2f, 2f, 2f), 0.2f);
                // The last slot has nothing below it, so the redraw waits on its own fade instead.
                DOTween.To(() => UIData.backgroundObj3Sprite.alpha, x => UIData.backgroundObj3Sprite.alpha = x, 0, 0.2f).SetUpdate(true).SetDelay(0.15f).OnComplete(() => PopulateObj(0));
                break;
            default: break;
        }
    }

    /// <summary>
    /// Shared result of PopulateObj's redeemed check: true when every achievement of the current
    /// character is redeemed, or when it has none.
    /// </summary>
    static bool allRedeemed = true;

    /// <summary>
    /// Rebuilds the quest area for the current character. _duration sets how long the bars take to
    /// fill; 0 makes them jump and plays the next-quest sound. It resets rows, gifts and tweens,
    /// fills slots from the achievements in list order, then hides unused rows.
    /// </summary>
    public static void PopulateObj(float _duration = 1)
    {
        try
        {
            if (_duration == 0)
            {
                SoundManager.singleton.playSfx("sfxAnimationQuetesSuiv");
            }
        }
        catch
        {
        }

        UIData.giftBoostSprite.gameObject.SetActive(false);

        UIData.backgroundObj1Sprite.alpha = 1;
        UIData.backgroundObj2Sprite.alpha = 1;
        UIData.backgroundObj3Sprite.alpha = 1;

        UIData.crownSprite.alpha = 0;

        int achievementIndex = 0;
        int objCountIndex = 0;
        int achvAchievedCount = 0;


        // Achieved count for the "achieved/total" label; redeemed ones still count.
        for (int i = 0; i < GameManager.singleton._currentChar._achievements.Count; i++)
        {
            if (GameManager.singleton._currentChar._achievements[i]._achieved)
            {
                achvAchievedCount++;
            }
        }

        allRedeemed = true;
        // Any unredeemed achievement kills the crown fade by its id and hides the crown.
        for (int i = 0; i < GameManager.singleton._currentChar._achievements.Count; i++)
        {
            if (GameManager.singleton._currentChar._achievements[i]._redeemed == false)
            {
                allRedeemed = false;
                DOTween.Kill("TweenAlphaCrown");
                UIData.crownSprite.alpha = 0;
            }
        }

        // With all redeemed the crown fades in over 1 s and the matching GPGScript achievement
        // unlock is sent; this runs on every repopulate, not only on the first.
        if (allRedeemed)
        {
            //Display Crown
            DOTween.To(() => UIData.crownSprite.alpha, x => UIData.crownSprite.alpha = x, 1, 1).SetUpdate(true).SetId("TweenAlphaCrown");

            //Send Play GPGS Achievement
            switch (GameManager.singleton._currentChar._charID)
            {
                case "Angelo":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_01");
                    break;
                case "Cowboy Angelo":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_02");
                    break;
                case "Dark Angelo":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_03");
                    break;
                case "Lola":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_04");
                    break;
                case "Firefighter Lola":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_05");
                    break;
                case "Magica Lola":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_06");
                    break;
                case "Sherwood":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_07");
                    break;
                case "Bard Sherwood":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_08");
                    break;
                case "Pirate Sherwood":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_09");
                    break;
                case "Tracy":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_10");
                    break;
                case "Evil Queen Tracy":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_11");
                    break;
                case "Mafia Tracy":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_12");
                    break;
                case "Manetti":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_13");
                    break;
                case "Caveman Manetti":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_14");
                    break;
                case "Elena":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_15");
                    break;
                case "70s Elena":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_16");
                    break;
                case "Mime Elena":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_17");
                    break;
                case "Brandy":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_18");
                    break;
                case "Idol Brandy":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_19");
                    break;
                case "Butterfingers":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_20");
                    break;
                case "Hotdog Butterfingers":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_21");
                    break;
                case "Candy":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_22");
                    break;
                case "Where's Candy":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_23");
                    break;
                case "Coach Czonka":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_24");
                    break;
                case "Soldier 67":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_25");
                    break;
                case "Dad":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_26");
                    break;
                case "Astronaut Dad":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_27");
                    break;
                case "Gigi":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_28");
                    break;
                case "Fairy Gigi":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_29");
                    break;
                case "Geezer":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_30");
                    break;
                case "Napoleon Geezer":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_31");
                    break;
                case "Grandma":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_32");
                    break;
                case "Samurai Grandma":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_33");
                    break;
                case "Miss Perla":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_34");
                    break;
                case "Harlequin Miss Perla":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_35");
                    break;
                case "Mom":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_36");
                    break;
                case "Knight Mom":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_37");
                    break;
                case "Monica":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_38");
                    break;
                case "Egyptian Monica":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_39");
                    break;
                case "Peter":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_40");
                    break;
                case "Beach Peter":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_41");
                    break;
                case "Eddy":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_42");
                    break;
                case "Rock band Eddy":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_43");
                    break;
                case "Alex":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_44");
                    break;
                case "Rock band Alex":
                    GPGScript.UnlockAchievement("GPGS_ACHIEVEMENT_ID_45");
                    break;

                default:
                    break;
            }
        }

        UIData.totalObjLabel.text = (achvAchievedCount) + "/" + GameManager.singleton._currentChar._achievements.Count;

        // Restores rows that animRedeem slid, skipping while the stored positions are still zero.
        if (posInitRedeem1 != UIData.backgroundObj1Sprite.transform.localPosition && posInitRedeem1 != Vector3.zero)
            UIData.backgroundObj1Sprite.transform.localPosition = posInitRedeem1;

        if (posInitRedeem2 != UIData.backgroundObj2Sprite.transform.localPosition && posInitRedeem2 != Vector3.zero)
            UIData.backgroundObj2Sprite.transform.localPosition = posInitRedeem2;

        if (posInitRedeem3 != UIData.backgroundObj3Sprite.transform.localPosition && posInitRedeem3 != Vector3.zero)
            UIData.backgroundObj3Sprite.transform.localPosition = posInitRedeem3;

        UIData.backgroundObj1Sprite.alpha = 1;
        UIData.backgroundObj2Sprite.alpha = 1;
        UIData.backgroundObj3Sprite.alpha = 1;

        UIData.redeem1Button.transform.localScale = new Vector3(1, 1, 1);
        UIData.redeem2Button.transform.localScale = new Vector3(1, 1, 1);
        UIData.redeem3Button.transform.localScale = new Vector3(1, 1, 1);

        // Lazily filled on the first call; the indexes 0 to 2 must match the slot order in
        // animRedeem and the ExplodeGift methods.
        if (mainMenuObjLabels.Count == 0)
        {
            mainMenuObjLabels.Add(UIData.mainMenuObj1Label);
            mainMenuObjLabels.Add(UIData.mainMenuObj2Label);
            mainMenuObjLabels.Add(UIData.mainMenuObj3Label);
        }

        if (mainMenuRedeemButtons.Count == 0)
        {
            mainMenuRedeemButtons.Add(UIData.redeem1Button);
            mainMenuRedeemButtons.Add(UIData.redeem2Button);
            mainMenuRedeemButtons.Add(UIData.redeem3Button);
        }

        if (mainMenuSlider.Count == 0)
        {
            mainMenuSlider.Add(UIData.backgroundFillObj1Panel);
            mainMenuSlider.Add(UIData.backgroundFillObj2Panel);
            mainMenuSlider.Add(UIData.backgroundFillObj3Panel);
        }

        if (giftsSprites.Count == 0)
        {
            giftsSprites.Add("present_1");
            giftsSprites.Add("present_2");
            giftsSprites.Add("present_3");
            giftsSprites.Add("present_4");
            giftsSprites.Add("present_5");
            giftsSprites.Add("present_6");
            giftsSprites.Add("present_7");
            giftsSprites.Add("present_8");
            giftsSprites.Add("present_9");
        }

        // Stops the endless gift shakes that ExplodeGift0/1/2 started under the ids "0", "1" and
        // "2", before the gifts are reset to the plain white sprite.
        DG.Tweening.DOTween.Kill("0");
        DG.Tweening.DOTween.Kill("1");
        DG.Tweening.DOTween.Kill("2");

        UIData.redeem1Button.normalSprite = "_present_white";
        UIData.redeem2Button.normalSprite = "_present_white";
        UIData.redeem3Button.normalSprite = "_present_white";
        UIData.redeem1Button.transform.localEulerAngles = Vector3.zero;
        UIData.redeem2Button.transform.localEulerAngles = Vector3.zero;
        UIData.redeem3Button.transform.localEulerAngles = Vector3.zero;

        foreach (Achievement a in GameManager.singleton._currentChar._achievements)
        {
            // A slot shows an achievement that is active and not achieved, or achieved and not yet
            // redeemed; fully redeemed ones are skipped.
            if ((a._active && !a._achieved) || (a._achieved && !a._redeemed))
            {
                // IndexOf returns the first equal element, so this is a's position in the list as
                // long as entries are distinct.
                achievementIndex = GameManager.singleton._currentChar._achievements.IndexOf(a);
                mainMenuObjLabels[objCountIndex].text = GameManager.singleton._currentChar.GetAchvName(achievementIndex);

                // CheckAchievement is treated as a percentage, and values below 1 are raised to 1,
                // so a bar never tweens to exactly empty.
                float _percent = GameManager.singleton._currentChar.CheckAchievement(achievementIndex);

                if (_percent < 1)
                {
                    _percent = 1;
                }

                // Example: 40 becomes 0.4, so the bar goes to -675 + 270 = -405 and the particle
                // from -340 to -340 + 272 = -68. Only exactly 100 gives 1, which makes the bar end
                // in ExplodeGift.
                _percent = _percent / 100f;

                // Each bar starts empty at -675 and tweens from there, so it always animates up
                // from zero.
                mainMenuSlider[objCountIndex].clipOffset = new Vector2(-675, 0);
                switch (objCountIndex)
                {
                    case 0:
                        if(_percent == 1)
                        {
                            DOTween.To(() => mainMenuSlider[0].clipOffset, x => mainMenuSlider[0].clipOffset = x, new Vector2(-675 + (675 * _percent), 0), _duration).OnComplete(ExplodeGift0);
                        }
                        else
                        {
                            DOTween.To(() => mainMenuSlider[0].clipOffset, x => mainMenuSlider[0].clipOffset = x, new Vector2(-675 + (675 * _percent), 0), _duration);
                        }

                        // Bars above 10% get a travelling particle and the bar sound; each slot
                        // uses its own pool (29, 35, 36) and its own CloseFX callback when the
                        // move ends.
                        if (_percent > 0.1f)
                        {
                            // Any exception while taking or placing the particle is swallowed, so
                            // the bar still fills.
                            try
                            {
                                ps2 = ParticlesManager.singleton._pool[29].Find(x => x.gameObject.activeSelf == false)._ps;
                                ps2.transform.parent.gameObject.SetActive(true);
                                ps2.transform.parent.transform.parent = mainMenuSlider[0].transform;
                                ps2.transform.parent.transform.localPosition = new Vector3(-340, 0, 0);
                                ps2.Play();
                                ps2.transform.parent.transform.DOLocalMoveX(-340 + (680 * _percent), _duration).OnComplete(CloseFX1);
                            }
                            catch
                            {
                            }

                            SoundManager.singleton.playSfx("sfxBarreQuete");
                        }

                        break;
                    case 1:
                        if (_percent == 1)
                        {
                            DOTween.To(() => mainMenuSlider[1].clipOffset, x => mainMenuSlider[1].clipOffset = x, new Vector2(-675 + (675 * _percent), 0), _duration).OnComplete(ExplodeGift1);
                        }
                        else
                        {
                            DOTween.To(() => mainMenuSlider[1].clipOffset, x => mainMenuSlider[1].clipOffset = x, new Vector2(-675 + (675 * _percent), 0), _duration);
                        }

                        if (_percent > 0.1f)
                        {
                            try
                            {
                                ps3 = ParticlesManager.singleton._pool[35].Find(x => x.gameObject.activeSelf == false)._ps;
                                ps3.transform.parent.gameObject.SetActive(true);
                                ps3.transform.parent.transform.parent = mainMenuSlider[1].transform;
                                ps3.transform.parent.transform.localPosition = new Vector3(-340, 0, 0);
                                ps3.Play();
                                ps3.transform.parent.transform.DOLocalMoveX(-340 + (680 * _percent), _duration).OnComplete(CloseFX2);
                            }
                            catch
                            {
                            }
                            SoundManager.singleton.playSfx("sfxBarreQuete");
                        }
                        break;
                    case 2:
                        if (_percent == 1)
                        {
                            DOTween.To(() => mainMenuSlider[2].clipOffset, x => mainMenuSlider[2].clipOffset = x, new Vector2(-675 + (675 * _percent), 0), _duration).OnComplete(ExplodeGift2);
                        }
                        else
                        {
                            DOTween.To(() => mainMenuSlider[2].clipOffset, x => mainMenuSlider[2].clipOffset = x, new Vector2(-675 + (675 * _percent), 0), _duration);
                        }

                        if (_percent > 0.1)
                        {
                            try
                            {
                                ps4 = ParticlesManager.singleton._pool[36].Find(x => x.gameObject.activeSelf == false)._ps;
                                ps4.transform.parent.gameObject.SetActive(true);
                                ps4.transform.parent.transform.parent = mainMenuSlider[2].transform;
                                ps4.transform.parent.transform.localPosition = new Vector3(-340, 0, 0);
                                ps4.Play();
                                ps4.transform.parent.transform.DOLocalMoveX(-340 + (680 * _percent), _duration).OnComplete(CloseFX3);
                            }
                            catch
                            {
                            }
                            SoundManager.singleton.playSfx("sfxBarreQuete");
                        }
                        break;
                    default: break;
                }
        
            
                // Only achieved-but-unredeemed slots get a clickable redeem button.
                if (a._achieved && !a._redeemed)
                {
                    mainMenuRedeemButtons[objCountIndex].enabled = true;
                }
                else
                {
                    mainMenuRedeemButtons[objCountIndex].enabled = false;

                }
                objCountIndex++;
                // Stops after Character._nbObj slots; the label, button and bar lists hold three
                // entries each.
                if (objCountIndex >= Character._nbObj)
                {
                    break;
                }
            }
        }

        // Hides rows left empty: with one filled slot, rows 2 and 3 go to alpha 0.
        if (objCountIndex < Character._nbObj)
        {
            switch (objCountIndex)
            {
                case 0:
                    UIData.backgroundObj1Sprite.alpha = 0;
                    UIData.backgroundObj2Sprite.alpha = 0;
                    UIData.backgroundObj3Sprite.alpha = 0;
                    break;
                case 1:
                    UIData.backgroundObj2Sprite.alpha = 0;
                    UIData.backgroundObj3Sprite.alpha = 0;
                    break;
                case 2:
                    UIData.backgroundObj3Sprite.alpha = 0;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Stops and releases bar particle 1 and clears the field; runs as the move tween's OnComplete
    /// or from Close, and uses ps2 without a null check.
    /// </summary>
    public static void CloseFX1()
    {
        ps2.Stop();
        ps2.transform.parent.gameObject.SetActive(false);
        ps2 = null;
    }
    public static void CloseFX2()
    {
        ps3.Stop();
        ps3.transform.parent.gameObject.SetActive(false);
        ps3 = null;
    }
    public static void CloseFX3()
    {
        ps4.Stop();
        ps4.transform.parent.gameObject.SetActive(false);
        ps4 = null;
    }

    /// <summary>
    /// A quest reached 100%: the gift takes a random present sprite (Random.Range with ints
    /// excludes the upper bound, so index 0 to 8 of nine), grows to 1.15 and shakes on a
    /// 500000-loop tween tagged "0" so PopulateObj can stop it.
    /// </summary>
    public static void ExplodeGift0()
    {
        UIData.redeem1Button.normalSprite = giftsSprites[UnityEngine.Random.Range(0, giftsSprites.Count)];
        UIData.redeem1Button.transform.DOScale(new Vector3(1.15f, 1.15f, 1.15f), 0.150f);
        UIData.redeem1Button.transform.DOShakeRotation(3, new Vector3(0, 0, 75), 10, 180, true).SetSpeedBased(true).SetLoops(500000, LoopType.Restart).SetId("0");
        SoundManager.singleton.playSfx("sfxQueteComplete");
    }

    public static void ExplodeGift1()
    {
        UIData.redeem2Button.normalSprite = giftsSprites[UnityEngine.Random.Range(0, giftsSprites.Count)];
        UIData.redeem2Button.transform.DOScale(new Vector3(1.15f, 1.15f, 1.15f), 0.150f);
        UIData.redeem2Button.transform.DOShakeRotation(3, new Vector3(0, 0, 75), 10, 180, true).SetSpeedBased(true).SetLoops(500000, LoopType.Restart).SetId("1");
        SoundManager.singleton.playSfx("sfxQueteComplete");
    }

    public static void ExplodeGift2()
    {
        UIData.redeem3Button.normalSprite = giftsSprites[UnityEngine.Random.Range(0, giftsSprites.Count)];
        UIData.redeem3Button.transform.DOScale(new Vector3(1.15f, 1.15f, 1.15f), 0.150f);
        UIData.redeem3Button.transform.DOShakeRotation(3, new Vector3(0, 0, 75), 10, 180, true).SetSpeedBased(true).SetLoops(500000, LoopType.Restart).SetId("2");
        SoundManager.singleton.playSfx("sfxQueteComplete");
    }

    /// <summary>
    /// Moves to the next unlocked character, wrapping around: with unlocked [A, B, C] and C active,
    /// index goes 2 to 0. Nothing happens with fewer than two unlocked.
    /// </summary>
    public void NextCharacter()
    {

        // Names are collected in data order, so that order sets the cycle.
        List<string> charUnlocked = new List<string>();
        charUnlocked.Clear();
        for (int i = 0; i < MCS._charactersData.Count; i++)
        {
            if (MCS._charactersData[i]._unlocked)
            {
                charUnlocked.Add(MCS._charactersData[i]._characterName);
            }
        }

        if (charUnlocked.Count > 1)
        {
            SoundManager.singleton.playSfx("SwitchPersoMP");
            for (int i = 0; i < charUnlocked.Count; i++)
            {
                if (charUnlocked[i] == MCS._actChar._characterName)
                {
                    index = i;
                }
            }



            if (index < charUnlocked.Count - 1)
            {
                index++;
            }
            else
            {
                index = 0;
            }

            // CharacterShopMenu switches the active character; the quest sprite then shrinks and
            // SetQuestUpdate refills quests for the new one.
            UIData.characterPanel.GetComponent<CharacterShopMenu>().CheckAndAssignNewRunPlayerRun(charUnlocked[index]);

            UIData.mainMenuObjSprite.transform.DOScale(new Vector3(0.25f, 0.25f, 0.2f), 0.125f).SetEase(Ease.InCubic).OnComplete(SetQuestUpdate);

            // The new model slides in from x = 2 while the old one leaves to -2 and is parked by
            // RemoveOld.
            DP._playerAnimator.transform.localPosition = new Vector3(2f, 0f, 0f);
            DP._playerAnimator.transform.DOLocalMoveX(0f, 0.25f);
            if (MCS._oldChar != null)
            {
                MCS._oldChar.transform.DOLocalMoveX(-2f, 0.25f).OnComplete(RemoveOld);
            }
        }
    }

    /// <summary>
    /// Mirror of NextCharacter: steps back one place, wrapping from 0 to the last entry; models
    /// slide the opposite way.
    /// </summary>
    public void LastCharacter()
    {
        List<string> charUnlocked = new List<string>();
        charUnlocked.Clear();
        for (int i = 0; i < MCS._charactersData.Count; i++)
        {
            if (MCS._charactersData[i]._unlocked)
            {
                charUnlocked.Add(MCS._charactersData[i]._characterName);
            }
        }

        if (charUnlocked.Count > 1)
        {
            SoundManager.singleton.playSfx("SwitchPersoMP");
            for (int i = 0; i < charUnlocked.Count; i++)
            {
                if (charUnlocked[i] == MCS._actChar._characterName)
                {
                    index = i;
                }
            }



            if (index > 0)
            {
                index--;
            }
            else
            {
                index = charUnlocked.Count - 1;
            }

            UIData.characterPanel.GetComponent<CharacterShopMenu>().CheckAndAssignNewRunPlayerRun(charUnlocked[index]);

            UIData.mainMenuObjSprite.transform.DOScale(new Vector3(0.25f, 0.25f, 0.2f), 0.125f).SetEase(Ease.InCubic).OnComplete(SetQuestUpdate);

            DP._playerAnimator.transform.localPosition = new Vector3(-2f, 0f, 0f);
            DP._playerAnimator.transform.DOLocalMoveX(0f, 0.25f);
            if (MCS._oldChar != null)
            {
                MCS._oldChar.transform.DOLocalMoveX(2f, 0.25f).OnComplete(RemoveOld);
            }
        }
    }

    /// <summary>
    /// Hides the outgoing model, moves it back under the character shop container and clears the
    /// reference so the next switch does not move it again.
    /// </summary>
    public static void RemoveOld()
    {
        if (MCS._oldChar != null)
        {
            MCS._oldChar.SetActive(false);
            MCS._oldChar.transform.parent = CharacterShopMenu._characterContainer.transform;
            MCS._oldChar = null;
        }
    }

    /// <summary>
    /// Second half of the switch animation: grows the quest sprite back to full size and
    /// repopulates with the default 1 s fill.
    /// </summary>
    public void SetQuestUpdate()
    {
        UIData.mainMenuObjSprite.transform.DOScale(new Vector3(1f, 1f, 1f), 0.125f).SetEase(Ease.OutCubic);

        PopulateObj();
    }

    /// <summary>
    /// Pulses the coin label to 1.2 and back to 1 after a 0.15 s delay, refreshing the screen at
    /// the peak; unscaled time, so it works while paused.
    /// </summary>
    public static void animCoins()
    {
        UIData.anchorMoneyPanelCoinCoinLabel.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.100f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(BonusFunctions.singleton.UpdateScreen);
        UIData.anchorMoneyPanelCoinCoinLabel.transform.DOScale(new Vector3(1f, 1f, 1f), 0.150f).SetUpdate(true).SetDelay(0.15f).SetEase(Ease.InQuad);
        UIData.shinyCoinFX.Play();
    }

    /// <summary>
    /// Same pulse for the gem label and its shine effect.
    /// </summary>
    public static void animGems()
    {
        UIData.anchorMoneyPanelGemGemLabel.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.100f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(BonusFunctions.singleton.UpdateScreen);
        UIData.anchorMoneyPanelGemGemLabel.transform.DOScale(new Vector3(1f, 1f, 1f), 0.150f).SetUpdate(true).SetDelay(0.15f).SetEase(Ease.InQuad);
        UIData.shinyGemFX.Play();
    }

    public static void showReward()
    {

    }

    /// <summary>
    /// Sets the once-per-run flag first so Update stops calling this; with the tutorial done, the
    /// banner slides in to x = 0, leaves to -1800 after 2 s, then jumps to +1800.
    /// </summary>
    public static void showRewardHighScore()
    {
        DP._didOnceInRunHighScore = true;
        if (GV._tutoDone)
        {

            UIData.achvCompletedLabel.text = Lang.Get("IG001");

            UIData.objPanel.transform.DOLocalMoveX(0, 0.25f).SetUpdate(false).SetEase(Ease.InOutQuad).SetId("moveAch1");

            UIData.objPanel.transform.DOLocalMoveX(-1800, 0.25f).SetUpdate(false).SetEase(Ease.InOutQuad).SetDelay(2).OnComplete(ResetAchPanelPos).SetId("moveAch2");
        }
    }

    /// <summary>
    /// Zero-duration move so the next slide-in starts from the right-hand side.
    /// </summary>
    public static void ResetAchPanelPos()
    {
        UIData.objPanel.transform.DOLocalMoveX(+1800, 0f).SetUpdate(false);
    }

    /// <summary>
    /// Shows a small preview of the named prefab on the quest reward label, replacing any earlier
    /// model and particle; the skinned mesh is moved to the UI layer so the UI camera draws it.
    /// </summary>
    public static void InstantiateChar(string res)
    {
        if (ps5 != null)
        {
            ps5.Stop();
            ps5.transform.parent.gameObject.SetActive(false);
        }

        if (perso != null)
            

            Destroy(perso.gameObject);

        // The prefab is loaded from Resources under CharacterShop1 using res.
        perso = Instantiate(Resources.Load("CharacterShop1/" + res)) as GameObject;
        perso.transform.parent = UIData.mainMenuQuestRewardLabel.transform;
        perso.transform.localPosition = new Vector3(400f, -60f, 84);
        perso.transform.localScale = Vector3.one * 1500f;
        perso.transform.localEulerAngles = new Vector3(0, 180f, 0);
        perso.transform.GetComponentInChildren<SkinnedMeshRenderer>().gameObject.layer = LayerMask.NameToLayer("UI");
        perso.transform.GetComponent<Animator>().SetBool("Selected", true);

        try
        {
            ps5 = ParticlesManager.singleton._pool[29].Find(x => x.gameObject.activeSelf == false)._ps;
            ps5.transform.parent.gameObject.SetActive(true);
            ps5.transform.parent.transform.parent = perso.transform;
            ps5.transform.parent.transform.localPosition = Vector3.zero;
            ps5.Play();
        }
        catch
        {
        }
    }

    /// <summary>
    /// Shows a large unlocked-character model in the object named CharacterContainerCU and starts
    /// Update's bought spin by setting _charToAnim and _animIsPlaying.
    /// </summary>
    public static void InstantiateCharBigMenu(string res)
    {
        if (ps5 != null)
        {
            ps5.Stop();
            ps5.transform.parent.gameObject.SetActive(false);
        }

        if (perso != null)


            Destroy(perso.gameObject);

        perso = Instantiate(Resources.Load("CharacterShop1/" + res)) as GameObject;
        perso.transform.parent = GameObject.Find("CharacterContainerCU").transform;
        perso.transform.localPosition = new Vector3(0f, -300f, 0f);
        perso.transform.localScale = Vector3.one * 8000f;
        perso.transform.localEulerAngles = new Vector3(0, 180f, 0);

        perso.transform.GetComponentInChildren<SkinnedMeshRenderer>().gameObject.layer = LayerMask.NameToLayer("UI");
        // Not every prefab has a plain MeshRenderer child; the catch lets those models through.
        try
        {
            perso.transform.GetComponentInChildren<MeshRenderer>().gameObject.layer = LayerMask.NameToLayer("UI");
        }
        catch
        {
        }

        perso.transform.GetComponent<Animator>().SetBool("Selected", true);
        perso.transform.GetComponent<Animator>().SetBool("bought", true);

        _charToAnim = perso.gameObject;

        ps5 = ParticlesManager.singleton._pool[34].Find(x => x.gameObject.activeSelf == false)._ps;
        ps5.transform.parent.gameObject.SetActive(true);
        ps5.GetComponentInChildren<ParticleSystem>().transform.localPosition = new Vector3(0, 0.25f, 1);
        ps5.GetComponentInChildren<ParticleSystem>().transform.localScale = Vector3.one;
        ps5.transform.parent.transform.parent = GameObject.Find("CharacterContainerCU").transform;
        ps5.transform.parent.transform.localPosition = Vector3.zero;
        ps5.Play();
        ps5.gameObject.layer = LayerMask.NameToLayer("UI");

        _animIsPlaying = true;
    }

    /// <summary>
    /// Closes the unlocked-character panel: destroys the model, clears _charToAnim so Update stops
    /// spinning it, fades the panel out, then makes the main panel visible at once and opens the
    /// character shop.
    /// </summary>
    public void OpenCharacterShopFromUnlockedCharacter()
    {
        GameObject toKill = GameObject.Find("CharacterContainerCU").GetComponentInChildren<Animator>().gameObject;
        Destroy(toKill);
        _charToAnim = null;
        DOTween.To(() => UIData.characterUnlockedPanel.alpha, x => UIData.characterUnlockedPanel.alpha = x, 0, 0.25f).SetUpdate(true).SetEase(Ease.Linear);
        UIData.mainPanel.alpha = 1;
        MenuManager.singleton.CharacterShop();
    }

    /// <summary>
    /// Same teardown as above, but fades the main panel back in instead of opening the shop.
    /// </summary>
    public void CloseUnlockedCharacterGoMainMenu()
    {
        GameObject toKill = GameObject.Find("CharacterContainerCU").GetComponentInChildren<Animator>().gameObject;
        Destroy(toKill);
        _charToAnim = null;
        DOTween.To(() => UIData.characterUnlockedPanel.alpha, x => UIData.characterUnlockedPanel.alpha = x, 0, 0.25f).SetUpdate(true).SetEase(Ease.Linear);
        DOTween.To(() => UIData.mainPanel.alpha, x => UIData.mainPanel.alpha = x, 1, 0.25f).SetUpdate(true).SetEase(Ease.Linear);
    }

    /// <summary>
    /// Model that Update rotates; null turns the spin block off.
    /// </summary>
    static GameObject _charToAnim;
    static bool _animIsPlaying = false;
    /// <summary>
    /// Seconds since the bought spin started; 999 marks the settle tween as already started.
    /// </summary>
    float _countTour = 0;

    /// <summary>
    /// OnComplete of the settle rotation: returns Update to the idle spin, resets the timer and
    /// releases the particle.
    /// </summary>
    public void animBought2()
    {
        _animIsPlaying = false;
        _countTour = 0;
        ps5.transform.parent.gameObject.SetActive(false);
    }

    static bool _askedForRatingOnce;

    public static MainMenu _singleton;

    /// <summary>
    /// Marks the game as rated and saves before opening the store page, so the periodic prompt in
    /// Open stops.
    /// </summary>
    public static void RateTheGame()
    {
        Debug.Log("ON note le jeu");
        GV._ratedGame = true;
        SaveManager.SaveGame();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.cytetec.ara&hl=fr");
    }

    /// <summary>
    /// Subscribes OnAppRated before showing the popup; OnAppRated unsubscribes after any answer, so
    /// each prompt gets exactly one callback.
    /// </summary>
    public static void OpenRatingWindow()
    {
        Debug.Log("OpenRatingWindow");
        AndroidRateUsPopUp.onRateUSPopupComplete += OnAppRated;
        PopupView test = new PopupView();
        test.OnRatePopUp();
        Debug.Log("------------------");
    }

    /// <summary>
    /// Only RATED changes state; remind and decline just log, so the prompt comes back on a later
    /// tenth open.
    /// </summary>
    private static void OnAppRated(MessageState state)
    {
        Debug.Log("ON APP RATED " + state);
        switch (state)
        {
            case MessageState.RATED:
                RateTheGame();
                break;
            case MessageState.REMIND:
                Debug.Log("Remind Button pressed");

                break;
            case MessageState.DECLINED:
                Debug.Log("Declined Button pressed");
                break;
            default:
                break;
        }
        AndroidRateUsPopUp.onRateUSPopupComplete -= OnAppRated;
    }

    public void DisableAds()
    {
        DataMenu._purchaser.BuyNoAds();
    }

    /// <summary>
    /// Time left until local midnight as HH:MM:SS. At 17:45:30, 63930 s have passed, leaving 86400
    /// - 63930 = 22470 s, which is 6 h 14 min 30 s, shown as "06:14:30"; exactly at midnight it
    /// shows "24:00:00".
    /// </summary>
    string DailyRunCount()
    {
        int _h = System.DateTime.Now.Hour;
        int _m = System.DateTime.Now.Minute;
        int _s = System.DateTime.Now.Second;

        int _remaining = 24 * 3600 - (_h * 3600 + _m * 60 + _s);

        int _seconds = _remaining % 60;
        int _minutes = (_remaining / 60) % 60;
        int _hours = _remaining / 3600;

        string sseconds = string.Empty + _seconds,
            sminutes = string.Empty + _minutes,
            shours = string.Empty + _hours;

        if (_seconds < 10)
        {
            sseconds = "0" + _seconds;
        }
        if (_minutes < 10)
        {
            sminutes = "0" + _minutes;
        }
        if (_hours < 10)
        {
            shours = "0" + _hours;
        }

        string timeRemaining = shours + ":" + sminutes + ":" + sseconds;

        return timeRemaining;
    }

    /// <summary>
    /// Opens a fixed playlist through the plugin; only wired and shown for the Arabic system
    /// language.
    /// </summary>
    private void OpenYoutube()
    {
        YoutubePluginManager.manager._playPlaylistWithCustomActions("PL_79QgN3eJElAz1eUodoYTC-ABs128ngt", 1,
            "00:00", true, false);
    }

    /// <summary>
    /// Frame counter for the pumpkin shake and the swing counter ring2 checks; the shake starts
    /// every 175 frames.
    /// </summary>
    static int _shakePumpkin;
    static int _shakePumpkinBackAndForth;
    static int _shakePumpkinGO = 175;

    /// <summary>
    /// Same counters for the hat shake, with the same 175-frame period.
    /// </summary>
    static int _shakeHat;
    static int _shakeHatBackAndForth;
    static int _shakeHatGO = 175;

}
