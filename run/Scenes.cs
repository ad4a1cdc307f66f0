// The two scenes, which are not written, built by the host: the widget tree (widgets.txt) and the objects that held the
// game's own components, named as the code finds them (GameObject.Find, Transform.Find under the pool, or a static
// singleton), woken in the order the code needs. The tests call the same builders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class Scenes
{
	// StartScene: the loading label, the spinner, and the loader that loads GameplayRoom on its second frame.
	public static void BuildStartScene()
	{
		Make("LoadingText", null, typeof(Text));
		Make("Loading", null, typeof(RotateLoading));
		Make("LoadSceneAtStart", null, typeof(LoadSceneAtStart));
	}

	// GameplayRoom. AddComponent wakes a component at once, so each object comes after the ones its Awake looks up:
	// GameManager after every Awake it relies on (pool, chunk parser, level manager, player, camera), the menus after it.
	public static void BuildGameplayRoom()
	{
		List<(List<EventDelegate> list, string handler)> bindings = BuildWidgets();
		// The seasonal pack buttons are in the scene only as the build's event flags have them: the menu shows, hides and
		// looks them up only while their event is on.
		GameObject.Find("MainPanel/HalloweenPackButton").SetActive(GV._halloweenEvent);
		GameObject.Find("MainPanel/ChristmasPackButton").SetActive(GV._christmasEvent);
		GameObject cam = Make("Main Camera", null, typeof(Camera), typeof(Blur), typeof(CameraController));
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0f, 1f, -6.5f);
		Make("cloud", cam.transform);
		Make("[IN RUN]Directional light", null);
		Make("[CHARS]Directional light", null);
		Make("[CHARSSELECTED]Directional light", null);
		Make("BouchonBumpPassage", null, typeof(MeshRenderer)).GetComponent<MeshRenderer>().sharedMaterial = Mat("Scene/bouchon");
		Make("Chunks", null);
		Make("BG", null);
		Make("CharactersContainer", null);
		Make("ParticlesManager", null, typeof(ParticlesManager));

		// The audio sources are scene data, set before SoundManager wakes: 0 steps, 1 bar and wall loops, 2 music,
		// the rest sound effects.
		GameObject sound = Make("SoundManager", null);
		sound.SetActive(false);
		SoundManager soundManager = sound.AddComponent<SoundManager>();
		// Its clips are inspector data: a blank second of sound each.
		foreach (FieldInfo f in typeof(SoundManager).GetFields())
		{
			if (f.FieldType == typeof(AudioClip))
			{
				f.SetValue(soundManager, AudioClip.Create(f.Name, 44100, 1, 44100, false));
			}
		}
		soundManager.arrAudioSources = new AudioSource[8];
		for (int i = 0; i < soundManager.arrAudioSources.Length; i++)
		{
			soundManager.arrAudioSources[i] = sound.AddComponent<AudioSource>();
		}
		sound.SetActive(true);

		// The player: its model (the Animator the states drive; the character shop swaps it for a Character1 rig),
		// the foot trigger the states test by name, and the invincibility projector. PlayerController wakes last,
		// once the camera, the particles and the sounds are up.
		GameObject player = Make("Player", null, typeof(Rigidbody), typeof(CapsuleCollider));
		player.tag = "Player";
		player.layer = LayerMask.NameToLayer("Player");
		player.GetComponent<Rigidbody>().useGravity = false;
		CapsuleCollider body = player.GetComponent<CapsuleCollider>();
		body.center = new Vector3(0f, 0.5f, 0f);
		body.radius = 0.25f;
		body.height = 1f;
		Make("Angelo_rig", player.transform, typeof(Animator));
		GameObject foot = Make("FootCollider", player.transform, typeof(BoxCollider), typeof(ColliderReaction));
		foot.tag = "PlayerColliders";
		foot.layer = player.layer;
		foot.GetComponent<BoxCollider>().size = new Vector3(0.3f, 0.1f, 0.3f);
		foot.GetComponent<BoxCollider>().isTrigger = true;
		Make("projectorInvincibility", player.transform, typeof(Projector)).GetComponent<Projector>().material = Mat("Scene/projector");
		player.AddComponent<PlayerController>();

		// Found by GameManager.Awake while still active; their FollowPlayerX2 (which hides them) wakes after it.
		GameObject[] followers = { Make("X2Follower", null), Make("GiftFollower", null), Make("magnetFollower", null) };

		GameObject pool = Make("DynamicObjectPool", null);
		foreach (string child in new[] { "Tiles", "Enemies", "Coins", "Spikes" })
		{
			Make(child, pool.transform);
		}
		pool.AddComponent<DynamicObjectPool>();
		Make("ChunkParser", null, typeof(ChunkParser));
		Make("LevelManager", null, typeof(LevelManager));
		// GameManager.Awake runs UIData.Init, which the menus' Awakes read, so it wakes before them.
		Make("GameManager", null, GameType("GameManager"), GameType("Purchaser"));
		// By name: some of these classes (GameManager, MenuInGame) are internal to the game's assembly.
		foreach (string name in new[] { "SaveManager", "BonusFunctions", "MenuManager", "MainMenu", "MenuInGame", "MenuEndGame", "PauseMenu",
			"BumpMenu", "ShopMenu", "OptionsMenu", "AchievementMenu", "EndRunOneMoreLifeMenu", "MenuIndependent", "EndGameDaily",
			"MenuChristmas", "MenuHalloween", "AdvertisementManager", "GameCenterScript", "GameStatus" })
		{
			Make(name, null, GameType(name));
		}
		// EndGameDaily's scene references: the chest's animators and burst in the end-of-daily panel.
		GameObject chest = GameObject.Find("EndGameDailyPanel/EGPCoffreSprite/chest");
		EndGameDaily daily = GameObject.Find("EndGameDaily").GetComponent<EndGameDaily>();
		daily.chest = chest.GetComponent<Animator>();
		daily.chestInte = chest.transform.Find("chestOpen/chestInte").GetComponent<Animator>();
		daily.chestShaft = chest.transform.Find("chestOpen/chestShaft").GetComponent<Animator>();
		daily.particles = chest.transform.Find("ChestOpenFX").GetComponent<ParticleSystem>();
		// The shop sits on the character panel widget, where SaveManager and the menu's arrows get it.
		CharacterShopMenu shop = GameObject.Find("CharacterPanel").AddComponent<CharacterShopMenu>();
		shop._charCointainerSlot = (GameObject)Resources.Load("Scene/CharContainerSlot", typeof(GameObject));
		shop._trigger = (GameObject)Resources.Load("Scene/CharTrigger", typeof(GameObject));

		foreach (GameObject follower in followers)
		{
			follower.AddComponent<FollowPlayerX2>();
		}

		// The inspector's bindings, once their targets are there: "Object/Component.Method", bound by name as the code
		// binds the others.
		foreach ((List<EventDelegate> list, string handler) in bindings)
		{
			int slash = handler.LastIndexOf('/'), dot = handler.LastIndexOf('.');
			Component target = GameObject.Find(handler.Substring(0, slash)).GetComponent(FindType(handler.Substring(slash + 1, dot - slash - 1)));
			list.Add(new EventDelegate((MonoBehaviour)target, handler.Substring(dot + 1)));
		}
	}

	// The widget tree under "UI Root": a path and a component type a line (widgets.txt); returns the handler bindings
	// it holds.
	static List<(List<EventDelegate>, string)> BuildWidgets()
	{
		List<(List<EventDelegate>, string)> bindings = new List<(List<EventDelegate>, string)>();
		GameObject root = new GameObject("UI Root");
		Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
		using Stream s = typeof(Scenes).Assembly.GetManifestResourceStream("widgets.txt");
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
				// Further columns set what the scene held on it: a value (alpha=0 for a panel kept hidden, a label's
				// _idText), or a handler of an event list (onClick=MainMenu/MainMenu.DisableAds).
				for (int i = 2; i < parts.Length; i++)
				{
					string[] kv = parts[i].Split('=', 2);
					FieldInfo field = c.GetType().GetField(kv[0]);
					if (field?.GetValue(c) is List<EventDelegate> list)
					{
						bindings.Add((list, kv[1]));
					}
					else if (field != null)
					{
						field.SetValue(c, Convert.ChangeType(kv[1], field.FieldType, CultureInfo.InvariantCulture));
					}
					else
					{
						PropertyInfo property = c.GetType().GetProperty(kv[0]);
						property.SetValue(c, Convert.ChangeType(kv[1], property.PropertyType, CultureInfo.InvariantCulture));
					}
				}
			}
			// An NGUI button takes clicks through its collider.
			if (parts[1] == "UIButton")
			{
				g.AddComponent<BoxCollider>();
			}
		}
		// The scale NGUI's UIRoot gives its root: 2 / the content height, 720.
		root.transform.localScale = Vector3.one * (2f / 720f);
		return bindings;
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

	static GameObject Make(string name, Transform parent, params Type[] components)
	{
		GameObject g = new GameObject(name);
		if (parent != null)
		{
			g.transform.parent = parent;
		}
		foreach (Type t in components)
		{
			g.AddComponent(t);
		}
		return g;
	}

	static Type GameType(string name)
	{
		return typeof(LevelManager).Assembly.GetType(name, true);
	}

	static Material Mat(string path)
	{
		return (Material)Resources.Load(path, typeof(Material));
	}
}
