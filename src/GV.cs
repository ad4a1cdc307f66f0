/*
 * Keeps currency, settings, purchase and tutorial flags, statistics and timers in static fields
 * that any script reads and writes directly, with no instance or locking. SaveData.Save copies
 * many of these fields into a serializable snapshot, and SaveData.Load writes them back. A value
 * therefore survives a restart only if SaveData lists it. Fields it leaves out, such as
 * _extraLife, _noAds or the event flags, start from these initializers on every launch.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GV
{
	public static int _coins = 0;
	public static int _gems = 0;

	public static string _lang = "eng";

	public static bool _musicON = true;
	public static bool _sFXON = true;

	public static bool _boughtPackX2 = false;
	public static bool _boughtStarterPack = false;
	public static bool _boughtAllCharactersPack = false;

	public static int _item2x = 1;

	public static bool _tutoDone = false;
	public static bool _tutoBoosterDone = false;
	public static bool _tutoBoosterDoneB = false;
	public static bool _tutoGotLola = false;
	public static bool _tutoGotLolaB = false;

	public static int _highScoreDistance = 0;
	public static int _boostsUsed = 0;
	public static int _deathCount = 0;
	public static int _totalMetersCount = 0;
	public static int _maxWorldIlsand = 0;
	public static int _boostEquipmentsUnlocked = 0;

	/// <summary>
	/// SaveData.Load assigns into this list by index, so it must already hold at least as many
	/// entries as the saved list or the load throws.
	/// </summary>
	public static List<Character> _unlockedCharacters = new List<Character> ();

	public static bool _coinMultiplier = false;
	public static int _extraLife = 0;
	public static int _maxIsland = -1;
	public static int _tutoNb = 0;

	public static DateTime _promoHoursDate;
	public static DateTime _freeAddDate;

	public static int _qualitySettingNum;

	public static int _killEnemiesCount = 0;
	public static int _coinsCollectedCount = 0;
	public static int _gemsCollectedCount = 0;
	public static int _runsDoneCount = 0;

	public static LangToChoose currentLang = LangToChoose.English;
	public static bool didSwitchLangOnce = false;

	public static DateTime _dailyTime;
	public static bool _isDailyDone = false;
	public static int _challengeSavedRun = 0;
	public static bool _boughtInfiniteCheckpoints = false;
	public static int _timesSavedCheckpoint = 1;
	public static bool _didAdChartBoost = true;

	public static int _timesDiedDaily;

	public static bool _didTutoDaily = false;

	public static int _countAskedRating = 0;
	public static bool _ratedGame = false;

	public static int _interstitialAdClicked = 0;
	public static int _rewardAdClicked = 0;
	public static int _bannerClicked = 0;
	public static DateTime _timeGameStart;

	public static bool _noAds = false;
	public static bool _firstTime = false;

	public static float _heightShift;

	public static bool _halloweenEvent = false;
	public static bool _boughtHalloweenPack = false;
	public static bool _popedUpHalloween = false;

	public static bool _christmasEvent = false;
	public static bool _boughtChristmasPack = false;
	public static bool _popedUpChristmas = false;

	public static int _mainMenuCount = 0;

	public static bool _buttonPressed = false;

	/// <summary>
	/// A static initializer runs once, when GV is first touched, so this keeps the screen width of
	/// that moment and does not follow later resolution or orientation changes.
	/// </summary>
	public static float _shiftXQuestReward = Screen.width;

	public static float _timeScale = 1.15f;
}
