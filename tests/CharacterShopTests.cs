// The character shop opened from the main menu: its carousel, the buy button, the top-up offer and the pick that runs.
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class CharacterShopTests
{
	// A returning player with the given coins and gems opens the shop with the menu's button and drags the carousel
	// the given number of slots to the left, stopping 10 units short, as a finger does.
	static void ShopAt(int slot, int coins, int gems)
	{
		Host.Menu();
		GameManager.addCoinsMenu(coins);
		GameManager.addGemsMenu(gems);
		Host.Click(UIData.characterButton);
		Host.Seconds(0.5f);
		User.Do("drag CharacterPanel/ScrollView " + (10 - slot * UIData.uIWrapContentCharsUIGrid.GetComponent<UIWrapContent>().itemSize) + " 0");
		Host.Seconds(0.5f);
	}

	// One coin short, the buy button offers the smallest coin pack instead; with the coin given, it buys Cowboy
	// Angelo, and going back puts him in the run.
	[Fact]
	public void BuyingACharacterWithCoinsUnlocksItAndGoingBackMakesItTheRunner()
	{
		ShopAt(1, 49999, 0);
		CharacterShopMenu.CharacterData cowboy = MCS._charactersData[1];
		Assert.Equal((1f, "Cowboy Angelo", "50000", true), (UIData.characterPanel.alpha, UIData.characterNameLabel.text, UIData.characterPriceLabel.text, UIData.buyCharacterButton.gameObject.activeSelf));
		Host.Click(UIData.buyCharacterButton);
		Host.Seconds(0.5f);
		Assert.Equal((49999, false, 1f), (GV._coins, cowboy._unlocked, UIData.independentPopUpPanel.alpha));
		Assert.Equal(("WANT SOME MORE COINS?", ShopMenu._items[0]._price), (UIData.titleCharacterMenuTypeLabel.text, UIData.priceIndependentLabel.text));
		Host.Click(UIData.goBackToCharacterIndependentButton);
		GameManager.addCoinsMenu(1);
		Host.Seconds(0.5f);
		Assert.Equal(0f, UIData.independentPopUpPanel.alpha);

		Host.Click(UIData.buyCharacterButton);
		Host.Seconds(0.5f);
		Assert.Equal((0, "0", true), (GV._coins, UIData.anchorMoneyPanelCoinCoinLabel.text, cowboy._unlocked));
		// The buy panel's clip slides over to the run buttons.
		Assert.Equal((new Vector4(-210f, 0f, 0f, 200f), true), (UIData.buttonBuyPanel.baseClipRegion, UIData.characterGoButton.gameObject.activeSelf));
		Assert.Equal((0, true), (Host.Saved()._coins, Host.Saved()._charactersDataUnlocked.Contains("AngeloCowboy_rig")));
		Host.Click(UIData.characterBackButton);
		Host.Seconds(0.5f);
		Assert.Equal((0f, 1f), (UIData.characterPanel.alpha, UIData.mainPanel.alpha));
		Assert.Equal("Cowboy Angelo", GameManager.singleton._currentChar._charID);
		Assert.Same(cowboy, MCS._actChar);
		Assert.Equal("Cowboy Angelo", Host.Saved()._actChar._characterName);
	}

	// Dark Angelo is paid in gems; buying him unlocks a Play Games achievement, reported only when signed in
	// (signed out, GPGScript asks to sign in instead).
	[Fact]
	public void BuyingDarkAngeloWithGemsReportsItsAchievementOnlyWhenSignedIn()
	{
		foreach (bool signedIn in new[] { false, true })
		{
			ShopAt(2, 0, 1500);
			if (signedIn)
			{
				Social.SignInForTest();
			}
			Assert.Equal("Dark Angelo", UIData.characterNameLabel.text);
			Host.Click(UIData.buyCharacterButton);
			Host.Seconds(0.5f);
			Assert.Equal((0, "0", true), (GV._gems, UIData.anchorMoneyPanelGemGemLabel.text, MCS._charactersData[2]._unlocked));
			Assert.Equal(signedIn ? new[] { "ACHIEVEMENT_ID_PLACEHOLDER" } : new string[0], Social.ReportedProgress.Keys.ToArray());
		}
	}

	// With the day's challenge done, the shop's run button starts one run: it builds one island, a landing and nine
	// chunks.
	[Fact]
	public void WithTheDailyDoneTheShopsRunButtonStartsOneRun()
	{
		Host.Menu();
		GV._isDailyDone = true;
		Host.Click(UIData.characterButton);
		Host.Seconds(0.5f);
		Host.Click(UIData.characterInfiniteRunButton);
		Assert.Equal(("Run", 9), (DP._currentState, UnityEngine.Analytics.Analytics.SentEvents.Count(e => e.Key == "Generate Island")));
	}

	// The menu's arrows pick among the owned characters only (the starter pack's three and Angelo), in shop order,
	// wrapping at both ends; the pick runs and its quests show.
	[Fact]
	public void TheMenuArrowsPickAmongOwnedCharactersOnlyAndWrap()
	{
		Host.Menu();
		UnityPurchasing.CompletePurchaseForTest("PACKSTARTER");
		// A returning player has left the shop at least once (its tutorial): that picked the character that runs.
		Host.Click(UIData.characterButton);
		Host.Click(UIData.characterBackButton);
		Host.Seconds(0.5f);
		string[] picked = new[] { UIData.nextCharacterButton, UIData.nextCharacterButton, UIData.nextCharacterButton, UIData.nextCharacterButton, UIData.previousCharacterButton }.Select(b =>
		{
			Host.Click(b);
			Host.Seconds(0.5f);
			Assert.Equal(GameManager.singleton._currentChar.GetAchvName(0), UIData.mainMenuObj1Label.text);
			return GameManager.singleton._currentChar._charID;
		}).ToArray();
		Assert.Equal(new[] { "Cowboy Angelo", "Magica Lola", "Pirate Sherwood", "Angelo", "Pirate Sherwood" }, picked);
		Assert.Equal("Pirate Sherwood", MCS._actChar._characterName);
		Assert.Equal(MCS._actChar._order + " Pirate Sherwood", DP._playerAnimator.gameObject.name);
	}
}
