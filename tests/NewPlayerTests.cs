// A new player's way in, as the start delivers it: the tutorial run, the first quest's gift, the character shop's first
// visit, then the booster tutorial at the first two bumpers.
using System.Linq;
using UnityEngine;
using Xunit;

public class NewPlayerTests
{
	// The logo's tap starts the tutorial; a tap lets go of its bar, and its bumper leads into the daily challenge's
	// tutorial, whose checkpoint menu goes home. There the first quest is done: its gift gives Lola, whose screen opens
	// the shop; the shop's first visit scrolls by itself, and back on the menu its start button starts a run.
	[Fact]
	public void FromTheFirstTapThroughTheFirstGiftAndTheShopToTheMenusStartButton()
	{
		Host.Boot();
		// The daily tutorial's level is drawn from the date; a fixed one, its easiest chunk throughout, is the same any day.
		ChunkChooser.singleton._challengeRunDiff.AddRange(Enumerable.Repeat(1, 80));
		ChunkChooser.singleton._challengeRunChunk.AddRange(Enumerable.Repeat(0, 80));
		User.Do("tap");
		Host.Until(() => DP._currentState == "GrabBar");
		User.Do("tap");
		Host.Until(() => User.Shows(UIData.challengeHomeButton.transform));
		User.Do("click BumperPanel/ChallengePanel/ChallengeHomeButton");
		User.Do("wait 3");
		Assert.Contains("FTLBumpMenuLabel: " + Lang.Get("T009"), User.Show("FTLBlackScreenPanel"));
		User.Do("click MainPanel/MainMenuObjSprite/BackgroundObj1Sprite/Redeem1Button");
		User.Do("wait 1");
		Assert.True(MCS._charactersData.Single(c => c._characterName == "Lola")._unlocked);
		Assert.True(Host.Saved()._tutoGotLola);
		User.Do("click CharacterUnlockedPanel/CharacterSelectCUButton");
		User.Do("wait 3");
		Assert.Equal((true, "Lola"), (Host.Saved()._tutoGotLolaB, UIData.characterNameLabel.text));
		User.Do("click CharacterPanel/CharacterBackButton");
		User.Do("wait 1");
		User.Do("click MainPanel/StartButton");
		User.Do("wait 1");
		Assert.Equal(("Run", 0f), (DP._currentState, UIData.mainPanel.alpha));
	}

	// At the first bumper the tutorial offers the first slot's power-up for free; at the second, once more, then 500
	// coins that buy the second slot, a reroll, and the combination it shows. Both steps are saved.
	[Fact]
	public void TheBoosterTutorialsTwoStepsAtTheFirstTwoBumpers()
	{
		Host.Menu();
		GV._didTutoDaily = true;
		// The coins of the tutorial's runs, enough for the combination after the slot's 500.
		GameManager.addCoinsMenu(100);
		User.Do("click MainPanel/StartButton");
		Host.Until(() => DP._currentState == "Bump");
		User.Do("wait 1");
		User.Do("click BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/slot1Button");
		Assert.Equal((true, Lang.Get("T012")), (GV._tutoBoosterDone, UIData.fTLBumpMenuLabel.text));
		User.Do("click BumperPanel/NonChallengePanel/SkipButton");
		Host.Until(() => DP._currentState == "Run");
		Host.Until(() => DP._currentState == "Bump");
		User.Do("wait 1");
		int coins = GV._coins;
		User.Do("click BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/slot1Button");
		User.Do("wait 1");
		Assert.Equal(coins + 500, GV._coins);
		foreach (string button in new[] { "Slot2Panel/slot2Button", "RerollButton", "Slot2Panel/slot2Button" })
		{
			User.Do("click BumperPanel/NonChallengePanel/anchorBoosterSprite/" + button);
			User.Do("wait 1");
		}
		Assert.Equal((true, coins - 75), (GV._tutoBoosterDoneB, GV._coins));
		User.Do("click BumperPanel/NonChallengePanel/SkipButton");
		Host.Until(() => DP._currentState == "Run");
		SaveData1 saved = Host.Saved();
		Assert.Equal((0f, true, true), (UIData.bumperPanel.alpha, saved._tutoBoosterDone, saved._tutoBoosterDoneB));
	}
}
