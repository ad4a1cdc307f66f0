// The GameplayRoom as the start builds it: the scene's own bindings, components and inspector data, used as a player
// would through the start's clicks and taps.
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StartTests
{
	// The promo button opens the code pop-up; a wrong code typed in gives nothing, the right one (any case) pays once and
	// the button goes away.
	[Fact]
	public void APromoCodePaysOnceAndOnlyWhenRight()
	{
		Host.Menu();
		Host.Frames(1);
		Host.Click(Host.Widget<UIButton>("MainPanel/PromoCodeButton"));
		Assert.Equal(1f, UIData.promoCodePanel.alpha);
		User.Do("type PromoCodePanel/PCPinputLabel ANNECY2016");
		Assert.Equal((0, 0), (GV._coins, GV._gems));
		User.Do("type PromoCodePanel/PCPinputLabel annecy2017");
		Assert.Equal((100000, 10000, true), (GV._coins, GV._gems, MCS._charactersData.Single(c => c._characterName == "Pirate Sherwood")._unlocked));
		Assert.False(UIData.promoCodeButton.gameObject.activeSelf);
	}

	// One coin short of Cowboy Angelo, the top-up pop-up's buy button starts the coin pack's purchase: unpaid, nothing
	// is given; paid (the test's call), the pack's coins.
	[Fact]
	public void TheTopUpPopUpsBuyButtonStartsThePurchase()
	{
		Host.Menu();
		GameManager.addCoinsMenu(49999);
		Host.Click(UIData.characterButton);
		Host.Seconds(0.5f);
		User.Do("drag CharacterPanel/ScrollView -" + UIData.uIWrapContentCharsUIGrid.GetComponent<UIWrapContent>().itemSize + " 0");
		Host.Seconds(0.5f);
		foreach (bool paid in new[] { false, true })
		{
			Host.Click(UIData.buyCharacterButton);
			Host.Seconds(0.5f);
			Assert.Equal(1f, UIData.independentPopUpPanel.alpha);
			if (paid)
			{
				UnityPurchasing.PayNextPurchaseForTest();
			}
			Host.Click(UIData.buyIndependentButton);
			Host.Seconds(0.5f);
			Assert.Equal(paid ? 49999 + ShopMenu._items[0]._revenueAmount : 49999, GV._coins);
		}
	}

	// A banner shifts the options button down by 1.75 banner heights; the next launch shifts it again on its first
	// frame and still loads the save.
	[Fact]
	public void ABannerShiftsTheUIAndTheNextLaunchStillLoadsTheSave()
	{
		Host.Boot();
		string folder = Application.persistentDataPath;
		AdinCube.Banner.ReadyForTest(50);
		Host.Frames(3);
		Assert.Equal(-87, UIData.optionButton.GetComponent<UISprite>().topAnchor.absolute);
		GameManager.addCoinsMenu(300);
		Host.Boot(folder);
		Assert.Equal((-87, 300), (UIData.optionButton.GetComponent<UISprite>().topAnchor.absolute, GV._coins));
	}

	// Out of lives, the pop-up's extra-life button plays a rewarded ad and the run goes on.
	[Fact]
	public void ARewardedAdGivesOneMoreLife()
	{
		Host.StartRun();
		Host.Die();
		Assert.Equal(1f, UIData.endRunOneMorelifePanel.alpha);
		AdinCube.Rewarded.ReadyForTest();
		Host.Click(UIData.extraLifeEndRunButton);
		Host.Seconds(1f);
		float x = DP._player.transform.position.x;
		Host.Seconds(1f);
		Assert.Equal((0f, true, "Run"), (UIData.endRunOneMorelifePanel.alpha, DP._didHeartPlusOnce, DP._currentState));
		Assert.True(DP._player.transform.position.x > x + 1f);
	}

	// Presses that found no ad leave nothing behind: the ad that plays at last gives one more life, once.
	[Fact]
	public void OneMoreLifeComesOnceAfterPressesThatFoundNoAd()
	{
		Host.StartRun();
		Host.Die();
		foreach (bool ad in new[] { false, false, true })
		{
			if (ad)
			{
				AdinCube.Rewarded.ReadyForTest();
			}
			Host.Click(UIData.extraLifeEndRunButton);
			Host.Seconds(1.5f);
		}
		Assert.Equal(("Run", 1), (DP._currentState, Facebook.Unity.FB.LoggedAppEvents.Count(e => e.Name == "Did replay in daily")));
	}

	// The menu's music plays on its clip; the options' music switch stops it.
	[Fact]
	public void TheMenuMusicPlaysAndTheOptionsSwitchStopsIt()
	{
		Host.Menu();
		AudioSource music = SoundManager.singleton.arrAudioSources[2];
		Assert.Equal((true, SoundManager.singleton.musiqueMenu), (music.isPlaying, music.clip));
		Host.Click(UIData.optionButton);
		Host.Click(UIData.musicButton);
		Host.Frames(1);
		Assert.False(music.isPlaying);
	}

	// A fixed-text label of the options shows its text in the language chosen with the arrows.
	[Fact]
	public void AFixedTextLabelFollowsTheLanguage()
	{
		Host.Menu();
		Host.Click(UIData.optionButton);
		Assert.Equal("Music", UIData.musicLabel.text);
		Host.Click(UIData.nextLangButton);
		Assert.Equal("Musica", UIData.musicLabel.text);
	}
}
