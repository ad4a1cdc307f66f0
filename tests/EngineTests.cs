// The engine's player loop, the save folder and the Resources folder, through the game's own classes.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class EngineTests
{
	// The start's StartScene with the game's loading spinner: Awake (DontDestroyOnLoad) at AddComponent, Start before
	// the first FixedUpdate, LoadSceneAtStart's coroutine loading GameplayRoom a frame later, every Start of the room
	// before GameManager's first Update (which applies the options through OptionsMenu.Start's singleton), and the
	// spinner's coroutine destroying it half a second after.
	[Fact]
	public void StartSceneLoadsGameplayRoomUnderTheLoadingSpinner()
	{
		Host.Fresh();
		Engine.RegisterScene("StartScene", Scenes.BuildStartScene);
		Engine.RegisterScene("GameplayRoom", Scenes.BuildGameplayRoom);
		SceneManager.LoadScene("StartScene");
		GameObject spinner = GameObject.Find("Loading");
		Transform wheel = spinner.transform;
		Host.Frames(1);
		Assert.Equal("StartScene", SceneManager.GetActiveScene().name);
		Assert.Equal(358f, wheel.eulerAngles.z, 2);
		Host.Frames(1);
		Assert.Equal("GameplayRoom", SceneManager.GetActiveScene().name);
		Assert.True(GameObject.Find("LoadingText") == null);
		Assert.False(spinner == null);
		Host.Frames(3);
		Assert.Equal("English", UIData.languageLabel.text);
		// GameplayRoom runs at the game's time scale (1.15): half a second of it is 22 frames.
		Host.Seconds(0.3f);
		Assert.False(spinner == null);
		Host.Seconds(0.2f);
		Assert.True(spinner == null);
	}

	// A game Destroy takes effect at the end of the frame: the quest reward preview replaced by a second one.
	[Fact]
	public void DestroyWaitsForTheEndOfTheFrame()
	{
		Host.Boot();
		Transform label = UIData.mainMenuQuestRewardLabel.transform;
		MainMenu.InstantiateChar("Angelo_rig");
		GameObject first = label.Find("Angelo_rig(Clone)").gameObject;
		MainMenu.InstantiateChar("lola_rig");
		Assert.False(first == null);
		Host.Frames(1);
		Assert.True(first == null);
		Assert.NotNull(label.Find("lola_rig(Clone)"));
	}

	// Coins the game adds are saved to persistentDataPath/ARASave.dat; the next launch on that folder loads them.
	[Fact]
	public void SavedCoinsLoadOnTheNextLaunch()
	{
		Host.Boot();
		string folder = Application.persistentDataPath;
		GameManager.addCoinsMenu(500);
		string file = Path.Combine(folder, "ARASave.dat");
		Assert.True(File.Exists(file));
		Host.Boot(folder);
		Assert.Equal(500, GV._coins);
		// A save cut short is dropped: the launch starts from the first launch's values and GameManager's first Update
		// goes on past the load (the options it applies next show the language).
		byte[] save = File.ReadAllBytes(file);
		File.WriteAllBytes(file, save.Take(save.Length / 2).ToArray());
		Host.Boot(folder);
		Assert.Equal(0, GV._coins);
		Assert.Equal("English", UIData.languageLabel.text);
	}

	// Every path of every ResourcesData array names a file in src/Resources.
	[Fact]
	public void EveryResourcesDataPathLoads()
	{
		Host.Fresh();
		ResourcesData.Init();
		string[] paths = typeof(ResourcesData).GetFields().Where(f => f.FieldType == typeof(string[])).SelectMany(f => (string[])f.GetValue(null)).ToArray();
		Assert.True(paths.Length > 60);
		Assert.All(paths, p => Assert.True(Resources.Load(p) != null, p));
	}
}
