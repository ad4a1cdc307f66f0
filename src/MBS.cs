/// <summary>
/// Bump menu prices: the reroll in gems, slot 2 in coins, slot 3 in gems.
/// </summary>
public static class MBS
{
	public static int _randomPrice = 1;
	public static int _slot2Price = 500;
	public static int _slot3Price = 50;
}
