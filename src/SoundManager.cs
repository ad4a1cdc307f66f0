/*
 * Plays all game audio through the static singleton, giving each slot of arrAudioSources a fixed
 * role. Slot 0 carries footsteps, slot 1 is shared by the bar-turning and wall-slide sounds, slot
 * 2 carries music, and slots from 3 up form a pool for one-shot effects. Awake mutes every source,
 * and Update raises them to their playing levels about half a second later. Each frame, Update
 * also chooses the music on slot 2 from DP._currentState, GV._musicON and hasInvincibility.
 * playSfx maps a string key to a clip and hands it to the first idle pool slot.
 */
using UnityEngine;

/// <summary>
/// Callers reach this component through singleton, which Awake sets to the most recently awakened
/// instance; arrAudioSources needs at least three entries, because slots 0, 1 and 2 are indexed
/// directly.
/// </summary>
public class SoundManager : MonoBehaviour {

	/// <summary>
	/// Order in the inspector matters because slots are addressed by index; with exactly three
	/// sources there is no one-shot pool, and playSfx plays nothing.
	/// </summary>
	public AudioSource[] arrAudioSources;


    // ----- Audio source
	[Header("MAIN CHARACTER INFORMATION")]
	public AudioClip sfxSteps;
	/// <summary>
	/// Each clip here is chosen by a string key in playSfx, and keys do not always match field
	/// names: "sfxBlockedSound" selects sfxBlockedWall, for example. sfxSlideWall and the music
	/// clips have no key and are used only by PlaySlideWall and Update.
	/// </summary>
	public AudioClip sfxGrabBar;
	public AudioClip sfxLandover;
	public AudioClip sfxJump;
	public AudioClip sfxDoubleSaut;
	public AudioClip sfxJumpOnEnemi;
	public AudioClip sfxTurnAroundBar;
	public AudioClip sfxJumpFromBar;
    public AudioClip sfxBlockedWall;
	public AudioClip sfxGrabWall;
	public AudioClip sfxSlideWall;
	public AudioClip sfxJumpWall;
	public AudioClip sfxDeathAngelo;
	public AudioClip sfxCoin;
    public AudioClip sfxGems;
    public AudioClip sfxCanonPropRecharge;
    public AudioClip sfxCanonPropExplosion;
    public AudioClip sfxAterrissage;
    public AudioClip sfxDerapage;
    public AudioClip sfxTweenBooster1;
    public AudioClip sfxTweenBooster2;
    public AudioClip sfxTweenBooster3;

	[Header("INTERFACES - MENU D'ACCUEIL")]
	public AudioClip sfxSwipePerso;
	public AudioClip sfxSwipeParFlechePerso;
	public AudioClip sfxBoutonGo;
	public AudioClip sfxBoutonShop;
	public AudioClip sfxBarreQuete;
    public AudioClip sfxQueteComplete;
    public AudioClip sfxClickOnGift;
    public AudioClip sfxAnimationQuetesSuiv;

	[Header("INTERFACES - POPUP RECOMPENSE")]
    public AudioClip WooshApparitionPopup;
	public AudioClip WooshDisparitionPopup;
	public AudioClip sfxGetRewardCoins;
	public AudioClip sfxGetRewardGems;
	public AudioClip sfxGetRewardCharacter;

	[Header("INTERFACES - SHOP")]
	public AudioClip sfxShopOnglet;
	public AudioClip sfxShopBack;
	public AudioClip sfxShopItem;

	[Header("INTERFACES - CHARACTER SHOP")]
	public AudioClip sfxGemsDepense;
	public AudioClip sfxCoinsDepense;
	public AudioClip sfxUnlockCharacter;
    public AudioClip sfxGrosPlanCharacter;
    public AudioClip sfxBoutonQuest;
    public AudioClip sfxCloseQuest;
    public AudioClip sfxBack;

    [Header("INTERFACES - OPTIONS")]
    public AudioClip sfxTickOnOff;
    public AudioClip sfxArrowLang;
    public AudioClip sfxBoutonCredit;
    public AudioClip sfxOptionBoutons;

    [Header("INTERFACES - IN GAME")]
    public AudioClip sfxWorldNumber;
    public AudioClip sfxPauseButton;

    [Header("INTERFACES - PAUSE")]
    public AudioClip sfxPauseButtonMenu;

