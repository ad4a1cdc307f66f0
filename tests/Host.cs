// Plays the host for a test: a fresh engine and game state, src/Resources, a save folder of the test's own, the widget
// tree of the scene (widgets.txt) and the GameplayRoom from the start's own builder; then frames, clicks and presses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public static class Host
{
	static List<(FieldInfo field, object value)> statics;

	// Boots GameplayRoom (on a given save folder: the next launch of the program) and steps the frames that run every
	// Start and the first Update.
	public static void Boot(string saveFolder = null)
	{
		Fresh();
		if (saveFolder != null)
		{
			Application.persistentDataPath = saveFolder;
		}
		Engine.RegisterScene("GameplayRoom", Room);
		Room();
		Frames(3);
	}

	// The room as a scene load builds it: the widget tree first, then the start's builder.
	public static void Room()
	{
		BuildWidgets();
		Scenes.BuildGameplayRoom();
	}

	// A fresh engine and save folder, and the game's static fields as they were before any test ran.
	public static void Fresh()
	{
		Engine.Reset();
		Engine.ResourcesPath = FindResources();
		Application.persistentDataPath = Directory.CreateTempSubdirectory("game-test").FullName;
		RestoreStatics();
	}

	// A returning player (tutorials done) boots and taps the logo: the main menu's buttons show.
	public static void Menu()
	{
		Boot();
		GV._tutoDone = GV._tutoGotLola = GV._tutoGotLolaB = true;
		Input.SimulateMouseDown(0);
		Frames(1);
	}

	// That player clicks the menu's start button: a run starts.
	public static void StartRun()
	{
		Menu();
		Click(UIData.startButton);
	}

	// The save file as the game last wrote it: the version, then the data.
	public static SaveData1 Saved()
	{
		using FileStream s = File.OpenRead(Path.Combine(Application.persistentDataPath, "ARASave.dat"));
		BinaryFormatter f = new BinaryFormatter();
		f.Deserialize(s);
		return (SaveData1)f.Deserialize(s);
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
		{
			Engine.Step();
		}
	}

	public static void Seconds(float s)
	{
		Engine.Run(s);
	}

	public static T Widget<T>(string path) where T : Component
	{
		GameObject g = GameObject.Find(path);
		Assert(g != null, "no object at " + path);
		return g.GetComponent<T>();
	}

	// A user's click: the button's onClick list, with UIButton.current set.
	public static void Click(UIButton button)
	{
		button.Click();
		Engine.Step();
	}

	// A tap on the play area: the press and release lists of the in-game trigger, and the mouse button the player's
	// physics step reads.
	public static void Tap()
	{
		UIEventTrigger trigger = UIData.actionEventTrigger;
		Input.SimulateMouseDown(0);
		trigger.Press();
		Engine.Step();
		trigger.Release();
		Engine.Step();
	}

	static void BuildWidgets()
	{
		GameObject root = new GameObject("UI Root");
		Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
		using Stream s = typeof(Host).Assembly.GetManifestResourceStream("widgets.txt");
		using StreamReader r = new StreamReader(s);
		for (string line = r.ReadLine(); line != null; line = r.ReadLine())
		{
			if (line.StartsWith("//") || line.Trim().Length == 0)
			{
				continue;
			}
			string[] parts = line.Split('\t');
			GameObject g = Node(root, parts[0], made);
			if (parts[1] != "GameObject")
			{
				Component c = g.AddComponent(FindType(parts[1]));
				// A third column sets a float the scene held, e.g. alpha=0 for a panel the scene kept hidden.
				if (parts.Length > 2)
				{
					string[] kv = parts[2].Split('=');
					c.GetType().GetProperty(kv[0]).SetValue(c, float.Parse(kv[1], System.Globalization.CultureInfo.InvariantCulture));
				}
			}
			// An NGUI button takes clicks through its collider.
			if (parts[1] == "UIButton")
			{
				g.AddComponent<BoxCollider>();
			}
		}
	}

	static GameObject Node(GameObject root, string path, Dictionary<string, GameObject> made)
	{
		if (made.TryGetValue(path, out GameObject g))
		{
			return g;
		}
		int slash = path.LastIndexOf('/');
		GameObject parent = slash < 0 ? root : Node(root, path.Substring(0, slash), made);
		g = new GameObject(path.Substring(slash + 1));
		g.transform.parent = parent.transform;
		made[path] = g;
		return g;
	}

	// Component types of the stand-ins and the game by name, looked up once.
	static Dictionary<string, Type> componentTypes;

	static Type FindType(string name)
	{
		if (componentTypes == null)
		{
			componentTypes = new Dictionary<string, Type>();
			foreach (Assembly a in new[] { typeof(GameObject).Assembly, typeof(GV).Assembly })
			{
				foreach (Type t in a.GetTypes())
				{
					if (typeof(Component).IsAssignableFrom(t))
					{
						componentTypes.TryAdd(t.Name, t);
					}
				}
			}
		}
		return componentTypes.TryGetValue(name, out Type type) ? type : throw new ArgumentException("no component type " + name);
	}

	// The game keeps its state in static fields. The first call records them as the type initializers left them;
	// each later call puts them back, collections as fresh copies.
	static void RestoreStatics()
	{
		if (statics == null)
		{
			statics = new List<(FieldInfo, object)>();
			foreach (Type t in typeof(GV).Assembly.GetTypes())
			{
				if (t.ContainsGenericParameters)
				{
					continue;
				}
				RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsLiteral && !f.IsInitOnly)
					{
						statics.Add((f, Copy(f.GetValue(null))));
					}
				}
			}
		}
		foreach ((FieldInfo f, object v) in statics)
		{
			f.SetValue(null, Copy(v));
		}
	}

	static object Copy(object v)
	{
		if (v is Array a)
		{
			return a.Clone();
		}
		if (v is IList || v is IDictionary)
		{
			return Activator.CreateInstance(v.GetType(), v);
		}
		return v;
	}

	// src/Resources beside this file's folder.
	static string FindResources([CallerFilePath] string here = "")
	{
		return Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(here)), "src", "Resources");
	}

	static void Assert(bool ok, string message)
	{
		if (!ok)
		{
			throw new InvalidOperationException(message);
		}
	}
}
