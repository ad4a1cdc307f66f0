// The start: plays the host's part and no more. Points the engine stand-in at src/Resources and at a save folder
// (<system temp>/runner-save), loads StartScene, whose loader loads GameplayRoom, steps the player loop for the given
// simulated seconds (5 by default; the engine prints its log to standard output), then takes a user's commands from
// standard input, one a line, until its end (see User.Do), writes PlayerPrefs as the engine does at quit, and exits.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static int Main(string[] args)
	{
		float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 5f;
		string resources = FindResources(AppContext.BaseDirectory) ?? FindResources(Directory.GetCurrentDirectory());
		if (resources == null)
		{
			Console.Error.WriteLine("src/Resources not found above " + AppContext.BaseDirectory + " or " + Directory.GetCurrentDirectory());
			return 1;
		}
		Engine.ResourcesPath = resources;
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "runner-save");
		Engine.RegisterScene("StartScene", Scenes.BuildStartScene);
		Engine.RegisterScene("GameplayRoom", () =>
		{
			Scenes.BuildGameplayRoom();
			LevelManager level = LevelManager.singleton;
			Debug.Log("GameplayRoom up: chunks per environment " + string.Join("/", level._chunks.ConvertAll(c => c.Count))
				+ ", " + level._bumpers.Count + " bumpers, " + level._landings.Count + " landing, " + level._chunks[0].Count + " tutorial chunks; "
				+ DynamicObjectPool.singleton._tilesPool.Count + " tile pools, " + DynamicObjectPool.singleton._enemyPool.Count + " enemy pools, "
				+ ParticlesManager.singleton._pool.Count + " particle pools; " + GV._unlockedCharacters.Count + " characters");
		});
		SceneManager.LoadScene("StartScene");
		Engine.Run(seconds);
		User.Session(Console.In);
		return 0;
	}

	// The first folder at or above dir that holds src/Resources.
	static string FindResources(string dir)
	{
		for (DirectoryInfo d = new DirectoryInfo(dir); d != null; d = d.Parent)
		{
			string path = Path.Combine(d.FullName, "src", "Resources");
			if (Directory.Exists(path))
			{
				return path;
			}
		}
		return null;
	}
}
