// Stand-in for the Facebook SDK for Unity (Facebook.Unity): FB, FB.Mobile, AccessToken, HttpMethod and the callback
// delegates. Nothing reaches Facebook. FB.Init calls back at once; nobody is logged in and a log-in answers cancelled;
// graph requests, shares, app requests, invites and app links answer with an error. Only a test's own calls log a user
// in (LogInForTest) and give the graph answers (SetGraphResultForTest). App events, graph requests and shared posts are
// recorded.
// Test-set state is cleared on Engine.Resetting.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod
	{
		GET, POST, DELETE
	}

	public class AccessToken
	{
		// The logged-in user's token; null while nobody is logged in.
		public static AccessToken CurrentAccessToken { get; internal set; }
		public string UserId { get; private set; }

		internal AccessToken(string userId)
		{
			UserId = userId;
		}
	}

	public class AppEvent
	{
		public string Name;
		public float? ValueToSum;
		public Dictionary<string, object> Parameters;
	}

	public class GraphRequest
	{
		public string Query;
		public HttpMethod Method;
		public IDictionary<string, string> FormData;
	}

	public static class FB
	{
		const string Unreachable = "Facebook cannot be reached (stand-in)";
		static readonly Dictionary<string, Result> graphResults = new Dictionary<string, Result>();

		// Every FB.LogAppEvent and FB.API call, in order.
		public static readonly List<AppEvent> LoggedAppEvents = new List<AppEvent>();
		public static readonly List<GraphRequest> GraphRequests = new List<GraphRequest>();
		// The text (link name) of every FB.FeedShare post, in order.
		public static readonly List<string> SharedPosts = new List<string>();

		static FB()
		{
			Engine.Resetting += () =>
			{
				IsInitialized = false;
				AccessToken.CurrentAccessToken = null;
				graphResults.Clear();
				LoggedAppEvents.Clear();
				GraphRequests.Clear();
				SharedPosts.Clear();
			};
		}

		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
		{
			IsInitialized = true;
			onInitComplete?.Invoke();
		}

		// Test only: logs this user in, as if the SDK had found their session.
		public static void LogInForTest(string userId)
		{
			AccessToken.CurrentAccessToken = new AccessToken(userId);
		}

		// Test only: FB.API answers this query (exactly as the game writes it) with this result and texture.
		public static void SetGraphResultForTest(string query, IDictionary<string, object> result, Texture2D texture = null)
		{
			graphResults[query] = Result.FromDictionary(result, texture);
		}

		public static void SetGraphResultForTest(string query, string rawJson, Texture2D texture = null)
		{
			graphResults[query] = Result.FromJson(rawJson, texture);
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			callback?.Invoke(IsLoggedIn ? UserResult() : new Result { Cancelled = true });
		}

		public static void LogInWithPublishPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			callback?.Invoke(IsLoggedIn ? UserResult() : new Result { Cancelled = true });
		}

		public static void LogOut()
		{
			AccessToken.CurrentAccessToken = null;
		}

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
		{
			GraphRequests.Add(new GraphRequest { Query = query, Method = method, FormData = formData });
			Result result;
			if (!IsLoggedIn)
			{
				result = new Result { Error = "No user is logged in" };
			}
			else if (!graphResults.TryGetValue(query, out result))
			{
				result = new Result { Error = "No answer for " + query };
			}
			callback?.Invoke(result);
		}

		public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback)
		{
			callback?.Invoke(new Result { Error = Unreachable });
		}

		public static void FeedShare(string toId, Uri link, string linkName, string linkCaption, string linkDescription, Uri picture, string mediaSource, FacebookDelegate<IShareResult> callback)
		{
			SharedPosts.Add(linkName);
			callback?.Invoke(new Result { Error = Unreachable });
		}

		public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds, int? maxRecipients, string data, string title, FacebookDelegate<IAppRequestResult> callback)
		{
			callback?.Invoke(new Result { Error = Unreachable });
		}

		public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
		{
			LoggedAppEvents.Add(new AppEvent { Name = logEvent, ValueToSum = valueToSum, Parameters = parameters });
		}

		static Result UserResult()
		{
			return Result.FromDictionary(new Dictionary<string, object> { { "user_id", AccessToken.CurrentAccessToken.UserId } }, null);
		}

		public static class Mobile
		{
			public static void RefreshCurrentAccessToken(FacebookDelegate<IAccessTokenRefreshResult> callback = null)
			{
				callback?.Invoke(IsLoggedIn ? UserResult() : new Result { Error = "No user is logged in" });
			}

			public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl = null, FacebookDelegate<IAppInviteResult> callback = null)
			{
				callback?.Invoke(new Result { Error = Unreachable });
			}
		}
	}
}
