/*
 * Handles the rate-us dialogue: rating hides the dialogue and opens the app's rating page, Not Now
 * only hides it, and Never also saves RateUs as 1.
 */
using UnityEngine;

public class rateUs : MonoBehaviour {

	public GameObject RateUsButton,RateUsDialogue;
	public AudioSource ButtonClick;
	// Use this for initialization
	void Start () {
	
	}
	
	public void RateUsClicked(){
		ButtonClick.Play();

		if(RateUsDialogue.activeSelf)
			RateUsDialogue.SetActive(false);
		
		ConsoliGSSUtills.openRateApp();
	}
	public void NotNowClicked(){
		ButtonClick.Play();
		
		RateUsDialogue.SetActive(false);
	}
	public void NeverClicked(){
		ButtonClick.Play();
		
		RateUsDialogue.SetActive(false);
		// This stored flag is the only lasting effect of these handlers.
		PlayerPrefs.SetInt("RateUs",1);
	}
}
