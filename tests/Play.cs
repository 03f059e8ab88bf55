using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the example afresh, as a new launch of the app, and plays typed lines through it.
/// </summary>
static class Play
{
	public static string Launch(Action saved = null)
	{
		PlayerPrefs.DeleteAll();
		GameConstants.GameJustStarted = true;
		GameConstants.isWatchVideoPlayLevel = false;
		ConsoliAds.Instance.rewardedVideoLoaded = true;
		saved?.Invoke();
		return Printed(Game.Start);
	}

	/// <summary>
	/// A new launch of a saved game that has reached (unlocked) the given level.
	/// </summary>
	public static string Launch(int reached, Action saved = null)
	{
		return Launch(() =>
		{
			PlayerPrefs.SetInt(GameConstants.unlockLevelPref, reached);
			saved?.Invoke();
		});
	}

	/// <summary>
	/// Plays the lines and returns what the scripts, the stand-ins and the example printed.
	/// </summary>
	public static string Lines(params string[] lines)
	{
		return Printed(() =>
		{
			foreach (var line in lines) Game.Do(line);
		});
	}

	static string Printed(Action action)
	{
		var was = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(was);
		}
		return output.ToString();
	}

	public static T Find<T>() => Game.Find<T>();

	/// <summary>
	/// Taps Play on the main menu, then level n's button.
	/// </summary>
	public static string Select(int n)
	{
		return Lines("Menus_Script_Handler.playButton", "Menus_Script_Handler.PlayLevel " + n);
	}

	/// <summary>
	/// Plays level n from the menu up to the dismissed objective.
	/// </summary>
	public static Gameplay_Script_Handler Level(int n)
	{
		Select(n);
		Lines("wait " + (n >= 2 && n <= 5 ? 8 : 3), "Gameplay_Script_Handler.Ok_dailoug_pressed", "wait 1.5");
		return Gameplay_Script_Handler.gsh;
	}
}
