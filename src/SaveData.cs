/*
 * Holds a serializable snapshot of game state. Save copies values out of GV, MCS, BumpMenu and
 * Achievement into the fields, and Load copies them back. ToBytes and FromBytes turn an instance
 * into BinaryFormatter bytes and back. Unlocked characters are stored twice: as resource path
 * strings matched against MCS._charactersData, and as the Character list mirrored from GV.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

[Serializable]
public class SaveData
{
	public int _coins;

	public int _gems;

	public string _lang;

	public bool _musicON;

	public bool _sFXON;

	public bool _boughtPackX2;

	public bool _boughtStarterPack;

	public bool _boughtAllCharactersPack;

	public bool _tutoDone;

	public bool _tutoBoosterDone;

	public bool _tutoGotLola;

	public bool _tutoGotLolaB;

	public bool _tutoBoosterDoneB;

	/// <summary>
	/// BinaryFormatter follows every field, so the CharacterData held here and each Character in
	/// _unlockedCharacters must be serializable types, or serialization throws
	/// SerializationException.
	/// </summary>
	public CharacterShopMenu.CharacterData _actChar;

	public int _highScoreDistance;

	public int _boostsUsed;

	public int _deathCount;


	public int _totalMetersCount;

	public int _maxWorldIlsand;

	public int _item2x = 1;

	/// <summary>
	/// Holds the resource paths of unlocked characters. Save only ever adds to it, so a path stays
	/// listed even if that character is later locked again in MCS.
	/// </summary>
	public List<string> _charactersDataUnlocked = new List<string>();

	public int _boostEquipmentsUnlocked;

	public List<Character> _unlockedCharacters = new List<Character>();

	public int _timesSavedCheckpoint = 1;

	public int iteratorRewardBump;

	public int iteratorRewardQuest;

	public int _killEnemiesCount;

	public int _coinsCollectedCount;

	public int _gemsCollectedCount;

	public int _runsDoneCount;

	public DateTime _promoHoursDate;

	public DateTime _freeAddDate;

	public int _qualitySettingNum;

	public int _countAskedRating;

	public bool _ratedGame;

	public LangToChoose currentLang;
	public bool didSwitchLangOnce;

	public DateTime _dailyTime;
	public bool _isDailyDone;
	public int _challengeSavedRun;
	public bool _boughtInfiniteCheckpoints;
	public bool _didTutoDaily;

	public void Save()
	{
		this._coins = GV._coins;
		this._gems = GV._gems;
		this._lang = GV._lang;
		this._musicON = GV._musicON;
		this._sFXON = GV._sFXON;
		this._boughtPackX2 = GV._boughtPackX2;
		this._boughtStarterPack = GV._boughtStarterPack;
		this._boughtAllCharactersPack = GV._boughtAllCharactersPack;
		this._item2x = GV._item2x;
		// An empty list takes every unlocked path, while a reused instance only gains paths it
		// does not yet contain, so repeated saves do not add the same path twice.
		if (this._charactersDataUnlocked.Count == 0)
		{
			for (int i = 0; i < MCS._charactersData.Count; i++)
			{
				if (MCS._charactersData[i]._unlocked)
				{
					this._charactersDataUnlocked.Add(MCS._charactersData[i]._resourcePath);
				}
			}
		}
		else
		{
			for (int i = 0; i < MCS._charactersData.Count; i++)
			{
				if (MCS._charactersData[i]._unlocked && !this._charactersDataUnlocked.Contains(MCS._charactersData[i]._resourcePath))
				{
					this._charactersDataUnlocked.Add(MCS._charactersData[i]._resourcePath);
				}
			}
		}
		this._tutoDone = GV._tutoDone;
		this._tutoBoosterDone = GV._tutoBoosterDone;
		this._tutoGotLola = GV._tutoGotLola;
		this._tutoGotLolaB = GV._tutoGotLolaB;
		this._actChar = MCS._actChar;
		this._highScoreDistance = GV._highScoreDistance;
		this._boostsUsed = GV._boostsUsed;
		this._deathCount = GV._deathCount;
		this._totalMetersCount = GV._totalMetersCount;
		this._maxWorldIlsand = GV._maxWorldIlsand;
		this._boostEquipmentsUnlocked = GV._boostEquipmentsUnlocked;
		// The first save copies the list, and later saves overwrite by index and append extra
		// entries, so trailing old entries stay if GV's list has shrunk. Example: with 5 stored
		// and 3 in GV, indices 0..2 are replaced and 3 and 4 are kept.
		if (this._unlockedCharacters.Count == 0)
		{
			for (int j = 0; j < GV._unlockedCharacters.Count; j++)
			{
				this._unlockedCharacters.Add(GV._unlockedCharacters[j]);
			}
		}
		else
		{
			for (int k = 0; k < GV._unlockedCharacters.Count; k++)
			{
				if (this._unlockedCharacters.Count > k)
				{
					this._unlockedCharacters[k] = (GV._unlockedCharacters[k]);
				}
				else
				{
					this._unlockedCharacters.Add(GV._unlockedCharacters[k]);
				}
			}
		}

		// The reward iterators live in static members of BumpMenu and Achievement, so they
		// round-trip here beside the GV values.
		this.iteratorRewardBump = BumpMenu.iteratorReward;
		this.iteratorRewardQuest = Achievement.iteratorReward;
		this._killEnemiesCount = GV._killEnemiesCount;
		this._coinsCollectedCount = GV._coinsCollectedCount;
		this._gemsCollectedCount = GV._gemsCollectedCount;
		this._runsDoneCount = GV._runsDoneCount;
		this._promoHoursDate = GV._promoHoursDate;
		this._freeAddDate = GV._freeAddDate;
		this._qualitySettingNum = GV._qualitySettingNum;
		this._countAskedRating = GV._countAskedRating;
		this._ratedGame = GV._ratedGame;
		this._tutoBoosterDoneB = GV._tutoBoosterDoneB;
		this.currentLang = GV.currentLang;
		this.didSwitchLangOnce = GV.didSwitchLangOnce;
		this._dailyTime = GV._dailyTime;
		this._isDailyDone = GV._isDailyDone;
		this._challengeSavedRun = GV._challengeSavedRun;
		this._boughtInfiniteCheckpoints = GV._boughtInfiniteCheckpoints;
		this._timesSavedCheckpoint = GV._timesSavedCheckpoint;
		this._didTutoDaily = GV._didTutoDaily;
	}

	/// <summary>
	/// Works only against state already in memory: MCS._charactersData and GV._unlockedCharacters
	/// must be populated before this is called.
	/// </summary>
	public void Load()
	{
		GV._coins = this._coins;
		GV._gems = this._gems;
		GV._lang = this._lang;
		GV._musicON = this._musicON;
		GV._sFXON = this._sFXON;
		GV._boughtPackX2 = this._boughtPackX2;
		GV._boughtStarterPack = this._boughtStarterPack;
		GV._boughtAllCharactersPack = this._boughtAllCharactersPack;
		GV._item2x = this._item2x;
		// Only sets _unlocked to true, so a character that is unlocked in memory but absent from
		// the saved paths stays unlocked.
		for (int i = 0; i < MCS._charactersData.Count; i++)
		{
			if (this._charactersDataUnlocked.Contains(MCS._charactersData[i]._resourcePath))
			{
				MCS._charactersData[i]._unlocked = true;
			}
		}
		GV._tutoDone = this._tutoDone;
		GV._tutoBoosterDone = this._tutoBoosterDone;
		GV._tutoGotLola = this._tutoGotLola;
		GV._tutoGotLolaB = this._tutoGotLolaB;
		MCS._actChar = this._actChar;
		GV._highScoreDistance = this._highScoreDistance;
		GV._boostsUsed = this._boostsUsed;
		GV._deathCount = this._deathCount;
		GV._totalMetersCount = this._totalMetersCount;
		GV._maxWorldIlsand = this._maxWorldIlsand;
		GV._boostEquipmentsUnlocked = this._boostEquipmentsUnlocked;
		// Writes by index into the existing GV list, which must be at least as long as the saved
		// one; GV entries beyond the saved count keep their current values.
		for (int i = 0; i < this._unlockedCharacters.Count; i++)
		{
			GV._unlockedCharacters[i]=(this._unlockedCharacters[i]);
		}

		BumpMenu.iteratorReward = iteratorRewardBump;
		Achievement.iteratorReward = iteratorRewardQuest;
		GV._killEnemiesCount = this._killEnemiesCount;
		GV._coinsCollectedCount = this._coinsCollectedCount;
		GV._gemsCollectedCount = this._gemsCollectedCount;
		GV._runsDoneCount = this._runsDoneCount;
		GV._promoHoursDate = this._promoHoursDate;
		GV._freeAddDate = this._freeAddDate;
		GV._qualitySettingNum = this._qualitySettingNum;
		GV._countAskedRating = this._countAskedRating;
		GV._ratedGame = this._ratedGame;
		GV._tutoBoosterDoneB = this._tutoBoosterDoneB;
		GV.currentLang = this.currentLang;
		GV.didSwitchLangOnce = this.didSwitchLangOnce;
		GV._dailyTime = this._dailyTime;
		GV._isDailyDone = this._isDailyDone;
		GV._challengeSavedRun = this._challengeSavedRun;
		GV._boughtInfiniteCheckpoints = this._boughtInfiniteCheckpoints;
		GV._timesSavedCheckpoint = this._timesSavedCheckpoint;
		GV._didTutoDaily = this._didTutoDaily;
	}

	/// <summary>
	/// Serializes the whole instance into a byte array held in memory.
	/// </summary>
	public static byte[] ToBytes(SaveData data)
	{
		BinaryFormatter binaryFormatter = new BinaryFormatter();
		byte[] result;
		using (MemoryStream memoryStream = new MemoryStream())
		{
			binaryFormatter.Serialize(memoryStream, data);
			result = memoryStream.ToArray();
		}
		return result;
	}

	public static SaveData FromBytes(byte[] data)
	{
		SaveData result;
		using (MemoryStream memoryStream = new MemoryStream())
		{
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			memoryStream.Write(data, 0, data.Length);
			// Write leaves the position at the end of the data, so the stream is rewound before
			// reading.
			memoryStream.Seek(0L, SeekOrigin.Begin);
			// The cast throws InvalidCastException if the bytes hold a different root type.
			SaveData saveData = (SaveData)binaryFormatter.Deserialize(memoryStream);
			result = saveData;
		}
		return result;
	}
}
