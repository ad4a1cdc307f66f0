/// <summary>
/// Chunk cell codes. The value is the index of the tile pool, which follows ResourcesData._tiles,
/// and cells may be written as names or numbers: coin and spike blocks are "17/sub/w/h" and
/// "20/sub/w/h", and RectSpawn reaches the gem pool as 22.
/// </summary>
public enum TileType
{
	TOP = 0,
	TOP_LEFT = 1,
	TOP_RIGHT = 2,
	LEFT_TOP = 3,
	RIGHT_TOP = 4,
	LEFT = 5,
	RIGHT = 6,
	MIDDLE = 7,
	BAR = 8,
	GAP = 9,
	BUMPER = 10,
	TAP_TUTO = 11,
	HOLD_TUTO = 12,
	BAR_TUTO = 13,
	END_CHEST = 14,
	CRAWLER_SPAWN = 15,
	FLYER_SPAWN = 16,
	COIN_SPAWN = 17,
	UPER_SPAWN = 18,
	DECO = 19,
	SPIKE_SPAWN = 20,
	COIN = 21,
	GEM = 22
}
