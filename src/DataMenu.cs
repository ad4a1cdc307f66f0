/// <summary>
/// Menus and the purchaser, reachable from any script once they have registered.
/// </summary>
public static class DataMenu
{
	public static MenuIndependent _menuIndependent;
	public static Purchaser _purchaser;
	public static MenuChristmas _menuChristmas;
	public static MenuHalloween _menuHalloween;
}
