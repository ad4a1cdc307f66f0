// Stand-in for Unity's Application (paths and platform values set by the host), PlayerPrefs (a file in the
// persistent data folder), Debug (to standard output) and Gizmos (draws nothing).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum LogType
	{
		Error, Assert, Warning, Log, Exception
	}

	public static class Application
	{
		static string dataPath = Path.Combine(Path.GetTempPath(), "unity-persistent");
		/// <summary>
		/// Unlike Unity's read-only property, this one can be set, and each read creates the folder
		/// if it is missing.
		/// </summary>
		public static string persistentDataPath { get { Directory.CreateDirectory(dataPath); return dataPath; } set { dataPath = value; } }
		/// <summary>
		/// This and platform can both be set here, while Unity's are read-only.
		/// </summary>
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		/// <summary>
		/// Only stored: frames keep the engine's fixed length whatever this holds, while Unity uses
		/// it to cap the frame rate.
		/// </summary>
		public static int targetFrameRate { get; set; } = -1;
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;

		/// <summary>
		/// No page is opened; the URL is only logged.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);

		internal static void Raise(string message, string stack, LogType type) => logMessageReceived?.Invoke(message, stack, type);
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;
		static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
		static CultureInfo Inv => CultureInfo.InvariantCulture;

		// Lines of "key<TAB>i|f|s<TAB>value", read on first use.
		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs != null)
					return prefs;
				prefs = new Dictionary<string, object>();
				if (System.IO.File.Exists(File))
					foreach (string line in System.IO.File.ReadAllLines(File, Encoding.UTF8))
					{
						string[] p = line.Split('\t');
						if (p.Length == 3)
							prefs[p[0]] = p[1] == "i" ? int.Parse(p[2], Inv) : p[1] == "f" ? float.Parse(p[2], Inv) : (object)p[2];
					}
				return prefs;
			}
		}

		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => Prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static void SetInt(string key, int value) => Prefs[key] = value;
		public static void SetFloat(string key, float value) => Prefs[key] = value;

		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in Prefs)
				sb.Append(kv.Key).Append('\t').Append(kv.Value is int ? "i" : kv.Value is float ? "f" : "s").Append('\t')
					.Append(string.Format(Inv, "{0}", kv.Value is float f ? f.ToString("R", Inv) : kv.Value)).Append('\n');
			System.IO.File.WriteAllText(File, sb.ToString(), Encoding.UTF8);
		}

		// Unsaved values are dropped; the next use reads the file again.
		internal static void Reset() => prefs = null;
	}

	public static class Debug
	{
		static void Write(LogType type, string prefix, object message, string stack = "")
		{
			string text = message?.ToString() ?? "Null";
			Console.Out.WriteLine(prefix + text + (stack.Length > 0 ? "\n" + stack : ""));
			Application.Raise(text, stack, type);
		}

		public static void Log(object message) => Write(LogType.Log, "", message);
		public static void Log(object message, Object context) => Log(message);
		public static void LogWarning(object message) => Write(LogType.Warning, "Warning: ", message);
		public static void LogWarning(object message, Object context) => LogWarning(message);
		public static void LogError(object message) => Write(LogType.Error, "Error: ", message);
		public static void LogError(object message, Object context) => LogError(message);
		// The stack is shown down to the game's frames, without the stand-in's reflection calls.
		public static void LogException(Exception e)
		{
			string[] lines = (e.StackTrace ?? "").Split('\n');
			int n = Array.FindIndex(lines, l => l.Contains("InvokeStub_") || l.Contains(" System.Reflection.") || l.Contains(" UnityEngine.Engine."));
			Write(LogType.Exception, "Exception: ", e.GetType().FullName + ": " + e.Message, string.Join("\n", lines, 0, n < 0 ? lines.Length : n).TrimEnd());
		}
		public static void DrawLine(Vector3 start, Vector3 end, Color color = default, float duration = 0f) { }
	}

	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
		public static void DrawCube(Vector3 center, Vector3 size) { }
	}
}
