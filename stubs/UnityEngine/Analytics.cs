// Stand-in for Unity Analytics (UnityEngine.Analytics). Nothing is sent anywhere: each custom event is recorded in
// Analytics.SentEvents (name and values, in order; cleared on Engine.Resetting), logged with Debug.Log, and answered Ok.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult
	{
		Ok
	}

	public static class Analytics
	{
		// Event name and its values (null for an event sent without values).
		public static readonly List<KeyValuePair<string, IDictionary<string, object>>> SentEvents = new List<KeyValuePair<string, IDictionary<string, object>>>();

		static Analytics()
		{
			Engine.Resetting += SentEvents.Clear;
		}

		public static AnalyticsResult CustomEvent(string customEventName)
		{
			return CustomEvent(customEventName, null);
		}

		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			SentEvents.Add(new KeyValuePair<string, IDictionary<string, object>>(customEventName, eventData));
			Debug.Log("Analytics event \"" + customEventName + "\"" + (eventData == null ? "" : " {" + string.Join(", ", eventData.Select(p => p.Key + ": " + p.Value)) + "}"));
			return AnalyticsResult.Ok;
		}
	}
}
