/*
 * Runs one gameplay scene. On load it reads the selected and unlocked level numbers from
 * PlayerPrefs, turns on one random prop set and the matching level object, and collects the camera
 * audio listeners. UI buttons then drive the objective dialog, camera switching, pause and resume,
 * restart and home, and most of them play a click sound through the sound manager. Pausing freezes
 * the truck's Rigidbody, mutes the listeners and nearly stops time, and resuming undoes these
 * steps. Fail and complete share one guard flag, so only the first ending is handled. Completion
 * adds XP, may unlock the next level and may show a rate-us dialog before the result panel and an
 * ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Gameplay_Script_Handler : MonoBehaviour {

	public bool skyboxrotation;
	public bool displayobjective;
    public GameObject objective_dailoug;
    public GameObject gp_1,gp_2,gp_3,gp_4;
    public GameObject main_camera, second_camera, third_camera;
	public GameObject pause_dailoug;
	public GameObject level_fail, level_complete;
	public GameObject[] totalLevels;


	public GameObject GP_sound;


	/// <summary>
	/// The first fail or complete call sets this, and later calls to either method skip their main
	/// block, so a level ends only once.
	/// </summary>
	public bool level_complete_or_fail_event=false;
	public bool displayAdsOnce=false;
	/// <summary>
	/// Update polls these flags. Setting either one triggers the matching dialog once, and the flag
	/// is cleared right away.
	/// </summary>
	public bool level_complete_test=false, level_fail_test=false;
    public AudioListener[] audio;
    /// <summary>
    /// Size of the audio listener array. The cameras fill fixed indexes 0 to 2, so it must be at
    /// least 3 when the third camera is assigned.
    /// </summary>
    public int totalCamerasUsed_MainCameras;


	public int selectedLevel_Prefs;
	public int unlockedLevel_Prefs;
    /// <summary>
    /// Static handle to the latest instance, set in Awake, so the handler can be reached without a
    /// scene reference.
    /// </summary>
    public static Gameplay_Script_Handler gsh;

    public LevelTimer_System lts;

	public AudioSource ButtonClick;
	public AudioSource HornSound;
    public GameObject Truck;
	public GameObject submirine;
	public GameObject camPos;
	public GameObject Rcc_maincamera;
	public bool isCameraGet;
	public float camSpeed=0.03f;


	public Transform[] LongDriveRandomPositions;
	public GameObject[] LevelProps;
	public soundManagerGamePlay soundManagerGamePlayHandler;
	public GameObject LevelfailSound;
	public GameObject LevelCompletelSound;

	public bool isObjectiveOk;
	public GameObject ArrowControl;
	public GameObject RateUsDialogue;
	public GameObject nextbutton;

	/// <summary>
	/// Looks up the camera tagged MainCamera. Until the lookup succeeds, isCameraGet stays false
	/// and Update does not copy the camera's position into camPos.
	/// </summary>
	public void Rcc_CameraGet()
    {
		if (GameObject.FindWithTag("MainCamera"))
        {
			isCameraGet = true;
			Rcc_maincamera = GameObject.FindWithTag("MainCamera");
        }
    }
	void Awake()
    {
		gsh = this;
		selectedLevel_Prefs = PlayerPrefs.GetInt(GameConstants.currentLevelPref, 1);
        Debug.Log(selectedLevel_Prefs);

		// Random.Range with ints excludes the upper bound, so the index runs from 0 to Length - 1.
		// With four props, one of indexes 0 to 3 stays active and the other three are hidden.
		int chooseRandomLevelProp = Random.Range(0, LevelProps.Length);
        for (int i = 0; i < LevelProps.Length; i++) 
		{
			if(i== chooseRandomLevelProp)
            {
				LevelProps[i].gameObject.SetActive(true);
            }
            else
            {
				LevelProps[i].gameObject.SetActive(false);
			}
        }

		unlockedLevel_Prefs = PlayerPrefs.GetInt(GameConstants.unlockLevelPref, 1);
        // The time scale survives scene loads, so it is reset here in case the previous scene left
        // it near zero.
        Time.timeScale = 1;
        gettingAllCameras_AudioListeners();
		// Only levels 1 to 7 activate a level object. A higher stored level leaves totalLevels as
		// it was.
		if (selectedLevel_Prefs <= 7)
		{
			loadNextLevel(selectedLevel_Prefs);
		}
    }

	void gettingAllCameras_AudioListeners()
    {
        audio = new AudioListener[totalCamerasUsed_MainCameras];
        if (main_camera != null)
        {
            audio[0] = main_camera.GetComponent<AudioListener>();
        }
        if (second_camera != null)
        {
            audio[1] = second_camera.GetComponent<AudioListener>();
        }
        if (third_camera != null)
        {
            audio[2] = third_camera.GetComponent<AudioListener>();
        }
    }

	void Start()
	{
		soundManagerGamePlayHandler.playGp(true);

	}

	// Update is called once per frame
	void Update () {
        if (isCameraGet)
        {
			// Copies the camera's local position every frame, so camPos holds the last spot before
			// a pause, and resume_game_play moves the camera back there.
			camPos.transform.localPosition = new Vector3(Rcc_maincamera.transform.localPosition.x, Rcc_maincamera.transform.localPosition.y, Rcc_maincamera.transform.localPosition.z);
        }

		if (Input.GetKeyDown(KeyCode.Escape)) {
			pause_game_play();
		}

		if (level_complete_test) {
            level_complete_test = false;
            level_complete_dailoug();
        }
        if (level_fail_test) {
            level_fail_test = false;
            level_fail_dailoug();
        }

    }

    public void hide_all_game_play_buttons()
    {
		gp_1.SetActive(false);
        gp_2.SetActive(false);
        gp_3.SetActive(false);
        gp_4.SetActive(false);
    }
	
    public void show_all_game_play_buttons()
    {
		gp_1.SetActive(true);
        gp_2.SetActive(true);
        gp_3.SetActive(true);
        gp_4.SetActive(true);
    }
	
    public void display_objective_dailoug()
    {        
        objective_dailoug.SetActive(true);
        objective_text();

    }

	public void display_objective_dailoug_InGame(string text)
	{
		// Stops the TimeScript timer while the dialog is open. Ok_dailoug_pressed sets Stop back
		// to false.
		this.gameObject.GetComponent<TimeScript>().Stop = true;
		objective_dailoug.SetActive(true);
		objective_text_InGame(text);
	}

	public void objective_text_InGame(string text)
    {
		// The text sits on the first child of the dialog's second child, so the dialog hierarchy
		// must keep that order.
		objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = text;
    }
	
    /// <summary>
    /// A level with no case here, such as 0 or anything above 7, keeps whatever text the dialog
    /// already shows.
    /// </summary>
    void objective_text()
    {
        if (selectedLevel_Prefs == 1)
        {
			objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Let’s Drive Army Bus and take Prisoners to final destination!";
        }
        else if(selectedLevel_Prefs == 2)
        {
			objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Time to take Prisoners into the  Submarine and take to the final Dock destination";
        }
        else if (selectedLevel_Prefs == 3)        
        {
			objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "The general needs a transport service. Let's complete the duty.";
        }
        else if (selectedLevel_Prefs == 4)        
        {
			objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "A high profile criminal is being transported under high security. Take him to the prison";
        }
        else if (selectedLevel_Prefs == 5)
        {
			objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Let’s fly and land US Army helicopter to final destination!";
        }
        else if (selectedLevel_Prefs == 6)
        {
			objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Load army tank into the army tank truck!";
        }
        else if (selectedLevel_Prefs == 7)
        {
			objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Let’s fulfil your US Army submirine transportation Duty";
        }
    }


    public void Ok_dailoug_pressed()
    {
		soundManagerGamePlayHandler.playButtonClickedSound();
        objective_dailoug.SetActive(false);
		if (skyboxrotation)
		{
			lts.callDay_lightSystem();
		}
		this.gameObject.GetComponent<TimeScript>().Stop = false;
		// Order after OK: the timer runs again, the truck is unfrozen at once, the camera lookup
		// runs one second later, and gp_4 is hidden two seconds later, on level 1 only.
		StartCoroutine(disable_game_play_buttons_on_start(2f));
        Truck.GetComponent<Rigidbody>().isKinematic = false;
        Invoke("Rcc_CameraGet", 1f);
	}

	IEnumerator disable_game_play_buttons_on_start(float disable_time)
	{
		yield return new WaitForSeconds(disable_time);
		if (selectedLevel_Prefs == 1)
		{
			gp_4.SetActive(false);
		}
	}

	public void change_camera_prespective()
    {
		soundManagerGamePlayHandler.playButtonClickedSound();
        // Cycles main, then second, then third, then back to main. If no camera is active, nothing
        // changes.
        if (main_camera.activeSelf)
        {
            main_camera.SetActive(false);
			second_camera.SetActive(true);
			third_camera.SetActive(false);
        }
        else if (second_camera.activeSelf)
        {
            main_camera.SetActive(false);
			second_camera.SetActive(false);
			third_camera.SetActive(true);
        }
        else if (third_camera.activeSelf)
        {
            main_camera.SetActive(true);
			second_camera.SetActive(false);
			third_camera.SetActive(false);
        }
    }

    public void dislike()
    {
		soundManagerGamePlayHandler.playButtonClickedSound();
		CustomAnalytics.logDesignEvent("disliked clicked");
        ConsoliGSSUtills.sendFeedbackEmail();
    }

	public void ResetJeep()
    {
		soundManagerGamePlayHandler.playButtonClickedSound();
		// Uses the level number as the array index, the same way loadNextLevel does.
		totalLevels[selectedLevel_Prefs].GetComponent<LevelsArchitecture>().ResetVehicle();
	}

    public void pause_game_play()
    {
		soundManagerGamePlayHandler.playButtonClickedSound();
		// Stopping the position copy keeps camPos at the camera's spot from the moment of pausing.
		isCameraGet = false;
		Truck.GetComponent<Rigidbody>().isKinematic = true;
		soundManagerGamePlayHandler.playGp(false);
		foreach (AudioListener ad_lis in audio)
        {
            ad_lis.enabled = false;
        }
		CustomAnalytics.logDesignEvent("pause button clicked");
		pause_dailoug.SetActive(true);
		// The coroutine's wait begins under the new time scale. WaitForSeconds counts scaled time,
		// so 0.00001 seconds at a 0.00001 scale lasts about one real second.
		StartCoroutine(PauseShowAds());
		// The scale is tiny but not zero. Resume, restart and home set it back to 1.
		Time.timeScale = 0.00001f;
    }

    /// <summary>
    /// Unlike resume_game_play, this path does not turn the camera copy back on and does not
    /// re-hide gp_4.
    /// </summary>
    public void resume_on_settings()
    {
		soundManagerGamePlayHandler.playButtonClickedSound();
		foreach (AudioListener ad_lis in audio)
		{
			ad_lis.enabled = true;
		}
		soundManagerGamePlayHandler.playGp(true);
		Time.timeScale = 1;
		pause_dailoug.SetActive(false);
		Truck.GetComponent<Rigidbody>().isKinematic = false;
    }

	public void resume_game_play()
	{
		soundManagerGamePlayHandler.playButtonClickedSound();
		isCameraGet = true;
		// This runs while the time scale is still 0.00001, so the 70 * deltaTime lift above camPos
		// is very small.
		Rcc_maincamera.transform.localPosition = new Vector3(camPos.transform.localPosition.x, camPos.transform.localPosition.y + 70 * Time.deltaTime, camPos.transform.localPosition.z);
		Truck.GetComponent<Rigidbody>().isKinematic = false;
		foreach (AudioListener ad_lis in audio)
        {
            ad_lis.enabled = true;
        }
		soundManagerGamePlayHandler.playGp(true);
        CustomAnalytics.logDesignEvent("resume button clicked");
		if (selectedLevel_Prefs == 1)
        {
            gp_4.SetActive(false);
        }
        Time.timeScale = 1;
		pause_dailoug.SetActive(false);
    }

	public void restart_game_play()
	{
		soundManagerGamePlayHandler.playButtonClickedSound();
		CustomAnalytics.logDesignEvent("restart button clicked");
		Time.timeScale = 1;
        // Reloads the current scene by name. Awake then reads the same stored level again.
        Application.LoadLevel(Application.loadedLevelName);      
    }

    public void home()
    {
		soundManagerGamePlayHandler.playButtonClickedSound();
		Time.timeScale = 1;
        CustomAnalytics.logDesignEvent("Back to main menu");
        Application.LoadLevelAsync(1);
    }

    public void level_fail_dailoug()
    {
		// The radar is turned off on levels 2, 4 and 7 before the guard check, so this also
		// happens on a repeat call.
		if (selectedLevel_Prefs == 2 || selectedLevel_Prefs == 4 || selectedLevel_Prefs == 7)
        {
			submirine.GetComponent<RadarSystem>().enabled = false;
        }
        if (!level_complete_or_fail_event)
        {
            level_complete_or_fail_event = true;
			isCameraGet = false;
			soundManagerGamePlayHandler.playGp(false);
			soundManagerGamePlayHandler.playLevelFail();
			level_fail.SetActive(true);
			Handheld.Vibrate();
			Truck.GetComponent<Rigidbody>().isKinematic = true;
			CustomAnalytics.logLevelFailed("Level Fail", "" + selectedLevel_Prefs);
			// ShowAds waits two seconds of scaled time before calling showAd(2).
			StartCoroutine(ShowAds());

		}
    }

    public void level_complete_dailoug()
    {		
		if (selectedLevel_Prefs == 2 || selectedLevel_Prefs == 4 || selectedLevel_Prefs == 7)
        {
			submirine.GetComponent<RadarSystem>().enabled = false;
		}
		if (selectedLevel_Prefs == 7)
        {
			// Level 7 gets no next button.
			nextbutton.SetActive(false);
        }
        if (!level_complete_or_fail_event)
        {
			level_complete_or_fail_event = true;
			isCameraGet = false;

            // Each completion adds 500 to the stored XP, so 1000 becomes 1500.
            int prevXP = PlayerPrefs.GetInt("XP",0);
            prevXP += 500;
            PlayerPrefs.SetInt("XP", prevXP);
            
			// For next unlock level

			if (PlayerPrefs.GetInt(GameConstants.currentLevelPref, 1) == PlayerPrefs.GetInt(GameConstants.unlockLevelPref, 1))
            {
				// The next level unlocks only when the level just played is the highest unlocked
				// one. Playing level 3 with 3 unlocked stores 4, while replaying level 2 changes
				// nothing.
				PlayerPrefs.SetInt(GameConstants.unlockLevelPref, PlayerPrefs.GetInt(GameConstants.unlockLevelPref, 1) + 1);
				unlockedLevel_Prefs = PlayerPrefs.GetInt(GameConstants.unlockLevelPref, 1);
			}

			soundManagerGamePlayHandler.playGp(false);
			//adding rateUs Dialouge Here
			if (PlayerPrefs.GetInt("RateUs",0) == 0)
            {
				// RateIt starts at 1 and rises by one per completion while RateUs is 0. Readings
				// 1, 2 and 3 go straight to the result, reading 4 (the fourth completion) shows
				// the rate-us dialog, and reading 8 shows it again.
				if (PlayerPrefs.GetInt("RateIt",1)%4 == 0)
                {
					PlayerPrefs.SetInt("RateIt", PlayerPrefs.GetInt("RateIt", 1) + 1);
					// The result panel waits until RateUsClicked or NotNowClicked calls
					// HelperLevelComplete.
					RateUsDialogue.SetActive(true);

				}
                else
                {
					PlayerPrefs.SetInt("RateIt",PlayerPrefs.GetInt("RateIt",1)+1);
					HelperLevelComplete();
				}
            }
            else
            {
				HelperLevelComplete();
			}
			
		}
    }

	/// <summary>
	/// Shared last step of a completion: it vibrates, plays the sound, freezes the truck, shows the
	/// complete panel, logs the event and starts the ad delay.
	/// </summary>
	void HelperLevelComplete()
    {
		Handheld.Vibrate();
		soundManagerGamePlayHandler.playLevelComplete();
		Truck.GetComponent<Rigidbody>().isKinematic = true;
		level_complete.SetActive(true);
		CustomAnalytics.logLevelCompleted("Level Complete", "", "" + selectedLevel_Prefs);
		StartCoroutine(ShowAds());
	}
    public void next_button_pressed()
    {
		// Levels entered through the watch-video path return home instead of moving to the next
		// level.
		if (GameConstants.isWatchVideoPlayLevel)
        {
			home();
        }
        else
        {
			CustomAnalytics.logDesignEvent("next button clicked");
			soundManagerGamePlayHandler.playButtonClickedSound();
			// GetInt with no default returns 0 when the key is missing, so the check also passes
			// in that case.
			if (PlayerPrefs.GetInt(GameConstants.currentLevelPref) < 9)
			{
				// Stores the next level number and then reloads the Level1 scene, whose Awake
				// reads it back. For example, 3 becomes 4 and totalLevels[4] is shown.
				PlayerPrefs.SetInt(GameConstants.currentLevelPref, PlayerPrefs.GetInt(GameConstants.currentLevelPref,1) + 1);
				Rcc_maincamera.transform.localPosition = new Vector3(camPos.transform.localPosition.x, camPos.transform.localPosition.y + 70 * Time.deltaTime, camPos.transform.localPosition.z);
				selectedLevel_Prefs = PlayerPrefs.GetInt(GameConstants.currentLevelPref, 1);
				UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Level1");
			}
			else
			{
				UnityEngine.SceneManagement.SceneManager.LoadScene(1);
			}
		}
    }

    void loadNextLevel(int levelNumber)
    {
        // The event name is the literal text levelNumber. The value sent is selectedLevel_Prefs,
        // not the parameter.
        CustomAnalytics.logLevelStarted("levelNumber", "" + selectedLevel_Prefs);
		// Skips activation when the index is past the end of the array, such as level 7 with seven
		// elements (indexes 0 to 6).
		if (totalLevels.Length > levelNumber)
        {
			totalLevels[levelNumber].SetActive(true);
        }
    }

	public void HornSoundClicked()
    {
		HornSound.Play();
    }
	
	IEnumerator BacktoHomeShowAds()
    {
        yield return new WaitForSeconds(1.5f);        
        ConsoliGSSUtills.showAd(1);
    }

	IEnumerator PauseShowAds()
    {
		yield return new WaitForSeconds(0.00001f);
		ConsoliGSSUtills.showAd(3);
	}

	IEnumerator ShowAds()
    {
		yield return new WaitForSeconds(2f);
		ConsoliGSSUtills.showAd(2);
	}

	public void RateUsClicked()
    {
		CustomAnalytics.logDesignEvent("Rate us clicked");
		soundManagerGamePlayHandler.playButtonClickedSound();
		RateUsDialogue.SetActive(false);

		ConsoliGSSUtills.openRateApp();
		HelperLevelComplete();
		
	}
	/// <summary>
	/// Both choices close the dialog and finish through HelperLevelComplete, so the result panel
	/// appears either way.
	/// </summary>
	public void NotNowClicked()
    {
		CustomAnalytics.logDesignEvent("not now clicked");
		soundManagerGamePlayHandler.playButtonClickedSound();
		RateUsDialogue.SetActive(false);
		HelperLevelComplete();
	}
}
