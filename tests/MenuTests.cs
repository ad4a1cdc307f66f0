using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartButtonFadesTheMenuOutAndTheRunStarts()
	{
		Host.Menu();
		ChunkChooser.singleton._isInChallenge = true;
		Host.Click(UIData.startButton);
		float x = DP._player.transform.position.x;
		Host.Seconds(1f);
		Assert.Equal(0f, UIData.mainPanel.alpha);
		Assert.Equal(1f, UIData.inGamePanel.alpha);
		Assert.Equal("Run", DP._currentState);
		Assert.True(DP._player.transform.position.x > x + 3f);
		// The button starts one normal run, not the daily challenge left on before: one level of nine islands.
		Assert.False(ChunkChooser.singleton._isInChallenge);
		Assert.Equal(9, UnityEngine.Analytics.Analytics.SentEvents.Count(e => e.Key == "Generate Island"));
		Assert.Equal(1f, UIData.metersLabel.alpha);
	}

	// Home from a run with two jumps, the jump quest's bar fills with a particle; options, opened before it ends,
	// take the particle back, and the bar's end logs no error.
	[Fact]
	public void OptionsOpenedWhileAQuestBarFillsLogNoError()
	{
		Host.StartRun();
		for (int i = 0; i < 2; i++)
		{
			Host.Tap();
			Host.Seconds(0.8f);
		}
		Host.Click(UIData.inGamePauseButton);
		Host.Click(UIData.pauseHomeButton);
		List<string> errors = new List<string>();
		Application.LogCallback log = (message, stack, type) => { if (type == LogType.Error) errors.Add(message); };
		Application.logMessageReceived += log;
		Host.Frames(5);
		Host.Click(UIData.optionButton);
		Host.Seconds(1.5f);
		Application.logMessageReceived -= log;
		Assert.Equal((1f, 0), (UIData.optionPanel.alpha, errors.Count));
	}

	[Fact]
	public void OptionsOpenFromTheMenuAndTheirArrowsCycleTheLanguages()
	{
		Host.Menu();
		Host.Click(UIData.optionButton);
		Host.Seconds(0.3f);
		Assert.Equal(1f, UIData.optionPanel.alpha);
		Assert.Equal(0f, UIData.mainPanel.alpha);
		Assert.Equal("English", UIData.languageLabel.text);
		string[] shown = Enumerable.Range(0, 4).Select(_ =>
		{
			Host.Click(UIData.nextLangButton);
			return UIData.languageLabel.text;
		}).ToArray();
		Assert.Equal(new[] { "Español", "Français", "Deutsch", "English" }, shown);
		Host.Click(UIData.previousLangButton);
		Assert.Equal("Deutsch", UIData.languageLabel.text);
		Assert.Equal("einloggen", UIData.facebookLabel.text);
		Host.Click(UIData.optionBackButton);
		Host.Seconds(0.3f);
		Assert.Equal(0f, UIData.optionPanel.alpha);
		Assert.Equal(1f, UIData.mainPanel.alpha);
	}

	[Fact]
	public void PauseStopsTimeWhileItsPanelFadesInAndResumeGoesOn()
	{
		Host.StartRun();
		Host.Seconds(1f);
		Host.Click(UIData.inGamePauseButton);
		Vector3 at = DP._player.transform.position;
		Host.Seconds(0.3f);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1f, UIData.pausePanel.alpha);
		Assert.Equal(at, DP._player.transform.position);
		Assert.Equal((int)DVR._distance + " m", UIData.pauseMetersLabel.text);
		Host.Click(UIData.pauseStartButton);
		Host.Seconds(0.3f);
		Assert.Equal(0f, UIData.pausePanel.alpha);
		Assert.Equal(GV._timeScale, Time.timeScale);
		Assert.True(DP._player.transform.position.x > at.x);
	}

	// The app losing the focus during a run pauses it.
	[Fact]
	public void LosingTheFocusDuringARunOpensThePauseMenu()
	{
		Host.StartRun();
		Host.Seconds(1f);
		User.Do("away");
		Host.Seconds(0.3f);
		Assert.Equal((0f, 1f), (Time.timeScale, UIData.pausePanel.alpha));
	}

	[Fact]
	public void AtTheEndOfARunThePinsSlideInWithTimeStoppedAndMarkWhereItEnded()
	{
		Host.StartRun();
		Host.Die();
		Assert.Equal(1f, UIData.endRunOneMorelifePanel.alpha);
		Host.Click(UIData.closePopUpEndRUnOneMoreFailButton);
		Assert.Equal(0f, Time.timeScale);
		Host.Seconds(1.5f);
		Assert.Equal(1f, UIData.endGamePanel.alpha);
		// The run ended on the first island of world 1: the pins of that world are in place and
		// the first is marked red.
		Assert.Equal(new[] { -350f, -125f, 125f, 350f }, MenuEndGame._worldPins.Skip(4).Select(p => p.transform.localPosition.x));
		UISprite mark = MenuEndGame._worldPins[4].GetComponentsInChildren<UISprite>()[1];
		Assert.Equal(1f, mark.alpha);
		Assert.Equal((Color)new Color32(234, 47, 22, 255), mark.color);
	}

	// Home after the second run, the menu opens to its end: it counts the visit and pops the starter promo in. With the
	// seasonal events off, their pack buttons are not in the menu.
	[Fact]
	public void AfterTwoRunsTheMenuOpensToItsEndWithoutThePackButtonsOfEventsThatAreOff()
	{
		Host.StartRun();
		foreach (UIButton then in new[] { UIData.replayEndButton, UIData.homeEndButton })
		{
			Host.Die();
			Host.Click(UIData.closePopUpEndRUnOneMoreFailButton);
			Host.Seconds(1.5f);
			Host.Click(then);
		}
		Host.Seconds(1f);
		// The launch's menu was the first visit.
		Assert.Equal(("mainmenustate", 2, 2, 1f), (DP._currentState, GV._runsDoneCount, GV._mainMenuCount, UIData.promoMMButton.GetComponent<UISprite>().alpha));
		Assert.Null(GameObject.Find("MainPanel/HalloweenPackButton"));
		Assert.Null(GameObject.Find("MainPanel/ChristmasPackButton"));
	}

	[Fact]
	public void ANewAchievementBannerKillsTheSlideOutOfThePreviousOne()
	{
		Host.Boot();
		var achievements = GameManager.singleton._currentChar._achievements;
		MenuInGame.AchvCompleted(achievements[0]);
		Host.Seconds(1.5f);
		Assert.Equal(0f, UIData.objPanel.transform.localPosition.x);
		MenuInGame.AchvCompleted(achievements[1]);
		Host.Seconds(1f);
		Assert.Equal(0f, UIData.objPanel.transform.localPosition.x);
		Assert.Equal(achievements[1].GetAchvName(), UIData.achvCompletedLabel.text);
		// The second banner goes out 2 s after it came, and waits off screen on the right.
		Host.Seconds(1.5f);
		Assert.Equal(1800f, UIData.objPanel.transform.localPosition.x);
	}
}
