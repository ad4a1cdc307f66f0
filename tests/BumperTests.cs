using System.Linq;
using UnityEngine;
using Xunit;

public class BumperTests
{
	// A returning player who has done the booster and daily tutorials runs the first island (ten chunks) to its bumper,
	// flies, and the booster menu opens in the air; the first slot's booster is bought and the player goes on.
	[Fact]
	public void AtTheBumperABoosterBoughtInTheMenuRidesIntoTheNextIsland()
	{
		Host.Menu();
		GV._didTutoDaily = GV._tutoBoosterDone = GV._tutoBoosterDoneB = true;
		GameManager.addCoinsMenu(1000);
		GameManager.addGemsMenu(100);
		Host.Click(UIData.startButton);
		for (int i = 0; i < 160 && DP._currentState != "Bump"; i++)
		{
			Host.Seconds(0.25f);
		}
		Assert.Equal(1, DP._bumpState);
		Host.Seconds(1.5f);
		Assert.Equal(("Bump", 3, 1f, 1f), (DP._currentState, DP._bumpState, UIData.bumperPanel.alpha, UIData.nonChallengePanel.alpha));
		// The slot shows its price and currency; the money panel the wallet with the island's coins.
		int price = int.Parse(UIData.price1Label.text);
		bool coins = UIData.slot1CoinSprite.alpha == 1f;
		int c0 = GV._coins, g0 = GV._gems;
		Assert.Equal(c0.ToString(), UIData.anchorMoneyPanelCoinCoinLabel.text);
		Host.Click(UIData.slot1Button);
		Assert.Equal(coins ? (c0 - price, g0) : (c0, g0 - price), (GV._coins, GV._gems));
		BoostType boost = Assert.Single(LevelManager.singleton._boostType);
		Assert.False(UIData.slot1Button.isEnabled);

		Host.Click(UIData.skipButton);
		Host.Seconds(3f);
		Assert.Equal(("Run", 0f, "1 - 2", EnvType.ORANGE), (DP._currentState, UIData.bumperPanel.alpha, UIData.inGameIslandNbLabel.text, LevelManager.singleton._envType));
		Assert.Equal(new[] { boost }, LevelManager.singleton._boostType);
	}

	// A player who jumps just before the cannon is caught by the bumper in the air, and the island ends at the
	// bumper menu; under the Big Reward (as bought at the last bumper) the coins before the cannon come as gems.
	[Fact]
	public void AJumpAtTheBumperStillEndsTheIslandAtTheBumperMenu()
	{
		Host.Menu();
		GV._didTutoDaily = GV._tutoBoosterDone = GV._tutoBoosterDoneB = true;
		Host.Click(UIData.startButton);
		LevelManager.singleton._boostType.Add(BoostType.BIGREWARD);
		for (int i = 0; i < 160 && DP._bumpState != 1; i++)
		{
			Host.Seconds(0.25f);
		}
		Assert.Equal(("Run", 1), (DP._currentState, DP._bumpState));
		Host.Tap();
		Assert.Equal("Jump", DP._currentState);
		Host.Seconds(2f);
		Assert.Equal(("Bump", 3, 1f), (DP._currentState, DP._bumpState, UIData.bumperPanel.alpha));
		Assert.True(MenuManager.singleton._tmpGem > 0);
	}

	// Every booster the menu may put in a slot is charged price x times used, in its own currency, only when the wallet
	// holds that much; a bought one is queued for the next island and costs twice as much the next time.
	[Fact]
	public void EveryBoosterIsChargedItsPriceInItsCurrencyOnlyWhenAffordable()
	{
		Host.Menu();
		GV._tutoBoosterDone = GV._tutoBoosterDoneB = true;
		// Once the menus' opening fades are over, the bumper menu shows, as in the air over a bumper.
		Host.Seconds(1f);
		UIData.bumperPanel.alpha = 1f;
		UIButton slot = UIData.slot1Button;
		foreach (BumpMenu.Bonus b in BumpMenu._sprites)
		{
			// Bound by name, as BumpMenu.ChooseBonus binds a slot.
			slot.onClick.Clear();
			slot.onClick.Add(new EventDelegate(BonusFunctions.singleton, b._BonusName));
			foreach (int wallet in new[] { b._price - 1, b._price })
			{
				LevelManager.singleton._boostType.Clear();
				GV._coins = b._type == "coin" ? wallet : 0;
				GV._gems = b._type == "gem" ? wallet : 0;
				slot.isEnabled = true;
				Host.Click(slot);
				bool bought = wallet == b._price;
				Assert.Equal((b._BonusName, bought ? 0 : wallet, bought ? 1 : 0, bought ? 2 : 1), (b._BonusName, GV._coins + GV._gems, LevelManager.singleton._boostType.Count, b._timesUsed));
			}
		}
	}

	// Each bump moves on to the next of a world's four islands; the one after the last starts the next world.
	[Fact]
	public void EachBumpGoesToTheNextIslandAndAfterTheFourthToTheNextWorld()
	{
		Host.StartRun();
		string[] shown = Enumerable.Range(0, 4).Select(_ =>
		{
			// As Bump does: the next island's colour on take-off, the island built on the way down.
			LevelManager.singleton.BumpInit();
			LevelManager.singleton.reset();
			LevelManager.singleton.Init();
			MenuInGame.DisplayIslandName();
			return UIData.inGameIslandNbLabel.text;
		}).ToArray();
		Assert.Equal(new[] { "1 - 2", "1 - 3", "1 - 4", "2 - 1" }, shown);
	}
}
