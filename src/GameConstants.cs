/*
 * Static values shared across scenes: the PlayerPrefs key names for the selected and unlocked
 * levels, plus session flags.
 */
using UnityEngine;

public class GameConstants{

    public static bool GameJustStarted = true;
	
    public static string currentLevelPref = "SelectedLevelPref";
    public static string unlockLevelPref = "unlockLevelPref";

	public static bool isWatchVideoPlayLevel = false;
	public static int vehicleNo;
}
