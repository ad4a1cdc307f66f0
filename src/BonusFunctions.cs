/*
 * Sells boosters and extra booster slots in the pre-run menu, and drives the booster tutorial.
 * Each public button handler first asks CanBuy whether the named bonus is affordable, and CanBuy
 * opens the shop when it is not. On success, chooseButton charges the price and marks the pressed
 * button as used. It also plays the purchase particles and slot highlight, and records the boost
 * in MenuManager. The handler then adds the BoostType to LevelManager.singleton._boostType.
 * Magnet, DoubleMoney and the slot purchase also advance the tutorial through the
 * GV._tutoBoosterDone and GV._tutoBoosterDoneB flags and the WaitForTuto coroutines, which move a
 * hand and a black mask and grant reward coins or gems.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class BonusFunctions : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so static callers reach whichever instance awoke last.
	/// </summary>
	public static BonusFunctions		singleton;
	/// <summary>
	/// Currency of the current purchase, set by chooseButton and read later in the same call to
	/// pick the particle pool. If no BumpMenu entry matches, it keeps its value from the previous
	/// purchase.
	/// </summary>
	private	string						boughtType;
	/// <summary>
	/// The latest purchase particle for slot 1. ps2 and ps3 do the same for slots 2 and 3.
	/// </summary>
	private ParticleSystem				ps1;
	private ParticleSystem				ps2;
	private ParticleSystem				ps3;
	/// <summary>
	/// Effects attached to the player while the bubble or invincibility boost is active. They are
	/// static so other code can reach them.
	/// </summary>
	public static ParticleSystem		psBubble;
	public static ParticleSystem		psInvincibility;


	private void Awake()
	{
		singleton = this;
	}

	private void Start()
	{

	}

	private void Update()
	{

	}

	// Functions for the buttons

	public void MoneyRain()
	{
		if(CanBuy("MoneyRain"))
		{
			// chooseButton has to run before the labels are set, because it deducts the price from
			// GV._coins or GV._gems.
			chooseButton(UIButton.current, BoostType.MONEYRAIN, "MoneyRain");
			UIData.anchorMoneyPanelCoinCoinLabel.text = GV._coins.ToString(); 
			UIData.anchorMoneyPanelGemGemLabel.text = GV._gems.ToString();
			// Adds the boost with no duplicate check, so each purchase appends another entry.
			LevelManager.singleton._boostType.Add(BoostType.MONEYRAIN);
		}
	}
	public void DoubleMoney()
	{
		if(CanBuy("DoubleMoney"))
		{
			// When both tutorial flags are set, this is a normal purchase. When only
			// _tutoBoosterDoneB is false, the purchase also highlights slot 2, sets that flag and
			// moves the tutorial to text T012. When _tutoBoosterDoneB is true but _tutoBoosterDone
			// is false, neither branch runs after CanBuy succeeds.
			if(GV._tutoBoosterDone && GV._tutoBoosterDoneB)
			{
				chooseButton(UIButton.current, BoostType.DOUBLEMONEY, "DoubleMoney");
				UIData.anchorMoneyPanelCoinCoinLabel.text = GV._coins.ToString(); 
				UIData.anchorMoneyPanelGemGemLabel.text = GV._gems.ToString();
				LevelManager.singleton._boostType.Add(BoostType.DOUBLEMONEY);
				GV._coinMultiplier=true;
			}
			else if(!GV._tutoBoosterDoneB)
			{
				chooseButton(UIButton.current, BoostType.DOUBLEMONEY, "DoubleMoney");
				UIData.anchorMoneyPanelCoinCoinLabel.text = GV._coins.ToString(); 
				UIData.anchorMoneyPanelGemGemLabel.text = GV._gems.ToString();
				LevelManager.singleton._boostType.Add(BoostType.DOUBLEMONEY);
				GV._coinMultiplier = true;
				DOTween.To(()=>UIData.slot2SelectedSprite.alpha, x=> UIData.slot2SelectedSprite.alpha = x, 1f, 0.25f).SetEase(Ease.OutSine).SetUpdate(true);
				UIData.slot2SelectedFX.Play(true);
				GV._tutoBoosterDoneB = true;
				UIData.fTLBumpMenuLabel.GetComponent<Animator>().SetTrigger("Punch");
				UIData.fTLBumpMenuLabel.text = Lang.Get("T012");
				UIData.fTLHandSprite.transform.localPosition = new Vector3(355f, -590f, 0f);
				UIData.fTLBlackScreenSprite.transform.localPosition = new Vector3(350f, -704f, 0f);
				UIData.fTLBlackScreenSprite.height = 6150;
				UIData.fTLBlackScreenSprite.width = 6895;
			}
		}
	}
	public void OneUp()
	{
		if(CanBuy("OneUp"))
		{
			chooseButton(UIButton.current, BoostType.ONEUP, "OneUp");
			LevelManager.singleton._boostType.Add(BoostType.ONEUP);
			// Flag read elsewhere in the Bump code for the extra life.
			Bump._boughtHeart = true;
			UIData.anchorMoneyPanelCoinCoinLabel.text = GV._coins.ToString(); 
			UIData.anchorMoneyPanelGemGemLabel.text = GV._gems.ToString();
		}
	}
	public void DoubleMeters()
	{
		if(CanBuy("DoubleMeters"))
		{
			chooseButton(UIButton.current, BoostType.DOUBLEMETERS, "DoubleMeters");
			LevelManager.singleton._boostType.Add(BoostType.DOUBLEMETERS);
			UIData.anchorMoneyPanelCoinCoinLabel.text = GV._coins.ToString();
			UIData.anchorMoneyPanelGemGemLabel.text = GV._gems.ToString();
		}
	}
	public void NoSpike()
	{
		if(CanBuy("NoSpike"))
		{
			chooseButton(UIButton.current, BoostType.NOSPIKE, "NoSpike");
			LevelManager.singleton._boostType.Add(BoostType.NOSPIKE);
		}
	}
	public void MoneyBox()
	{
		if (CanBuy("MoneyBox"))
        {
            chooseButton(UIButton.current, BoostType.MONEYBOX, "MoneyBox");
            LevelManager.singleton._boostType.Add(BoostType.MONEYBOX);
			// Purchase flag kept on DP, in the same way Magnet sets DP.magnetGotten.
			DP.giftGotten = true;
		}
	}
	public void SpikeIntoGem()
	{
		if(CanBuy("SpikeIntoGem"))
		{
			chooseButton(UIButton.current, BoostType.SPIKEINTOGEM, "SpikeIntoGem");
			LevelManager.singleton._boostType.Add(BoostType.SPIKEINTOGEM);
		}
	}
	public void BigReward()
	{
		if(CanBuy("BigReward"))
		{
			chooseButton(UIButton.current, BoostType.BIGREWARD, "BigReward");
			LevelManager.singleton._boostType.Add(BoostType.BIGREWARD);
		}
	}
	public void Magnet()
	{
		// Once both tutorial flags are set, Magnet is bought normally. In either tutorial stage it
		// is granted free: CanBuy and chooseButton are skipped, and their effects are repeated
		// inline.
		if(GV._tutoBoosterDone && GV._tutoBoosterDoneB)
		{
			if(CanBuy("Magnet"))
			{
				chooseButton(UIButton.current, BoostType.MAGNET, "Magnet");
				LevelManager.singleton._boostType.Add(BoostType.MAGNET);
				DP.magnetGotten = true;
			}
		}
		else if(!GV._tutoBoosterDone)
		{
			// Free grant during the first tutorial stage. This branch also sets _tutoBoosterDone,
			// so a second press reaches the next branch.
			LevelManager.singleton._boostType.Add(BoostType.MAGNET);
			DP.magnetGotten = true;
			// effect
			UIData.anchorMoneyPanelCoinCoinLabel.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.1f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(UpdateScreen);
			UIData.anchorMoneyPanelCoinCoinLabel.transform.DOScale(new Vector3(1f, 1f, 1f), 0.15f).SetDelay(0.15f).SetUpdate(true).SetEase(Ease.InQuad);
			// button set to 0
			MenuManager.singleton._tmpBoosters++;
			// Repeats the button reset from chooseButton's booster branch, so the free magnet
			// leaves the rope panel, timers and button in the same state as a paid one.
			UIData.anchorBoosterRopePanel.clipOffset = BumpMenu.offset;
			UIData.anchorBoosterRopeBurningFX.transform.localPosition = BumpMenu.FXPos;
			Bump.timer=0;
			DP._tmpBump2 = DP._bumpTimeInAir+1;
			BumpMenu.lastINT=6;
			// UIButton.current is the button that raised this click, so this is valid only when
			// the method runs from a button event.
			UIButton.current.isEnabled=false;
			DOTween.To(()=>UIData.slot1SelectedSprite.alpha, x=> UIData.slot1SelectedSprite.alpha = x, 1f, 0.25f).SetEase(Ease.OutSine).SetUpdate(true);
			UIData.slot1SelectedFX.Play(true);
			GV._tutoBoosterDone = true;
			UIData.fTLBumpMenuLabel.GetComponent<Animator>().SetTrigger("Punch");
			UIData.fTLBumpMenuLabel.text = Lang.Get("T012");
			UIData.fTLHandSprite.transform.localPosition = new Vector3(355f, -590f, 0f);
			UIData.fTLBlackScreenSprite.transform.localPosition = new Vector3(350f, -704f, 0f);
			UIData.fTLBlackScreenSprite.height = 6150;
			UIData.fTLBlackScreenSprite.width = 6895;
		}
		else if(!GV._tutoBoosterDoneB)
		{
			// Second tutorial stage. The grant is the same, but instead of changing the tutorial
			// text here it starts WaitForTutoA, which gives a 500-coin reward and then chains into
			// WaitForTutoB.
			LevelManager.singleton._boostType.Add(BoostType.MAGNET);
			DP.magnetGotten = true;
			// effect
			UIData.anchorMoneyPanelCoinCoinLabel.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.1f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(UpdateScreen);
			UIData.anchorMoneyPanelCoinCoinLabel.transform.DOScale(new Vector3(1f, 1f, 1f), 0.15f).SetDelay(0.15f).SetUpdate(true).SetEase(Ease.InQuad);
			// button set to 0
			MenuManager.singleton._tmpBoosters++;
			UIData.anchorBoosterRopePanel.clipOffset = BumpMenu.offset;
			UIData.anchorBoosterRopeBurningFX.transform.localPosition = BumpMenu.FXPos;
			Bump.timer=0;
			DP._tmpBump2 = DP._bumpTimeInAir+1;
			BumpMenu.lastINT=6;
			UIButton.current.isEnabled=false;
			// new tuto
			DOTween.To(()=>UIData.slot1SelectedSprite.alpha, x=> UIData.slot1SelectedSprite.alpha = x, 1f, 0.25f).SetEase(Ease.OutSine).SetUpdate(true);
			UIData.slot1SelectedFX.Play(true);
			StartCoroutine(WaitForTutoA());
		}

	}

	private void ChangeTuto()
	{
		// Called when the coin reward sprite's exit tween completes in WaitForTutoA.
		StartCoroutine(WaitForTutoB());
	}

	private void ChangeTuto2()
	{
		// Called when the gem reward sprite's exit tween completes in WaitForTutotD.
		StartCoroutine(WaitForTutotC());
	}

	private void WooshAparition()
    {
        // Attached to the OnPlay of the reward sprite's first tween. WooshDisparition is attached
        // to the exit tween.
        SoundManager.singleton.playSfx("WooshDisparitionPopup");
    }

	private void WooshDisparition()
    {
        SoundManager.singleton.playSfx("WooshApparitionPopup");
    }

	/// <summary>
	/// OnComplete of the coin reward slide-in. It stops and hides the previous reward particle,
	/// then takes one from pool 30 and parents it to the coins label.
	/// </summary>
	private void DoFX()
    {
        SoundManager.singleton.playSfx("GetRewardCoins");
        if(RWRD.ps!=null)
        {
            RWRD.ps.Stop();
            RWRD.ps.transform.parent.gameObject.SetActive(false);
        }
        // Takes the first free (inactive) pool entry.
        RWRD.ps = ParticlesManager.singleton._pool[30].Find(x => !x.gameObject.activeSelf)._ps;
        RWRD.ps.transform.parent.gameObject.SetActive(true);
        RWRD.ps.transform.parent.transform.parent = UIData.mainMenuQuestRewardCoinsLabel.transform;
        // A local z of -1000 places the particle in front of the label. The 0.5 scale halves its
        // size under the new parent.
        RWRD.ps.transform.parent.transform.localPosition = new Vector3(0f, 0f, -1000f);
        RWRD.ps.transform.parent.transform.localScale = Vector3.one*0.5f;
        RWRD.ps.Play();
        // Saves right after the reward is shown. GameManager.addCoinsMenu has already credited the
        // coins in WaitForTutoA.
        SaveManager.SaveGame();
    }

	/// <summary>
	/// Same as DoFX, but uses pool 31 and the gems label for the gem reward of WaitForTutotD.
	/// </summary>
	private void DoFX2()
    {
        SoundManager.singleton.playSfx("GetRewardCoins");
        if(RWRD.ps!=null)
        {
            RWRD.ps.Stop();
            RWRD.ps.transform.parent.gameObject.SetActive(false);
        }
        RWRD.ps = ParticlesManager.singleton._pool[31].Find(x => !x.gameObject.activeSelf)._ps;
        RWRD.ps.transform.parent.gameObject.SetActive(true);
        RWRD.ps.transform.parent.transform.parent = UIData.mainMenuQuestRewardGemsLabel.transform;
        RWRD.ps.transform.parent.transform.localPosition = new Vector3(0f, 0f, -1000f);
        RWRD.ps.transform.parent.transform.localScale = Vector3.one*0.5f;
        RWRD.ps.Play();
        SaveManager.SaveGame();
    }

	public void BuySlot()
	{
		// The name "none" makes CanBuy and chooseButton price the next slot instead of a booster.
		// The slot price and currency depend on GV._boostEquipmentsUnlocked.
		if(CanBuy("none"))
		{
			// Buttons condition
			chooseButton(UIButton.current, BoostType.NONE, "none");
			// After the purchase, opens bonus selection on the newly unlocked slot.
			StartCoroutine(WaitForNewBoost());
		}
	}

	public void EnemiesGiveGems()
	{
		if(CanBuy("EnemiesGiveGems"))
		{
			// Buttons condition
			chooseButton(UIButton.current, BoostType.ENEMIESGIVESGEM, "EnemiesGiveGems");
			LevelManager.singleton._boostType.Add(BoostType.ENEMIESGIVESGEM);
		}
	}

	public void ProtectionBubble()
	{
		if(CanBuy("ProtectionBubble"))
		{
			// Buttons condition
			chooseButton(UIButton.current, BoostType.PROTECTIONBUBBLE, "ProtectionBubble");
			LevelManager.singleton._boostType.Add(BoostType.PROTECTIONBUBBLE);
			// Stops and hides any bubble effect still attached from an earlier purchase before
			// taking a new one from pool 39.
			if(psBubble!=null)
			{
				psBubble.Stop();
				psBubble.transform.parent.gameObject.SetActive(false);
			}
			// Like the other pool lookups, this needs at least one inactive entry in the pool.
			psBubble = ParticlesManager.singleton._pool[39].Find(x => !x.gameObject.activeSelf)._ps;
			psBubble.transform.parent.gameObject.SetActive(true);
			// Parents the effect's holder to the player at local zero, so the bubble follows the
			// player.
			psBubble.transform.parent.transform.parent = DP._player.transform;
			psBubble.transform.parent.transform.localPosition = Vector3.zero;
			psBubble.Play();
		}
	}

	public void Invincibility()
	{
		if(CanBuy("Invincibility"))
		{
			// Buttons condition
			chooseButton(UIButton.current, BoostType.INVINCIBILITY, "Invincibility");
			LevelManager.singleton._boostType.Add(BoostType.INVINCIBILITY);
			// Takes an invincibility effect from pool 38 and attaches it to the player in the same
			// way as the bubble.
			psInvincibility = ParticlesManager.singleton._pool[38].Find(x => !x.gameObject.activeSelf)._ps;
			psInvincibility.transform.parent.gameObject.SetActive(true);
			psInvincibility.transform.parent.transform.parent = DP._player.transform;
			psInvincibility.transform.parent.transform.localPosition = Vector3.zero;
			psInvincibility.Play();
		}
	}

	public void TransformSpikesCoins()
	{
		if(CanBuy("TransformSpikesCoins"))
		{
			// Buttons condition
			chooseButton(UIButton.current, BoostType.SPIKESTOCOINS, "TransformSpikesCoins");
			LevelManager.singleton._boostType.Add(BoostType.SPIKESTOCOINS);
		}
	}


	// local functions

	private void chooseButton(UIButton current, BoostType type, string boostName)
	{
		// A booster name charges the matching BumpMenu._sprites entry and disables the pressed
		// button. "none" buys the next slot instead.
		if(boostName!="none")
		{
			for(int i=0;i<BumpMenu._sprites.Count;i++)
			{
				if(BumpMenu._sprites[i]._BonusName==boostName && BumpMenu._sprites[i]._type=="gem")
				{
					boughtType = "gem";
					// The charge is _price times _timesUsed, and the counter then rises by one.
					// With _price 50 and _timesUsed 1, the player pays 50 and the next purchase
					// costs 100. A _timesUsed of 0 makes the cost 0.
					GV._gems-= BumpMenu._sprites[i]._price * BumpMenu._sprites[i]._timesUsed;
					// effect
					UIData.anchorMoneyPanelGemGemLabel.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.1f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(UpdateScreen);
					UIData.anchorMoneyPanelGemGemLabel.transform.DOScale(new Vector3(1f, 1f, 1f), 0.15f).SetDelay(0.15f).SetUpdate(true).SetEase(Ease.InQuad);
					BumpMenu._sprites[i]._timesUsed+=1;
				}
				else if(BumpMenu._sprites[i]._BonusName==boostName && BumpMenu._sprites[i]._type=="coin")
				{
					boughtType = "coin";
					GV._coins-= BumpMenu._sprites[i]._price * BumpMenu._sprites[i]._timesUsed;
					// effect
					UIData.anchorMoneyPanelCoinCoinLabel.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.1f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(UpdateScreen);
					UIData.anchorMoneyPanelCoinCoinLabel.transform.DOScale(new Vector3(1f, 1f, 1f), 0.15f).SetDelay(0.15f).SetUpdate(true).SetEase(Ease.InQuad);
					BumpMenu._sprites[i]._timesUsed+=1;
				}
			}
			// This runs once per call even if no entry matched the name.
			MenuManager.singleton._tmpBoosters++;
			UIData.anchorBoosterRopePanel.clipOffset = BumpMenu.offset;
			UIData.anchorBoosterRopeBurningFX.transform.localPosition = BumpMenu.FXPos;
			Bump.timer=0;
			DP._tmpBump2 = DP._bumpTimeInAir+1;
			BumpMenu.lastINT=6;
			// Disables the pressed button, so the same slot cannot be bought twice in one menu
			// visit.
			current.isEnabled=false;
		}
		else
		{
			// With 0 slots unlocked, slot 2 is bought with MBS._slot2Price coins. With 1 unlocked,
			// slot 3 is bought with MBS._slot3Price gems. With any other count, nothing is
			// charged.
			if(GV._boostEquipmentsUnlocked==0)
			{
				// This value is "coins", not "coin". Any value other than "gem" takes the coin
				// particle pool below.
				boughtType = "coins";
				GV._coins -= MBS._slot2Price;
				// effect
				UIData.anchorMoneyPanelCoinCoinLabel.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.1f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(UpdateScreen);
				UIData.anchorMoneyPanelCoinCoinLabel.transform.DOScale(new Vector3(1f, 1f, 1f), 0.15f).SetDelay(0.15f).SetUpdate(true).SetEase(Ease.InQuad);
				UIData.price2Label.text = string.Empty+MBS._slot2Price;
				UIData.price2ShadowLabel.text = string.Empty+MBS._slot2Price;
				UIData.price3Label.text = string.Empty+MBS._slot3Price;
				UIData.price3ShadowLabel.text = string.Empty+MBS._slot3Price;
				// Reveals the slot 3 button, hides its placeholder frame and shows the gem icon
				// instead of the coin icon.
				UIData.slot3Button.gameObject.SetActive(true);
				UIData.slot3GhostFrameSprite.gameObject.SetActive(false);
				UIData.slot3CoinSprite.alpha = 0f;
				UIData.slot3GemSprite.alpha = 1f;
            	// The counter rises here, before the highlight checks below. After slot 2 is
            	// bought it reads 1, and WaitForNewBoost relies on that value.
            	GV._boostEquipmentsUnlocked++;
				AnalyticsFunctions.UnlockedSlots(true,true,false);
				// If the slot is bought before the second tutorial flag is set, WaitForTutotD runs
				// the gem-reward step of the tutorial.
				if(!GV._tutoBoosterDoneB)
				{
					StartCoroutine(WaitForTutotD());
				}
			}
			else if(GV._boostEquipmentsUnlocked==1)
			{
				boughtType = "gem";
				GV._gems -= MBS._slot3Price;
				// effect
				UIData.anchorMoneyPanelGemGemLabel.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.1f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(UpdateScreen);
				UIData.anchorMoneyPanelGemGemLabel.transform.DOScale(new Vector3(1f, 1f, 1f), 0.15f).SetDelay(0.15f).SetUpdate(true).SetEase(Ease.InQuad);
				GV._boostEquipmentsUnlocked ++;
				AnalyticsFunctions.UnlockedSlots(true,true,true);
			}
			// button set to 0
			UIData.anchorBoosterRopePanel.clipOffset = BumpMenu.offset;
			UIData.anchorBoosterRopeBurningFX.transform.localPosition = BumpMenu.FXPos;
			Bump.timer=0;
			DP._tmpBump2 = DP._bumpTimeInAir+1;
			BumpMenu.lastINT=6;
		}

		// effects

		if(current.name=="slot1Button")
		{
			// The slot is chosen by the GameObject name of the pressed button. Any name other than
			// slot1Button or slot2Button is treated as slot 3.
			MenuManager.singleton._tmpBoosterA = type.ToString();
			// Gem purchases use particle pool 24 and everything else uses pool 23. StopFX returns
			// the particle to the pool after 5 seconds.
			if(boughtType=="gem")
			{
				ps1 = ParticlesManager.singleton._pool[24].Find(x => !x.gameObject.activeSelf)._ps;
				ps1.transform.parent.gameObject.SetActive(true);
				ps1.transform.parent.transform.position = current.transform.position;
				ps1.Play();
				StartCoroutine(StopFX(ps1));
			}
			else
			{
				ps1 = ParticlesManager.singleton._pool[23].Find(x => !x.gameObject.activeSelf)._ps;
				ps1.transform.parent.gameObject.SetActive(true);
				ps1.transform.parent.transform.position = current.transform.position;
				ps1.Play();
				StartCoroutine(StopFX(ps1));
			}
			DOTween.To(()=>UIData.slot1SelectedSprite.alpha, x=> UIData.slot1SelectedSprite.alpha = x, 1f, 0.25f).SetEase(Ease.OutSine).SetUpdate(true);
			UIData.slot1SelectedFX.Play(true);
		}
		else if(current.name=="slot2Button")
		{
			MenuManager.singleton._tmpBoosterB = type.ToString();
			if(boughtType=="gem")
			{
				ps2 = ParticlesManager.singleton._pool[24].Find(x => !x.gameObject.activeSelf)._ps;
				ps2.transform.parent.gameObject.SetActive(true);
				ps2.transform.parent.transform.position = current.transform.position;
				ps2.Play();
				StartCoroutine(StopFX(ps2));
			}
			else
			{
				ps2 = ParticlesManager.singleton._pool[23].Find(x => !x.gameObject.activeSelf)._ps;
				ps2.transform.parent.gameObject.SetActive(true);
				ps2.transform.parent.transform.position = current.transform.position;
				ps2.Play();
				StartCoroutine(StopFX(ps2));
			}
			// Slot 2 is highlighted only once it is unlocked and a real booster was chosen. The
			// NONE type from a slot purchase never highlights.
			if(GV._boostEquipmentsUnlocked>0 && type!=BoostType.NONE)
			{
				DOTween.To(()=>UIData.slot2SelectedSprite.alpha, x=> UIData.slot2SelectedSprite.alpha = x, 1f, 0.25f).SetEase(Ease.OutSine).SetUpdate(true);
				UIData.slot2SelectedFX.Play(true);
			}
		}
		else
		{
			MenuManager.singleton._tmpBoosterC = type.ToString();
			if(boughtType=="gem")
			{
				ps3 = ParticlesManager.singleton._pool[24].Find(x => !x.gameObject.activeSelf)._ps;
				ps3.transform.parent.gameObject.SetActive(true);
				ps3.transform.parent.transform.position = current.transform.position;
				ps3.Play();
				StartCoroutine(StopFX(ps3));
			}
			else
			{
				ps3 = ParticlesManager.singleton._pool[23].Find(x => !x.gameObject.activeSelf)._ps;
				ps3.transform.parent.gameObject.SetActive(true);
				ps3.transform.parent.transform.position = current.transform.position;
				ps3.Play();
				StartCoroutine(StopFX(ps3));
			}
			// Slot 3 needs two unlocked slots.
			if(GV._boostEquipmentsUnlocked>1 && type!=BoostType.NONE)
			{
				DOTween.To(()=>UIData.slot3SelectedSprite.alpha, x=> UIData.slot3SelectedSprite.alpha = x, 1f, 0.25f).SetEase(Ease.OutSine).SetUpdate(true);
				UIData.slot3SelectedFX.Play(true);
			}
		}
	}

	/// <summary>
	/// Returns true at the first matching BumpMenu entry the player can afford, and plays the spend
	/// and bought sounds. An unaffordable match opens the shop and the loop continues. If nothing
	/// returns inside the loop, the method logs a warning and returns false, including when no
	/// entry matches the name.
	/// </summary>
	private bool CanBuy(string boostName)
	{
		
		if(boostName!="none")
		{
			for(int i=0;i<BumpMenu._sprites.Count;i++)
			{
				if(BumpMenu._sprites[i]._BonusName==boostName && BumpMenu._sprites[i]._type=="gem")
				{
					// Uses the same cost as chooseButton, _price times _timesUsed. With 80 gems,
					// _price 50 and _timesUsed 2, 80 - 100 = -20, so the purchase fails.
					if(GV._gems-BumpMenu._sprites[i]._price*BumpMenu._sprites[i]._timesUsed>=0)
					{
						SoundManager.singleton.playSfx("sfxBumpDepenseGems");
						SoundManager.singleton.playSfx("sfxBumpBoughtBonus");
						return(true);
					}
					else if(GV._gems-BumpMenu._sprites[i]._price*BumpMenu._sprites[i]._timesUsed<0)
					{
						// destruction omenu BUMP et creation du menu Shop
						if(GV._gems - BumpMenu._sprites[i]._price*BumpMenu._sprites[i]._timesUsed < 0)
						{
							// Passes the shortfall as a positive amount. In the example above,
							// this opens the shop with 20 and "gems".
							DataMenu._menuIndependent.OpenMenuFromChar(-(GV._gems - BumpMenu._sprites[i]._price*BumpMenu._sprites[i]._timesUsed),"gems");
						}
						else
						{
							DataMenu._menuIndependent.OpenMenuFromChar(GV._gems - BumpMenu._sprites[i]._price*BumpMenu._sprites[i]._timesUsed,"gems");
						}
					}
				}
				else if(BumpMenu._sprites[i]._BonusName==boostName && BumpMenu._sprites[i]._type=="coin")
				{
					if(GV._coins-BumpMenu._sprites[i]._price*BumpMenu._sprites[i]._timesUsed>=0)
					{
						SoundManager.singleton.playSfx("sfxBumpDepenseCoins");
						SoundManager.singleton.playSfx("sfxBumpBoughtBonus");
						return(true);
					}
					else if(GV._coins-BumpMenu._sprites[i]._price*BumpMenu._sprites[i]._timesUsed<0)
					{
						// destruction omenu BUMP et creation du menu Shop
						if(GV._coins - BumpMenu._sprites[i]._price*BumpMenu._sprites[i]._timesUsed < 0)
						{
							DataMenu._menuIndependent.OpenMenuFromChar(-(GV._coins - BumpMenu._sprites[i]._price*BumpMenu._sprites[i]._timesUsed),"coins");
						}
						else
						{
							DataMenu._menuIndependent.OpenMenuFromChar(GV._coins - BumpMenu._sprites[i]._price*BumpMenu._sprites[i]._timesUsed,"coins");
						}
					}
				}
			}
			Debug.LogWarning("CAN'T BUY");
			return(false);
			
		}
		else
		{
			// A slot purchase is checked against the slot 2 coin price or the slot 3 gem price,
			// chosen by how many slots are unlocked. With two or more unlocked, it falls through
			// to return false.
			if(GV._boostEquipmentsUnlocked==0)
			{
				if(GV._coins-MBS._slot2Price>=0)
				{
					SoundManager.singleton.playSfx("sfxBumpDepenseCoins");
					SoundManager.singleton.playSfx("sfxBumpBoughtBonus");
					return(true);
				}
				else if(GV._coins-MBS._slot2Price<0)
				{
					// destruction omenu BUMP et creation du menu Shop
					if(GV._coins - MBS._slot2Price < 0)
					{
						// Opens the shop with the positive coin shortfall for slot 2.
						DataMenu._menuIndependent.OpenMenuFromChar(-(GV._coins - MBS._slot2Price),"coins");
					}
					else
					{
						DataMenu._menuIndependent.OpenMenuFromChar(GV._coins - MBS._slot2Price,"coins");
					}
				}
			}
			else if(GV._boostEquipmentsUnlocked==1)
			{
				if(GV._gems-MBS._slot3Price>=0)
				{
					SoundManager.singleton.playSfx("sfxBumpDepenseGems");
					SoundManager.singleton.playSfx("sfxBumpBoughtBonus");
					return(true);
				}
				else if(GV._gems-MBS._slot3Price<0)
				{
					// destruction omenu BUMP et creation du menu Shop
					if(GV._gems - MBS._slot3Price < 0)
					{
						DataMenu._menuIndependent.OpenMenuFromChar(-(GV._gems - MBS._slot3Price),"gems");
					}
					else
					{
						DataMenu._menuIndependent.OpenMenuFromChar(GV._gems - MBS._slot3Price,"gems");
					}
				}
			}
			Debug.LogWarning("CAN'T BUY");
			return(false);
		}
	}

	/// <summary>
	/// Copies the current balances into both money labels. The purchase tweens call it on
	/// completion.
	/// </summary>
	public void UpdateScreen()
	{
		UIData.anchorMoneyPanelGemGemLabel.text = GV._gems.ToString();
		UIData.anchorMoneyPanelCoinCoinLabel.text = GV._coins.ToString();
	}

	////////////////////////////
	/// COROUTINES

	IEnumerator WaitForNewBoost()
	{
		// WaitForSeconds uses scaled time, so this delay does not elapse while Time.timeScale is
		// 0.
		yield return new WaitForSeconds(0.25f);
		// BuySlot has already raised the counter, so a value of 1 means slot 2 was just unlocked.
		// Any other value opens slot 3.
		if(GV._boostEquipmentsUnlocked==1)
		{
			BumpMenu.ChooseBonus(UIData.slot2Button, true);
		}
		else
		{
			BumpMenu.ChooseBonus(UIData.slot3Button, true);
		}
	}
	
	// fx stopper

	IEnumerator StopFX(ParticleSystem ps)
	{
		// Each purchase particle is stopped and its holder deactivated after 5 seconds of scaled
		// time, which returns it to the inactive pool.
		yield return new WaitForSeconds(5f);
		if(ps!=null)
		{
			ps.Stop();
			ps.transform.parent.gameObject.SetActive(false);
		}
	}

	////////////////////////////
	/// Info

	public void MoneyRainInfo(UILabel title, UILabel infoText)
	{
		// Each Info method writes a localized title and description into the labels it receives.
		// The keys are fixed pairs for each bonus.
		title.text = Lang.Get("B014");
		infoText.text = Lang.Get("B001");
	}

	public void DoubleMoneyInfo(UILabel title, UILabel infoText)
	{
		title.text = Lang.Get("B015");
		infoText.text = Lang.Get("B002");
	}

	public void OneUpInfo(UILabel title, UILabel infoText)
	{
		title.text = Lang.Get("B016");
		infoText.text = Lang.Get("B003");
	}

	public void NoSpikeInfo(UILabel title, UILabel infoText)
	{
		title.text = Lang.Get("B017");
		infoText.text = Lang.Get("B004");
	}

	public void MoneyBoxInfo(UILabel title, UILabel infoText)
	{
		title.text = Lang.Get("B018");
		infoText.text = Lang.Get("B005");
	}

	public void SpikeIntoGemInfo(UILabel title, UILabel infoText)
	{
		title.text = Lang.Get("B019");
		infoText.text = Lang.Get("B006");
	}

	public void BigRewardInfo(UILabel title, UILabel infoText)
	{
		title.text = Lang.Get("B020");
		infoText.text = Lang.Get("B007");
	}

	public void MagnetInfo(UILabel title, UILabel infoText)
	{
		title.text = Lang.Get("B021");
		infoText.text = Lang.Get("B008");
	}

	public void EnemiesGiveGemsInfo(UILabel title, UILabel infoText)
	{
		title.text = Lang.Get("B022");
		infoText.text = Lang.Get("B009");
	}

	public void TransformSpikesCoinsInfo(UILabel title, UILabel infoText)
	{
		title.text = Lang.Get("B025");
		infoText.text = Lang.Get("B012");
	}

	public void ProtectionBubbleInfo(UILabel title, UILabel infoText)
	{
		title.text = Lang.Get("B023");
		infoText.text = Lang.Get("B010");
	}

	public void InvincibilityInfo(UILabel title, UILabel infoText)
	{
		title.text = Lang.Get("B024");
		infoText.text = Lang.Get("B011");
	}

	public void DoubleMetersInfo(UILabel title, UILabel infoText)
	{
		title.text = Lang.Get("B027");
		infoText.text = Lang.Get("B028");
	}

	////////////////////////////
	/// methods

	IEnumerator WaitForTutoA()
	{
		// Runs 0.75 s after the second-stage free magnet. It shows text T013, moves the hand to y
		// 5000 and enlarges the mask, then grants and displays a 500-coin reward.
		yield return new WaitForSeconds(0.75f);
		UIData.fTLBlackScreenPanel.gameObject.SetActive(true);
		UIData.fTLBumpMenuLabel.GetComponent<Animator>().SetTrigger("Punch");
		UIData.fTLBumpMenuLabel.text = Lang.Get("T013");
		UIData.fTLHandSprite.transform.localPosition = new Vector3(350f, 5000f, 0f);
		UIData.fTLBlackScreenSprite.transform.localPosition = new Vector3(240f, -2660f, 0f);
		UIData.fTLBlackScreenSprite.height = 9340;
		UIData.fTLBlackScreenSprite.width = 9660;
        UIData.mainMenuQuestRewardLabel.gameObject.SetActive(false);
        UIData.mainMenuQuestRewardCoinsLabel.gameObject.SetActive(true);
        UIData.mainMenuQuestRewardGemsLabel.gameObject.SetActive(false);
        UIData.mainMenuQuestRewardCoinsLabel.text = string.Empty+500;
        GameManager.addCoinsMenu(500);
        // The reward sprite uses four tweens. It snaps to the off-screen shift, slides to 0 over
        // 0.4 s and runs DoFX, then after 3.5 s slides to the negative shift and calls ChangeTuto.
        // At 4 s it snaps back to the positive shift for the next reward.
        UIData.mainMenuQuestRewardSprite.transform.DOLocalMoveX(GV._shiftXQuestReward, 0f).SetId("char1").OnPlay(WooshAparition);
        UIData.mainMenuQuestRewardSprite.transform.DOLocalMoveX(0, 0.4f).SetId("char2").OnComplete(DoFX);
        UIData.mainMenuQuestRewardSprite.transform.DOLocalMoveX(-GV._shiftXQuestReward, 0.4f).SetId("char3").SetDelay(3.5f).OnPlay(WooshDisparition).OnComplete(ChangeTuto);
        UIData.mainMenuQuestRewardSprite.transform.DOLocalMoveX(GV._shiftXQuestReward, 0f).SetId("char4").SetDelay(4f);
	}

	/// <summary>
	/// Sets up the mask at once and, after 0.75 s, shows text T014 with the hand at (350, 300) and
	/// a tall mask.
	/// </summary>
	IEnumerator WaitForTutoB()
	{
		// new tuto
		UIData.fTLBlackScreenPanel.gameObject.SetActive(true);
		UIData.fTLHandSprite.transform.localPosition = new Vector3(350f, 5000f, 0f);
		UIData.fTLBlackScreenSprite.transform.localPosition = new Vector3(240f, -2660f, 0f);
		UIData.fTLBlackScreenSprite.height = 9340;
		UIData.fTLBlackScreenSprite.width = 9660;
		yield return new WaitForSeconds(0.75f);
		UIData.fTLBumpMenuLabel.GetComponent<Animator>().SetTrigger("Punch");
		UIData.fTLBumpMenuLabel.text = Lang.Get("T014");
		UIData.fTLHandSprite.transform.localPosition = new Vector3(350f, 300f, 0f);
		UIData.fTLBlackScreenSprite.transform.localPosition = new Vector3(350f, 30f, 0f);
		UIData.fTLBlackScreenSprite.height = 17550;
		UIData.fTLBlackScreenSprite.width = 6895;
	}

	/// <summary>
	/// The same two-step pattern, showing text T016 with the hand at (350, -350). It is reached
	/// from the gem reward of WaitForTutotD through ChangeTuto2.
	/// </summary>
	IEnumerator WaitForTutotC()
	{
		// new tuto
		UIData.fTLBlackScreenPanel.gameObject.SetActive(true);
		UIData.fTLHandSprite.transform.localPosition = new Vector3(350f, 5000f, 0f);
		UIData.fTLBlackScreenSprite.transform.localPosition = new Vector3(240f, -2660f, 0f);
		UIData.fTLBlackScreenSprite.height = 9340;
		UIData.fTLBlackScreenSprite.width = 9660;
		yield return new WaitForSeconds(0.75f);
		UIData.fTLBumpMenuLabel.GetComponent<Animator>().SetTrigger("Punch");
		UIData.fTLBumpMenuLabel.text = Lang.Get("T016");
		UIData.fTLHandSprite.transform.localPosition = new Vector3(350f, -350f, 0f);
		UIData.fTLBlackScreenSprite.transform.localPosition = new Vector3(350f, -440f, 0f);
		UIData.fTLBlackScreenSprite.height = 5245;
		UIData.fTLBlackScreenSprite.width = 9660;
	}

	/// <summary>
	/// Started from a slot purchase while _tutoBoosterDoneB is false. After 0.75 s it shows text
	/// T015 and then runs the same reward sequence as WaitForTutoA, with 5 gems.
	/// </summary>
	IEnumerator WaitForTutotD()
	{
		UIData.fTLBlackScreenPanel.gameObject.SetActive(true);
		UIData.fTLHandSprite.transform.localPosition = new Vector3(350f, 5000f, 0f);
		UIData.fTLBlackScreenSprite.transform.localPosition = new Vector3(240f, -2660f, 0f);
		UIData.fTLBlackScreenSprite.height = 9340;
		UIData.fTLBlackScreenSprite.width = 9660;
		yield return new WaitForSeconds(0.75f);
		UIData.fTLBumpMenuLabel.GetComponent<Animator>().SetTrigger("Punch");
		UIData.fTLBumpMenuLabel.text = Lang.Get("T015");
		UIData.fTLHandSprite.transform.localPosition = new Vector3(350f, 5000f, 0f);
		UIData.fTLBlackScreenSprite.transform.localPosition = new Vector3(240f, -2660f, 0f);
		UIData.fTLBlackScreenSprite.height = 9340;
		UIData.fTLBlackScreenSprite.width = 9660;
        UIData.mainMenuQuestRewardLabel.gameObject.SetActive(false);
        UIData.mainMenuQuestRewardCoinsLabel.gameObject.SetActive(false);
        UIData.mainMenuQuestRewardGemsLabel.gameObject.SetActive(true);
        UIData.mainMenuQuestRewardGemsLabel.text = string.Empty+5;
        // Credits the 5 gems. DoFX2 saves the game when the reward sprite has slid in.
        GameManager.addGemsMenu(5);
        UIData.mainMenuQuestRewardSprite.transform.DOLocalMoveX(GV._shiftXQuestReward, 0f).SetId("char1").OnPlay(WooshAparition);
        UIData.mainMenuQuestRewardSprite.transform.DOLocalMoveX(0, 0.4f).SetId("char2").OnComplete(DoFX2);
        // When the exit slide completes, ChangeTuto2 starts WaitForTutotC for the next tutorial
        // text.
        UIData.mainMenuQuestRewardSprite.transform.DOLocalMoveX(-GV._shiftXQuestReward, 0.4f).SetId("char3").SetDelay(3.5f).OnPlay(WooshDisparition).OnComplete(ChangeTuto2);
        UIData.mainMenuQuestRewardSprite.transform.DOLocalMoveX(GV._shiftXQuestReward, 0f).SetId("char4").SetDelay(4f);
	}
}