    [Header("INTERFACES - BUMPER")]
    public AudioClip sfxButtonSkip;
    public AudioClip sfxBumpDepenseGems;
    public AudioClip sfxBumpDepenseCoins;
    public AudioClip sfxBumpreroll;
    public AudioClip sfxBumpBoughtBonus;
    public AudioClip sfxBumpTimer;
    public AudioClip sfxDownToNewWorld;

    [Header("INTERFACES - GAME OVER")]
    public AudioClip sfxButton;
    public AudioClip sfxGOGemsReward;
    public AudioClip sfxGOCoinsReward;
    public AudioClip sfxGOFailed;

    [Header("INTERFACES - EXTRA LIFE")]
    public AudioClip sfxExtraTimer;
    public AudioClip sfxGameOverSound;
    public AudioClip sfxExtraLifeButton;

    [Header("INTERFACES - POPUP ACHAT/PROMO")]
	public AudioClip sfxPopBoutonShop;
    public AudioClip sfxPopBoutonAchat;
	public AudioClip sfxPopAchatConfirmeCoins;
    public AudioClip sfxPopAchatConfirmeGems;
    public AudioClip sfxPopAchatPack;
    public AudioClip sfxPopClose;

    [Header("CAMERA - DEPLACEMENT")]
	public AudioClip sfxCameraWoosh;

	[Header("ROBOTS")]
	public AudioClip sfxCrawlerAvance;
    public AudioClip sfxCrawlerExplose;
	public AudioClip sfxFlyerAvance;
    public AudioClip sfxFlyerExplose;
	public AudioClip sfxRocketLance;
	public AudioClip sfxRocketAvance;
    public AudioClip sfxRocketExplose;

    [Header("MUSIQUE")]
    public AudioClip musiqueMenu;
    /// <summary>
    /// Update picks one of these six game tracks at random whenever slot 2 needs a new in-game
    /// track.
    /// </summary>
    public AudioClip musiqueGame01;
    public AudioClip musiqueGame02;
    public AudioClip musiqueGame03;
    public AudioClip musiqueGame04;
    public AudioClip musiqueGame05;
    public AudioClip musiqueGame06;

    [Header("INVINCIBILITE")]
    public AudioClip musiqueInvincibilite;

    // ----- CODE -----
    public static SoundManager singleton;
	private AudioClip toPlay;

    /// <summary>
    /// Seconds accumulated by Update from start-up; once it passes 0.5 the initial mute is lifted.
    /// </summary>
    private float timer;
    /// <summary>
    /// Makes the post-start volume raise happen once, so a later stopSounds is not undone by
    /// Update.
    /// </summary>
    private bool doneOnce;

    /// <summary>
    /// Read by Update: while true during gameplay, slot 2 switches to musiqueInvincibilite, and
    /// when it turns false the next frame replaces that clip with a random game track.
    /// </summary>
    public bool hasInvincibility;

    /// <summary>
    /// Every source starts silent, so nothing is heard before Update raises the volumes. singleton
    /// stays null until this runs.
    /// </summary>
    void Awake()
    {
        singleton = this;
        for (int i = 0; i < arrAudioSources.Length; i++)
        {
            arrAudioSources[i].volume = 0;
        }
    }

    /// <summary>
    /// Mutes rather than stops: clips keep playing at volume 0, and playSounds brings them back.
    /// </summary>
    public void stopSounds()
    {
        for (int i = 0; i < arrAudioSources.Length; i++)
        {
            arrAudioSources[i].volume = 0;
        }
    }

    /// <summary>
    /// Uses the same levels Update applies after start-up: music slot 2 at 0.05 and every other
    /// slot at 0.6.
    /// </summary>
    public void playSounds()
    {
        for (int i = 0; i < arrAudioSources.Length; i++)
        {
            if (i == 2)
            {
                arrAudioSources[i].volume = 0.05f;
            }
            else
            {
                arrAudioSources[i].volume = 0.6f;
            }
        }
    }

