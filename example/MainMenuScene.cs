/*
 * Builds the Main_Menu scene: a menu handler with its main menu, in-app sheet, settings, rate-us
 * and about panels, plus a level selection of seven level buttons, each starting non-interactable.
 * It also builds a truck-selection panel driven by test, and a store object. Entries in
 * Game.buttons gate taps: RemoveAdsButtonPressed, UnlockAllButtonPressed, PlayLevel n,
 * OnNextButton, OnBackButton and SelectButton each run only while their object is active and,
 * where it has a Button, interactable. A binding shows the truck selection after
 * ButtonTruckSelection.
 */
using UnityEngine;
using UnityEngine.UI;
using static Game;

/// <summary>
/// Builds the Main_Menu scene as its scene file holds it.
/// </summary>
public static class MainMenuScene
{
	public static void Build()
	{
		var canvas = New("Canvas");
		var sound = Add<soundManagerGamePlay>("SoundManager");
		sound.MainMenuMusic = Add<AudioSource>("MainMenuMusic", sound.gameObject);
		sound.SelectionScreenMusic = Add<AudioSource>("SelectionScreenMusic", sound.gameObject);
		sound.buttonClicked = Add<AudioSource>("ButtonClickSound", sound.gameObject);

		var menuObject = New("Menu", canvas);
		var menu = menuObject.AddComponent<Menus_Script_Handler>();
		menu.soundManagerGamePlayhandler = sound;
		menu.ButtonClick = sound.buttonClicked;
		// Only MainMenu is built active; every other Panel here starts hidden.
		var main = menu.main_menu_screen = Panel("MainMenu", menuObject, true);
		menu.PlayButton = New("PlayButton", main);
		menu.RemoveAdsButton = New("RemoveAdsButton", main);
		menu.restore = New("RestoreButton", main);
		buttons["Menus_Script_Handler.RemoveAdsButtonPressed"] = menu.RemoveAdsButton;
		menu.inAppSheet = Panel("InAppSheet", menuObject);
		var selection = menu.level_selection = Panel("LevelSelection", menuObject);
		menu.unlockAllButton = New("UnlockAllButton", selection);
		buttons["Menus_Script_Handler.UnlockAllButtonPressed"] = menu.unlockAllButton;
		menu.level = new GameObject[7];
		for (int i = 0; i < menu.level.Length; i++)
		{
			var button = menu.level[i] = New("LevelButton" + (i + 1), selection);
			// Each key carries the level number as the tapped argument, matching Tap's joined
			// words. "Menus_Script_Handler.PlayLevel 3" needs LevelButton3 shown and interactable.
			// "PlayLevel 8" finds no key and is refused, because PlayLevel keys exist.
			button.AddComponent<Button>().interactable = false;
			buttons["Menus_Script_Handler.PlayLevel " + (i + 1)] = button;
			Add<Image>("Lock", button);
			Add<Image>("LockIcon", button);
		}
		menu.loadingScreenObject = Panel("LoadingScreen", menuObject);
		menu.videoNotAvailable = Panel("VideoNotAvailable", menuObject);

		menu.Setting = Panel("Settings", menuObject);
		sound.musicBar = Add<Slider>("MusicSlider", menu.Setting);
		sound.soundBar = Add<Slider>("SoundSlider", menu.Setting);

		var rate = menu.RateusDialoge = Panel("RateUsDialog", menuObject);
		var rateUs = rate.AddComponent<rateUs>();
		rateUs.RateUsDialogue = rate;
		rateUs.RateUsButton = New("RateUsButton", main);
		rateUs.ButtonClick = sound.buttonClicked;

		menu.aboutus = Panel("AboutUs", menuObject);
		menu.aboutus.AddComponent<aboutUsScript>().ButtonClick = sound.buttonClicked;

		var trucks = Panel("TruckSelection", canvas);
		trucks.AddComponent<Animator>();
		var truck = trucks.AddComponent<test>();
		truck.soundManagerGamePlayHandler = sound;
		truck.ButtonClick = sound.buttonClicked;
		truck.levelselection = selection;
		truck.truckselection = trucks;
		truck.mainMenu = menuObject;
		truck.left = New("NextTruckButton", trucks);
		truck.left.AddComponent<Button>();
		// Starts inactive, so test.OnBackButton is refused until something activates it.
		truck.right = New("PreviousTruckButton", trucks, false);
		truck.right.AddComponent<Button>();
		buttons["test.OnNextButton"] = truck.left;
		buttons["test.OnBackButton"] = truck.right;
		truck.totalobjects = new[] { New("TruckModel1", trucks), New("TruckModel2", trucks, false), New("TruckModel3", trucks, false) };
		// One XP figure per truck model, in the same order as totalobjects.
		truck.xps = new[] { 0, 1500, 3000 };
		truck.XPText = Add<Text>("XPText", trucks);
		truck.Lockeddialoge = Panel("LockedDialog", trucks);
		truck.buyText = Add<Text>("BuyText", truck.Lockeddialoge);
		truck.selectButton = New("SelectButton", trucks);
		buttons["test.SelectButton"] = truck.selectButton;
		truck.WatchVideo = New("WatchVideoButton", trucks);
		truck.Loading = Panel("TruckLoading", canvas);
		// Tap runs this after the handler returns: the menu is hidden and the truck selection
		// shown.
		bindings["Menus_Script_Handler.ButtonTruckSelection"] = () =>
		{
			menuObject.SetActive(false);
			trucks.SetActive(true);
		};

		New("Store").AddComponent<StoreScript>();
	}
}
