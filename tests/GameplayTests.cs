/*
 * Plays levels through the Play helper and checks what the player would see: dialogs, timer text,
 * the current vehicle and its controls, saved prefs, and the lines the game prints for analytics,
 * ads and vibration. Play.Launch starts a session, optionally with an action that sets prefs, and
 * Select or Level enters a level. Lines runs script steps (wait, enter, stay, exit, key,
 * Class.Method) and returns the printed text. Gsh, Larch and Player are re-read on every access,
 * so they follow scene reloads and vehicle swaps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests
{
	static Gameplay_Script_Handler Gsh => Gameplay_Script_Handler.gsh;
	static LevelsArchitecture Larch => LevelsArchitecture.larch;
	/// <summary>
	/// This looks up the object by its tag, so it follows whichever vehicle currently carries the
	/// Player tag.
	/// </summary>
	static GameObject Player => GameObject.FindWithTag("Player");

	/// <summary>
	/// A stay of 2.5 seconds is enough to complete a spot; the parking-bar test reads only about
	/// half a bar after one second.
	/// </summary>
	static string Park(string spot) => Play.Lines("enter " + spot, "stay " + spot + " 2.5");

	/// <summary>
	/// Parks at the first spot, waits for the middle dialog and dismisses it, then waits and
	/// dismisses the next one. It then parks at the last spot, which is LandingPad on level 5, and
	/// returns what the final 6 seconds printed.
	/// </summary>
	static string Win(int level)
	{
		Play.Level(level);
		Park("Parking1");
		Play.Lines("wait 8", "Gameplay_Script_Handler.Ok_dailoug_pressed", "wait 3", "Gameplay_Script_Handler.Ok_dailoug_pressed");
		Park(level == 5 ? "LandingPad" : "Parking2");
		return Play.Lines("wait 6");
	}

	[Theory]
	[InlineData(1, "Bus")]
	[InlineData(2, "Ship")]
	[InlineData(3, "Jeep")]
	[InlineData(4, "Ship")]
	[InlineData(5, "Helicopter")]
	[InlineData(6, "Truck")]
	[InlineData(7, "Ship")]
	public void LevelStartsWithItsVehicleObjectiveAndTimer(int level, string vehicle)
	{
		Play.Launch(level);
		var printed = Play.Select(level);
		Assert.Contains("[analytics] level started " + level, printed);
		Assert.True(Gsh.totalLevels[level].activeSelf);
		Assert.Single(Gsh.LevelProps, p => p.activeSelf);
		// Levels 2 to 5 open with a cut scene, which delays the objective dialog by 5 seconds. The
		// 0.2-second window that follows then brackets its appearance: 1.9 to 2.1 s without a cut
		// scene, 6.9 to 7.1 s with one.
		bool cut = level >= 2 && level <= 5;
		Play.Lines("wait " + (cut ? 6.9 : 1.9));
		Assert.False(Gsh.objective_dailoug.activeSelf);
		// Before the objective is dismissed, the timer shows the level's raw timerval, not the
		// formatted countdown.
		Assert.Equal(Larch.timerval.ToString(), Gsh.GetComponent<TimeScript>().TimerText.text);
		Assert.True(Gsh.soundManagerGamePlayHandler.gp.isPlaying);
		Play.Lines("wait 0.2");
		Assert.True(Gsh.objective_dailoug.activeSelf);
		Assert.Equal(vehicle, Player.name);
		Play.Lines("wait 1");
		bool ship = vehicle == "Ship";
		// Ship levels show the submarine controls. Only non-ship levels other than 5, the
		// helicopter level, show the RCC driving controls and the first gameplay button.
		Assert.Equal(ship, Larch.submarineControls.activeSelf);
		Assert.Equal(!ship && level != 5, Larch.Rcccontrol.activeSelf && Larch.GpButtons[0].activeSelf);
		if (!ship && level != 5)
		{
			Play.Lines("wait 2");
			Assert.Same(Player, Larch.RcMainCam.GetComponent<RCC_Camera>().playerCar);
		}
		if (cut)
		{
			Assert.False(Larch.cutScene.activeSelf);
			Assert.True(Larch.SceneStart.activeSelf);
		}
	}

	[Fact]
	public void ObjectiveOkStartsTimerFreesVehicleAndFindsCamera()
	{
		Play.Launch();
		Play.Select(1);
		Play.Lines("wait 2.5", "Gameplay_Script_Handler.Ok_dailoug_pressed");
		Assert.False(Gsh.objective_dailoug.activeSelf);
		Assert.False(Player.GetComponent<Rigidbody>().isKinematic);
		Assert.True(Gsh.gp_4.activeSelf);
		Play.Lines("wait 1");
		// One second after OK, the countdown already reads 01:59, so it is running.
		Assert.Equal("01:59", Gsh.GetComponent<TimeScript>().TimerText.text);
		Assert.True(Gsh.isCameraGet);
		Assert.Same(Larch.RcMainCam, Gsh.Rcc_maincamera);
		Play.Lines("wait 1");
		// gp_4 is shown for about a second after OK.
		Assert.False(Gsh.gp_4.activeSelf);
		Play.Lines("wait 3");
		Assert.True(Gsh.lts.limitTill_now);
	}

	[Fact]
	public void ParkingBarFillsWhileInsideAndResetsOnLeaving()
	{
		Play.Launch();
		Play.Level(1);
		var bar = Larch.ParkingObjects[0].GetComponent<Parking>().ParkingBar;
		Play.Lines("enter Parking1", "stay Parking1 1");
		Assert.True(bar.activeSelf);
		float fill = bar.GetComponent<UnityEngine.UI.Image>().fillAmount;
		// One second into a stay, the bar is expected to be roughly half filled.
		Assert.InRange(fill, 0.4f, 0.6f);
		Play.Lines("exit Parking1");
		Assert.False(bar.activeSelf);
		Assert.Equal(0, bar.GetComponent<UnityEngine.UI.Image>().fillAmount);
	}

	[Fact]
	public void MiddleSpotOnLevelOneHaltsBusThenRevealsNextSpot()
	{
		Play.Launch();
		Play.Level(1);
		Park("Parking1");
		var bus = Player;
		Assert.False(Larch.ParkingObjects[0].activeSelf);
		Assert.True(Larch.ParkingObjects[1].activeSelf);
		Assert.Same(Larch.ParkingObjects[1].transform, Larch.HeliArrow.GetComponent<LookAtTargetController>().Target);
		Assert.False(Larch.resetButton.activeSelf);
		Assert.True(bus.GetComponent<Rigidbody>().isKinematic);
		// The bus's ninth child is expected to be switched on while it is held at the middle spot.
		Assert.True(bus.transform.GetChild(8).gameObject.activeSelf);
		// After 7 more seconds the middle-parking text is shown and the timer is stopped. Two
		// seconds later the bus is released even though the dialog is still open.
		Play.Lines("wait 7");
		Assert.True(Gsh.objective_dailoug.activeSelf);
		Assert.Equal(Larch.middleparking, Gsh.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<UnityEngine.UI.Text>().text);
		Assert.True(Gsh.GetComponent<TimeScript>().Stop);
		Play.Lines("wait 2");
		Assert.False(bus.GetComponent<Rigidbody>().isKinematic);
	}

	[Theory]
	[InlineData(2, "TrailerTruck")]
	[InlineData(7, "Ship")]
	[InlineData(3, "Jeep")]
	public void MiddleSpotSwapsVehicle(int level, string vehicle)
	{
		// At the middle spot, level 2 changes to the trailer truck, level 3 to the jeep, and level
		// 7 keeps the ship. Exactly one vehicle stays active, and ship camera and controls replace
		// the RCC ones only for the ship.
		Play.Launch(level);
		Play.Level(level);
		Park("Parking1");
		Assert.True(Gsh.objective_dailoug.activeSelf);
		Assert.Equal(vehicle, Player.name);
		Assert.Single(Larch.vehicle, v => v.activeSelf);
		Assert.True(Larch.ParkingObjects[1].activeSelf);
		bool ship = vehicle == "Ship";
		Assert.All(new[] { Larch.shipCamera, Larch.submarineControls }, o => Assert.Equal(ship, o.activeSelf));
		Assert.All(new[] { Larch.RcMainCam, Larch.Rcccontrol, Larch.GpButtons[0] }, o => Assert.Equal(!ship, o.activeSelf));
	}

	[Fact]
	public void HelicopterLevelFliesToItsLandingPad()
	{
		Play.Launch(5);
		Play.Level(5);
		Assert.Equal(Larch.HelicopterSpawnPos.transform.position.y, Player.transform.position.y);
		Assert.True(Larch.Helicontrol.activeSelf);
		Assert.False(Larch.resetButton.activeSelf);
		Assert.Same(Larch.ParkingObjects[0].transform, Larch.HeliArrow.GetComponent<LookAtTargetController>().Target);
		// The player is placed on the first pad before parking; afterwards it must still sit
		// exactly there.
		Player.transform.position = Larch.ParkingObjects[0].transform.position;
		Park("Parking1");
		Assert.Equal(Larch.ParkingObjects[0].transform.position, Player.transform.position);
		Assert.True(Larch.ParkingObjects[1].activeSelf);
		Assert.Same(Larch.ParkingObjects[1].transform, Larch.HeliArrow.GetComponent<LookAtTargetController>().Target);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	[InlineData(6)]
	[InlineData(7)]
	public void EveryLevelPlaysToItsCompleteDialog(int level)
	{
		Play.Launch(level);
		var printed = Win(level);
		Assert.True(Gsh.level_complete.activeSelf);
		Assert.Contains("[analytics] level completed " + level, printed);
		// Level 7 is the last, so it shows no next button. One win from a fresh launch gives 500
		// XP and unlocks the following level.
		Assert.Equal(level < 7, Gsh.nextbutton.activeSelf);
		Assert.Equal(500, PlayerPrefs.GetInt("XP"));
		Assert.Equal(level + 1, PlayerPrefs.GetInt(GameConstants.unlockLevelPref));
	}

	[Fact]
	public void LevelOneCompletesAfterThePrisonersWalkOut()
	{
		Play.Launch();
		Play.Level(1);
		Park("Parking1");
		Play.Lines("wait 8", "Gameplay_Script_Handler.Ok_dailoug_pressed");
		Park("Parking2");
		// The prisoners leave after the second spot: after 2 s they are walking, after 3 s the
		// first is past x 1, and by 5.5 s the level is complete. The interstitial follows within 2
		// more seconds.
		var criminal = Larch.criminals.transform.GetChild(0);
		Play.Lines("wait 2");
		Assert.True(Larch.criminals.activeSelf);
		Assert.True(criminal.GetComponent<Animator>().GetBool("Walk"));
		Assert.False(Gsh.level_complete.activeSelf);
		Play.Lines("wait 1");
		Assert.True(criminal.position.x > 1);
		var printed = Play.Lines("wait 2.5");
		Assert.True(Gsh.level_complete.activeSelf);
		Assert.Contains("[vibrate]", printed);
		Assert.True(Gsh.soundManagerGamePlayHandler.levelComplete.isPlaying);
		Assert.Contains("[ads] interstitial 2", Play.Lines("wait 2"));
	}

	[Fact]
	public void WinOfAnOlderLevelUnlocksNothingAndOnlyTheFirstEndingCounts()
	{
		Play.Launch(7);
		Win(6);
		// After winning level 6 from a launch at level 7, the unlock pref stays 7.
		Assert.Equal(7, PlayerPrefs.GetInt(GameConstants.unlockLevelPref));
		// Once the level is complete, entering water no longer fails it, and a second completion
		// call adds no XP.
		Play.Lines("enter Water");
		Assert.False(Gsh.level_fail.activeSelf);
		Gsh.level_complete_dailoug();
		Assert.Equal(500, PlayerPrefs.GetInt("XP"));
	}

	[Fact]
	public void EveryFourthWinAsksToRateFirstUnlessNeverWasChosen()
	{
		// A stored RateIt of 4 shows the rate dialog in place of the complete dialog until it is
		// answered. With 8, NotNow also leads on to the complete dialog. A stored RateUs of 1
		// skips the dialog even with 4.
		Play.Launch(6, () => PlayerPrefs.SetInt("RateIt", 4));
		Win(6);
		Assert.True(Gsh.RateUsDialogue.activeSelf);
		Assert.False(Gsh.level_complete.activeSelf);
		Assert.Contains("[store] rate page", Play.Lines("Gameplay_Script_Handler.RateUsClicked"));
		Assert.True(Gsh.level_complete.activeSelf);

		Play.Launch(6, () => PlayerPrefs.SetInt("RateIt", 8));
		Win(6);
		Play.Lines("Gameplay_Script_Handler.NotNowClicked");
		Assert.True(Gsh.level_complete.activeSelf);

		Play.Launch(6, () =>
		{
			PlayerPrefs.SetInt("RateIt", 4);
			PlayerPrefs.SetInt("RateUs", 1);
		});
		Win(6);
		Assert.False(Gsh.RateUsDialogue.activeSelf);
		Assert.True(Gsh.level_complete.activeSelf);
	}

	[Theory]
	[InlineData(3, "Water", false)]
	[InlineData(7, "ShipObstacle", true)]
	public void WaterAndShipObstacleFailTheLevel(int level, string trigger, bool radar)
	{
		Play.Launch(level);
		Play.Level(level);
		var printed = Play.Lines("enter " + trigger);
		Assert.True(Gsh.level_fail.activeSelf);
		Assert.Contains("[analytics] level failed " + level, printed);
		Assert.Contains("[vibrate]", printed);
		Assert.True(Gsh.soundManagerGamePlayHandler.levelFail.isPlaying);
		// Failing on the ship obstacle leaves the radar disabled; failing in water leaves it
		// enabled.
		Assert.Equal(!radar, Gsh.submirine.GetComponent<RadarSystem>().enabled);
		Assert.Contains("[ads] interstitial 2", Play.Lines("wait 2"));
		// The level fails only once; entering the trigger again prints no second failure.
		Assert.DoesNotContain("level failed", Play.Lines("enter " + trigger));
	}

	[Fact]
	public void TimerCountsDownHoldsWhileStoppedAndFailsAtZero()
	{
		Play.Launch(5);
		Play.Level(5);
		var timer = Gsh.GetComponent<TimeScript>();
		Play.Lines("wait 1");
		// On level 5, one second of counting reads 01:28. With mm_ss off, the same count shows as
		// plain seconds, 87 after the next second.
		Assert.Equal("01:28", timer.TimerText.text);
		timer.mm_ss = false;
		Play.Lines("wait 1");
		Assert.Equal("87", timer.TimerText.text);
		Gsh.display_objective_dailoug_InGame("hold");
		// An open objective dialog holds the timer at 87.
		Play.Lines("wait 2");
		Assert.Equal("87", timer.TimerText.text);
		// After OK, 86 seconds leave 1 on the clock with no failure, and the next second reaches
		// zero and fails the level.
		Play.Lines("Gameplay_Script_Handler.Ok_dailoug_pressed", "wait 86");
		Assert.False(Gsh.level_fail.activeSelf);
		Assert.Contains("[analytics] level failed 5", Play.Lines("wait 1"));
		Assert.True(Gsh.level_fail.activeSelf);
	}

	[Fact]
	public void PauseFreezesTheGameAndResumeUndoesIt()
	{
		Play.Launch();
		Play.Select(1);
		// Pausing before the objective is dismissed must not throw.
		Assert.DoesNotContain("Exception", Play.Lines("wait 2.5", "key Escape", "Gameplay_Script_Handler.resume_game_play"));
		Assert.Equal(1, Time.timeScale);
		Play.Lines("Gameplay_Script_Handler.Ok_dailoug_pressed", "wait 1.5");
		var printed = Play.Lines("key Escape");
		Assert.True(Gsh.pause_dailoug.activeSelf);
		// Paused time is checked as near zero rather than exactly zero.
		Assert.True(Time.timeScale < 0.001f);
		Assert.All(Gsh.audio, l => Assert.False(l.enabled));
		Assert.False(Gsh.soundManagerGamePlayHandler.gp.isPlaying);
		Assert.True(Gsh.Truck.GetComponent<Rigidbody>().isKinematic);
		// The interstitial may be printed on the key press or within the next second, so both
		// outputs are searched.
		Assert.Contains("[ads] interstitial 3", printed + Play.Lines("wait 1"));
		Play.Lines("Gameplay_Script_Handler.resume_game_play");
		Assert.False(Gsh.pause_dailoug.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.All(Gsh.audio, l => Assert.True(l.enabled));
		Assert.True(Gsh.soundManagerGamePlayHandler.gp.isPlaying);
		Assert.False(Gsh.Truck.GetComponent<Rigidbody>().isKinematic);
		Assert.True(Gsh.isCameraGet);

		// Resuming through settings also unpauses, but it clears isCameraGet, unlike
		// resume_game_play.
		Play.Lines("Gameplay_Script_Handler.pause_game_play", "Gameplay_Script_Handler.resume_on_settings");
		Assert.False(Gsh.pause_dailoug.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Gsh.isCameraGet);
	}

	[Fact]
	public void RestartHomeAndNextLoadTheirScenes()
	{
		Play.Launch(3);
		Play.Level(3);
		Play.Lines("Gameplay_Script_Handler.restart_game_play");
		Assert.Equal(3, Gsh.selectedLevel_Prefs);
		Assert.True(Gsh.totalLevels[3].activeSelf);
		// Next does nothing until the level is marked complete. With the flag set and a tenth of a
		// second played, it moves to level 4.
		Assert.Contains("nothing happens", Play.Lines("Gameplay_Script_Handler.next_button_pressed"));
		Gsh.level_complete_test = true;
		Play.Lines("wait 0.1", "Gameplay_Script_Handler.next_button_pressed");
		Assert.Equal(4, Gsh.selectedLevel_Prefs);
		Play.Lines("Gameplay_Script_Handler.home");
		Assert.Equal("Main_Menu", Application.loadedLevelName);

		Play.Select(1);
		Gsh.level_complete_test = true;
		// With the current-level pref at 9, next leads back to Main_Menu instead of a level.
		PlayerPrefs.SetInt(GameConstants.currentLevelPref, 9);
		Play.Lines("wait 0.1", "Gameplay_Script_Handler.next_button_pressed");
		Assert.Equal("Main_Menu", Application.loadedLevelName);
	}

	[Fact]
	public void CameraResetHornAndDislike()
	{
		Play.Launch(6);
		Play.Level(6);
		var cameras = new[] { Gsh.main_camera, Gsh.second_camera, Gsh.third_camera };
		for (int i = 1; i <= 3; i++)
		{
			Play.Lines("Gameplay_Script_Handler.change_camera_prespective");
			// Each press moves to the next camera, so the active index goes 1, 2, then back to 0.
			Assert.Equal(i % 3, System.Array.FindIndex(cameras, c => c.activeSelf));
		}
		Player.transform.eulerAngles = new Vector3(30, 90, 60);
		Play.Lines("Gameplay_Script_Handler.ResetJeep");
		// Reset keeps only the heading and levels the x and z tilt to 0.
		Assert.Equal(new Vector3(0, 90, 0).ToString(), Player.transform.eulerAngles.ToString());
		Play.Lines("Gameplay_Script_Handler.HornSoundClicked");
		Assert.True(Gsh.HornSound.isPlaying);
		var printed = Play.Lines("Gameplay_Script_Handler.dislike");
		Assert.Contains("[analytics] disliked clicked", printed);
		Assert.Contains("[mail] feedback", printed);
	}

	[Fact]
	public void VehicleSetupsMakeThatVehicleCurrent()
	{
		Play.Launch(6);
		Play.Level(6);
		Play.Lines("LevelsArchitecture.TankTruckActiveMiddle");
		// The tank truck is vehicle number 4, placed at the trailer-truck spawn and handed to the
		// RCC camera.
		Assert.Equal(4, GameConstants.vehicleNo);
		Assert.Equal("TankTruck", Player.name);
		Assert.Equal(Larch.trailertruckspawn.position.x, Player.transform.position.x);
		Assert.Same(Player, Larch.RcMainCam.GetComponent<RCC_Camera>().playerCar);
		Play.Lines("LevelsArchitecture.TrailerTruck");
		Assert.Equal("TrailerTruck", Player.name);
		Assert.Single(Larch.vehicle, v => v.activeSelf);
		Player.transform.eulerAngles = new Vector3(10, 0, 10);
		Play.Lines("LevelsArchitecture.ResetVehicle");
		Assert.Equal(0, Player.transform.eulerAngles.x);
		// TankActive sets vehicle 3, and the camera targets it after about 3 seconds.
		Play.Lines("LevelsArchitecture.TankActive", "wait 3.1");
		Assert.Equal(3, GameConstants.vehicleNo);
		Assert.Same(Larch.vehicle[3], Larch.RcMainCam.GetComponent<RCC_Camera>().playerCar);
		Play.Lines("LevelsArchitecture.TankTruckActive");
		Assert.Same(Larch.vehicle[4], Larch.RcMainCam.GetComponent<RCC_Camera>().playerCar);
	}
}