    void Update()
    {
        // At 60 frames per second, timer passes 0.5 after about 30 frames. That frame sets the
        // volumes and doneOnce, and from then on the else branch keeps adding to timer with no
        // further effect.
        if (timer > 0.5f && !doneOnce)
        {
            doneOnce = true;
            for (int i = 0; i < arrAudioSources.Length; i++)
            {
                if (i == 2)
                {
                    arrAudioSources[i].volume = 0.05f;
                }
                else
                {
                    arrAudioSources[i].volume = 0.6f;
                }
            }
        }
        else
        {
            timer += Time.deltaTime;
        }

        if (GV._musicON) {
            // In the main menu, slot 2 is restarted with musiqueMenu unless that exact clip is
            // already playing, so the menu track is not restarted every frame.
            if (DP._currentState == "mainmenustate") {
                if (!(arrAudioSources[2].isPlaying && arrAudioSources[2].clip == musiqueMenu)) {
                    arrAudioSources[2].clip = musiqueMenu;
                    arrAudioSources[2].Play();
                }
            } else {
                // Outside the menu, a new track is needed when slot 2 is idle (the last track
                // ended) or still holds the menu or invincibility clip. While invincibility is
                // active this block does nothing, and the block below takes over.
                if (!arrAudioSources[2].isPlaying || arrAudioSources[2].clip == musiqueMenu || arrAudioSources[2].clip == musiqueInvincibilite) {
                    if (!hasInvincibility) {
                        if (arrAudioSources[2].clip == musiqueInvincibilite) {
                            arrAudioSources[2].Stop();
                        }
                        // Random.Range with int bounds excludes the maximum, so the result runs
                        // from 1 to 6 and every case is reachable; a roll of 4, for example, plays
                        // musiqueGame04.
                        switch (Random.Range(1, 7)) {
                        case 1:
                            arrAudioSources[2].clip = musiqueGame01;
                            arrAudioSources[2].Play();
                            break;
                        case 2:
                            arrAudioSources[2].clip = musiqueGame02;
                            arrAudioSources[2].Play();
                            break;
                        case 3:
                            arrAudioSources[2].clip = musiqueGame03;
                            arrAudioSources[2].Play();
                            break;
                        case 4:
                            arrAudioSources[2].clip = musiqueGame04;
                            arrAudioSources[2].Play();
                            break;
                        case 5:
                            arrAudioSources[2].clip = musiqueGame05;
                            arrAudioSources[2].Play();
                            break;
                        case 6:
                            arrAudioSources[2].clip = musiqueGame06;
                            arrAudioSources[2].Play();
                            break;
                        }
                    }
                }
                    
                // Runs in the same frame as the block above. A playing game track is stopped, and
                // then musiqueInvincibilite starts because the slot is now idle. Once it is the
                // current clip it is restarted only after it ends, so it repeats for as long as
                // the flag stays true.
                if (hasInvincibility) {
                    if (arrAudioSources[2].clip != musiqueInvincibilite) {
                        arrAudioSources[2].Stop();
                    }
                    if (!arrAudioSources[2].isPlaying) {
                        arrAudioSources[2].clip = musiqueInvincibilite;
                        arrAudioSources[2].Play();
                    }
                } 
            }
        } else {
            // With music off, slot 2 is stopped every frame; turning music back on lets the
            // branches above start a track on the next frame.
            arrAudioSources[2].Stop();
        }
    }

