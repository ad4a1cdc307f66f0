/*
 * Holds the player's persistent progress as a binary-serializable object that mirrors static state
 * kept in GV, MCS, BumpMenu and Achievement. Save copies the live statics into the fields, and
 * ToBytes turns the object into a byte array. FromBytes rebuilds an object from such an array, and
 * Load pushes its fields back into the statics. Init is the first-run path: it resets most statics
 * to starting values but still takes some fields from this object: the language string, active
 * character, unlocked boosts, reward iterators, promo and free-ad dates, and daily time. Unlocked
 * characters are stored as resource paths and matched against MCS._charactersData by path.
 */
using System;
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;

/// <summary>
/// BinaryFormatter in ToBytes and FromBytes writes and reads every field here, so each field type,
/// including CharacterShopMenu.CharacterData, Character and LangToChoose, must itself be
/// serializable or Serialize throws.
/// </summary>
[Serializable]
public class SaveData1
{
    public int _item2x = 1;
    public int _coins;
    public int _gems;
    public String _lang;
    public bool _musicON;
    public bool _sFXON;
    public bool _boughtPackX2;
    public bool _boughtStarterPack;
    public bool _boughtAllCharactersPack;
    /// <summary>
    /// Resource paths of unlocked characters; Init and Load compare each MCS._charactersData
    /// entry's _resourcePath against this list, and Save only ever adds paths to it.
    /// </summary>
    public List<string> _charactersDataUnlocked = new List<string>();
    public bool _tutoDone;
    public bool _tutoBoosterDone;
    public bool _tutoGotLola;
    public bool _tutoGotLolaB;
    public bool _tutoBoosterDoneB;
    public CharacterShopMenu.CharacterData _actChar;

    public int _highScoreDistance;
    public int _boostsUsed;
    public int _deathCount;
    public int _totalMetersCount;
    public int _maxWorldIlsand;
    public int _boostEquipmentsUnlocked;
    public int _timesSavedCheckpoint = 1;
    /// <summary>
    /// Kept parallel to GV._unlockedCharacters by index: Save writes entry i from GV entry i, and
    /// Init and Load write it back to the same position.
    /// </summary>
    public List<Character> _unlockedCharacters = new List<Character>();

    //variables liées aux succès et bumpers
    public int iteratorRewardBump;
    /// <summary>
    /// Together with iteratorRewardBump these mirror the static iteratorReward counters of
    /// Achievement and BumpMenu, and Init restores both from this object rather than zeroing them.
    /// </summary>
    public int iteratorRewardQuest;

    //variable pour succès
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

    //DAILY
    public DateTime _dailyTime;
    public bool _isDailyDone;
    public int _challengeSavedRun;
    public bool _boughtInfiniteCheckpoints;
    public bool _didTutoDaily;

    public int _interstitialAdClicked;
    public int _rewardAdClicked;
    public int _bannerClicked;

