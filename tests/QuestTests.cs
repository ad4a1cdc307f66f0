// Quests of the current character redeemed from the main menu's gifts, and the rewards they pay.
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class QuestTests
{
	static bool[] Gifts()
	{
		return new[] { UIData.redeem1Button.enabled, UIData.redeem2Button.enabled, UIData.redeem3Button.enabled };
	}

	static string[] QuestLabels()
	{
		return new[] { UIData.mainMenuObj1Label.text, UIData.mainMenuObj2Label.text, UIData.mainMenuObj3Label.text };
	}

	// Ten jumps finish Angelo's jump quest; back home through the pause menu its gift opens and pays the first
	// reward, Lola, who stays unlocked at the next launch.
	[Fact]
	public void RedeemingTheFinishedJumpQuestUnlocksLolaForGood()
	{
		Host.StartRun();
		string save = Application.persistentDataPath;
		Character angelo = GameManager.singleton._currentChar;
		for (int i = 0; i < 10; i++)
		{
			Host.Tap();
			Host.Seconds(0.8f);
		}
		Host.Click(UIData.inGamePauseButton);
		Host.Click(UIData.pauseHomeButton);
		Host.Seconds(1.5f);
		Assert.Equal(1f, UIData.mainPanel.alpha);
		Assert.Equal(angelo.GetAchvName(1), UIData.mainMenuObj2Label.text);
		// The jump quest's gift opens; the coins quest's may too, when the run's random coins finish it.
		Assert.Equal(new[] { true, false }, Gifts().Skip(1));

		Host.Click(UIData.redeem2Button);
		Host.Seconds(0.5f);
		CharacterShopMenu.CharacterData lola = MCS._charactersData.Single(c => c._characterName == "Lola");
		Assert.Equal((true, 1f, 0f, "LOLA" + Lang.Get("MS008")), (lola._unlocked, UIData.characterUnlockedPanel.alpha, UIData.mainPanel.alpha, UIData.characternameCULabel.text));
		Assert.Equal((1, 1, true), (Achievement.iteratorReward, Host.Saved().iteratorRewardQuest, Host.Saved()._charactersDataUnlocked.Contains("lola_rig")));
		Host.Click(UIData.characterNextCUButton);
		Host.Seconds(1f);
		// The redeemed quest leaves the menu: the others move up and the first waiting one comes in third.
		Assert.Equal(new[] { 0, 2, 3 }.Select(angelo.GetAchvName), QuestLabels());

		Host.Boot(save);
		Assert.Equal((true, 1), (MCS._charactersData.Single(c => c._characterName == "Lola")._unlocked, Achievement.iteratorReward));
		Assert.True(GV._unlockedCharacters.Single(c => c._charID == "Angelo")._achievements[1]._redeemed);
	}

	// With Lola already owned (the all-characters pack), her reward pays 500 gems instead; the next gift pays the
	// next reward in the rolled list, coins.
	[Fact]
	public void LolaAlreadyOwnedPays500GemsAndTheNextRewardIsCoins()
	{
		Host.Menu();
		UnityPurchasing.CompletePurchaseForTest("PACKALLCHARS");
		Character angelo = GameManager.singleton._currentChar;
		// A run's counters finish the coins and jump quests, as its frames check them; the run then goes home.
		angelo._coinsCount += 10;
		angelo._jumpCount += 10;
		angelo.CheckAchievements();
		MenuManager.singleton.Home();
		Host.Seconds(1.5f);
		Assert.Equal(new[] { true, true, false }, Gifts());

		Host.Click(UIData.redeem1Button);
		Host.Seconds(1f);
		Assert.Equal((500, "500", true, false), (GV._gems, UIData.mainMenuQuestRewardGemsLabel.text, UIData.mainMenuQuestRewardGemsLabel.gameObject.activeSelf, UIData.mainMenuQuestRewardCoinsLabel.gameObject.activeSelf));
		Assert.Equal(new[] { true, false, false }, Gifts());

		Host.Click(UIData.redeem1Button);
		Host.Seconds(1f);
		Assert.Equal(GV._coins.ToString(), UIData.mainMenuQuestRewardCoinsLabel.text);
		Assert.True(GV._coins > 0);
		Assert.Equal((true, false, 0f), (UIData.mainMenuQuestRewardCoinsLabel.gameObject.activeSelf, UIData.mainMenuQuestRewardGemsLabel.gameObject.activeSelf, UIData.mainMenuQuestRewardSprite.transform.localPosition.x));
		Assert.Equal((2, GV._coins, 500), (Achievement.iteratorReward, Host.Saved()._coins, Host.Saved()._gems));
	}
}
