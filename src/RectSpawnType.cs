/// <summary>
/// Coin block patterns; the value indexes the pattern list built in RectSpawn.Init.
/// </summary>
public enum RectSpawnType
{
	UNIQUE = 0,
	FILL = 1,
	CHECKERBOARD = 2,
	HORIZONTALLINE = 3,
	VERTICALLINE = 4,
	HORIZONTALSINUS = 5,
	ARROWRIGHT = 6
}
