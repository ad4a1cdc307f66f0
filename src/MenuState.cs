/// <summary>
/// Values assigned straight to the int MenuManager._stateMainMenu: 0 keeps the home camera, any
/// other value raises it.
/// </summary>
public static class MenuState
{
	public const int MAIN_MENU = 0;
	public const int OPTIONS = 1;
}
