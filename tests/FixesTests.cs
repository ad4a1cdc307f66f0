// Seasonal packs, the runner at relaunch, rewarded ads and friends' pins: the game's own parts that were not joined
// or gave a wrong result.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class FixesTests
{
	// With the seasonal events on from the launch, both packs' pop-ups offer themselves on the third return to the menu
	// (here from the options); closed, the Halloween one opens again with the menu's pack button, and buying it gives
	// its five characters for 1500 of 2000 gems, for good.
	[Fact]
	public void TheSeasonalPacksPopUpAndTheHalloweenButtonOpensItsPackWhichBuyingGives()
	{
		Host.Fresh();
		GV._halloweenEvent = GV._christmasEvent = true;
		Scenes.BuildGameplayRoom();
		Host.Frames(3);
		GV._tutoDone = GV._tutoGotLola = GV._tutoGotLolaB = true;
		Input.SimulateMouseDown(0);
		Host.Frames(1);
		GameManager.addGemsMenu(2000);
		for (int i = 0; i < 3; i++)
		{
			Host.Click(UIData.optionButton);
			Host.Click(UIData.optionBackButton);
		}
		Host.Seconds(0.5f);
		Assert.Equal((1f, 1f), (UIData.halloweenPopUpPanel.alpha, UIData.christmasPopUpPanel.alpha));
		Host.Click(UIData.halloweenCloseButton);
		Host.Seconds(0.5f);
		Host.Click(UIData.halloweenPackButton);
		Host.Seconds(0.5f);
		Assert.Equal(1f, UIData.halloweenPopUpPanel.alpha);
		// The buy is the start's last command: its end writes PlayerPrefs, so the pack is still bought at the next launch.
		User.Session(new StringReader("click HalloweenPopUpPanel/CharacterANDBumpMenuTypePanel/BuyHalloweenButton\nwait 0.5"));
		Assert.Equal((5, 500, true, 0f), (MCS._charactersData.Count(c => CharacterShopMenu._singleton.IsHalloweenCharacter(c._characterName) && c._unlocked), GV._gems, GV._boughtHalloweenPack, UIData.halloweenPopUpPanel.alpha));
		Host.Boot(Application.persistentDataPath);
		Assert.True(GV._boughtHalloweenPack);
	}

	// A new player relaunches before choosing: Angelo runs, the one the save holds. Then Cowboy Angelo (from the starter
	// pack), picked with the menu's arrow, jumps three times in a run; at the next launch he runs again, with those
	// jumps, and the money labels show the saved money.
	[Fact]
	public void TheChosenRunnerAndItsQuestProgressComeBackAtTheNextLaunch()
	{
		Host.Boot();
		string save = Application.persistentDataPath;
		Host.Boot(save);
		Assert.Same(GV._unlockedCharacters.Single(c => c._charID == "Angelo"), GameManager.singleton._currentChar);
		GV._tutoDone = GV._tutoGotLola = GV._tutoGotLolaB = true;
		Input.SimulateMouseDown(0);
		Host.Frames(1);
		UnityPurchasing.CompletePurchaseForTest("PACKSTARTER");
		Host.Click(UIData.characterButton);
		Host.Click(UIData.characterBackButton);
		Host.Seconds(0.5f);
		Host.Click(UIData.nextCharacterButton);
		Host.Seconds(0.5f);
		Host.Click(UIData.startButton);
		for (int i = 0; i < 3; i++)
		{
			Host.Tap();
			Host.Seconds(0.8f);
		}
		Host.Click(UIData.inGamePauseButton);
		Host.Click(UIData.pauseHomeButton);
		Host.Seconds(1.5f);
		int coins = GV._coins;

		Host.Boot(save);
		Character runner = GameManager.singleton._currentChar;
		Assert.Equal(("Cowboy Angelo", 3, "Cowboy Angelo"), (runner._charID, runner._jumpCount, MCS._actChar._characterName));
		Assert.Same(runner, GV._unlockedCharacters.Single(c => c._charID == "Cowboy Angelo"));
		Assert.Equal((MCS._actChar._order + " Cowboy Angelo", coins.ToString()), (DP._playerAnimator.gameObject.name, UIData.anchorMoneyPanelCoinCoinLabel.text));
	}

	// Two presses find no ad ready, the third plays one: one reward, on the main menu's free gems as on the pause
	// menu's heart.
	[Fact]
	public void OneRewardedAdPaysOnceAfterPressesThatFoundNoAd()
	{
		void ThreePresses(System.Action press)
		{
			foreach (bool ad in new[] { false, false, true })
			{
				if (ad)
				{
					AdinCube.Rewarded.ReadyForTest();
				}
				press();
				Host.Seconds(3);
			}
		}
		Host.Menu();
		ThreePresses(() => Host.Click(UIData.adFreeRewardButton));
		Host.Click(UIData.startButton);
		Host.Seconds(1);
		ThreePresses(() =>
		{
			Host.Click(UIData.inGamePauseButton);
			Host.Click(UIData.pauseExtralifeButton);
			Host.Click(UIData.pauseStartButton);
		});
		Assert.Equal((10, 1, 1), (GV._gems, GV._extraLife, DP._followers.Count(f => f.gameObject.activeSelf)));
	}

	// A menu ad closed before its end pays nothing, then or at the next ad: the pause menu's ad gives its heart only.
	[Fact]
	public void AMenuAdClosedBeforeItsEndPaysNothingLater()
	{
		Host.Menu();
		AdinCube.Rewarded.ReadyForTest(false);
		Host.Click(UIData.adFreeRewardButton);
		Host.Seconds(3);
		Host.Click(UIData.startButton);
		Host.Seconds(1);
		Host.Click(UIData.inGamePauseButton);
		AdinCube.Rewarded.ReadyForTest();
		Host.Click(UIData.pauseExtralifeButton);
		Host.Seconds(3);
		Assert.Equal((0, 1), (GV._gems, GV._extraLife));
	}

	// Logged in, with Bob at 100 m (world 1, its second pin), Cy at 400 m (world 2) and the player, the end of a run
	// in world 1 puts Bob's picture on his pin and Cy's on none.
	[Fact]
	public void AtTheEndOfARunEachFriendsPictureSitsOnThePinOfItsScore()
	{
		Host.Menu();
		Host.Click(UIData.challengeFriendsFacebookButton);
		FB.LogInForTest("me");
		FB.SetGraphResultForTest("/app/scores?fields=score", "{\"data\":[{\"score\":100,\"user\":{\"id\":\"bob\",\"name\":\"Bob\"}},{\"score\":400,\"user\":{\"id\":\"cy\",\"name\":\"Cy\"}},{\"score\":10,\"user\":{\"id\":\"me\",\"name\":\"Ann\"}}]}");
		Dictionary<string, Texture2D> pictures = new[] { "bob", "cy", "me" }.ToDictionary(id => id, id => new Texture2D(128, 128));
		foreach (KeyValuePair<string, Texture2D> p in pictures)
		{
			FB.SetGraphResultForTest(p.Key + "/picture?type=square&height=128&width=128", "{}", p.Value);
		}
		Host.Click(UIData.doLoginButton);
		Host.Click(UIData.startButton);
		Host.Die();
		Host.Click(UIData.closePopUpEndRUnOneMoreFailButton);
		Host.Seconds(1.5f);
		Texture[][] onPins = MenuEndGame._worldPins.Skip(4).Select(pin => pin.GetComponentsInChildren<UITexture>().Where(t => t.name.EndsWith(" Texture")).Select(t => t.mainTexture).ToArray()).ToArray();
		Assert.Equal(new[] { new Texture[0], new Texture[] { pictures["bob"] }, new Texture[0], new Texture[0] }, onPins);
	}
}
