/// <summary>
/// The four islands of a world, in rising difficulty; the value indexes the per-island colours and
/// textures.
/// </summary>
public enum EnvType
{
	BLUE = 0,
	BASE = 0,
	ORANGE = 1,
	RED = 2,
	END = 3,
	COUNT = 4
}