    /// <summary>
    /// Keys are case-sensitive and follow no single pattern, for example "steps", "coin" and
    /// "ClickOnGift". Any unknown or misspelled key falls back to the coin clip rather than staying
    /// silent.
    /// </summary>
    public void playSfx(string _sfx)
    {

        switch (_sfx)
        {
		case "steps":
			toPlay = sfxSteps;
				break;
		case "grabbar":
			toPlay = sfxGrabBar;
			break;
		case "coin":
			toPlay = sfxCoin;
			break;
		case "landover":
			toPlay = sfxLandover;
			break;
		case "sfxGemsDepense":
			toPlay = sfxGemsDepense;
			break;
		case "sfxCoinsDepense":
			toPlay = sfxCoinsDepense;
			break;
		case "ClickOnGift":
			toPlay = sfxClickOnGift;
			break;
		case "GetRewardCoins":
			toPlay = sfxGetRewardCoins;
			break;
		case "GetRewardGems":
			toPlay = sfxGetRewardGems;
			break;
		case "GetRewardCharacter":
			toPlay = sfxGetRewardCharacter;
			break;
		//CHARACTER
		case "sfxJump":
			toPlay = sfxJump;
				break;
		case "sfxDoubleSaut" :
			toPlay = sfxDoubleSaut;
				break;
		case "sfxJumpOnEnemi":
			toPlay = sfxJumpOnEnemi;
			break;
		case "sfxTurnAroundBar" :
			toPlay = sfxTurnAroundBar;
				break;
		case "sfxJumpFromBar" :
			toPlay = sfxJumpFromBar;
				break;
        case "sfxBlockedSound" :
                toPlay = sfxBlockedWall;
            break;
		case "sfxGrabWall" :
			toPlay = sfxGrabWall;
				break;
		case "sfxJumpWall" :
			toPlay = sfxJumpWall;
			break;
		case "sfxDeathAngelo" :
			toPlay = sfxDeathAngelo;
				break;
		case "sfxGems" :
			toPlay = sfxGems;
				break;
		case "sfxCanonPropRecharge" :
			toPlay = sfxCanonPropRecharge;
				break;
		case "sfxCanonPropExplosion" :
			toPlay = sfxCanonPropExplosion;
				break;
		case "sfxAterrissage" :
			toPlay = sfxAterrissage;
				break;
		case "sfxDerapage" :
			toPlay = sfxDerapage;
				break;
		
		//INTERFACE
		//--- MENU ACCCEUIL
		case "sfxSwipePerso" :
			toPlay = sfxSwipePerso;
				break;
		case "sfxSwipeParFlechePerso":
			toPlay = sfxSwipeParFlechePerso;
			break;
		case "sfxBoutonGo" :
			toPlay = sfxBoutonGo;
				break;
		case "sfxBoutonShop" :
			toPlay = sfxBoutonShop;
				break;
		case "sfxBarreQuete" :
			toPlay = sfxBarreQuete;
				break;
		case "sfxQueteComplete" :
			toPlay = sfxQueteComplete;
				break;
		case "sfxAnimationQuetesSuiv" :
			toPlay = sfxAnimationQuetesSuiv;
				break;

		//POPUP RECOMPENSE
		case "WooshApparitionPopup" :
			toPlay = WooshApparitionPopup;
				break;
		case "WooshDisparitionPopup" :
			toPlay = WooshDisparitionPopup;
				break;

		//SHOP
		case "sfxShopOnglet" :
			toPlay = sfxShopOnglet;
				break;
		case "sfxShopBack" :
			toPlay = sfxShopBack;
				break;
		case "sfxShopItem" :
			toPlay = sfxShopItem;
			break;

		//CHARACTER SHOP
		case "sfxUnlockCharacter" :
			toPlay = sfxUnlockCharacter;
				break;

        case "sfxBoutonQuest" :
                toPlay = sfxBoutonQuest;
            break;

        case "sfxCloseQuest" :
            toPlay = sfxCloseQuest;
            break;

        case "sfxBack" :
            toPlay = sfxBack;
            break;

        //OPTIONS
        case "sfxTickOnOff" :
                toPlay = sfxTickOnOff;
            break;

        case "sfxArrowLang" :
            toPlay = sfxArrowLang;
            break;

        case "sfxBoutonCredit" :
            toPlay = sfxBoutonCredit;
            break;

        case "sfxOptionBoutons" :
            toPlay = sfxOptionBoutons;
            break;

        //IN GAME
        case "sfxWorldNumber" :
			toPlay = sfxWorldNumber;
				break;

        case "sfxPauseButton" :
            toPlay = sfxPauseButton;
            break;

        //PAUSE
        case "sfxPauseButtonMenu" :
                toPlay = sfxPauseButtonMenu;
            break;

        //BUMPER
        case "sfxButtonSkip" :
                toPlay = sfxButtonSkip;
            break;

        case "sfxBumpDepenseGems" :
			toPlay = sfxBumpDepenseGems;
				break;

        case "sfxBumpDepenseCoins" :
                toPlay = sfxBumpDepenseCoins;
            break;

        case "sfxBumpreroll" :
                toPlay = sfxBumpreroll;
            break;

        case "sfxBumpBoughtBonus" :
                toPlay = sfxBumpBoughtBonus;
            break;

        case "sfxBumpTimer" :
                toPlay = sfxBumpTimer;
            break;

        //GAME OVER
        case "sfxButton" :
                toPlay = sfxButton;
            break;

        //EXTRA LIFE
        case "sfxExtraTimer" :
                toPlay = sfxExtraTimer;
            break;

        case "sfxGameOverSound" :
                toPlay = sfxGameOverSound;
            break;

        case "sfxExtraLifeButton" :
                toPlay = sfxExtraLifeButton;
            break;

        //ROBOTS
        case "sfxCrawlerAvance":
			toPlay = sfxCrawlerAvance;
				break;
        case "sfxCrawlerExplose":
            toPlay = sfxCrawlerExplose;
            break;

        case "sfxFlyerAvance":
			toPlay = sfxFlyerAvance;
				break;

        case "sfxFlyerExplose":
            toPlay = sfxFlyerExplose;
            break;

        case "sfxRocketLance":
			toPlay = sfxRocketLance;
				break;

        case "sfxRocketAvance":
			toPlay = sfxRocketAvance;
				break;

        case "sfxRocketExplose":
            toPlay = sfxRocketExplose;
            break;

		//POPUP PROMO
		case "sfxPopBoutonShop":
			toPlay = sfxPopBoutonShop;
				break;

        case "sfxPopBoutonAchat":
            toPlay = sfxPopBoutonAchat;
            break;

        case "sfxPopAchatConfirmeCoins" :
			toPlay = sfxPopAchatConfirmeCoins;
				break;

        case "sfxPopAchatConfirmeGems":
            toPlay = sfxPopAchatConfirmeGems;
            break;

        case "sfxPopAchatPack":
            toPlay = sfxPopAchatPack;
            break;

        case "sfxPopClose" :
            toPlay = sfxPopClose;
            break;

        case "sfxTweenBooster1" :
            toPlay = sfxTweenBooster1;
            break;

        case "sfxTweenBooster2" :
            toPlay = sfxTweenBooster2;
            break;

        case "sfxTweenBooster3" :
            toPlay = sfxTweenBooster3;
            break;

        case "sfxDownToNewWorld":
            toPlay = sfxDownToNewWorld;
            break;

        case "sfxGOGemsReward":
            toPlay = sfxGOGemsReward;
            break;

        case "sfxGOCoinsReward":
            toPlay = sfxGOCoinsReward;
            break;

        case "sfxGOFailed":
            toPlay = sfxGOFailed;
            break;
		
		//CAMERA
		case "sfxGrosPlanCharacter":
			toPlay = sfxGrosPlanCharacter;
				break;

		case "sfxCameraWoosh":
			toPlay = sfxCameraWoosh;
				break;

		default:
			toPlay = sfxCoin;
				break;
        }

        // Scans from slot 3 and uses the first source that is not playing. Example: with five
        // sources and slot 3 busy, the clip goes to slot 4. If slots 3 and 4 are both busy, the
        // effect is dropped; nothing is queued or interrupted.
        if (GV._sFXON)
        {
            for (int i = 3; i < arrAudioSources.Length; i++)
            {
                if (!arrAudioSources[i].isPlaying)
                {
                        arrAudioSources[i].clip = toPlay;
                        arrAudioSources[i].Play();
                        break;
                }
            }
        }
    }

