/*
 * Holds the music and effects volumes: Awake loads them from PlayerPrefs, and they are saved back
 * whenever a slider changes them. Each value is applied to its audio sources just before they
 * play. Music sources take the music volume and effect sources the sound volume, so a changed
 * value is used on the next play. On the Main_Menu scene, Start fills the sliders from the stored
 * values.
 */
using UnityEngine.UI;
using System;
using UnityEngine;

public class soundManagerGamePlay : MonoBehaviour {

    public AudioSource MainMenuMusic;
    public AudioSource SelectionScreenMusic;

    public float musicValue;
    public float soundValue;
    public AudioSource buttonClicked;
    public AudioSource levelComplete;
    public AudioSource levelFail;
    public AudioSource gp;
    public AudioSource objDialogue;

    public Slider musicBar;
    public Slider soundBar;


    /// <summary>
    /// When nothing is saved yet, the defaults are 0.8 for music and 0.6 for effects.
    /// </summary>
    void Awake() {
        musicValue = PlayerPrefs.GetFloat("MusicValue", 0.8f);
        soundValue = PlayerPrefs.GetFloat("FXValue", 0.6f);
      
    }
    // Use this for initialization
    void Start () {


        if (Application.loadedLevelName.Equals("Main_Menu")) {

            musicBar.GetComponent<Slider>().value = musicValue;
            soundBar.GetComponent<Slider>().value = soundValue;
        }
    }

    #region OnValueChanged
    /// <summary>
    /// Saves the new music volume and applies it at once. In Level1 it goes only to the gameplay
    /// track, and in any other scene to both menu tracks.
    /// </summary>
    public void musicValueChanged(float val) {

        musicValue = val;
        PlayerPrefs.SetFloat("MusicValue",musicValue);

        if (Application.loadedLevelName.Equals("Level1")) {

            gp.volume = musicValue;

        }
        else {

            MainMenuMusic.volume = musicValue;
            SelectionScreenMusic.volume = musicValue;
        }
    }

    /// <summary>
    /// Only stores the value; each effect source picks it up the next time it plays.
    /// </summary>
    public void soundValueChanged(float val) {

        soundValue = val;
        PlayerPrefs.SetFloat("FXValue", soundValue);
    }

    #endregion


    #region Music Functions


    public void PlayMainMenuMusic() {

        MainMenuMusic.volume = musicValue;
        MainMenuMusic.Play();

        Debug.Log("PlayMainMenuMusic ");

    }
    public void PlaySelectionScreenMusic() {

        SelectionScreenMusic.volume = musicValue;
        SelectionScreenMusic.Play();

    }


    public void StopMainMenuMusic() {

        MainMenuMusic.Stop();

        Debug.Log("StopMainMenuMusic ");

    }

    public void StopSelectionScreenMusic() {

        SelectionScreenMusic.Stop();

    }

    /// <summary>
    /// True plays the gameplay track at the current music volume; false pauses it.
    /// </summary>
    public void playGp(bool check) {


        if (check) {
            gp.volume = musicValue;

            gp.Play();
        }
        else {
            gp.Pause();
        }

    }

    #endregion


    #region Sound Functions

    public void dialogueBoxSound() {

        objDialogue.volume = soundValue;

        objDialogue.Play();

    }

    public void playButtonClickedSound() {

        buttonClicked.volume = soundValue;

        buttonClicked.Play();

    }

    public void playLevelComplete() {

        levelComplete.volume = soundValue;

        levelComplete.Play();

    }

    public void playLevelFail() {

        levelFail.volume = soundValue;

        levelFail.Play();

    }

    #endregion


}
