// Plays the host for a test: a fresh engine and game state, src/Resources, a save folder of the test's own, the
// GameplayRoom from the start's own builder, widget tree included; then frames, clicks and presses.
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
		Engine.RegisterScene("GameplayRoom", Scenes.BuildGameplayRoom);
		Scenes.BuildGameplayRoom();
		Frames(3);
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

	// A second into the run, the player dies; the one-more-life pop-up has come up.
	public static void Die()
	{
		Seconds(1f);
		DP._playerController.ConfigureState(Death.Instance);
		Seconds(1.5f);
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

	// Steps a quarter second at a time until done, for a minute at most.
	public static void Until(Func<bool> done)
	{
		for (int i = 0; i < 240 && !done(); i++)
		{
			Seconds(0.25f);
		}
	}

	public static T Widget<T>(string path) where T : Component
	{
		GameObject g = GameObject.Find(path);
		Assert(g != null, "no object at " + path);
		return g.GetComponent<T>();
	}

	// A user's click and a tap on the play area, as the start delivers them.
	public static void Click(UIButton button)
	{
		User.Click(button);
	}

	public static void Tap()
	{
		User.Tap();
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
