using UnityEngine;

/// <summary>
/// Paths under Resources of everything the pools, the chunk parser and the level manager load.
/// </summary>
public static class ResourcesData
{
	/// <summary>
	/// 0 chunk, 1 coin, 2 crawler, 3 flyer, 4 unused, 5 spike, 6 heart follower, 7 uper (rocket).
	/// </summary>
	public static string[] _objects;
	/// <summary>
	/// One tile prefab per TileType value, in numeric order, so that the tile pool index is the
	/// value.
	/// </summary>
	public static string[] _tiles;
	public static string[] _decos;
	public static string[] _backgrounds;
	/// <summary>
	/// Slots: city, bg1, bg2, ground, sky, clouds, platform, bar, bush.
	/// </summary>
	public static string[] _materials;
	/// <summary>
	/// One texture per EnvType.
	/// </summary>
	public static string[] _cityTextures;
	public static string[] _groundTextures;
	public static string[] _cloudTextures;
	public static string[] _platformTextures;
	public static string[] _barTextures;
	/// <summary>
	/// The first character of the third '_' part of a path is the chunk's difficulty (1 to 4); the
	/// chooser needs at least two chunks per difficulty.
	/// </summary>
	public static string[] _chunkTexts;
	public static string[] _bumpersTexts;
	public static string[] _landingTexts;
	/// <summary>
	/// Indexed with a draw over the landings, so it holds at least as many entries.
	/// </summary>
	public static string[] _menuRunTexts;
	/// <summary>
	/// Three tutorial chunks per env type; the tutorial runs on the first island.
	/// </summary>
	public static string[] _tutos;
	public static string[] _fillDecos;
	public static Sprite[] _sprFillDecos;

	public static void Init()
	{
		_objects = new string[] { "Objects/Chunk", "Objects/Coin", "Objects/CrawlEnemy", "Objects/FlyingEnemy", "Objects/Unused", "Objects/Spike", "Objects/HeartFollower", "Objects/UperEnemy" };

		_tiles = new string[System.Enum.GetValues(typeof(TileType)).Length];
		for (int i = 0; i < _tiles.Length; i++)
		{
			_tiles[i] = "Tiles/" + (TileType)i;
		}

		_decos = new string[] { "Decos/deco_a", "Decos/deco_b" };
		_backgrounds = new string[] { "Backgrounds/bg_a", "Backgrounds/bg_b" };
		_materials = new string[] { "Materials/city", "Materials/bg1", "Materials/bg2", "Materials/ground", "Materials/sky", "Materials/clouds", "Materials/platform", "Materials/bar", "Materials/bush" };

		_cityTextures = EnvPaths("Textures/City/city_");
		_groundTextures = EnvPaths("Textures/Ground/ground_");
		_cloudTextures = EnvPaths("Textures/Clouds/clouds_");
		_platformTextures = EnvPaths("Textures/Platform/platform_");
		_barTextures = EnvPaths("Textures/Bar/bar_");

		_chunkTexts = new string[] { "Chunks/chunk_flat_1a", "Chunks/chunk_flat_1b", "Chunks/chunk_flat_2a", "Chunks/chunk_flat_2b", "Chunks/chunk_flat_3a", "Chunks/chunk_flat_3b", "Chunks/chunk_flat_4a", "Chunks/chunk_flat_4b" };
		_bumpersTexts = new string[] { "Chunks/Bumpers/bumper_a", "Chunks/Bumpers/bumper_b" };
		_landingTexts = new string[] { "Chunks/Landings/landing_a" };
		_menuRunTexts = new string[] { "Chunks/MenuRun/menurun_a" };
		_tutos = new string[] { "Chunks/Tutos/tuto_0a", "Chunks/Tutos/tuto_0b", "Chunks/Tutos/tuto_0c" };

		_fillDecos = new string[] { "FillDecos/fill_a", "FillDecos/fill_b" };
		_sprFillDecos = new Sprite[_fillDecos.Length];
		for (int i = 0; i < _fillDecos.Length; i++)
		{
			_sprFillDecos[i] = Resources.Load(_fillDecos[i], typeof(Sprite)) as Sprite;
		}
	}

	static string[] EnvPaths(string prefix)
	{
		string[] paths = new string[(int)EnvType.COUNT];
		for (int i = 0; i < paths.Length; i++)
		{
			paths[i] = prefix + i;
		}
		return paths;
	}
}
