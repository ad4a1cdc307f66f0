/*
 * Wraps Unity Analytics custom events. Each static method copies its arguments, or a counter held
 * in GV, into a fresh string-keyed dictionary and passes it with a fixed event name to
 * Analytics.CustomEvent, or sends the name alone. The methods keep no state of their own and need
 * no call order, with one exception. The three ad-click methods read counters that
 * FacebookAnalyticsFunctions increments, so calling the Facebook method first gives both services
 * the same count. Keys within each dictionary are distinct literals, so no Dictionary.Add call can
 * throw on a duplicate key.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class AnalyticsFunctions
{
    /// <summary>
    /// Every member is static, so an instance is never needed; this constructor does nothing.
    /// </summary>
    public AnalyticsFunctions()
    {

    }

    /// <summary>
    /// Sends one event combining this run's results with lifetime totals. The ints and the float
    /// run time are boxed into the dictionary as objects, and the strings go in as given.
    /// </summary>
    public static void EndGame(int coinsRuns, int gemsRuns, string islandDeath, string chunkDeath, string killedBy, int boostUsed, float tempsRun, int coinsTotal, int gemsTotal, int boostUsedTotal)
    {
        string eventName = "End Game Basic Stats";
        var parameters = new Dictionary<string, object>();
        parameters.Add("Coins Run", coinsRuns);
        parameters.Add("Gems Run", gemsRuns);
        parameters.Add("Island Death", islandDeath);
        parameters.Add("Chunk Death", chunkDeath);
        parameters.Add("Killed By", killedBy);
        parameters.Add("Number Boost Used", boostUsed);
        parameters.Add("Temps du run", tempsRun);
        parameters.Add("Coins Total", coinsTotal);
        parameters.Add("Gems Total", gemsTotal);
        parameters.Add("Number Boost Used Total", boostUsedTotal);

        Analytics.CustomEvent(eventName, parameters);
    }


    /// <summary>
    /// Reports a booster combination that does not depend on slot order, while still reporting each
    /// slot separately.
    /// </summary>
    public static void EndIsland(string islandName, float timeOnIsland, int coins, int gems, string boosterA, string boosterB, string boosterC)
    {
        List<string> boosters = new List<string>();
        boosters.Add(boosterA);
        boosters.Add(boosterB);
        boosters.Add(boosterC);

        // Sorting with the default string comparer makes the combo order-independent. Boosters
        // "Shield", "Magnet" and "Dash" in any slot order give "Dash Magnet Shield". A null
        // booster sorts first and concatenates as empty, so the combo would then begin with a
        // space.
        boosters.Sort();
        string combo = boosters[0] + " " + boosters[1] + " " + boosters[2];

        string eventName = "End Island";
        var parameters = new Dictionary<string, object>();
        parameters.Add("Island name", islandName);
        parameters.Add("Time on island", timeOnIsland);
        parameters.Add("Coins", coins);
        parameters.Add("Gems", gems);
        parameters.Add("Combo of boosters", combo);
        // The unsorted A, B and C values are sent as well, so the position of each booster in its
        // slot is kept alongside the sorted combo.
        parameters.Add("Type of booster used A", boosterA);
        parameters.Add("Type of booster used B", boosterB);
        parameters.Add("Type of booster used C", boosterC);
        Analytics.CustomEvent(eventName, parameters);
    }
    public static void GenerationIsland(string islandName, string chunkName)
    {
        string eventName = "Generate Island";
        var parameters = new Dictionary<string, object>();
        parameters.Add("Island name", islandName);
        parameters.Add("Name Chunk", chunkName);
        Analytics.CustomEvent(eventName, parameters);
    }

    /// <summary>
    /// Sends all three slot flags in one event, so their combination is recorded together rather
    /// than as three separate events.
    /// </summary>
    public static void UnlockedSlots(bool slotA, bool slotB, bool slotC)
    {
        string eventName = "Unlocked Slot";
        var parameters = new Dictionary<string, object>();
        parameters.Add("Is slot A unlocked", slotA);
        parameters.Add("Is slot B unlocked", slotB);
        parameters.Add("Is slot C unlocked", slotC);        
        Analytics.CustomEvent(eventName, parameters);
    }
    public static void ChangedQualitySettings(string settingType)
    {
        string eventName = "Changed Quality Settings";
        var parameters = new Dictionary<string, object>();
        parameters.Add("Chose setting", settingType);
        Analytics.CustomEvent(eventName, parameters);
    }

    /// <summary>
    /// UnlockedCharacter and TriedToUnlockCharacter both send the name under the key "Character"
    /// and differ only in event name.
    /// </summary>
    public static void UnlockedCharacter(string characterName)
    {
        string eventName = "Unlocked character";
        var parameters = new Dictionary<string, object>();
        parameters.Add("Character", characterName);
        Analytics.CustomEvent(eventName, parameters);
    }

    public static void TriedToUnlockCharacter(string characterName)
    {
        string eventName = "Tried to unlock character";
        var parameters = new Dictionary<string, object>();
        parameters.Add("Character", characterName);
        Analytics.CustomEvent(eventName, parameters);
    }

    /// <summary>
    /// Sends the same three death fields as EndGame, under the same keys, but without any coin, gem
    /// or boost figures.
    /// </summary>
    public static void DeathInDaily(string islandDeath, string chunkDeath, string killedBy)
    {
        string eventName = "Death in daily";
        var parameters = new Dictionary<string, object>();
        parameters.Add("Island Death", islandDeath);
        parameters.Add("Chunk Death", chunkDeath);
        parameters.Add("Killed By", killedBy);
        Analytics.CustomEvent(eventName, parameters);
    }

    public static void EndedDaily(int timesDied)
    {
        string eventName = "Ended daily";
        var parameters = new Dictionary<string, object>();
        parameters.Add("Times died", timesDied);
        Analytics.CustomEvent(eventName, parameters);
    }
    public static void WhichModeStarted(string modeStarted)
    {
        string eventName = "Which mode started";
        var parameters = new Dictionary<string, object>();
        parameters.Add("Mode", modeStarted);
        Analytics.CustomEvent(eventName, parameters);
    }

    /// <summary>
    /// FirstTimeLoopA to FirstTimeLoopG each send one bool for the step named in their event
    /// string. B to F reuse the event name as the parameter key, while A and G use a different key.
    /// </summary>
    public static void FirstTimeLoopA(bool didIt)
    {
        string eventName = "FTLA - Start first run";
        var parameters = new Dictionary<string, object>();
        parameters.Add("Launch first Game", didIt);
        Analytics.CustomEvent(eventName, parameters);
    }
    public static void FirstTimeLoopB(bool didIt)
    {
        string eventName = "FTLA - Pass tuto island";
        var parameters = new Dictionary<string, object>();
        parameters.Add("FTLA - Pass tuto island", didIt);
        Analytics.CustomEvent(eventName, parameters);
    }
    public static void FirstTimeLoopC(bool didIt)
    {
        string eventName = "FTLA - Pass tuto Bump part A";
        var parameters = new Dictionary<string, object>();
        parameters.Add("FTLA - Pass tuto Bump part A", didIt);
        Analytics.CustomEvent(eventName, parameters);
    }
    public static void FirstTimeLoopD(bool didIt)
    {
        string eventName = "FTLA - Pass tuto Bump part B";
        var parameters = new Dictionary<string, object>();
        parameters.Add("FTLA - Pass tuto Bump part B", didIt);
        Analytics.CustomEvent(eventName, parameters);
    }
    public static void FirstTimeLoopE(bool didIt)
    {
        string eventName = "FTLA - Pass Lola Tuto";
        var parameters = new Dictionary<string, object>();
        parameters.Add("FTLA - Pass Lola Tuto", didIt);
        Analytics.CustomEvent(eventName, parameters);
    }
    public static void FirstTimeLoopF(bool didIt)
    {
        string eventName = "FTLA - Pass Daily Tuto";
        var parameters = new Dictionary<string, object>();
        parameters.Add("FTLA - Pass Daily Tuto", didIt);
        Analytics.CustomEvent(eventName, parameters);
    }
    public static void FirstTimeLoopG(bool didIt)
    {
        string eventName = "FTLA - Started new game";
        var parameters = new Dictionary<string, object>();
        parameters.Add("FTLA - Started new game after all tutos", didIt);
        Analytics.CustomEvent(eventName, parameters);
    }
    /// <summary>
    /// Sends only the bool passed in; no counter is read or changed.
    /// </summary>
    public static void DidReplay(bool did)
    {
        string eventName = "Did replay";
        var parameters = new Dictionary<string, object>();
        parameters.Add("Replay", did);
        Analytics.CustomEvent(eventName, parameters);
    }
    /// <summary>
    /// GotAnnecyPromo and the two pack methods use the same event names and keys as their
    /// FacebookAnalyticsFunctions counterparts, so calling both sends identical data to each
    /// service.
    /// </summary>
    public static void GotAnnecyPromo(bool did)
    {
        string eventName = "Got Annecy Promo";
        var parameters = new Dictionary<string, object>();
        parameters.Add("Got promo", did);
        Analytics.CustomEvent(eventName, parameters);
    }
    public static void BoughtHalloweenPack(bool did)
    {
        string eventName = "Bought Halloween Pack";
        var parameters = new Dictionary<string, object>();
        parameters.Add("Bought halloween pack", did);
        Analytics.CustomEvent(eventName, parameters);
    }
    public static void BoughtChristmasPack(bool did)
    {
        string eventName = "Bought Christmas Pack";
        var parameters = new Dictionary<string, object>();
        parameters.Add("Bought christmas pack", did);
        Analytics.CustomEvent(eventName, parameters);
    }
    /// <summary>
    /// Reads GV._interstitialAdClicked without changing it; only
    /// FacebookAnalyticsFunctions.InterstitialAdClicked increments it. A counter left at 2 is sent
    /// as 2 here until that method runs again.
    /// </summary>
    public static void InterstitialAdClicked()
    {
        string eventName = "Interstitial ad Clicked";
        var parameters = new Dictionary<string, object>();
        parameters.Add("Clicked interstitial ad", GV._interstitialAdClicked);
        Analytics.CustomEvent(eventName, parameters);
    }
    /// <summary>
    /// Uses the CustomEvent overload that takes only a name, so the event carries no parameters.
    /// </summary>
    public static void InterstitialAdLaunched()
    {
        string eventName = "Interstitial ad Showed";
        Analytics.CustomEvent(eventName);
    }
    /// <summary>
    /// As with interstitial clicks, sends GV._rewardAdClicked as last incremented by
    /// FacebookAnalyticsFunctions.RewardAdClicked.
    /// </summary>
    public static void RewardAdClicked()
    {
        string eventName = "Reward ad Clicked";
        var parameters = new Dictionary<string, object>();
        parameters.Add("Clicked rewarded ad", GV._rewardAdClicked);
        Analytics.CustomEvent(eventName, parameters);
    }
    public static void RewardAdLaunched()
    {
        string eventName = "Reward ad Showed";
        Analytics.CustomEvent(eventName);
    }
    /// <summary>
    /// Sends GV._bannerClicked, which FacebookAnalyticsFunctions.BannerClicked increments. The key
    /// is the literal "Clicked interstitial ad", matching the Facebook banner event.
    /// </summary>
    public static void BannerClicked()
    {
        string eventName = "Banner Clicked";
        var parameters = new Dictionary<string, object>();
        parameters.Add("Clicked interstitial ad", GV._bannerClicked);
        Analytics.CustomEvent(eventName, parameters);
    }
    public static void BannerLaunched()
    {
        string eventName = "Banner Showed";
        Analytics.CustomEvent(eventName);
    }

}
