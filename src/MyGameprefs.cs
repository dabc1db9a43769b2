using UnityEngine;

/// <summary>
/// PlayerPrefs keys and the values shared between the menu and the game.
/// </summary>
public static class MyGameprefs
{
	public const string Current1Level = "Current1Level";
	public const string GameMode = "GameMode";
	public const string GameTheme = "GameTheme";
	public const string UnLckLevels1 = "UnLckLevels1";
	public const string UnLckLevels2 = "UnLckLevels2";
	public const string UnLckDino1 = "UnLckDino1";
	public const string UnLckDino2 = "UnLckDino2";
	public const string UnLckDino3 = "UnLckDino3";
	public const string UnLckDino4 = "UnLckDino4";
	public const string UnLckDino5 = "UnLckDino5";
	public const string UnLckDino6 = "UnLckDino6";
	public const string UnLckDino7 = "UnLckDino7";
	public const string UnLckDino8 = "UnLckDino8";
	public const string UnLckDino9 = "UnLckDino9";
	public const string UnLckDino10 = "UnLckDino10";
	public const string UnLckDino11 = "UnLckDino11";
	public const string UnLckDino12 = "UnLckDino12";
	public const string UnLckDino13 = "UnLckDino13";
	public const string UnLckDino14 = "UnLckDino14";
	public const string UnLckDino15 = "UnLckDino15";
	public const string Coinns = "Coinns";
	public const string LevelScore = "LevelScore";
	public const string TotalScore = "TotalScore";
	public const string SelectedDino = "SelectedDino";
	public const string ShieldCount = "ShieldCount";

	// Levels shown in the forest and in the snow; every other level is in the desert.
	public static int[] _iForestLevels = { 1, 4, 7, 10, 13 };
	public static int[] _iSnowLevels = { 2, 5, 8, 11, 14 };

	// 1 once the flamethrower is bought; nothing in the game sets it.
	public static int _iFlamerOwned;
	// Kept in PlayerPrefs, as the coins that pay for the shields are.
	public static int _iShieldCount {
		get { return PlayerPrefs.GetInt (ShieldCount); }
		set { PlayerPrefs.SetInt (ShieldCount, value); }
	}
}
