/*
 * Runs the truck selection screen, where the next and back buttons step truckNo between 0 and 2.
 * Each step refreshes the lock state and, after a one-second delay, shows only the chosen truck
 * model. PlayerPrefs keeps the unlock flags (unLockTruck1 to unLockTruck3) and the XP total that
 * pays for them. Selecting a truck stores TruckSelected, then loads Level1 in mode 0 or returns to
 * level selection in mode 1. A rewarded video grants XP through an ad event that stays subscribed
 * while the object is enabled.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;

public class test : MonoBehaviour {
	public Animator anim;
	public GameObject left;
	public GameObject right;
	public GameObject[]  totalobjects;
	public GameObject levelselection;
	public GameObject truckselection;
	public GameObject mainMenu;
	public AudioSource ButtonClick;
	private int counter;
	public Text XPText;
	public	GameObject Lockeddialoge;
	public	GameObject selectButton;
	public	GameObject WatchVideo;
	public int truckNo;
	public bool stop;
	public int[]xps;
	bool isWatchVideoClicked;
	public	Text buyText;
	public GameObject Loading;
	public soundManagerGamePlay soundManagerGamePlayHandler;
	void Awake () {

		truckNo = 0;
		// Unlocks the first truck (key unLockTruck1, truckNo 0) on every start, so at least one
		// truck can always be selected.
		PlayerPrefs.SetInt ("unLockTruck" + 1, 1);
		anim = gameObject.GetComponent<Animator> ();

		int xp = PlayerPrefs.GetInt ("XP", 0);
		XPText.text =  "   "+xp.ToString("n0");
		CheckTruck (truckNo);
	}
	void OnEnable(){
		
		ConsoliAds.onRewardedVideoAdShownEvent += onRewardedVideoAdShownEvent;
	}
	void OnDisable(){
	
		ConsoliAds.onRewardedVideoAdShownEvent -= onRewardedVideoAdShownEvent;
	}
	/// <summary>
	/// Keys are offset by one, so truckNo 1 reads unLockTruck2. A locked truck shows its price from
	/// xps and hides the select button.
	/// </summary>
	public	void CheckTruck(int truckNo){

			if(PlayerPrefs.GetInt("unLockTruck"+(truckNo+1),0)==1)
			{

			Debug.Log ("Player Prefs "+PlayerPrefs.GetInt ("unLockeTruck1"));
			Lockeddialoge.SetActive (false);
			selectButton.SetActive (true);
			}
			else
				{
			buyText.text = "You Need "+xps[truckNo] + " XPs to Buy This Truck.";
				Lockeddialoge.SetActive (true);
				selectButton.SetActive (false);
			}

	}
	public void OnNextButton(){
		
		// Stepping stops at 2. Reaching truck 2 hides the left object, and any step forward shows
		// the right one.
		if (truckNo < 2) {

			truckNo = truckNo + 1;
			if (truckNo == 2) {
				
				left.SetActive (false);
			}
			if (truckNo > 0) {
				
				right.SetActive (true);
			}
			soundManagerGamePlayHandler.playButtonClickedSound ();
			CheckTruck (truckNo);
			if (counter == totalobjects.Length - 1) {				
				counter = -1;
			}

			// Both arrows stay non-interactable until the wait coroutine re-enables them, so a new
			// step cannot start during a running transition.
			GetComponent<Animator> ().SetBool ("Button", false);
			left.GetComponent<Button> ().interactable = false;
			right.GetComponent<Button> ().interactable = false;
			StartCoroutine ("wait");
		}



	}
	public void OnBackButton(){
		
		Debug.Log ("back butn click");
		// Stepping back stops at 0, and reaching 0 hides the right object. The click sound, the
		// lock refresh and the wait coroutine still run when already at 0.
		if (truckNo > 0) {
			
			truckNo = truckNo - 1;
		
		if (truckNo < 2) {
			
			left.SetActive (true);
		}
		if (truckNo==0) {
			
			right.SetActive (false);
		}
		}
		soundManagerGamePlayHandler.playButtonClickedSound ();

		CheckTruck (truckNo);
		if(counter==0)
		{
			counter = totalobjects.Length;
		}
		if (counter > 2) {
		counter = counter - 1;
		}
		anim.SetBool ("Button", false);
		left.GetComponent<Button> ().interactable = false;
		right.GetComponent<Button> ().interactable = false;
		StartCoroutine ("wait");


	}
	/// <summary>
	/// After one second, re-triggers the animation and deactivates every model except the one at
	/// truckNo. It re-enables the arrows a second later.
	/// </summary>
	IEnumerator wait(){
		yield return new WaitForSeconds (1);
		anim.SetBool ("Button", true);

		for (int i = 0; i < totalobjects.Length; i++) {
			totalobjects [i].SetActive (false);
		}
		totalobjects [truckNo].SetActive (true);
		yield return new WaitForSeconds (.5f);
		yield return new WaitForSeconds (.5f);
		ButtonsActive ();
	}
	void ButtonsActive(){
		left.GetComponent<Button>().interactable = true;
		right.GetComponent<Button>().interactable = true;
	}
	public void LoadingDeactive(){
		Loading.SetActive (false);
		}
	public void SelectButton(){
		soundManagerGamePlayHandler.playButtonClickedSound ();
		if (PlayerPrefs.GetInt ("Mode", 0) == 0) {
			PlayerPrefs.SetInt ("TruckSelected", truckNo);
			Loading.SetActive (true);
			Invoke("LoadingDeactive",3);
			Application.LoadLevel ("Level1");
		}
		if (PlayerPrefs.GetInt ("Mode", 0) == 1) {
			PlayerPrefs.SetInt ("TruckSelected", truckNo);
		}

		BackButton ();
	}
	/// <summary>
	/// Mode 0 returns to the main menu and mode 1 to level selection; any other mode value does
	/// nothing.
	/// </summary>
	public void BackButton(){
		if (PlayerPrefs.GetInt ("Mode", 0) == 0) {
			soundManagerGamePlayHandler.playButtonClickedSound ();
			truckselection.SetActive (false);
			mainMenu.SetActive (true);
			Debug.Log ("BackButtonPressed Free mode");
		}
		if (PlayerPrefs.GetInt ("Mode", 0) == 1) {
			soundManagerGamePlayHandler.playButtonClickedSound ();
			truckselection.SetActive (false);
			levelselection.SetActive (true);
			Debug.Log ("BackButtonPressed career mode");
		}
	}
	/// <summary>
	/// Deducts the price only when XP covers it. For example, 1000 XP against a price of 600 leaves
	/// 400 and unlocks the truck; otherwise only the click sound plays.
	/// </summary>
	public void BuyButtonClicked(){
		soundManagerGamePlayHandler.playButtonClickedSound ();
		{
			int xp = PlayerPrefs.GetInt ("XP", 0);
			if(xp >= xps[truckNo] )
			{
				xp = xp - xps[truckNo];
				Lockeddialoge.SetActive (false);
				selectButton.SetActive (true);
				PlayerPrefs.SetInt ("unLockTruck"+(truckNo+1),1);
				PlayerPrefs.SetInt ("XP", xp);
				XPText.text = " "+PlayerPrefs.GetInt ("XP", 0).ToString("n0");
			}
		}
	}
	public void WatchVideoClicked(){
		
		soundManagerGamePlayHandler.playButtonClickedSound ();
		isWatchVideoClicked = true;
		ConsoliGSSUtills.showRewardedVideo ();

		Debug.Log ("watch vedio click");
	}
	/// <summary>
	/// The flag limits the 300 XP reward to videos started from WatchVideoClicked. Clearing it
	/// means one shown ad grants the reward once.
	/// </summary>
	public  void onRewardedVideoAdShownEvent(){

		if (isWatchVideoClicked) {

			int xp = PlayerPrefs.GetInt ("XP", 0);

			PlayerPrefs.SetInt ("XP", xp+300);
			isWatchVideoClicked=false;
			if (XPText != null) {
				XPText.text = " "+PlayerPrefs.GetInt ("XP", 0).ToString("n0");
			} else {
			}

		}
	}
}