	/// <summary>
	/// Starts the footstep clip only when slot 0 is idle, so calling this every frame while running
	/// keeps one continuous playback instead of restarting the clip.
	/// </summary>
	public void playSteps() {
		if (GV._sFXON)
		{
            if (!arrAudioSources[0].isPlaying) {
                arrAudioSources [0].clip = sfxSteps;
                arrAudioSources [0].Play ();
            }
		}
	}

	/// <summary>
	/// Stopping depends on GV._sFXON just as starting does, so steps that were already playing when
	/// effects were switched off are not stopped by this call.
	/// </summary>
	public void stopSteps() {
		if (GV._sFXON)
		{
			if (arrAudioSources[0].isPlaying) {
				arrAudioSources [0].Stop ();
			}
		}
	}

	/// <summary>
	/// Slot 1 is shared with PlaySlideWall; both start only on an idle slot, so while either clip
	/// is playing the other play call does nothing.
	/// </summary>
	public void playTurningBar() {
		if (GV._sFXON)
		{
			if (!arrAudioSources[1].isPlaying) {
				arrAudioSources [1].clip = sfxTurnAroundBar;
				arrAudioSources [1].Play ();
			}
		}
	}

	/// <summary>
	/// Stops whatever is on slot 1, so this also ends a wall-slide sound, and StopSlideWall
	/// likewise ends a bar-turn sound.
	/// </summary>
	public void StopTurningBar() {
		if (GV._sFXON)
		{
			if (arrAudioSources[1].isPlaying) {
				arrAudioSources [1].Stop ();
			}
		}
	}

    public void PlaySlideWall()
    {
        if (GV._sFXON)
        {
            if (!arrAudioSources[1].isPlaying) {
                arrAudioSources [1].clip = sfxSlideWall;
                arrAudioSources [1].Play ();
            }
        }
    }

    public void StopSlideWall()
    {
        if (GV._sFXON)
        {
            if (arrAudioSources[1].isPlaying) {
                arrAudioSources [1].Stop ();
            }
        }
    }
}
