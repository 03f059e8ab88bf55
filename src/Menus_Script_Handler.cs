/*
 * Drives the main menu and level selection. Buttons toggle panels and play sounds through
 * soundManagerGamePlay, purchases and rewarded videos report back through callbacks, and the
 * number of unlocked levels is read from PlayerPrefs. Every route into a level writes the chosen
 * number to currentLevelPref and loads the same "Level1" scene, which reads that number back.
 */
using System.Collections;
using System.Collections.Generic;
using Crosspiration;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Menus_Script_Handler : MonoBehaviour, IGSSInAppPurchases
{
	public GameObject PlayButton;
	public GameObject inAppSheet;
	public GameObject RemoveAdsButton;
	public GameObject loadingScreenObject;
	public GameObject main_menu_screen;
	public GameObject level_selection;
	public GameObject unlockAllButton;
	public GameObject restore;

	public GameObject[] level;
	public int         playerPrefUnlockValue;

	Color         aplhaValue;
	Image         img;
	public AudioSource         ButtonClick;
	public GameObject          RateusDialoge;
	public GameObject          Setting;
	public GameObject          aboutus;

	public bool inLevelSelection = false;
	public bool usingSingle_LoadingScreen = false;

	/// <summary>
	/// Level picked in WatchVideoClicked, held until the rewarded-video callback loads it.
	/// </summary>
	int levelno;

	void Awake()
	{
		if (PlayerPrefs.GetInt("RemoveAds", 0) == 1)
		{
			RemoveAdsButton.SetActive(false);
		}
	}

	void OnEnable()
	{
		// Resets the time scale and the watch-video flag, so a level entered through a video does
		// not leave the flag set when the menu returns.
		Time.timeScale = 1f;
		GameConstants.isWatchVideoPlayLevel = false;
		ConsoliAds.onRewardedVideoAdCompletedEvent += AwardUser;
	}

	IEnumerator showBanner()
	{
		yield return new WaitForSeconds(3f);
		ConsoliGSSUtills.showBanner();
		
	}
	void OnDisable()
	{
		// Unsubscribing stops a disabled menu from loading a level when a later video completes,
		// and avoids duplicate handlers when it is re-enabled.
		ConsoliAds.onRewardedVideoAdCompletedEvent -= AwardUser;
	}

	public soundManagerGamePlay soundManagerGamePlayhandler;

	void Start()
	{
		// GameJustStarted is static, so only the first menu visit after launch delays the banner
		// by 3 seconds.
		if (GameConstants.GameJustStarted)
		{
			GameConstants.GameJustStarted = false;
			StartCoroutine(showBanner());
			
		}
		else
		{
			ConsoliGSSUtills.showBanner();
		}

		soundManagerGamePlayhandler.PlayMainMenuMusic();
	}

	IEnumerator loadScreenDisplay()
	{
		loadingScreenObject.SetActive(true);
		yield return new WaitForSeconds(5f);
		loadingScreenObject.SetActive(false);
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && main_menu_screen.activeSelf == true)
		{
			ConsoliGSSUtills.showExitAd();
		}
	}


	public void rateUSButton()
	{
		RateusDialoge.SetActive(true);
	}

	public void SettingClicked()
	{
		soundManagerGamePlayhandler.playButtonClickedSound();
		CustomAnalytics.logDesignEvent("settings button clicked");
		Setting.SetActive(true);
	}

	public void SettingClickedOff()
	{
		soundManagerGamePlayhandler.playButtonClickedSound();
		Setting.SetActive(false);
	}

	public void AboutUsOff()
	{
		soundManagerGamePlayhandler.playButtonClickedSound();
		aboutus.SetActive(false);
	}

	public void AboutUsClicked()
	{
		soundManagerGamePlayhandler.playButtonClickedSound();
		aboutus.SetActive(true);
	}

	/// <summary>
	/// The two SKU checks are independent. SKU 0 removes ads; SKU 1 stores level.Length as the
	/// unlock count and refreshes the buttons at once.
	/// </summary>
	public void PurchaseSuccessful(string Id)
	{
		if (Id.Equals(GSSInAppPurchases.instance.SKUS[0].ID))
		{
			RemoveAdsButton.SetActive(false);
			Debug.Log("remove ads succees");
			ConsoliGSSUtills.removeAds();
			CustomAnalytics.logDesignEvent("remove ads inapp purchased");
		}

		if (Id.Equals(GSSInAppPurchases.instance.SKUS[1].ID))
		{
			unlockAllButton.SetActive(false);
			CustomAnalytics.logDesignEvent("unlock all levels inapp purchased");
			PlayerPrefs.SetInt(GameConstants.unlockLevelPref, level.Length);
			level_selection_initaliztion();
		}
	}

	public void RemoveAdsButtonPressed()
	{
		soundManagerGamePlayhandler.playButtonClickedSound();
		CustomAnalytics.logDesignEvent("remove ads button clicked");
		handlerIAPItem(GSSInAppPurchases.instance.SKUS[0].ID);
	}

	public void UnlockAllButtonPressed()
	{
		soundManagerGamePlayhandler.playButtonClickedSound();
		CustomAnalytics.logDesignEvent("unlocked all levels button clicked");
		handlerIAPItem(GSSInAppPurchases.instance.SKUS[1].ID);
	}

	public void PurchaseFailed(string sku)
	{
	}

	public void handlerIAPItem(string id)
	{
		GSSInAppPurchases.PurchaseItem(id, this);
	}

	public void playButton()
	{
		CustomAnalytics.logDesignEvent("play button clicked");
		soundManagerGamePlayhandler.playButtonClickedSound();
		soundManagerGamePlayhandler.StopMainMenuMusic();
		soundManagerGamePlayhandler.PlaySelectionScreenMusic();
		main_menu_screen.SetActive(false);
		level_selection.SetActive(true);
		inLevelSelection = true;
		level_selection_initaliztion();
	}

	public void ButtonTruckSelection()
	{
		soundManagerGamePlayhandler.playButtonClickedSound();
		soundManagerGamePlayhandler.MainMenuMusic.Stop();
		soundManagerGamePlayhandler.PlaySelectionScreenMusic();
		level_selection.SetActive(false);
	}

	public void level_selection_initaliztion()
	{
		Time.timeScale = 1f;

		// The unlock count defaults to 1 when never saved, so a fresh install opens only the first
		// level.
		if (PlayerPrefs.GetInt(GameConstants.unlockLevelPref, 1) >= level.Length)
		{
			unlockAllButton.SetActive(false);
		}

		levelCheck();
	}

	public void levelCheck()
	{
		playerPrefUnlockValue = PlayerPrefs.GetInt(GameConstants.unlockLevelPref, 1);
		// Clamp: a stored count of 12 with 10 buttons unlocks 10 instead of indexing past the
		// array.
		if (playerPrefUnlockValue > level.Length)
		{
			playerPrefUnlockValue = level.Length;
			Debug.Log("if men playerPrefUnlockValue " + playerPrefUnlockValue);
		}

		// With a count of 3, buttons 0 to 2 become clickable and both lock images (children 0 and
		// 1) are hidden. Buttons past the count are left unchanged, never relocked.
		for (int a = 0; a < playerPrefUnlockValue; a++)
		{
			level[a].GetComponent<Button>().interactable = true;
			level[a].transform.GetChild(0).GetComponent<Image>().enabled = false;
			level[a].transform.GetChild(1).GetComponent<Image>().enabled = false;
		}
	}

	public void PlayLevel(int levelNumber)
	{
		soundManagerGamePlayhandler.playButtonClickedSound();
		ConsoliGSSUtills.showAd(5);
		loadingScreenObject.SetActive(true);
		// The level number is saved before loading starts because the loaded scene reads it.
		PlayerPrefs.SetInt(GameConstants.currentLevelPref, levelNumber);
		SceneManager.LoadSceneAsync("Level1");
	}

	public void backButton()
	{
		soundManagerGamePlayhandler.playButtonClickedSound();
		soundManagerGamePlayhandler.PlayMainMenuMusic();
		soundManagerGamePlayhandler.StopSelectionScreenMusic();
		main_menu_screen.SetActive(true);
		level_selection.SetActive(false);
		inLevelSelection = false;
	}

	public void PlayWatchVideoLevel()
	{
		GameConstants.isWatchVideoPlayLevel = true;
		loadingScreenObject.SetActive(true);
		PlayerPrefs.SetInt(GameConstants.currentLevelPref, levelno);
		SceneManager.LoadSceneAsync("Level1");
	}

	public GameObject videoNotAvailable;

	public void WatchVideoClicked(int levelNumber)
	{
		soundManagerGamePlayhandler.playButtonClickedSound();
		levelno = levelNumber;
		CustomAnalytics.logDesignEvent("watch video button clicked");
		// If no video is ready, a notice is shown for 1.5 seconds instead.
		if (ConsoliAds.Instance.IsRewardedVideoAvailable(4))
		{
			ConsoliGSSUtills.showRewardedVideo();
		}
		else
		{
			videoNotAvailable.SetActive(true);
			Debug.Log("Video Not Available");
			StartCoroutine(HideVideoNotAvailable());
		}

	}

	IEnumerator HideVideoNotAvailable()
	{
		yield return new WaitForSeconds(1.5f);
		videoNotAvailable.SetActive(false);
	}

	/// <summary>
	/// Handler for the rewarded-video completion event; loads the level stored in levelno.
	/// </summary>
	void AwardUser()
	{
		PlayWatchVideoLevel();
	}
	
	public void PolicyButton()
	{
		soundManagerGamePlayhandler.playButtonClickedSound();
		CustomAnalytics.logDesignEvent("policy button clicked");

		Application.OpenURL("http://studio-policy.example/privacy/");
	}
}