    /// <summary>
    /// Unlike Load, it reads this object only for the carried-over fields, so running it on an
    /// object just returned by FromBytes still resets coins, gems, scores, tutorial flags and
    /// counters to their starting values.
    /// </summary>
    public void Init()
    {
        GV._coins = 0;
        GV._gems = 0;
        GV._lang = _lang;
        GV._musicON = true;
        GV._sFXON = true;
        GV._boughtPackX2 = false;
        GV._boughtStarterPack = false;
        GV._boughtAllCharactersPack = false;
        GV._item2x = 1;
        // Only switches flags on: a character whose path is absent from the list keeps whatever
        // _unlocked value it already had in MCS. Load behaves the same way.
        for (int i = 0; i < MCS._charactersData.Count; i++)
        {
            if (_charactersDataUnlocked.Contains (MCS._charactersData [i]._resourcePath)) {
                MCS._charactersData [i]._unlocked = true;
            }
        }
        GV._tutoDone = false;
        GV._tutoBoosterDone = false;
        GV._tutoGotLola = false;
        GV._tutoGotLolaB = false;
        MCS._actChar = _actChar;

        GV._highScoreDistance = 0;
        GV._boostsUsed = 0;
        GV._deathCount = 0;
        GV._totalMetersCount = 0;
        GV._maxWorldIlsand = 0;
        GV._boostEquipmentsUnlocked = _boostEquipmentsUnlocked;
        // Assigns by index instead of adding, so GV._unlockedCharacters must already hold at least
        // as many entries as _unlockedCharacters.
        for (int i = 0; i < _unlockedCharacters.Count; i++)
        {
            GV._unlockedCharacters [i] = _unlockedCharacters [i];
        }

        BumpMenu.iteratorReward = iteratorRewardBump;
        Achievement.iteratorReward = iteratorRewardQuest;

        GV._killEnemiesCount = 0;
        GV._coinsCollectedCount = 0;
        GV._gemsCollectedCount = 0;
        GV._runsDoneCount = 0;
        GV._promoHoursDate = _promoHoursDate;
        GV._freeAddDate = _freeAddDate;

        GV._qualitySettingNum = 0;

        GV._countAskedRating = 0;
        GV._ratedGame = false;

        GV._tutoBoosterDoneB = false;

        // French, German and Spanish device languages map to themselves; every other system
        // language, for example Italian, falls back to English. The saved currentLang field is not
        // read here.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.French:
                GV.currentLang = LangToChoose.French;
                break;
            case SystemLanguage.German:
                GV.currentLang = LangToChoose.German;
                break;
            case SystemLanguage.Spanish:
                GV.currentLang = LangToChoose.Spanish;
                break;
            default:
                GV.currentLang = LangToChoose.English;
                break;
        }
        GV.didSwitchLangOnce = false;
        GV._dailyTime = _dailyTime;
        GV._isDailyDone = false;
        GV._challengeSavedRun = 0;
        GV._boughtInfiniteCheckpoints = false;
        GV._timesSavedCheckpoint = 0;
        GV._didTutoDaily = false;
        GV._interstitialAdClicked = 0;
        GV._rewardAdClicked = 0;
        GV._bannerClicked = 0;
    }

    /// <summary>
    /// Scalar fields are simply overwritten from the statics, while the two character lists are
    /// merged so that entries already stored are kept.
    /// </summary>
    public void Save()
    {
        _coins = GV._coins;
        _gems = GV._gems;
        _lang = GV._lang;
        _musicON = GV._musicON;
        _sFXON = GV._sFXON;
        _boughtPackX2 = GV._boughtPackX2;
        _boughtStarterPack = GV._boughtStarterPack;
        _boughtAllCharactersPack = GV._boughtAllCharactersPack;
        _item2x = GV._item2x;
        // Both branches add the resource path of every unlocked MCS entry; the non-empty branch
        // also checks Contains so that a stored path is not added twice. Example: stored [a], MCS
        // has a and b unlocked, result [a, b]. A path is never removed, even if MCS no longer
        // marks it unlocked.
        if (_charactersDataUnlocked.Count == 0)
        {
            for (int i = 0; i < MCS._charactersData.Count; i++)
            {
                if (MCS._charactersData [i]._unlocked) {
                    _charactersDataUnlocked.Add (MCS._charactersData [i]._resourcePath);
                }
            }
        }
        else
        {
            for (int i = 0; i < MCS._charactersData.Count; i++)
            {
                if (MCS._charactersData [i]._unlocked){
                    if (!_charactersDataUnlocked.Contains (MCS._charactersData [i]._resourcePath)) {
                        _charactersDataUnlocked.Add (MCS._charactersData [i]._resourcePath);
                    }
                }
            }
        }

        _tutoDone = GV._tutoDone;
        _tutoBoosterDone = GV._tutoBoosterDone;
        _tutoGotLola = GV._tutoGotLola;
        _tutoGotLolaB = GV._tutoGotLolaB;
        _actChar = MCS._actChar;

        _highScoreDistance = GV._highScoreDistance;
        _boostsUsed = GV._boostsUsed;
        _deathCount = GV._deathCount;
        _totalMetersCount = GV._totalMetersCount;
        _maxWorldIlsand = GV._maxWorldIlsand;
        _boostEquipmentsUnlocked = GV._boostEquipmentsUnlocked;
        // Overwrites by index and appends any extra GV entries. Example: with 3 stored and GV
        // holding 2, entries 0 and 1 are replaced and entry 2 stays as it was. With 2 stored and
        // GV holding 4, entries 2 and 3 are appended.
        if (_unlockedCharacters.Count == 0)
            {
                for (int i = 0; i < GV._unlockedCharacters.Count; i++)
                {
                    _unlockedCharacters.Add (GV._unlockedCharacters [i]);
                }
            }
        else
        {
            for (int i = 0; i < GV._unlockedCharacters.Count; i++)
            {
                if (_unlockedCharacters.Count > i) {
                    _unlockedCharacters [i] = GV._unlockedCharacters [i];
                } else {
                    _unlockedCharacters.Add (GV._unlockedCharacters [i]);
                }
            }
        }

        iteratorRewardBump = BumpMenu.iteratorReward;
        iteratorRewardQuest = Achievement.iteratorReward;

        _killEnemiesCount = GV._killEnemiesCount;
        _coinsCollectedCount = GV._coinsCollectedCount;
        _gemsCollectedCount = GV._gemsCollectedCount;
        _runsDoneCount = GV._runsDoneCount;
        _promoHoursDate = GV._promoHoursDate;
        _freeAddDate = GV._freeAddDate;

        _qualitySettingNum = GV._qualitySettingNum;

        _countAskedRating = GV._countAskedRating;
        _ratedGame = GV._ratedGame;

        _tutoBoosterDoneB = GV._tutoBoosterDoneB;

        currentLang = GV.currentLang;
        didSwitchLangOnce = GV.didSwitchLangOnce;
        _dailyTime = GV._dailyTime;
        _isDailyDone = GV._isDailyDone;
        _challengeSavedRun = GV._challengeSavedRun;
        _boughtInfiniteCheckpoints = GV._boughtInfiniteCheckpoints;
        _timesSavedCheckpoint = GV._timesSavedCheckpoint;
        _didTutoDaily = GV._didTutoDaily;
        _interstitialAdClicked = GV._interstitialAdClicked;
        _rewardAdClicked = GV._rewardAdClicked;
        _bannerClicked = GV._bannerClicked;
    }

    public void Load()
    {
        GV._coins = _coins;
        GV._gems = _gems;
        GV._lang = _lang;
        GV._musicON = _musicON;
        GV._sFXON = _sFXON;
        GV._boughtPackX2 = _boughtPackX2;
        GV._boughtStarterPack = _boughtStarterPack;
        GV._boughtAllCharactersPack = _boughtAllCharactersPack;
        GV._item2x = _item2x;
        for (int i = 0; i < MCS._charactersData.Count; i++)
        {
            if (_charactersDataUnlocked.Contains (MCS._charactersData [i]._resourcePath)) {
                MCS._charactersData [i]._unlocked = true;
            }
        }

        GV._tutoDone = _tutoDone;
        GV._tutoBoosterDone = _tutoBoosterDone;
        GV._tutoGotLola = _tutoGotLola;
        GV._tutoGotLolaB = _tutoGotLolaB;
        MCS._actChar = _actChar;


        GV._highScoreDistance = _highScoreDistance;
        GV._boostsUsed = _boostsUsed;
        GV._deathCount = _deathCount;
        GV._totalMetersCount = _totalMetersCount;
        GV._maxWorldIlsand = _maxWorldIlsand;
        GV._boostEquipmentsUnlocked = _boostEquipmentsUnlocked;
        // Same index-based write as in Init, so GV._unlockedCharacters needs at least as many
        // entries as the saved list.
        for (int i = 0; i < _unlockedCharacters.Count; i++)
        {
            GV._unlockedCharacters [i] = _unlockedCharacters [i];
        }

        BumpMenu.iteratorReward = iteratorRewardBump;
        Achievement.iteratorReward = iteratorRewardQuest;

        GV._killEnemiesCount = _killEnemiesCount;
        GV._coinsCollectedCount = _coinsCollectedCount;
        GV._gemsCollectedCount = _gemsCollectedCount;
        GV._runsDoneCount = _runsDoneCount;
        GV._promoHoursDate = _promoHoursDate;
        GV._freeAddDate = _freeAddDate;

        GV._qualitySettingNum = _qualitySettingNum;

        GV._countAskedRating = _countAskedRating;
        GV._ratedGame = _ratedGame;

        GV._tutoBoosterDoneB = _tutoBoosterDoneB;

        GV.currentLang = currentLang;
        GV.didSwitchLangOnce = didSwitchLangOnce;
        GV._dailyTime = _dailyTime;
        GV._isDailyDone = _isDailyDone;
        GV._challengeSavedRun = _challengeSavedRun;
        GV._boughtInfiniteCheckpoints = _boughtInfiniteCheckpoints;
        GV._timesSavedCheckpoint = _timesSavedCheckpoint;
        GV._didTutoDaily = _didTutoDaily;
        GV._interstitialAdClicked = _interstitialAdClicked;
        GV._rewardAdClicked = _rewardAdClicked;
        GV._bannerClicked = _bannerClicked;
    }

    public static byte[] ToBytes(SaveData1 data)
    {
        BinaryFormatter bf = new BinaryFormatter();
        using (var ms = new MemoryStream())
        {
            bf.Serialize(ms, data);
            return ms.ToArray();
        }
    }

    /// <summary>
    /// Expects bytes produced by ToBytes. A null array throws on data.Length, bytes that are not a
    /// valid BinaryFormatter stream make Deserialize throw, and a root object of another type makes
    /// the cast throw InvalidCastException.
    /// </summary>
    public static SaveData1 FromBytes(byte[] data)
    {
        using (var memStream = new MemoryStream())
        {
            var binForm = new BinaryFormatter();
            memStream.Write(data, 0, data.Length);
            // Write leaves the position at the end of the stream, so it is rewound here or
            // Deserialize would find nothing to read.
            memStream.Seek(0, SeekOrigin.Begin);
            var obj = (SaveData1)binForm.Deserialize(memStream);
            return obj;
        }
    }
}
