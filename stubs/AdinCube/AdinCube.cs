// Stand-in for the AdinCube ads SDK (global namespace: AdinCube and its three event managers). No ad network is reached:
// no ad is ever ready, Show does nothing and the banner height is 0. Only a test's own calls make an ad ready
// (Banner.ReadyForTest, Interstitial.ReadyForTest, Rewarded.ReadyForTest) or report an error (Rewarded.ErrorForTest);
// the game's Load/Show then play that ad at once through the events it subscribes to. Test-set state and the events'
// subscribers are cleared on Engine.Resetting.
using System;
using UnityEngine;

public static class AdinCube
{
	public static string AndroidAppKey { get; private set; }

	public static void SetAndroidAppKey(string appKey)
	{
		AndroidAppKey = appKey;
	}

	public static class Banner
	{
		public enum Size
		{
			Default
		}

		public enum Position
		{
			Top
		}

		// height: of the banner a test made available (0: none); requested: the game asked for a load not yet delivered.
		static int height;
		static bool requested, loaded, shown;

		static Banner()
		{
			Engine.Resetting += () =>
			{
				height = 0;
				requested = loaded = shown = false;
			};
		}

		// Test only: a banner of this height (pixels) is available; it loads now if the game asked, else at its next Load.
		public static void ReadyForTest(int heightPixels)
		{
			height = heightPixels;
			Deliver();
		}

		public static void Load(Size size, Position position)
		{
			requested = true;
			Deliver();
		}

		static void Deliver()
		{
			if (requested && height > 0)
			{
				requested = false;
				loaded = true;
				AdinCubeBannerEventManager.RaiseLoaded();
			}
		}

		public static void Show(Size size, Position position)
		{
			shown = loaded;
		}

		public static void Hide()
		{
			shown = false;
		}

		public static int GetHeight()
		{
			return shown ? height : 0;
		}
	}

	public static class Interstitial
	{
		static bool ready, clicked;

		static Interstitial()
		{
			Engine.Resetting += () => ready = clicked = false;
		}

		// Test only: an interstitial is ready; when shown, the user taps it if clicked is true.
		public static void ReadyForTest(bool clicked = false)
		{
			ready = true;
			Interstitial.clicked = clicked;
		}

		public static void Init()
		{
		}

		public static bool IsReady()
		{
			return ready;
		}

		public static void Show()
		{
			if (ready)
			{
				ready = false;
				if (clicked)
				{
					AdinCubeInterstitialEventManager.RaiseClicked();
				}
			}
		}
	}

	public static class Rewarded
	{
		static bool ready, watchedToEnd;

		static Rewarded()
		{
			Engine.Resetting += () => ready = watchedToEnd = false;
		}

		// Test only: a rewarded video is ready; when shown it completes (if watchedToEnd) and then hides.
		public static void ReadyForTest(bool watchedToEnd = true)
		{
			ready = true;
			Rewarded.watchedToEnd = watchedToEnd;
		}

		// Test only: the SDK reports an error for the rewarded video now.
		public static void ErrorForTest(string errorCode)
		{
			ready = false;
			AdinCubeRewardedEventManager.RaiseError(errorCode);
		}

		public static void Fetch()
		{
		}

		public static bool IsReady()
		{
			return ready;
		}

		public static void Show()
		{
			if (ready)
			{
				ready = false;
				AdinCubeRewardedEventManager.RaisePlayed(watchedToEnd);
			}
		}
	}
}

public static class AdinCubeBannerEventManager
{
	public static event Action OnAdLoaded;
	// No banner is ever tapped here, so its click handlers are not kept.
	public static event Action OnAdClicked { add { } remove { } }

	static AdinCubeBannerEventManager()
	{
		Engine.Resetting += () => OnAdLoaded = null;
	}

	internal static void RaiseLoaded()
	{
		OnAdLoaded?.Invoke();
	}
}

public static class AdinCubeInterstitialEventManager
{
	public static event Action OnAdClicked;

	static AdinCubeInterstitialEventManager()
	{
		Engine.Resetting += () => OnAdClicked = null;
	}

	internal static void RaiseClicked()
	{
		OnAdClicked?.Invoke();
	}
}

public static class AdinCubeRewardedEventManager
{
	public static event Action OnAdCompleted;
	public static event Action OnAdHidden;
	public static event Action OnAdClicked;
	public static event Action<string> OnError;

	static AdinCubeRewardedEventManager()
	{
		Engine.Resetting += () =>
		{
			OnAdCompleted = OnAdHidden = null;
			OnError = null;
		};
	}

	internal static void RaisePlayed(bool completed)
	{
		if (completed)
		{
			OnAdCompleted?.Invoke();
		}
		OnAdHidden?.Invoke();
	}

	internal static void RaiseError(string errorCode)
	{
		OnError?.Invoke(errorCode);
	}
}
