/*
 * The game's outside services as their test doubles answer: the store's purchases, Facebook's
 * log-in and graph results, rewarded ads and analytics events. Each test opens the menu, clicks as
 * a player would, lets a ForTest call decide what the service answers, then checks the game's
 * values, labels and save.
 */
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using Xunit;

public class ServicesTests
{
	[Fact]
	public void ShopPurchasesFailUnlessTheStorePays()
	{
		Host.Menu();
		Host.Click(UIData.shopButton);
		int unlocked = MCS._charactersData.Count(c => c._unlocked);
		// Each item's button is found by its order and its name, as "0000 SMALLMONEY"; no purchase
		// is completed, so the store never pays.
		foreach (ShopMenu.ItemsShop item in ShopMenu._items)
		{
			Host.Click(Host.Widget<UIButton>(item._order + " " + item._itemName));
		}
		Host.Seconds(1);
		// Nothing paid: coins and gems stay 0 and the unlocked count is the one taken before the
		// clicks.
		Assert.Equal((0, 0, unlocked, "0"), (GV._coins, GV._gems, MCS._charactersData.Count(c => c._unlocked), UIData.anchorMoneyPanelCoinCoinLabel.text));

		// The store pays the small money pack: 1000 coins, on the label and in the save.
		UnityPurchasing.CompletePurchaseForTest("SMALLMONEY");
		Host.Seconds(1);
		Assert.Equal((1000, "1000", 1000), (GV._coins, UIData.anchorMoneyPanelCoinCoinLabel.text, Host.Saved()._coins));
	}

	[Fact]
	public void APaidPackShowsItsTickAndTheX2PackTheX2BadgeOnTheMoneyPacks()
	{
		Host.Menu();
		Host.Click(UIData.shopButton);
		UISprite tick = Host.Widget<UISprite>("0001 PACKSTARTER/Coche"), moneyTick = Host.Widget<UISprite>("0000 SMALLMONEY/Coche");
		// The x2 badges of every coin and gem item; six of them, as checked after the x2 pack.
		UISprite[] badges = ShopMenu._items.Where(i => i._type == ShopMenu.Type.COINS || i._type == ShopMenu.Type.GEMS).Select(i => Host.Widget<UISprite>(i._order + " " + i._itemName + "/x2Sprite")).ToArray();
		Assert.Equal((0f, 0f, 0f), (tick.alpha, moneyTick.alpha, badges.Max(b => b.alpha)));

		UnityPurchasing.CompletePurchaseForTest("PACKSTARTER");
		Host.Seconds(1);
		// The starter pack ticks its own item only; the money pack keeps no tick and no badge
		// shows yet.
		Assert.Equal((1f, Vector3.one, 0f, 0f), (tick.alpha, tick.transform.localScale, moneyTick.alpha, badges.Max(b => b.alpha)));

		UnityPurchasing.CompletePurchaseForTest("PACKX2");
		Host.Seconds(1);
		// The x2 pack shows every badge, the dimmest at alpha 1.
		Assert.Equal((6, 1f, 0f), (badges.Length, badges.Min(b => b.alpha), moneyTick.alpha));
	}

	[Fact]
	public void FacebookLogInIsCancelledUnlessTheTestLogsIn()
	{
		Host.Menu();
		Host.Click(UIData.challengeFriendsFacebookButton);
		Host.Click(UIData.doLoginButton);
		// No test log-in, so the log-in is cancelled: the panel stays open and the pref stays 0.
		Assert.Equal((1f, 0, false), (UIData.facebookLoginPanel.alpha, PlayerPrefs.GetInt("isLoggedIntoFacebook"), FBMScript.Instance.IsLoggedIn));

		FB.LogInForTest("me");
		FB.SetGraphResultForTest("/me?fields=first_name", "{\"first_name\":\"Ann\"}");
		FB.SetGraphResultForTest("/me/picture?type=square&height=128&width=128", "{}", new Texture2D(128, 128));
		// The app's scores, Bob at 900 above the player at 500; each scorer's picture is answered
		// next.
		FB.SetGraphResultForTest("/app/scores?fields=score", "{\"data\":[{\"score\":900,\"user\":{\"id\":\"f1\",\"name\":\"Bob\"}},{\"score\":500,\"user\":{\"id\":\"me\",\"name\":\"Ann\"}}]}");
		foreach (string id in new[] { "f1", "me" })
		{
			FB.SetGraphResultForTest(id + "/picture?type=square&height=128&width=128", "{}", new Texture2D(128, 128));
		}
		Host.Click(UIData.doLoginButton);
		Host.Seconds(2);
		// The high score takes the player's own entry, 500, and the lists keep the answer's order.
		Assert.Equal((0f, 1, "Log out , Ann", 500), (UIData.facebookLoginPanel.alpha, PlayerPrefs.GetInt("isLoggedIntoFacebook"), UIData.facebookLabel.text, GV._highScoreDistance));
		Assert.Equal(new[] { "Bob", "Ann" }, FBMScript.Instance.NamesDebugList);
		Assert.Equal(new[] { "900", "500" }, FBMScript.Instance.ScoresDebugList);
		Assert.Equal(2, FBMScript.Instance.FriendsPic.Count);
	}

	// Logging in keeps a local high score above the player's score on Facebook, and posts it.
	[Fact]
	public void LoggingInKeepsALocalHighScoreAboveFacebooksAndPostsIt()
	{
		Host.Menu();
		// A local score of 1234 above Facebook's 500 is kept, and the single POST sends it to
		// /me/scores.
		GV._highScoreDistance = 1234;
		FB.LogInForTest("me");
		FB.SetGraphResultForTest("/app/scores?fields=score", "{\"data\":[{\"score\":500,\"user\":{\"id\":\"me\",\"name\":\"Ann\"}}]}");
		FB.SetGraphResultForTest("me/picture?type=square&height=128&width=128", "{}", new Texture2D(128, 128));
		Host.Click(UIData.challengeFriendsFacebookButton);
		Host.Click(UIData.doLoginButton);
		Host.Seconds(3);
		GraphRequest post = Assert.Single(FB.GraphRequests, r => r.Method == HttpMethod.POST);
		Assert.Equal((1234, "/me/scores", "1234"), (GV._highScoreDistance, post.Query, post.FormData["score"]));
	}

	[Fact]
	public void ARewardedAdInThePauseMenuGivesAHeartAndNoAdGivesNothing()
	{
		// The same pause in two runs, each from the menu: first with an ad ready, then with none.
		foreach (bool ad in new[] { true, false })
		{
			Host.Menu();
			Host.Click(UIData.startButton);
			Host.Seconds(1);
			Host.Click(UIData.inGamePauseButton);
			if (ad)
			{
				AdinCube.Rewarded.ReadyForTest();
			}
			Host.Click(UIData.pauseExtralifeButton);
			Host.Click(UIData.pauseStartButton);
			Host.Seconds(3);
			// With the ad, one life and one active follower and the button hides; without, none
			// and it stays.
			Assert.Equal((ad ? 1 : 0, ad ? 1 : 0, !ad), (GV._extraLife, DP._followers.Count(f => f.gameObject.activeSelf), UIData.pauseExtralifeButton.gameObject.activeSelf));
		}
	}

	[Fact]
	public void StartingARunSendsItsModeToAnalytics()
	{
		Host.Menu();
		Host.Click(UIData.startButton);
		// Exactly one event of this name, its mode Normal.
		KeyValuePair<string, IDictionary<string, object>> sent = Assert.Single(Analytics.SentEvents, e => e.Key == "Which mode started");
		Assert.Equal("Normal mode", sent.Value["Mode"]);
	}
}
