using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Character shop data: every character's entry, the one in use and the shop's scene objects.
/// </summary>
public static class MCS
{
	public static List<CharacterShopMenu.CharacterData> _charactersData = new List<CharacterShopMenu.CharacterData>();
	public static CharacterShopMenu.CharacterData _actChar;
	public static GameObject _oldChar;
	public static GameObject _runLight;
	public static GameObject _charsLight;
	public static GameObject _charsLightSelected;
	public static GameObject _cameraRenderPersos;
	public static GameObject tiles;
}
