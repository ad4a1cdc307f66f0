/*
 * Runs the boost-choice screen shown during a bump. It has three slots, each offering a boost
 * drawn from a fixed table, a paid reroll that redraws them, and a rope clip that scrolls over
 * DP._bumpTimeInAir seconds. Start builds the boost table, the reward list and the checkpoint
 * bullets, and binds buttons to methods by name. Init and Open reset and animate the panel, then
 * call ChooseBonus once per slot. ChooseBonus records each slot's pick in static lists that later
 * calls read to avoid repeats. In challenge runs the same screen sells a checkpoint save for gems,
 * for an ad view or as a permanent purchase. Start must run before Open, ChooseBonus or
 * ChoosePrice, because they read the positions, the table and _instance that it sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Most state is static so that the static entry points (Init, Open, Close, ChooseBonus,
/// ChoosePrice) can use it without a reference to the component. Start fills that state, and Open
/// resets the parts that apply to one opening.
/// </summary>
public class BumpMenu : MonoBehaviour
{
    /// <summary>
    /// Scratch holder for building delegates. Each onClick.Add keeps its own EventDelegate object,
    /// so assigning a new one to ed afterwards leaves the earlier bindings in place.
    /// </summary>
    private static EventDelegate ed;

    /// <summary>
    /// One boost in the table. _BonusName is used as a method name on BonusFunctions.singleton,
    /// both directly for the click and with "Info" appended to fill the slot's labels, so both
    /// methods must exist there. A _type of "gem" selects the gem icon and any other value selects
    /// the coin icon. The displayed price is _price times _timesUsed.
    /// </summary>
    [Serializable]
    public class Bonus
    {
        public string _BonusName;
        public string _SpriteName;
        public string _type;
        public int _price;
        public int _timesUsed;

        public Bonus(string BonusName, string SpriteName, string type, int price, int timesUsed)
        {
            this._BonusName = BonusName;
            this._SpriteName = SpriteName;
            this._type = type;
            this._price = price;
            this._timesUsed = timesUsed;
        }
    }

    /// <summary>
    /// Start sets these three. Update moves the rope clip from clipOffsetXBegin toward 810 at
    /// clipOffsetDist / DP._bumpTimeInAir units per second, so one full air time covers the whole
    /// distance.
    /// </summary>
    private float clipOffsetXBegin;
    private float clipOffsetXEnd;
    private float clipOffsetDist;

    /// <summary>
    /// Start appends to this static list and never clears it, so the indices used elsewhere depend
    /// on the add order in Start.
    /// </summary>
    public static List<Bonus> _sprites = new List<Bonus>();

    private static float slotY;
    private static float ropeY;
    private static float rerollY;
    /// <summary>
    /// Evaluates to 954.
    /// </summary>
    private static float distY = 2402.0f - 1448.0f;

    /// <summary>
    /// Starting rope clip offset and burning-FX position, captured once in Start. Open and reroll
    /// restore them to restart the rope.
    /// </summary>
    public static Vector2 offset;
    public static Vector2 FXPos;

    /// <summary>
    /// Entry k holds the _sprites index shown in slot k+1, or -1 when that slot shows the buy-slot
    /// tile. ChooseBonus checks these values so that two slots do not show the same boost.
    /// </summary>
    public static List<int> bonusIndex = new List<int>();
    /// <summary>
    /// Slot numbers appended by ChooseBonus since Open last cleared the list. Its Count decides
    /// whether a slot's old bonusIndex entry is blanked before a new draw.
    /// </summary>
    private static List<int> bonusButtonIndex = new List<int>();

    /// <summary>
    /// Built by initRewards and consumed in order by getReward through iteratorReward.
    /// </summary>
    private static List<Reward> _listRewards = new List<Reward>();
    public static int iteratorReward = 0;

    /// <summary>
    /// Needed by the static ChoosePrice, which has no instance of its own, to start the tutorial
    /// coroutines.
    /// </summary>
    private static BumpMenu _instance;

    /// <summary>
    /// Set back to 6 whenever Open or reroll restarts the rope.
    /// </summary>
    public static int lastINT = 6;
    /// <summary>
    /// Last _sprites index placed in slots 1, 2 and 3 (-1 before any draw). Because these are
    /// static they carry over between openings, so a slot never redraws the boost it, or another
    /// slot, showed last time.
    /// </summary>
    private static int chosenBoostA = -1;
    private static int chosenBoostB = -1;
    private static int chosenBoostC = -1;

    /// <summary>
    /// Pooled particle shown for the current purchase burst. It is stopped and deactivated before
    /// the next burst takes a fresh one from the pool.
    /// </summary>
    private ParticleSystem ps;

    /// <summary>
    /// The seven bullets of the challenge progress bar. A saved run value r maps to bullet (r - 10)
    /// / 10.
    /// </summary>
    public static List<UISprite> _greenCheckpoints = new List<UISprite>();

    public static BumpMenu _singleton;

    /// <summary>
    /// Returns the entry at iteratorReward and then advances the index, so consecutive calls walk
    /// the list in the order initRewards built it.
    /// </summary>
    public static Reward getReward()
    {
        return _listRewards[iteratorReward++];
    }

    /// <summary>
    /// Each pass adds one character reward when i % 10 == 7 and otherwise adds a coin reward
    /// followed by a gem reward. That gives 10 × 1 + 90 × 2 = 190 entries. For example, passes 0 to
    /// 6 fill indices 0 to 13, so the first character reward sits at index 14. The list is appended
    /// to, not cleared.
    /// </summary>
    public static void initRewards()
    {
        for (int i = 0; i < 100; i++)
        {
            if (i % 10 == 7) {
                _listRewards.Add(new CharacterReward("Random"));
            } else {
                // The integer Random.Range excludes its upper bound, so coin rewards run from 100
                // to 4900 in steps of 100 and gem rewards from 1 to 24.
                _listRewards.Add(new CoinsReward(100 * UnityEngine.Random.Range(1, 50)));
                _listRewards.Add(new GemsReward(UnityEngine.Random.Range(1, 25)));
            }
        }
    }

    /// <summary>
    /// Sets up the shared state once and binds each button's onClick to a method looked up by name
    /// on the target object, so the methods named here must keep those names.
    /// </summary>
    void Start()
    {
        _singleton = this;
        initRewards();

        ed = new EventDelegate(GameManager.singleton, "SkipBump");
        UIData.skipButton.onClick.Add(ed);
        ed = new EventDelegate(this, "reroll");
        UIData.rerollButton.onClick.Add(ed);

        ed = new EventDelegate(this, "WatchAdForSave");
        UIData.cPWatchAdButton.onClick.Add(ed);

        ed = new EventDelegate(this, "PayForSave");
        UIData.cPPayGemsButton.onClick.Add(ed);

        ed = new EventDelegate(this, "PayForeverSave");
        UIData.cPBuyForeverCheckPointButton.onClick.Add(ed);

        ed = new EventDelegate(this, "ChallengeSkip");
        UIData.challengeSkipButton.onClick.Add(ed);

        ed = new EventDelegate(this, "ChallengeHome");
        UIData.challengeHomeButton.onClick.Add(ed);

        // The rope clip's end is fixed at x = 810. For example, a start of 10 gives a distance of
        // 800, which a 4-second air time in Update covers at 200 units per second.
        this.clipOffsetXBegin = UIData.anchorBoosterRopePanel.clipOffset.x;
        this.clipOffsetXEnd = 810f;
        this.clipOffsetDist = this.clipOffsetXEnd - this.clipOffsetXBegin;

        // Records the resting y positions that Open snaps the slots, rope and reroll button back
        // to before tweening them up.
        slotY = UIData.slot1Button.transform.localPosition.y;
        ropeY = UIData.anchorBoosterRopePanel.transform.localPosition.y;
        rerollY = UIData.rerollButton.transform.localPosition.y;

        offset = UIData.anchorBoosterRopePanel.clipOffset;

        FXPos = UIData.anchorBoosterRopeBurningFX.transform.localPosition;

        // Standard
        _sprites.Add(new Bonus("MoneyRain", "Boost_makeItRain", "gem", 5, 1));
        // The order here fixes the indices that the tutorial hard-codes in ChooseBonus:
        // DoubleMoney is 1, NoSpike is 3 and Magnet is 6. Inserting or reordering entries changes
        // which boosts the tutorial gives. All entries start with _timesUsed 1, so the displayed
        // price equals _price.
        _sprites.Add(new Bonus("DoubleMoney", "Boost_X2", "coin", 75, 1));
        _sprites.Add(new Bonus("OneUp", "Boost_life", "coin", 100, 1));
        _sprites.Add(new Bonus("NoSpike", "Boost_no_spikes", "gem", 2, 1));
        _sprites.Add(new Bonus("SpikeIntoGem", "Boost_spikes_become_gems", "coin", 200, 1));
        _sprites.Add(new Bonus("BigReward", "Boost_big_reward", "coin", 100, 1));
        _sprites.Add(new Bonus("Magnet", "Boost_magnet", "coin", 10, 1));
        _sprites.Add(new Bonus("EnemiesGiveGems", "Boost_enemies_become_gems", "coin", 20, 1));
        _sprites.Add(new Bonus("ProtectionBubble", "boostBubble", "coin", 40, 1));
        _sprites.Add(new Bonus("Invincibility", "boostInvicibility", "coin", 100, 1));
        _sprites.Add(new Bonus("TransformSpikesCoins", "Boost_spikes_become_coins", "coin", 5, 1));
        _sprites.Add(new Bonus("DoubleMeters", "Boost_distanceX2", "gem", 5, 1));

        // Bullet k in this list is the k-th progress bullet that Open lights and that checkpoint
        // positions refer to.
        _greenCheckpoints.Add(UIData.cPBullet1GreenSprite);
        _greenCheckpoints.Add(UIData.cPBullet2GreenSprite);
        _greenCheckpoints.Add(UIData.cPBullet3GreenSprite);
        _greenCheckpoints.Add(UIData.cPBullet4GreenSprite);
        _greenCheckpoints.Add(UIData.cPBullet5GreenSprite);
        _greenCheckpoints.Add(UIData.cPBullet6GreenSprite);
        _greenCheckpoints.Add(UIData.cPBullet7GreenSprite);
        // Every bullet starts hidden, and Open lights them according to the challenge run count.
        for (int i = 0; i < _greenCheckpoints.Count; i++)
        {
            _greenCheckpoints[i].alpha = 0;
        }

        // ChoosePrice dereferences _instance, so ChooseBonus must not run before this line has
        // executed.
        _instance = this;
    }

    /// <summary>
    /// Entry point for showing the screen. It resets the slot highlights, opens the panel, moves
    /// the run's earnings into the totals and closes the other menus. It also clears the per-run
    /// boost effects so that boosts do not carry into the next stretch.
    /// </summary>
    public static void Init()
    {
        UIData.slot1SelectedSprite.alpha = 0;
        UIData.slot2SelectedSprite.alpha = 0;
        UIData.slot3SelectedSprite.alpha = 0;
        UIData.moneyPanel.gameObject.SetActive(true);

        Open();
        // Only the earnings since the previous Init are added, because last* is set to the current
        // temporary value right after. For example, _tmpCoins 150 and lastCoins 100 add 50 and
        // store 150, and a second call with no new coins adds 0.
        GV._coins += MenuManager.singleton._tmpCoins - MenuManager.singleton.lastCoins;
        GV._gems += MenuManager.singleton._tmpGem - MenuManager.singleton.lastGems;

        MenuManager.singleton.lastCoins = MenuManager.singleton._tmpCoins;
        MenuManager.singleton.lastGems = MenuManager.singleton._tmpGem;

        UIData.anchorMoneyPanelCoinCoinLabel.text = string.Empty + GV._coins;
        UIData.anchorMoneyPanelGemGemLabel.text = string.Empty + GV._gems;
        // SetUpdate(true) makes the tween ignore Time.timeScale, like the other screen tweens
        // here.
        UIData.frontPlaneSprite.transform.DOLocalMoveY(-500, 0.5f).SetUpdate(true).SetEase(Ease.OutExpo);
        MenuInGame.Close();
        MenuEndGame.Close();
        MainMenu.Close();

        // Turns off the double-coin and magnet effects and hides their followers so that a boost
        // bought on this screen starts from a clean state.
        GV._coinMultiplier = false;
        DP.magnetGotten = false;

        DP.X2Follower.SetActive(false);
        DP.MagnetFollower.SetActive(false);

        // Stops a running bubble or invincibility effect and hides its holder, so the player does
        // not keep a boost into the next stretch.
        if (BonusFunctions.psBubble != null)
        {
            BonusFunctions.psBubble.Stop();
            BonusFunctions.psBubble.transform.parent.gameObject.SetActive(false);
            if (BonusFunctions.psBubble.transform.parent.name != "0040_bubblePop(Clone)(Clone)")
            {
                // When the bubble is not the pooled "0040_bubblePop" clone, it is swapped for an
                // inactive pool-40 entry and reattached to the player at the origin.
                BonusFunctions.psBubble = ParticlesManager.singleton._pool[40].Find(x => !x.gameObject.activeSelf)._ps;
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

    }

    /// <summary>
    /// Runs each frame while the screen may be visible. It scrolls the rope, keeps the reroll
    /// button enabled only while some unlocked slot can still be used, switches between the
    /// challenge and normal panels, and keeps the checkpoint sprite on its bullet.
    /// </summary>
    void Update()
    {
        // A non-zero alpha also holds during Close's 0.25 s fade to 0, so the rope keeps moving
        // until the fade ends.
        if (UIData.bumperPanel.alpha != 0)
        {

            // The same per-frame step is applied to the clip and to the burning FX so the flame
            // stays at the visible end of the rope. For example, a distance of 800 and an air time
            // of 4 move both by 200 × deltaTime.
            UIData.anchorBoosterRopePanel.clipOffset += new Vector2(clipOffsetDist / DP._bumpTimeInAir * Time.deltaTime, 0);
            UIData.anchorBoosterRopeBurningFX.transform.localPosition += new Vector3(clipOffsetDist / DP._bumpTimeInAir * Time.deltaTime, 0, 0);
            // Counts the bump's second timer down by real frame time. reroll sets it to
            // DP._bumpTimeInAir + 1.
            DP._tmpBump2 -= Time.deltaTime;

            UIData.boostLabel.transform.position = UIData.anchorBoosterRopeSprite.transform.position - Vector3.up * 0.05f;
            UIData.timerBoostLabel.alpha = 0;
        }

        // With no extra slots unlocked only slot 1 matters, with one unlocked slots 1 and 2
        // matter, and otherwise all three do. Reroll stays enabled while at least one of the
        // counted slots is still enabled.
        if (GV._boostEquipmentsUnlocked == 0)
        {
            if (!UIData.slot1Button.isEnabled)
            {
                UIData.rerollButton.isEnabled = false;
            }
            else
            {
                UIData.rerollButton.isEnabled = true;
            }
            // Slot 3 shows no price or currency icon while no extra slot is unlocked.
            UIData.price3Label.alpha = 0;
            UIData.slot3GemSprite.alpha = 0;
            UIData.slot3CoinSprite.alpha = 0;
        }
        else if (GV._boostEquipmentsUnlocked == 1)
        {
            if (!UIData.slot1Button.isEnabled && !UIData.slot2Button.isEnabled)
            {
                UIData.rerollButton.isEnabled = false;
            }
            else
            {
                UIData.rerollButton.isEnabled = true;
            }

            UIData.slot3CoinSprite.alpha = 0;
        }
        else
        {
            if (!UIData.slot1Button.isEnabled && !UIData.slot2Button.isEnabled && !UIData.slot3Button.isEnabled)
            {
                UIData.rerollButton.isEnabled = false;
            }
            else
            {
                UIData.rerollButton.isEnabled = true;
            }
        }

        // Exactly one of the two panels is visible at a time, depending on whether a challenge is
        // running.
        if (ChunkChooser.singleton._isInChallenge)
        {
            UIData.nonChallengePanel.alpha = 0;
            UIData.challengePanel.alpha = 1;
        }
        else
        {
            UIData.nonChallengePanel.alpha = 1;
            UIData.challengePanel.alpha = 0;
        }

        // Values below 2 hide the checkpoint sprite every frame, so no bullet is marked.
        if (GV._challengeSavedRun < 2)
        {
            UIData.cPcheckpointSprite.alpha = 0;
        }
        // Pressing Space plays the same punch rotation used when a checkpoint is saved.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            UIData.cPcheckpointSprite.transform.DOPunchRotation(Vector3.forward * 30, 2, 5, 1);
        }
        // With the permanent checkpoint in a challenge, the sprite follows bullet (saved - 10) /
        // 10. For example, 30 gives bullet 2 and 5 gives 0 through integer truncation. Values of 0
        // (index -1) or 80 and above (index 7 or more) make the list indexer throw, and the catch
        // places the sprite on bullet 0 instead.
        try
        {
            if (GV._boughtInfiniteCheckpoints && ChunkChooser.singleton._isInChallenge)
                UIData.cPcheckpointSprite.transform.position = _greenCheckpoints[(GV._challengeSavedRun - 10) / 10].transform.position + Vector3.up * 0.018f + Vector3.right * -0.018f;
        }
        catch
        {
            UIData.cPcheckpointSprite.transform.position = _greenCheckpoints[0].transform.position + Vector3.up * 0.018f + Vector3.right * -0.018f;
        }

        // Keeps the counter at 1 or more, so PayForSave's price of 3 × _timesSavedCheckpoint is
        // always at least 3 gems.
        if (GV._timesSavedCheckpoint <= 0)
            GV._timesSavedCheckpoint = 1;
    }

    /// <summary>
    /// Shows the coin icon on the slot matched by name. Any name other than slot1Button or
    /// slot2Button falls through to slot 3.
    /// </summary>
    private static void ChooseCoin(string name)
    {
        if (name == "slot1Button")
        {
            UIData.slot1CoinSprite.alpha = 1;
            UIData.slot1GemSprite.alpha = 0;
        }
        else if (name == "slot2Button")
        {
            UIData.slot2CoinSprite.alpha = 1;
            UIData.slot2GemSprite.alpha = 0;
        }
        else
        {
            UIData.slot3CoinSprite.alpha = 1;
            UIData.slot3GemSprite.alpha = 0;
        }
    }

    /// <summary>
    /// Mirror of ChooseCoin for the gem icon, with the same fall-through to slot 3.
    /// </summary>
    private static void ChooseGem(string name)
    {
        if (name == "slot1Button")
        {
            UIData.slot1CoinSprite.alpha = 0;
            UIData.slot1GemSprite.alpha = 1;
        }
        else if (name == "slot2Button")
        {
            UIData.slot2CoinSprite.alpha = 0;
            UIData.slot2GemSprite.alpha = 1;
        }
        else
        {
            UIData.slot3CoinSprite.alpha = 0;
            UIData.slot3GemSprite.alpha = 1;
        }
    }

    /// <summary>
    /// Writes price × timeUsed into the slot's price label and its shadow. For example, Magnet (10,
    /// used 1) shows "10". Slot 1 is special during the tutorial: instead of a price it starts a
    /// coroutine that later puts the T011 text in the label.
    /// </summary>
    private static void ChoosePrice(int price, string name, int timeUsed)
    {
        if (name == "slot1Button")
        {
            // && binds tighter than ||, so the price is shown when both tutorial steps are done,
            // or in any challenge.
            if (GV._tutoBoosterDone && GV._tutoBoosterDoneB || ChunkChooser.singleton._isInChallenge)
            {
                UIData.price1Label.text = string.Empty + price * timeUsed;
                UIData.price1ShadowLabel.text = string.Empty + price * timeUsed;
            }
            else if (!GV._tutoBoosterDone   && !ChunkChooser.singleton._isInChallenge)
            {
                // The first tutorial step uses WaitForTutoB and the second uses WaitForTutoC. Both
                // run on _instance because this method is static.
                _instance.StartCoroutine(_instance.WaitForTutoB());
            }
            else if (!GV._tutoBoosterDoneB && !ChunkChooser.singleton._isInChallenge)
            {
                _instance.StartCoroutine(_instance.WaitForTutoC());
            }
        }
        else if (name == "slot2Button")
        {
            UIData.price2Label.text = string.Empty + price * timeUsed;
            UIData.price2ShadowLabel.text = string.Empty + price * timeUsed;
        }
        else
        {
            UIData.price3Label.text = string.Empty + price * timeUsed;
            UIData.price3ShadowLabel.text = string.Empty + price * timeUsed;
        }
    }

    /// <summary>
    /// Consumes the next reward from the list only when a gift was collected, then clears the flag
    /// so that one gift redeems exactly one entry.
    /// </summary>
    public static void RedeemGiftReward()
    {
        if (DP.giftGotten)
        {
            getReward().RedeemReward();
            DP.giftGotten = false;
        }
    }

    /// <summary>
    /// Resets every element of the screen to its starting state, animates it in and fills the three
    /// slots. It then lays out the challenge checkpoint area and may show an interstitial. Both
    /// Init and this method reset the rope and positions, so calling Open again restarts the
    /// screen.
    /// </summary>
    public static void Open()
    {
        // Reported only on the very first booster screen, before either tutorial step and outside
        // challenges.
        if (!GV._tutoBoosterDone && !GV._tutoBoosterDoneB  && !ChunkChooser.singleton._isInChallenge)
        {
            AnalyticsFunctions.FirstTimeLoopB(true);
        }
        UIData.rerollButton.isEnabled = true;

        // Cleared before the three ChooseBonus calls below so that they append the entries for
        // slots 1, 2 and 3 at indices 0, 1 and 2.
        bonusIndex.Clear();
        bonusButtonIndex.Clear();

        // Fades the money panel in over 0.25 s.
        DOTween.To(() => {return UIData.moneyPanel.alpha;},
            (float x) => {UIData.moneyPanel.alpha = x;},
            1, 0.25f).SetUpdate(true).SetEase(Ease.InExpo);

        // The explosion effects are activated but stopped, so they can be played later without
        // needing to be activated first.
        UIData.boosterRopeExplosionFX.gameObject.SetActive(true);
        UIData.boosterRopeExplosion2FX.gameObject.SetActive(true);
        UIData.boosterRopeExplosion3FX.gameObject.SetActive(true);

        UIData.boosterRopeExplosionFX.Stop();
        UIData.boosterRopeExplosion2FX.Stop();
        UIData.boosterRopeExplosion3FX.Stop();

        // Slots must be enabled before ChooseBonus, which does nothing for a disabled button.
        UIData.slot1Button.isEnabled = true;
        UIData.slot2Button.isEnabled = true;
        UIData.slot3Button.isEnabled = true;

        UIData.slot1FX.gameObject.SetActive(true);
        UIData.slot12FX.gameObject.SetActive(true);
        UIData.slot13FX.gameObject.SetActive(true);
        UIData.slot14FX.gameObject.SetActive(true);
        UIData.slot2FX.gameObject.SetActive(true);
        UIData.slot22FX.gameObject.SetActive(true);
        UIData.slot23FX.gameObject.SetActive(true);
        UIData.slot24FX.gameObject.SetActive(true);
        UIData.slot3FX.gameObject.SetActive(true);
        UIData.slot32FX.gameObject.SetActive(true);
        UIData.slot33FX.gameObject.SetActive(true);
        UIData.slot34FX.gameObject.SetActive(true);

        // Restores the rope to its full length so Update's scroll starts again from the beginning.
        UIData.anchorBoosterRopePanel.clipOffset = offset;
        UIData.anchorBoosterRopeBurningFX.transform.localPosition = FXPos;

        UIData.slot1Panel.transform.localPosition = new Vector3(UIData.slot1Panel.transform.localPosition.x, slotY, 0);
        UIData.slot2Panel.transform.localPosition = new Vector3(UIData.slot1Panel.transform.localPosition.x, slotY, 0);
        UIData.slot3Panel.transform.localPosition = new Vector3(UIData.slot1Panel.transform.localPosition.x, slotY, 0);
        UIData.anchorBoosterRopePanel.transform.localPosition = new Vector3(UIData.anchorBoosterRopePanel.transform.localPosition.x, ropeY, 0);
        UIData.rerollButton.transform.localPosition = new Vector3(UIData.rerollButton.transform.localPosition.x, rerollY, 0);

        // The rope rises 1404 units in 0.5 s. The slots rise 2402 units each, starting 0.2, 0.4
        // and 0.6 s later with a sound as each starts, and the reroll button follows at 0.8 s.
        UIData.anchorBoosterRopePanel.transform.DOLocalMoveY(ropeY + 1404f, 0.5f).SetUpdate(true).SetEase(Ease.OutBack);
        UIData.slot1Panel.transform.DOLocalMoveY(slotY + 2402f, 0.5f).SetDelay(0.2f).SetUpdate(true).SetEase(Ease.OutBack).OnStart(soundSlot1);
        UIData.slot2Panel.transform.DOLocalMoveY(slotY + 2402f, 0.5f).SetDelay(0.4f).SetUpdate(true).SetEase(Ease.OutBack).OnStart(soundSlot2);
        UIData.slot3Panel.transform.DOLocalMoveY(slotY + 2402f, 0.5f).SetDelay(0.6f).SetUpdate(true).SetEase(Ease.OutBack).OnStart(soundSlot3);
        UIData.rerollButton.transform.DOLocalMoveY(rerollY + 1404f, 0.5f).SetDelay(0.8f).SetUpdate(true).SetEase(Ease.OutBack);

        UIData.anchorBoosterRopePanel.gameObject.SetActive(true);

        UIData.bumperPanel.alpha = 1;
        UIData.slot1Button.isEnabled = true;
        UIData.slot2Button.isEnabled = true;
        UIData.slot3Button.isEnabled = true;

        // The reroll price is shown as stored. reroll raises it, up to 10.
        UIData.rerollPriceLabel.text = string.Empty + MBS._randomPrice;
        UIData.rerollPriceShadowLabel.text = string.Empty + MBS._randomPrice;

        // doFlash is false because the slots are just arriving. Only reroll flashes them.
        ChooseBonus(UIData.slot1Button,false);
        ChooseBonus(UIData.slot2Button,false);
        ChooseBonus(UIData.slot3Button,false);

        // No unlocks hide slot 3 behind a ghost frame. One unlock shows slot 3 with the third-slot
        // price, and two or more show it plain. In the last two cases the ghost frame is also
        // tweened away.
        if (GV._boostEquipmentsUnlocked < 1)
        {
            UIData.slot3Button.gameObject.SetActive(false);
            UIData.slot3GhostFrameSprite.gameObject.SetActive(true);
        }
        else if (GV._boostEquipmentsUnlocked < 2)
        {
            UIData.slot3Button.gameObject.SetActive(true);
            UIData.slot3GhostFrameSprite.gameObject.SetActive(false);
            UIData.price3Label.text = string.Empty + MBS._slot3Price;
            UIData.price3ShadowLabel.text = string.Empty + MBS._slot3Price;

            UIData.slot3GhostFrameSprite.transform.DOLocalMoveY(-500, 0.5f).SetUpdate(true).SetEase(Ease.OutBack);
        }
        else
        {
            UIData.slot3Button.gameObject.SetActive(true);
            UIData.slot3GhostFrameSprite.gameObject.SetActive(false);

            UIData.slot3GhostFrameSprite.transform.DOLocalMoveY(-500, 0.5f).SetUpdate(true).SetEase(Ease.OutBack);
        }

        // Clearing before adding keeps the back button bound to exactly one BumpMenuOpen delegate
        // however many times Open runs.
        UIData.backToMainMenuButton.onClick.Clear();
        ed = new EventDelegate(MenuManager.singleton, "BumpMenuOpen");
        UIData.backToMainMenuButton.onClick.Add(ed);

        UIData.backToMainMenuButton.onClick.Clear();
        ed = new EventDelegate(MenuManager.singleton, "BumpMenuOpen");
        UIData.backToMainMenuButton.onClick.Add(ed);

        lastINT = 6;

        // The boost label appears only once both tutorial steps are finished.
        if (GV._tutoBoosterDone && GV._tutoBoosterDoneB)
        {
            UIData.boostLabel.alpha = 1;
        }
        else
        {
            UIData.boostLabel.alpha = 0;
        }

        UIData.cPWatchAdButton.isEnabled = true;
        UIData.cPPayGemsButton.isEnabled = true;
        UIData.cPBuyForeverCheckPointButton.isEnabled = true;

        // Lights the bullets below (runCount - 10) / 10. For example, a run count of 40 gives 3
        // and lights bullets 0, 1 and 2, and any count up to 19 lights none.
        for (int i = 0; i < _greenCheckpoints.Count; i++)
        {
            if (i < (ChunkChooser.singleton._challengeRunCount - 10) / 10)
            {
                _greenCheckpoints[i].alpha = 1;
            }
            else
            {
                _greenCheckpoints[i].alpha = 0;
            }
        }

        // A saved run below 1 leaves the checkpoint sprite where it is. Otherwise, without the
        // permanent checkpoint, it is placed on bullet (saved - 10) / 10.
        if (GV._challengeSavedRun < 1)
        {
            // První skok etc
        }
        else
        {
            if (!GV._boughtInfiniteCheckpoints)
                UIData.cPcheckpointSprite.transform.position = _greenCheckpoints[(GV._challengeSavedRun - 10) / 10].transform.position + Vector3.up * 0.018f + Vector3.right * -0.018f;
        }
        // With the permanent checkpoint, every challenge opening saves the current progress as
        // runCount - 10. Mathf.Max keeps the bullet index at 0 or above: a run count of 5 gives
        // saved -5 and index (-15) / 10 = -1, which is clamped to 0.
        if (ChunkChooser.singleton._isInChallenge && GV._boughtInfiniteCheckpoints)
        {
            GV._challengeSavedRun = ChunkChooser.singleton._challengeRunCount - 10;
            Debug.LogWarning((GV._challengeSavedRun / 10) + "     " + GV._challengeSavedRun);
            UIData.cPcheckpointSprite.alpha = 1;
            UIData.cPcheckpointSprite.transform.localScale = Vector3.zero;
            UIData.cPcheckpointSprite.transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutElastic);
            UIData.cPcheckpointSprite.transform.DOPunchRotation(Vector3.forward * 30, 2, 5, 1);
            UIData.cPcheckpointSprite.transform.position = _greenCheckpoints[Mathf.Max(0, (GV._challengeSavedRun - 10) / 10)].transform.position + Vector3.up * 0.018f + Vector3.right * -0.018f;
            // The purchase options are hidden because the save is already free. The lines and
            // labels move into the layout that shows "Progress saved".
            UIData.cPWatchAdButton.gameObject.SetActive(false);
            UIData.cPPayGemsButton.gameObject.SetActive(false);
            UIData.cPBuyForeverCheckPointButton.gameObject.SetActive(false);

            UIData.cPLineASprite.transform.localPosition = new Vector3(0f, 298, 0);
            UIData.cPLineBSprite.transform.localPosition = new Vector3(0f, -2, 0);
            UIData.cPcheckpointSprite.transform.localPosition = new Vector3(-421, 310, 0);
            UIData.cPSaveProgressLabel.transform.localPosition = new Vector3(0f, -188, 0);
            UIData.cPSaveProgressLabel.text = "Progress saved";
            SaveManager.SaveGame();
        }

        // Interstitials are considered only outside challenges. Even then, one is shown only if
        // ads are not removed and at least 40 s have passed since _timeGameStart. Showing one
        // resets that time, so this path shows at most one per 40 s.
        if (!ChunkChooser.singleton._isInChallenge)
        {
            DP._doInterstitielOnIsland++;
            if (!GV._noAds)
            {
                if ((DateTime.Now - GV._timeGameStart).TotalSeconds >= 40.0)
                {
                    GV._timeGameStart = DateTime.Now;
                    AdvertisementManager._singleton.WatchAd(AdvertisementManager.advertisementType.Interstitial);
                }
            }
        }

        // The label shows the current gem price of a paid save between two localized strings. For
        // example, _timesSavedCheckpoint 2 shows 6.
        UIData.cPPGBLabel.text = Lang.Get("D005") + 3 * GV._timesSavedCheckpoint + Lang.Get("D006");
    }

    /// <summary>
    /// These three are OnStart callbacks for the staggered slot tweens, so each sound plays when
    /// its slot starts moving.
    /// </summary>
    private static void soundSlot1()
    {
        SoundManager.singleton.playSfx("sfxTweenBooster1");
    }

    private static void soundSlot2()
    {
        SoundManager.singleton.playSfx("sfxTweenBooster2");
    }

    private static void soundSlot3()
    {
        SoundManager.singleton.playSfx("sfxTweenBooster3");
    }

    /// <summary>
    /// Hides the screen: it reports tutorial analytics, fades the panel out, moves the front plane
    /// back up, and stops all slot and rope effects.
    /// </summary>
    public static void Close()
    {
        if (GV._tutoBoosterDone && !GV._tutoBoosterDoneB)
        {
            AnalyticsFunctions.FirstTimeLoopC(true);
        }
        if (GV._tutoBoosterDone && GV._tutoBoosterDoneB)
        {
            AnalyticsFunctions.FirstTimeLoopD(true);
        }
        // The sound plays only when the panel is fully visible, so calling Close while it is
        // hidden or already fading stays silent.
        if (UIData.bumperPanel.alpha == 1)
        {
            SoundManager.singleton.playSfx("sfxDownToNewWorld");
        }

        UIData.anchorBoosterRopePanel.gameObject.SetActive(false);

        // The fade to 0 takes 0.25 s. Until it ends, Update still sees a non-zero alpha and keeps
        // moving the rope.
        DOTween.To(() => {return UIData.bumperPanel.alpha;},
            (float x) => {UIData.bumperPanel.alpha = x;},
            0, 0.25f).SetUpdate(true).SetEase(Ease.OutSine);

        // Screens with an aspect ratio of 0.6 or more move the front plane to y 25, and narrower
        // ones move it to 200.
        if (Camera.main.aspect >= 0.6f)
        {
            UIData.frontPlaneSprite.transform.DOLocalMoveY(25, 1.5f).SetUpdate(true).SetEase(Ease.InExpo);
        }
        else
        {
            UIData.frontPlaneSprite.transform.DOLocalMoveY(200, 1.5f).SetUpdate(true).SetEase(Ease.InExpo);
        }

        UIData.slot1FX.gameObject.SetActive(false);
        UIData.slot12FX.gameObject.SetActive(false);
        UIData.slot13FX.gameObject.SetActive(false);
        UIData.slot14FX.gameObject.SetActive(false);
        UIData.slot2FX.gameObject.SetActive(false);
        UIData.slot22FX.gameObject.SetActive(false);
        UIData.slot23FX.gameObject.SetActive(false);
        UIData.slot24FX.gameObject.SetActive(false);
        UIData.slot3FX.gameObject.SetActive(false);
        UIData.slot32FX.gameObject.SetActive(false);
        UIData.slot33FX.gameObject.SetActive(false);
        UIData.slot34FX.gameObject.SetActive(false);

        UIData.anchorBoosterRopeBurningFX.Stop();
        UIData.slot1SelectedSprite.alpha = 0;
        UIData.slot2SelectedSprite.alpha = 0;
        UIData.slot3SelectedSprite.alpha = 0;

        UIData.slot1SelectedFX.Stop();
        UIData.slot2SelectedFX.Stop();
        UIData.slot3SelectedFX.Stop();

        // Unless both extra slots are unlocked, slot 3 is snapped to y -982 at once, because the
        // tween has a duration of 0.
        if (GV._boostEquipmentsUnlocked != 2)
            UIData.slot3Button.transform.DOLocalMoveY(-982, 0.0f);
    }

    /// <summary>
    /// Fills one slot. It first applies the layout for the unlock count, then picks a _sprites
    /// index: random, a fixed tutorial index, or -1 for a locked slot. It records the pick in
    /// bonusIndex and chosenBoost*, then binds the click either to that boost's BonusFunctions
    /// method or to BuySlot. Disabled buttons are left untouched.
    /// </summary>
    public static void ChooseBonus(UIButton button, bool doFlash)
    {
        if (button.isEnabled)
        {
            int rand = -1;

            // Blanks this slot's previous entry to -1 so that the duplicate check below excludes
            // only the other slots' current boosts.
            if (bonusIndex.Count > 0)
            {
                if (button.name == UIData.slot1Button.name && bonusButtonIndex.Count > 0)
                    bonusIndex[0] = -1;
                else if (button.name == UIData.slot2Button.name && bonusButtonIndex.Count > 1)
                    bonusIndex[1] = -1;
                else if (button.name == UIData.slot3Button.name && bonusButtonIndex.Count > 2)
                    bonusIndex[2] = -1;
            }

            #region BUTTON SLOT LOOKS

            // Each layout branch fires only when the given button matches the unlock count (slot 1
            // with 0 unlocks, slot 2 with 1, slot 3 with 2), so one Open applies exactly one of
            // them. The sizes make the next lockable slot a large buy tile and shrink the unlocked
            // ones to 270 × 248.
            if (button.name == UIData.slot1Button.name && GV._boostEquipmentsUnlocked == 0)
            {
                // Frame sprite
                UIData.slot1FrameSprite.gameObject.SetActive(true);
                UIData.slot2FrameSprite.gameObject.SetActive(false);
                UIData.slot3FrameSprite.gameObject.SetActive(false);

                // + 
                UIData.slot1PlusSprite.gameObject.SetActive(false);
                UIData.slot2PlusSprite.gameObject.SetActive(true);
                UIData.slot3PlusSprite.gameObject.SetActive(true);

                // new Pos
                UIData.slot2Button.transform.localPosition = new Vector3(0f, -1173, 0);
                UIData.slot3Button.transform.localPosition = new Vector3(360f, -1020, 0);

                //Labels
                UIData.slot2BoostTitleLabel.alpha = 0;
                UIData.slot3BoostTitleLabel.alpha = 0;
                UIData.slot2BoostInfoLabel.alpha = 0;
                UIData.slot3BoostInfoLabel.alpha = 0;
                UIData.price3Label.alpha = 0;
                UIData.slot3GemSprite.alpha = 0;
                UIData.slot3CoinSprite.alpha = 0;

                UIData.slot1Button.GetComponent<UISprite>().width = 270;
                UIData.slot1Button.GetComponent<UISprite>().height = 248;
                UIData.slot2Button.GetComponent<UISprite>().width = 430;
                UIData.slot2Button.GetComponent<UISprite>().height = 665;
                UIData.slot3Button.GetComponent<UISprite>().width = 380;
                UIData.slot3Button.GetComponent<UISprite>().height = 347;
            }
            else if (button.name == UIData.slot2Button.name && GV._boostEquipmentsUnlocked == 1)
            {
                // Frame sprite
                UIData.slot1FrameSprite.gameObject.SetActive(true);
                UIData.slot2FrameSprite.gameObject.SetActive(true);
                UIData.slot3FrameSprite.gameObject.SetActive(false);

                // + 
                UIData.slot1PlusSprite.gameObject.SetActive(false);
                UIData.slot2PlusSprite.gameObject.SetActive(false);
                UIData.slot3PlusSprite.gameObject.SetActive(true);

                // new Pos
                UIData.slot2Button.transform.localPosition = new Vector3(0f, -1020, 0);
                UIData.slot3Button.transform.localPosition = new Vector3(360f, -1173, 0);

                //Labels
                UIData.slot2BoostTitleLabel.alpha = 1;
                UIData.slot3BoostTitleLabel.alpha = 0;
                UIData.slot2BoostInfoLabel.alpha = 1;
                UIData.slot3BoostInfoLabel.alpha = 0;
                UIData.price3Label.alpha = 1;
                UIData.slot3GemSprite.alpha = 1;
                UIData.slot3CoinSprite.alpha = 1;

                UIData.slot1Button.GetComponent<UISprite>().width = 270;
                UIData.slot1Button.GetComponent<UISprite>().height = 248;
                UIData.slot2Button.GetComponent<UISprite>().width = 270;
                UIData.slot2Button.GetComponent<UISprite>().height = 248;
                UIData.slot3Button.GetComponent<UISprite>().width = 430;
                UIData.slot3Button.GetComponent<UISprite>().height = 665;
            }
            else if (button.name == UIData.slot3Button.name && GV._boostEquipmentsUnlocked == 2)
            {
                // Frame sprite
                UIData.slot1FrameSprite.gameObject.SetActive(true);
                UIData.slot2FrameSprite.gameObject.SetActive(true);
                UIData.slot3FrameSprite.gameObject.SetActive(true);

                // + 
                UIData.slot1PlusSprite.gameObject.SetActive(false);
                UIData.slot2PlusSprite.gameObject.SetActive(false);
                UIData.slot3PlusSprite.gameObject.SetActive(false);

                // new Pos
                UIData.slot2Button.transform.localPosition = new Vector3(0f, -1020, 0);
                UIData.slot3Button.transform.localPosition = new Vector3(360f, -1020, 0);

                //Labels
                UIData.slot2BoostTitleLabel.alpha = 1;
                UIData.slot3BoostTitleLabel.alpha = 1;
                UIData.slot2BoostInfoLabel.alpha = 1;
                UIData.slot3BoostInfoLabel.alpha = 1;
                UIData.price3Label.alpha = 1;
                UIData.slot3GemSprite.alpha = 1;
                UIData.slot3CoinSprite.alpha = 1;

                UIData.slot1Button.GetComponent<UISprite>().width = 270;
                UIData.slot1Button.GetComponent<UISprite>().height = 248;
                UIData.slot2Button.GetComponent<UISprite>().width = 270;
                UIData.slot2Button.GetComponent<UISprite>().height = 248;
                UIData.slot3Button.GetComponent<UISprite>().width = 270;
                UIData.slot3Button.GetComponent<UISprite>().height = 248;
            }

            #endregion

            // Removes the previous boost's handler so that a click runs only the boost drawn now.
            button.onClick.Clear();

            if (button.name == UIData.slot1Button.name)
            {
                // Tuto

                if (GV._tutoBoosterDone && GV._tutoBoosterDoneB)
                {
                    // Draws until the index is not shown in another slot. The second loop then
                    // also avoids the last picks of all three slots. With 12 entries and at most
                    // six values excluded, both loops end.
                    if (_sprites.Count > 3)
                        while (rand == -1 || bonusIndex.Exists(x => x == rand))
                        {
                            rand = UnityEngine.Random.Range(0, _sprites.Count);
                        }

                    bonusButtonIndex.Add(1);

                    while (rand == chosenBoostA || rand == chosenBoostB || rand == chosenBoostC)
                    {
                        rand = UnityEngine.Random.Range(0, _sprites.Count);
                    }
                    chosenBoostA = rand;
                    if (bonusIndex.Count > 0)
                    {
                        bonusIndex[0] = rand;
                    }
                    else
                    {
                        bonusIndex.Add(rand);
                    }
                }

                else if (!GV._tutoBoosterDone)
                {
                    // Both tutorial steps force slot 1 to index 6 (Magnet) and record it as slot
                    // 1's last pick.
                    if (_sprites.Count > 3)
                    {
                        rand = 6;
                        chosenBoostA = 6;
                    }
                    bonusButtonIndex.Add(1);

                    if (bonusIndex.Count > 0)
                    {
                        bonusIndex[0] = rand;
                    }
                    else
                    {
                        bonusIndex.Add(rand);
                    }
                }

                else if (!GV._tutoBoosterDoneB)
                {
                    if (_sprites.Count > 3)
                    {
                        rand = 6;
                        chosenBoostA = 6;
                    }
                    bonusButtonIndex.Add(1);

                    if (bonusIndex.Count > 0)
                    {
                        bonusIndex[0] = rand;
                    }
                    else
                    {
                        bonusIndex.Add(rand);
                    }
                }
            }
            else if (button.name == UIData.slot2Button.name)
            {
                // Tuto
                if (GV._tutoBoosterDone && GV._tutoBoosterDoneB)
                {
                    // Slot 2 draws randomly only once a slot is unlocked. Otherwise rand stays -1,
                    // and the slot becomes the buy tile with -1 stored at bonusIndex[1].
                    if (_sprites.Count > 3 && GV._boostEquipmentsUnlocked > 0)
                        while (rand == -1 || bonusIndex.Exists(x => x == rand))
                            rand = UnityEngine.Random.Range(0, _sprites.Count);
                    else
                        rand = -1;

                    bonusButtonIndex.Add(2);
                    if (rand != -1)
                    {
                        while (rand == chosenBoostA || rand == chosenBoostB || rand == chosenBoostC)
                            rand = UnityEngine.Random.Range(0, _sprites.Count);
                        chosenBoostB = rand;
                    }
                    if (bonusIndex.Count > 1)
                    {
                        bonusIndex[1] = rand;
                    }
                    else
                    {
                        bonusIndex.Add(rand);
                    }
                }

                else if (GV._tutoBoosterDone && !GV._tutoBoosterDoneB && GV._boostEquipmentsUnlocked > 0)
                {
                    // In the second tutorial step slot 2 is forced, not drawn. The first time
                    // (chosenBoostB still -1) it gets index 3 (NoSpike), and later it gets index 1
                    // (DoubleMoney). chosenBoostB is static, so index 3 appears only once per
                    // session.
                    if (chosenBoostB == -1)
                    {
                        if (_sprites.Count > 3)
                            rand = 3;
                        bonusButtonIndex.Add(1);

                        if (bonusIndex.Count > 0)
                        {
                            bonusIndex[0] = rand;
                        }
                        else
                        {
                            bonusIndex.Add(rand);
                        }
                        chosenBoostB = rand;
                    }
                    else
                    {
                        if (_sprites.Count > 3)
                            rand = 1;
                        bonusButtonIndex.Add(1);

                        if (bonusIndex.Count > 0)
                        {
                            bonusIndex[0] = rand;
                        }
                        else
                        {
                            bonusIndex.Add(rand);
                        }
                        chosenBoostB = rand;
                    }
                }
            }
            else
            {
                // Slot 3 draws only when both extra slots are unlocked, and otherwise becomes the
                // buy tile with -1.
                if (_sprites.Count > 3 && GV._boostEquipmentsUnlocked > 1)
                    while (rand == -1 || bonusIndex.Exists(x => x == rand))
                        rand = UnityEngine.Random.Range(0, _sprites.Count);
                else
                    rand = -1;

                bonusButtonIndex.Add(3);
                if (rand != -1)
                {
                    while (rand == chosenBoostA || rand == chosenBoostB || rand == chosenBoostC)
                        rand = UnityEngine.Random.Range(0, _sprites.Count);
                    chosenBoostC = rand;
                }
                if (bonusIndex.Count > 2)
                {
                    bonusIndex[2] = rand;
                }
                else
                {
                    bonusIndex.Add(rand);
                }
            }

            // A valid index shows the boost's currency and price, binds its method to the click
            // and fills the labels. -1 turns the slot into a BuySlot tile.
            if (rand != -1)
            {
                if (_sprites[rand]._type == "gem")
                    ChooseGem(button.name);
                else
                    ChooseCoin(button.name);

                ChoosePrice(_sprites[rand]._price, button.name, _sprites[rand]._timesUsed);

                // The click calls the method on BonusFunctions.singleton whose name equals
                // _BonusName.
                EventDelegate e = new EventDelegate(BonusFunctions.singleton, _sprites[rand]._BonusName);

                button.onClick.Add(e);

                if (button.name == UIData.slot1Button.name)
                {
                    // The "Info" method receives the slot's title and info labels as its two
                    // parameters and runs immediately, so the text changes together with the
                    // sprite.
                    EventDelegate e2 = new EventDelegate(BonusFunctions.singleton, _sprites[rand]._BonusName + "Info");
                    e2.parameters[0] = new EventDelegate.Parameter(UIData.slot1BoostTitleLabel);
                    e2.parameters[1] = new EventDelegate.Parameter(UIData.slot1BoostInfoLabel);
                    e2.Execute();

                    // The flash snaps to full alpha and fades out over 0.25 s after a 0.25 s hold.
                    // Meanwhile the sprite scales to 1.05 and back to 1 within 0.25 s.
                    if (doFlash)
                    {
                        DOTween.To(() => {return UIData.slot1FlashSprite.alpha;},
                            (float x) => {UIData.slot1FlashSprite.alpha = x;},
                            1, 0f).SetUpdate(true).SetEase(Ease.Linear);

                        DOTween.To(() => {return UIData.slot1FlashSprite.alpha;},
                            (float x) => {UIData.slot1FlashSprite.alpha = x;},
                            0, 0.25f).SetDelay(0.25f).SetUpdate(true).SetEase(Ease.Linear);
                        UIData.slot1FlashSprite.transform.DOScale(1.05f, 0.1f).SetUpdate(true).SetEase(Ease.OutSine);
                        UIData.slot1FlashSprite.transform.DOScale(1, 0.15f).SetUpdate(true).SetDelay(0.1f).SetEase(Ease.InOutSine);
                    }
                }
                else if (button.name == UIData.slot2Button.name)
                {
                    EventDelegate e2 = new EventDelegate(BonusFunctions.singleton, _sprites[rand]._BonusName + "Info");
                    e2.parameters[0] = new EventDelegate.Parameter(UIData.slot2BoostTitleLabel);
                    e2.parameters[1] = new EventDelegate.Parameter(UIData.slot2BoostInfoLabel);
                    e2.Execute();

                    if (doFlash)
                    {
                        DOTween.To(() => {return UIData.slot2FlashSprite.alpha;},
                            (float x) => {UIData.slot2FlashSprite.alpha = x;},
                            1, 0f).SetUpdate(true).SetEase(Ease.Linear);

                        DOTween.To(() => {return UIData.slot2FlashSprite.alpha;},
                            (float x) => {UIData.slot2FlashSprite.alpha = x;},
                            0, 0.25f).SetDelay(0.25f).SetUpdate(true).SetEase(Ease.Linear);
                        UIData.slot2FlashSprite.transform.DOScale(1.05f, 0.1f).SetUpdate(true).SetEase(Ease.OutSine);
                        UIData.slot2FlashSprite.transform.DOScale(1, 0.15f).SetUpdate(true).SetDelay(0.1f).SetEase(Ease.InOutSine);
                    }
                }
                else
                {
                    EventDelegate e2 = new EventDelegate(BonusFunctions.singleton, _sprites[rand]._BonusName + "Info");
                    e2.parameters[0] = new EventDelegate.Parameter(UIData.slot3BoostTitleLabel);
                    e2.parameters[1] = new EventDelegate.Parameter(UIData.slot3BoostInfoLabel);
                    e2.Execute();

                    if (doFlash)
                    {
                        DOTween.To(() => {return UIData.slot3FlashSprite.alpha;},
                            (float x) => {UIData.slot3FlashSprite.alpha = x;},
                            1, 0f).SetUpdate(true).SetEase(Ease.Linear);

                        DOTween.To(() => {return UIData.slot3FlashSprite.alpha;},
                            (float x) => {UIData.slot3FlashSprite.alpha = x;},
                            0, 0.25f).SetDelay(0.25f).SetUpdate(true).SetEase(Ease.Linear);
                        UIData.slot3FlashSprite.transform.DOScale(1.05f, 0.1f).SetUpdate(true).SetEase(Ease.OutSine);
                        UIData.slot3FlashSprite.transform.DOScale(1, 0.15f).SetUpdate(true).SetDelay(0.1f).SetEase(Ease.InOutSine);
                    }
                }
                
                // The same sprite is set for every button state, so the icon does not change on
                // hover, press or disable.
                button.gameObject.GetComponent<UISprite>().spriteName = _sprites[rand]._SpriteName;

                button.normalSprite = _sprites[rand]._SpriteName;
                button.hoverSprite = _sprites[rand]._SpriteName;
                button.pressedSprite = _sprites[rand]._SpriteName;
                button.disabledSprite = _sprites[rand]._SpriteName;
            }
            else
            {
                // Locked slots buy a new slot when clicked. With no unlocks both slots show the
                // second-slot coin price, and with one unlock they show the third-slot gem price.
                // With two unlocks the labels are left as they were.
                EventDelegate e = new EventDelegate(BonusFunctions.singleton, "BuySlot");

                button.onClick.Add(e);

                if (GV._boostEquipmentsUnlocked == 0)
                {
                    if (button.name == UIData.slot2Button.name)
                    {
                        UIData.price2Label.text = string.Empty + MBS._slot2Price;
                        UIData.price2ShadowLabel.text = string.Empty + MBS._slot2Price;
                        ChooseCoin(button.name);
                    }
                    else if (button.name == UIData.slot3Button.name)
                    {
                        UIData.price3Label.text = string.Empty + MBS._slot2Price;
                        UIData.price3ShadowLabel.text = string.Empty + MBS._slot2Price;
                        ChooseCoin(button.name);
                    }
                }
                else if (GV._boostEquipmentsUnlocked == 1)
                {
                    if (button.name == UIData.slot2Button.name)
                    {
                        UIData.price2Label.text = string.Empty + MBS._slot3Price;
                        UIData.price2ShadowLabel.text = string.Empty + MBS._slot3Price;
                        ChooseGem(button.name);
                    }
                    else if (button.name == UIData.slot3Button.name)
                    {
                        UIData.price3Label.text = string.Empty + MBS._slot3Price;
                        UIData.price3ShadowLabel.text = string.Empty + MBS._slot3Price;
                        ChooseGem(button.name);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Charges MBS._randomPrice gems and redraws the slots, then restarts the rope and its timers
    /// so the player gets the full time again. When CanBuy fails nothing happens, and CanBuy itself
    /// may open the shop.
    /// </summary>
    void reroll()
    {
        if (CanBuy())
        {
            // In the second tutorial step only slot 2 is redrawn (through ChooseBonus's forced
            // branch), the price is not raised, and WaitForTutoA shows the next tutorial hint.
            if (!GV._tutoBoosterDoneB && !ChunkChooser.singleton._isInChallenge)
            {
                SoundManager.singleton.playSfx("sfxBumpReroll");

                GV._gems -= MBS._randomPrice;

                // The gem label shrinks to 0.8 in 0.1 s, and its completion refreshes the
                // displayed totals. A second tween restores the scale after a 0.15 s delay.
                UIData.anchorMoneyPanelGemGemLabel.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.1f)
                    .SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(BonusFunctions.singleton.UpdateScreen);

                UIData.anchorMoneyPanelGemGemLabel.transform.DOScale(new Vector3(1f, 1f, 1f), 0.15f)
                    .SetDelay(0.15f)
                    .SetUpdate(true)
                    .SetEase (Ease.InQuad);

                ChooseBonus(UIData.slot2Button, true);

                UIData.anchorBoosterRopePanel.clipOffset = offset;
                UIData.anchorBoosterRopeBurningFX.transform.localPosition = FXPos;
                // Restarts the bump's timing along with the rope. DP._tmpBump2 gets one second
                // more than the air time.
                Bump.timer = 0;
                DP._tmpBump2 = DP._bumpTimeInAir + 1;

                lastINT = 6;

                StartCoroutine(WaitForTutoA());
            }
            else
            {
                SoundManager.singleton.playSfx("sfxBumpReroll");

                GV._gems -= MBS._randomPrice;

                UIData.anchorMoneyPanelGemGemLabel.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.1f)
                    .SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(BonusFunctions.singleton.UpdateScreen);

                UIData.anchorMoneyPanelGemGemLabel.transform.DOScale(new Vector3(1f, 1f, 1f), 0.15f)
                    .SetDelay(0.15f)
                    .SetUpdate(true)
                    .SetEase(Ease.InQuad);

                // The price rises by 1 per reroll until it reaches 10. For example, 9 becomes 10,
                // and at 10 the check 11 < 11 fails so the price stays 10.
                if (MBS._randomPrice + 1 < 11)
                {
                    MBS._randomPrice++;
                    UIData.rerollPriceLabel.text = string.Empty + MBS._randomPrice;
                    UIData.rerollPriceShadowLabel.text = string.Empty + MBS._randomPrice;
                }

                // Gems are deducted before the redraw. Disabled slots are skipped inside
                // ChooseBonus.
                ChooseBonus(UIData.slot1Button, true);
                ChooseBonus(UIData.slot2Button, true);
                ChooseBonus(UIData.slot3Button, true);

                UIData.anchorBoosterRopePanel.clipOffset = offset;
                UIData.anchorBoosterRopeBurningFX.transform.localPosition = FXPos;
                Bump.timer = 0;
                DP._tmpBump2 = DP._bumpTimeInAir + 1;

                lastINT = 6;


            }

            // Retires the previous purchase burst before starting a new one, so only one burst of
            // this kind is shown at a time.
            if (ps != null)
            {
                ps.Stop();
                ps.transform.parent.gameObject.SetActive(false);
            }
            // Takes the first inactive particle from pool 24. If every entry is active, Find
            // makes a new one.
            ps = ParticlesManager.singleton._pool[24].Find(x => !x.gameObject.activeSelf)._ps;
            // The pooled effect's parent is moved to the reroll button, so the burst plays where
            // the player tapped.
            ps.transform.parent.gameObject.SetActive(true);
            ps.transform.parent.transform.position = UIData.rerollButton.transform.position;
            ps.Play();
        }
    }

    /// <summary>
    /// Returns true when the gems cover the reroll price. Otherwise, once the second tutorial step
    /// is done, it opens the gem shop for the shortfall before returning false. For example, 2 gems
    /// against a price of 5 asks for 3. During the tutorial a shortfall fails without opening the
    /// shop.
    /// </summary>
    private bool CanBuy()
    {
        if(GV._gems - MBS._randomPrice >= 0)
        {
            return true;
        }else if(GV._tutoBoosterDoneB)
        {
            if (GV._gems - MBS._randomPrice < 0)
            {
                DataMenu._menuIndependent.OpenMenuFromChar(-(GV._gems - MBS._randomPrice), "gems");
            }
            else
            {
                DataMenu._menuIndependent.OpenMenuFromChar((GV._gems - MBS._randomPrice), "gems");
            }
        }
        return false;
    }

    /// <summary>
    /// Tutorial hint after the tutorial reroll. It shows the dark overlay with the hand parked off
    /// screen, then after the delay places the hand, shows the T006 text with a punch animation,
    /// and resizes the overlay's cut-out.
    /// </summary>
    IEnumerator WaitForTutoA()
    {
        UIData.fTLBlackScreenPanel.gameObject.SetActive(true);
        UIData.fTLHandSprite.transform.localPosition = new Vector3(350, 5000, 0);
        UIData.fTLBlackScreenSprite.transform.localPosition = new Vector3(240, -2660, 0);
        UIData.fTLBlackScreenSprite.height = 9340;
        UIData.fTLBlackScreenSprite.width = 9660;

        // WaitForSeconds runs on scaled time, unlike the SetUpdate(true) tweens in this file.
        yield return new WaitForSeconds(0.75f);

        UIData.fTLBumpMenuLabel.GetComponent<Animator>().SetTrigger("Punch");
        UIData.fTLBumpMenuLabel.text = Lang.Get("T006");
        UIData.fTLHandSprite.transform.localPosition = new Vector3(350, 300, 0);
        UIData.fTLBlackScreenSprite.transform.localPosition = new Vector3(365f, 20f, 0f);
        UIData.fTLBlackScreenSprite.height = 16755;
        UIData.fTLBlackScreenSprite.width = 6870;
    }

    /// <summary>
    /// First-step tutorial overlay started by ChoosePrice for slot 1. After 0.4 s it shows the T007
    /// text, the hand and the cut-out around slot 1, and fades the overlay in over 0.25 s.
    /// </summary>
    IEnumerator WaitForTutoB()
    {
        yield return new WaitForSeconds(0.4f);

        UIData.fTLBlackScreenPanel.gameObject.SetActive(true);

        UIData.fTLBumpMenuLabel.alpha = 1;
        UIData.fTLBumpMenuLabel.text = Lang.Get("T007");
        UIData.fTLBumpMenuLabel.transform.localPosition = new Vector3(350, 600, 0);
        UIData.fTLHandSprite.transform.localPosition = new Vector3(-17, 300, 0);
        UIData.fTLBlackScreenSprite.transform.localPosition = new Vector3(0f, 35f, 0f);
        // Puts localized text in the slot-1 price label, which ChoosePrice did not fill during the
        // tutorial.
        UIData.price1Label.text = Lang.Get("T011");
        UIData.price1ShadowLabel.text = Lang.Get("T011");
        UIData.fTLBlackScreenSprite.spriteName = "fond noir square";
        UIData.fTLBlackScreenPanel.transform.localPosition = new Vector3(-356f, -60f, 0f);
        UIData.fTLBlackScreenSprite.height = 17740;
        UIData.fTLBlackScreenSprite.width = 6668;

        DOTween.To(() => {return UIData.fTLBlackScreenPanel.alpha;},
            (float x) => {UIData.fTLBlackScreenPanel.alpha = x;},
            1f, 0.25f).SetUpdate(true).SetEase(Ease.Linear);
    }

    /// <summary>
    /// Same overlay as WaitForTutoB for the second tutorial step, with the T008 text.
    /// </summary>
    IEnumerator WaitForTutoC()
    {
        yield return new WaitForSeconds(0.4f);

        UIData.fTLBlackScreenPanel.gameObject.SetActive(true);

        UIData.fTLBumpMenuLabel.alpha = 1;
        UIData.fTLBumpMenuLabel.text = Lang.Get("T008");
        UIData.fTLBumpMenuLabel.transform.localPosition = new Vector3(350, 600, 0);
        UIData.fTLHandSprite.transform.localPosition = new Vector3(-17, 300, 0);
        UIData.fTLBlackScreenSprite.transform.localPosition = new Vector3(0f, 35f, 0f);
        UIData.price1Label.text = Lang.Get("T011");
        UIData.price1ShadowLabel.text = Lang.Get("T011");
        UIData.fTLBlackScreenSprite.spriteName = "fond noir square";
        UIData.fTLBlackScreenPanel.transform.localPosition = new Vector3(-356f, -60f, 0f);
        UIData.fTLBlackScreenSprite.height = 17740;
        UIData.fTLBlackScreenSprite.width = 6668;

        DOTween.To(() => {return UIData.fTLBlackScreenPanel.alpha;},
            (float x) => {UIData.fTLBlackScreenPanel.alpha = x;},
            1f, 0.25f).SetUpdate(true).SetEase(Ease.Linear);
    }

    public void WatchAdForSave()
    {
        if (!GV._buttonPressed)
        {
            GV._buttonPressed = true;
            // All three handlers are added on each press. OnAdCompleted removes itself and OnError,
            // and OnAdHidden and OnError remove all three. The _buttonPressed flag blocks a
            // second press until one of them clears it.
            AdinCubeRewardedEventManager.OnError += OnError;
            AdinCubeRewardedEventManager.OnAdHidden += OnAdHidden;
            AdinCubeRewardedEventManager.OnAdCompleted += OnAdCompleted;

            // Requests a rewarded ad of the Challenge type. The checkpoint is granted only in
            // OnAdCompleted.
            AdvertisementManager._singleton.WatchAd(AdvertisementManager.advertisementType.Challenge);
        }
    }

    /// <summary>
    /// Removes its own handler and OnError. OnAdHidden is expected to fire too and remove the rest.
    /// </summary>
    private void OnAdCompleted()
    {
        AdinCubeRewardedEventManager.OnAdCompleted -= OnAdCompleted;
        AdinCubeRewardedEventManager.OnError -= OnError;

        // The checkpoint is set to run count - 10, and both paid options are disabled for the rest
        // of this opening. For example, a run count of 50 saves 40 and marks bullet (40 - 10) / 10
        // = 3.
        GV._challengeSavedRun = ChunkChooser.singleton._challengeRunCount-10;
        UIData.cPWatchAdButton.isEnabled = false;
        UIData.cPPayGemsButton.isEnabled = false;

        UIData.cPcheckpointSprite.alpha = 1;
        UIData.cPcheckpointSprite.transform.localScale = Vector3.zero;
        UIData.cPcheckpointSprite.transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutElastic);
        UIData.cPcheckpointSprite.transform.DOPunchRotation(Vector3.forward * 30, 2, 5, 1);
        // Places the sprite with the same offset from its bullet as Update and Open use, so all
        // three paths put it in the same spot.
        UIData.cPcheckpointSprite.transform.position = _greenCheckpoints[(GV._challengeSavedRun - 10) / 10].transform.position + Vector3.up * 0.018f + Vector3.right * -0.018f;

        SaveManager.SaveGame();

        GV._buttonPressed = false;
    }

    /// <summary>
    /// Clears all three handlers and the press lock. Removing a handler that is not subscribed has
    /// no effect on a C# event, so this is correct whether or not OnAdCompleted already ran.
    /// </summary>
    private void OnAdHidden()
    {
        AdinCubeRewardedEventManager.OnAdHidden -= OnAdHidden;
        AdinCubeRewardedEventManager.OnAdCompleted -= OnAdCompleted;
        AdinCubeRewardedEventManager.OnError -= OnError;
        GV._buttonPressed = false;
    }

    /// <summary>
    /// On a failed ad, removes all three handlers, logs the code and releases the press lock. No
    /// checkpoint is granted.
    /// </summary>
    private void OnError(string ErrorCode)
    {
        AdinCubeRewardedEventManager.OnError -= OnError;
        AdinCubeRewardedEventManager.OnAdCompleted -= OnAdCompleted;
        AdinCubeRewardedEventManager.OnAdHidden -= OnAdHidden;
        Debug.Log("Couldn't display Ad " + ErrorCode);

        GV._buttonPressed = false;
    }

    /// <summary>
    /// Buys a checkpoint for 3 × _timesSavedCheckpoint gems, so each purchase raises the next
    /// price. For example, the first costs 3 and the second 6. With too few gems it opens the shop
    /// for the difference, but only once the second tutorial step is done.
    /// </summary>
    public void PayForSave()
    {
        // Update keeps _timesSavedCheckpoint at 1 or more, so the price here is at least 3.
        if (GV._gems - 3 * GV._timesSavedCheckpoint >= 0)
        {
            GV._gems -= 3 * GV._timesSavedCheckpoint;
            UIData.anchorMoneyPanelGemGemLabel.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.1f)
                .SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(BonusFunctions.singleton.UpdateScreen);

            UIData.anchorMoneyPanelGemGemLabel.transform.DOScale(new Vector3(1f, 1f, 1f), 0.15f)
                .SetDelay(0.15f)
                .SetUpdate(true)
                .SetEase(Ease.InQuad);

            // Records and shows the checkpoint the same way as OnAdCompleted, then plays a pooled
            // burst at the gem button.
            GV._challengeSavedRun = ChunkChooser.singleton._challengeRunCount - 10;
            UIData.cPWatchAdButton.isEnabled = false;
            UIData.cPPayGemsButton.isEnabled = false;

            UIData.cPcheckpointSprite.alpha = 1;
            UIData.cPcheckpointSprite.transform.localScale = Vector3.zero;
            UIData.cPcheckpointSprite.transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutElastic);
            UIData.cPcheckpointSprite.transform.DOPunchRotation(Vector3.forward * 30, 2, 5, 1);
            UIData.cPcheckpointSprite.transform.position = _greenCheckpoints[(GV._challengeSavedRun - 10) / 10].transform.position + Vector3.up * 0.018f + Vector3.right * -0.018f;

            if (ps != null)
            {
                ps.Stop();
                ps.transform.parent.gameObject.SetActive(false);
            }
            ps = ParticlesManager.singleton._pool[24].Find(x => !x.gameObject.activeSelf)._ps;
            ps.transform.parent.gameObject.SetActive(true);
            ps.transform.parent.transform.position = UIData.cPPayGemsButton.transform.position;
            ps.Play();
            SaveManager.SaveGame();

            // Raised only after a successful purchase, which makes the next save cost 3 more gems.
            GV._timesSavedCheckpoint++;
        }
        else
        {
            if (GV._tutoBoosterDoneB)
            {
                if (GV._gems - 3 * GV._timesSavedCheckpoint < 0)
                {
                    DataMenu._menuIndependent.OpenMenuFromChar(-(GV._gems - 3*GV._timesSavedCheckpoint), "gems");
                }
                else
                {
                    DataMenu._menuIndependent.OpenMenuFromChar((GV._gems - 3 * GV._timesSavedCheckpoint), "gems");
                }
            }
        }
    }

    /// <summary>
    /// Starts the permanent-checkpoint purchase. When it is owned, Open grants a free save at every
    /// challenge opening.
    /// </summary>
    public void PayForeverSave()
    {
        DataMenu._purchaser.BuyAlwaysCheckpoint();
    }

    /// <summary>
    /// Challenge-panel skip button (bound in Start). It performs the same skip as the normal skip
    /// button.
    /// </summary>
    public void ChallengeSkip()
    {
        GameManager.singleton.SkipBump();
    }

    /// <summary>
    /// Challenge-panel home button (bound in Start). It hands over to the pause menu's return to
    /// the home screen.
    /// </summary>
    public void ChallengeHome()
    {
        PauseMenu.singleton.GoHome();
    }
}
