/*
 * Tests for the main menu, level selection, purchases, panels, sound settings and truck selection,
 * driven through Play. Each test begins with Play.Launch, which wipes PlayerPrefs and resets the
 * static launch flags, so no saved state carries over between tests. An optional action seeds
 * preferences before the game starts. Play.Lines runs typed commands and returns the console text
 * printed meanwhile, so asserts check tagged lines such as "[ads] banner" as well as object state.
 */
using Crosspiration;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests
{
	/// <summary>
	/// Re-evaluated on every access rather than cached, so it always resolves against whatever
	/// Game.Find returns at that moment, including after a later Launch in the same test.
	/// </summary>
	static Menus_Script_Handler Menu => Play.Find<Menus_Script_Handler>();

	[Fact]
	public void MenuOpensWithMusicSlidersAndBannerAfterThreeSeconds()
	{
		// Launch prints nothing about the banner on a fresh start; the banner line appears only
		// after three seconds of simulated waiting.
		Assert.DoesNotContain("[ads] banner", Play.Launch());
		var sound = Menu.soundManagerGamePlayhandler;
		Assert.True(sound.MainMenuMusic.isPlaying);
		// With empty preferences the menu music starts at volume 0.8 and the sound bar at 0.6.
		Assert.Equal(0.8f, sound.MainMenuMusic.volume);
		Assert.Equal(0.6f, sound.soundBar.value);
		Assert.Contains("[ads] banner", Play.Lines("wait 3"));
		Assert.True(Menu.RemoveAdsButton.activeSelf);
	}

	[Fact]
	public void LaterReturnShowsBannerAtOnceAndSavedSettings()
	{
		// The action runs after DeleteAll and before Game.Start, so the menu reads these values as
		// it starts.
		Play.Launch(() =>
		{
			PlayerPrefs.SetFloat("MusicValue", 0.3f);
			PlayerPrefs.SetInt("RemoveAds", 1);
		});
		Assert.Equal(0.3f, Menu.soundManagerGamePlayhandler.musicBar.value);
		Assert.Equal(0.3f, Menu.soundManagerGamePlayhandler.MainMenuMusic.volume);
		Assert.False(Menu.RemoveAdsButton.activeSelf);
		// RemoveAds is set back to 0 so the banner is allowed again; returning home from a level
		// shows it within 0.02 seconds, not after the three-second launch delay.
		PlayerPrefs.SetInt("RemoveAds", 0);
		Play.Select(1);
		Assert.Contains("[ads] banner", Play.Lines("Gameplay_Script_Handler.home", "wait 0.02"));
	}

	[Fact]
	public void LevelSelectionUnlocksSavedLevelsAndBackReturns()
	{
		// With an unlock value of 3, buttons 0 to 2 are interactable and buttons 3 to 6 are not,
		// with their second child's Image enabled instead.
		Play.Launch(() => PlayerPrefs.SetInt(GameConstants.unlockLevelPref, 3));
		Play.Lines("Menus_Script_Handler.playButton");
		var sound = Menu.soundManagerGamePlayhandler;
		Assert.True(Menu.level_selection.activeSelf);
		Assert.True(sound.SelectionScreenMusic.isPlaying);
		Assert.False(sound.MainMenuMusic.isPlaying);
		for (int i = 0; i < 7; i++)
		{
			Assert.Equal(i < 3, Menu.level[i].GetComponent<Button>().interactable);
			Assert.Equal(i >= 3, Menu.level[i].transform.GetChild(1).GetComponent<Image>().enabled);
		}
		Assert.True(Menu.unlockAllButton.activeSelf);
		Play.Lines("Menus_Script_Handler.backButton");
		Assert.True(Menu.main_menu_screen.activeSelf);
		Assert.True(sound.MainMenuMusic.isPlaying);
		Assert.False(sound.SelectionScreenMusic.isPlaying);
	}

	[Fact]
	public void LevelSelectionClampsUnlockCountAndHidesUnlockAll()
	{
		// 12 is more than the seven level buttons; the last button (index 6) becomes interactable
		// without error, and Unlock All is hidden.
		Play.Launch(() => PlayerPrefs.SetInt(GameConstants.unlockLevelPref, 12));
		Play.Lines("Menus_Script_Handler.playButton");
		Assert.True(Menu.level[6].GetComponent<Button>().interactable);
		Assert.False(Menu.unlockAllButton.activeSelf);
	}

	[Fact]
	public void PlayLevelAsksAdAndLoadsThatLevel()
	{
		// Launch(3) seeds the unlock value 3. Picking level 3 prints an interstitial line carrying
		// 5, loads scene Level1, saves 3 as the current level and activates totalLevels[3].
		Play.Launch(3);
		Assert.Contains("[ads] interstitial 5", Play.Select(3));
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.Equal(3, PlayerPrefs.GetInt(GameConstants.currentLevelPref));
		Assert.True(Gameplay_Script_Handler.gsh.totalLevels[3].activeSelf);
	}

	[Fact]
	public void WatchedVideoLoadsLevelAndNextGoesHome()
	{
		Play.Launch();
		// Watching a video for level 4 skips the level buttons. It sets the selected level and the
		// watch-video flag, and Next after completion then returns to Main_Menu.
		Play.Lines("Menus_Script_Handler.WatchVideoClicked 4");
		Assert.Equal(4, Gameplay_Script_Handler.gsh.selectedLevel_Prefs);
		Assert.True(GameConstants.isWatchVideoPlayLevel);
		Gameplay_Script_Handler.gsh.level_complete_test = true;
		Play.Lines("wait 0.1", "Gameplay_Script_Handler.next_button_pressed");
		Assert.Equal("Main_Menu", Application.loadedLevelName);
	}

	[Fact]
	public void VideoNotAvailableShowsForOneAndAHalfSeconds()
	{
		// Launch sets rewardedVideoLoaded to true before it invokes the action, so this false is
		// the value in force.
		Play.Launch(() => ConsoliAds.Instance.rewardedVideoLoaded = false);
		Play.Lines("Menus_Script_Handler.WatchVideoClicked 4");
		Assert.Equal("Main_Menu", Application.loadedLevelName);
		Assert.True(Menu.videoNotAvailable.activeSelf);
		Play.Lines("wait 1.5");
		Assert.False(Menu.videoNotAvailable.activeSelf);
	}

	[Fact]
	public void UnpaidPurchasesChangeNothingAndPaidOnesDoTheirWork()
	{
		Play.Launch();
		// An unpaid attempt prints "not paid" and keeps both buttons visible. Unlock All needs the
		// selection screen open first, hence playButton.
		Assert.Contains("remove_ads not paid", Play.Lines("Menus_Script_Handler.RemoveAdsButtonPressed"));
		Assert.Contains("unlock_all_levels not paid", Play.Lines("Menus_Script_Handler.playButton", "Menus_Script_Handler.UnlockAllButtonPressed"));
		Assert.True(Menu.RemoveAdsButton.activeSelf);
		Assert.True(Menu.unlockAllButton.activeSelf);

		// Calling PurchaseSuccessful directly with SKU 1 unlocks all seven levels, and SKU 0
		// removes ads. Afterwards playing, going home and waiting prints no "[ads]" line.
		Menu.PurchaseSuccessful(GSSInAppPurchases.instance.SKUS[1].ID);
		Assert.False(Menu.unlockAllButton.activeSelf);
		Assert.True(Menu.level[6].GetComponent<Button>().interactable);
		Menu.PurchaseSuccessful(GSSInAppPurchases.instance.SKUS[0].ID);
		Assert.False(Menu.RemoveAdsButton.activeSelf);
		Assert.DoesNotContain("[ads]", Play.Lines("Menus_Script_Handler.PlayLevel 1", "Gameplay_Script_Handler.home", "wait 3"));
		Assert.False(Menu.RemoveAdsButton.activeSelf);
	}

	[Fact]
	public void LockedLevelButtonAndTypedStoreAnswerChangeNothing()
	{
		Play.Launch();
		// Sent as a typed line, the same SKU prints "no button" and changes nothing, unlike the
		// direct call above.
		Assert.Contains("no button", Play.Lines("Menus_Script_Handler.PurchaseSuccessful " + GSSInAppPurchases.instance.SKUS[1].ID));
		// On a fresh launch level 6 is locked, so selecting it prints "nothing happens" and the
		// scene stays Main_Menu.
		Assert.Contains("nothing happens", Play.Select(6));
		Assert.Equal("Main_Menu", Application.loadedLevelName);
		Assert.False(Menu.level[5].GetComponent<Button>().interactable);
		Assert.True(Menu.unlockAllButton.activeSelf);
	}

	[Fact]
	public void PanelsOpenAndCloseAndLinksAreAsked()
	{
		Play.Launch();
		Play.Lines("Menus_Script_Handler.SettingClicked");
		Assert.True(Menu.Setting.activeSelf);
		Play.Lines("Menus_Script_Handler.SettingClickedOff", "Menus_Script_Handler.AboutUsClicked");
		Assert.False(Menu.Setting.activeSelf);
		Assert.True(Menu.aboutus.activeSelf);
		Play.Lines("Menus_Script_Handler.AboutUsOff", "Menus_Script_Handler.rateUSButton");
		Assert.False(Menu.aboutus.activeSelf);
		Assert.True(Menu.RateusDialoge.activeSelf);
		Assert.Contains("[open] http://studio-policy.example/privacy/", Play.Lines("Menus_Script_Handler.PolicyButton"));
		// Escape on the menu prints the exit ad line.
		Assert.Contains("[ads] exit ad", Play.Lines("key Escape"));
		Play.Lines("Menus_Script_Handler.ButtonTruckSelection");
		// The truck-selection component has the type name test.
		var trucks = Play.Find<test>();
		Assert.True(trucks.truckselection.activeSelf);
		Assert.False(trucks.mainMenu.activeSelf);
	}

	[Fact]
	public void SoundSettingsAreSavedAndApplied()
	{
		Play.Launch();
		// The music value is saved under MusicValue and applied to the selection music; the sound
		// value is applied to the button-click source.
		Play.Lines("soundManagerGamePlay.musicValueChanged 0.3", "soundManagerGamePlay.soundValueChanged 0.2", "Menus_Script_Handler.SettingClicked");
		var sound = Menu.soundManagerGamePlayhandler;
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("MusicValue"));
		Assert.Equal(0.3f, sound.SelectionScreenMusic.volume);
		Assert.Equal(0.2f, sound.buttonClicked.volume);
		Play.Select(1);
		Play.Lines("soundManagerGamePlay.musicValueChanged 0.4");
		// After entering a level, music changes reach the gameplay handler's gp source.
		Assert.Equal(0.4f, Gameplay_Script_Handler.gsh.soundManagerGamePlayHandler.gp.volume);
	}

	[Fact]
	public void RateDialogAnswers()
	{
		Play.Launch();
		Assert.Contains("[store] rate page", Play.Lines("Menus_Script_Handler.rateUSButton", "rateUs.RateUsClicked"));
		Assert.False(Menu.RateusDialoge.activeSelf);
		Play.Lines("Menus_Script_Handler.rateUSButton", "rateUs.NotNowClicked");
		Assert.False(Menu.RateusDialoge.activeSelf);
		// Not Now leaves RateUs at 0 and Never stores 1; both close the dialog.
		Assert.Equal(0, PlayerPrefs.GetInt("RateUs"));
		Play.Lines("Menus_Script_Handler.rateUSButton", "rateUs.NeverClicked");
		Assert.False(Menu.RateusDialoge.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
	}

	[Fact]
	public void AboutUsOpensItsPages()
	{
		Play.Launch();
		Play.Lines("Menus_Script_Handler.AboutUsClicked");
		string[] pages = { "facebookButtonClicked", "twitterButtonClicked", "gPlusButtonClicked", "youtubeButtonClicked", "game1Clicked", "game2Clicked", "game3Clicked", "game4Clicked" };
		foreach (var page in pages)
		{
			// Every About Us page must print an open line with an https address. The More button
			// opens exactly what MoreFunURL returns.
			Assert.Contains("[open] https://", Play.Lines("aboutUsScript." + page));
		}
		Assert.Contains("[open] " + ConsoliAds.Instance.MoreFunURL(), Play.Lines("aboutUsScript.moreButtonClicked"));
	}

	[Fact]
	public void TruckSelectionBrowsesBuysAndSelects()
	{
		Play.Launch();
		Play.Lines("Menus_Script_Handler.ButtonTruckSelection", "test.OnNextButton");
		var trucks = Play.Find<test>();
		// The first Next lands on truck 1, which costs 1500 XP. While its lock dialog is showing,
		// both arrows are disabled.
		Assert.Equal("You Need 1500 XPs to Buy This Truck.", trucks.buyText.text);
		Assert.True(trucks.Lockeddialoge.activeSelf);
		Assert.False(trucks.left.GetComponent<Button>().interactable);
		Assert.False(trucks.right.GetComponent<Button>().interactable);
		Play.Lines("test.OnNextButton", "test.SelectButton", "wait 1");
		Assert.Equal(1, trucks.truckNo);
		// Selecting a locked truck saves nothing, so GetInt falls back to -1.
		Assert.Equal(-1, PlayerPrefs.GetInt("TruckSelected", -1));
		Assert.True(trucks.totalobjects[1].activeSelf);
		Assert.False(trucks.totalobjects[0].activeSelf);
		Play.Lines("wait 1", "test.BuyButtonClicked");
		Assert.True(trucks.left.GetComponent<Button>().interactable);
		Assert.True(trucks.Lockeddialoge.activeSelf);

		// 2000 XP minus the 1500 cost leaves 500, and unLockTruck2 is saved for truckNo 1.
		// Watching a video then adds 300 (500 to 800) and loads Main_Menu.
		PlayerPrefs.SetInt("XP", 2000);
		Play.Lines("test.BuyButtonClicked");
		Assert.Equal(500, PlayerPrefs.GetInt("XP"));
		Assert.Equal(1, PlayerPrefs.GetInt("unLockTruck2"));
		Assert.True(trucks.selectButton.activeSelf);
		Play.Lines("test.WatchVideoClicked");
		Assert.Equal(800, PlayerPrefs.GetInt("XP"));
		Assert.Equal("Main_Menu", Application.loadedLevelName);

		// Relaunching wipes the preferences. Selecting the default truck 0 saves 0 and loads
		// Level1.
		Play.Launch();
		Play.Lines("Menus_Script_Handler.ButtonTruckSelection", "test.SelectButton");
		Assert.Equal(0, PlayerPrefs.GetInt("TruckSelected", -1));
		Assert.Equal("Level1", Application.loadedLevelName);
	}
}
