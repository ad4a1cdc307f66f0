/// <summary>
/// Camera setting of the main menu, stored as an int in MenuManager._stateMainMenu.
/// </summary>
public enum StateMainMenu
{
	MainMenu = 0
}
