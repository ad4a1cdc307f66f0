/*
 * Logs app events through the Facebook SDK's FB.LogAppEvent. The three ad-click methods first
 * increment a counter held in GV and send the new total; the other methods send either a fixed
 * event name alone or one argument under a fixed key. Several names and keys match
 * AnalyticsFunctions. AnalyticsFunctions reads these same counters without incrementing them, so
 * calling a click method here first gives both services the same number.
 */
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine;

public static class FacebookAnalyticsFunctions
{

    public static void InterstitialAdClicked()
    {
        // Incrementing before the dictionary is built means the sent value includes this click: a
        // counter at 2 is logged as 3.
        GV._interstitialAdClicked++;
        string eventName = "Interstitial ad Clicked";
        var parameters = new Dictionary<string, object>();
        parameters.Add("Clicked interstitial ad", GV._interstitialAdClicked);
        // The null second argument supplies no value to sum, so only the parameters dictionary is
        // attached.
        FB.LogAppEvent(eventName, null, parameters);

    }
    public static void InterstitialAdLaunched()
    {
        string eventName = "Interstitial ad Showed";
        FB.LogAppEvent(eventName);
    }
    public static void RewardAdClicked()
    {
        GV._rewardAdClicked++;
        string eventName = "Reward ad Clicked";
        var parameters = new Dictionary<string, object>();
        parameters.Add("Clicked rewarded ad", GV._rewardAdClicked);
        FB.LogAppEvent(eventName, null, parameters);
    }
    public static void RewardAdLaunched()
    {
        string eventName = "Reward ad Showed";
        FB.LogAppEvent(eventName);
    }
    public static void BannerClicked()
    {
        GV._bannerClicked++;
        string eventName = "Banner Clicked";
        var parameters = new Dictionary<string, object>();
        // Banner clicks use the same key text as interstitial clicks, but carry GV._bannerClicked
        // as the value.
        parameters.Add("Clicked interstitial ad", GV._bannerClicked);
        FB.LogAppEvent(eventName, null, parameters);
    }
    public static void BannerLaunched()
    {
        string eventName = "Banner Showed";
        FB.LogAppEvent(eventName);
    }

    /// <summary>
    /// The daily and infinite launch and replay events carry no parameters; only their names tell
    /// them apart.
    /// </summary>
    public static void DailyLaunched()
    {
        string eventName = "Launch Daily run";
        FB.LogAppEvent(eventName);
    }
    public static void DidReplayDaily()
    {
        string eventName = "Did replay in daily";
        FB.LogAppEvent(eventName);
    }

    public static void InfiniteLaunched()
    {
        string eventName = "Launch Infinite run";
        FB.LogAppEvent(eventName);
    }
    public static void DidReplayInfinite()
    {
        string eventName = "Did replay in infinite run";
        FB.LogAppEvent(eventName);
    }



    public static void UnlockedCharacter(string characterName)
    {
        string eventName = "Unlocked character";
        var parameters = new Dictionary<string, object>();
        parameters.Add("Character", characterName);
        FB.LogAppEvent(eventName, null, parameters);
    }


    public static void GotAnnecyPromo(bool did)
    {
        string eventName = "Got Annecy Promo";
        var parameters = new Dictionary<string, object>();
        parameters.Add("Got promo", did);
        FB.LogAppEvent(eventName, null, parameters);
    }
    public static void BoughtHalloweenPack(bool did)
    {
        string eventName = "Bought Halloween Pack";
        var parameters = new Dictionary<string, object>();
        parameters.Add("Bought halloween pack", did);
        FB.LogAppEvent(eventName, null, parameters);
    }
    public static void BoughtChristmasPack(bool did)
    {
        string eventName = "Bought Christmas Pack";
        var parameters = new Dictionary<string, object>();
        parameters.Add("Bought christmas pack", did);
        FB.LogAppEvent(eventName, null, parameters);
    }


}
