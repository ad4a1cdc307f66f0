// Stand-in for the Facebook SDK's result types (Facebook.Unity.IResult and the per-call result interfaces). One class
// implements them all; a graph answer given as a dictionary or raw JSON is read into Dictionary<string, object> /
// List<object> / string / long / double / bool, the shapes the game casts to.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Facebook.Unity
{
	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
		string RawResult { get; }
		IDictionary<string, object> ResultDictionary { get; }
	}

	public interface ILoginResult : IResult { }
	public interface IShareResult : IResult { }
	public interface IAppRequestResult : IResult { }
	public interface IAppInviteResult : IResult { }
	public interface IAccessTokenRefreshResult : IResult { }

	public interface IGraphResult : IResult
	{
		Texture2D Texture { get; }
	}

	public interface IAppLinkResult : IResult
	{
		string Url { get; }
	}

	internal class Result : IGraphResult, ILoginResult, IShareResult, IAppRequestResult, IAppInviteResult, IAccessTokenRefreshResult, IAppLinkResult
	{
		public string Error { get; set; }
		public bool Cancelled { get; set; }
		public string RawResult { get; set; }
		public IDictionary<string, object> ResultDictionary { get; set; }
		public Texture2D Texture { get; set; }
		public string Url { get; set; }

		public static Result FromDictionary(IDictionary<string, object> dictionary, Texture2D texture)
		{
			return new Result { ResultDictionary = dictionary, RawResult = dictionary == null ? null : JsonSerializer.Serialize<object>(dictionary), Texture = texture };
		}

		public static Result FromJson(string rawJson, Texture2D texture)
		{
			object parsed = null;
			if (!string.IsNullOrEmpty(rawJson))
			{
				using (JsonDocument document = JsonDocument.Parse(rawJson))
				{
					parsed = Read(document.RootElement);
				}
			}
			// Error and Cancelled are not read from the answer here, so an "error" or "cancelled"
			// entry in the JSON leaves them unset, while the SDK's own results fill both from
			// those entries.
			return new Result { ResultDictionary = parsed as IDictionary<string, object>, RawResult = rawJson, Texture = texture };
		}

		static object Read(JsonElement element)
		{
			switch (element.ValueKind)
			{
				case JsonValueKind.Object:
					var dictionary = new Dictionary<string, object>();
					foreach (JsonProperty property in element.EnumerateObject())
					{
						dictionary[property.Name] = Read(property.Value);
					}
					return dictionary;
				case JsonValueKind.Array:
					var list = new List<object>();
					foreach (JsonElement item in element.EnumerateArray())
					{
						list.Add(Read(item));
					}
					return list;
				case JsonValueKind.String:
					return element.GetString();
				case JsonValueKind.Number:
					return element.TryGetInt64(out long number) ? number : (object)element.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}
	}
}
