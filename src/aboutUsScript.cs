/*
 * Handles buttons on the about screen, each opening an external page through Application.OpenURL.
 * The social buttons and the more-games button first play the click sound. The four game buttons
 * open store listings without it.
 */
using UnityEngine;
using UnityEngine.UI;

public class aboutUsScript : MonoBehaviour {
	public AudioSource ButtonClick;

	// Use this for initialization
	void Start () {
	
	}
	
	public void facebookButtonClicked(){
		ButtonClick.Play();

		Application.OpenURL("https://www.facebook.com/exampledev/");
	}
	public void twitterButtonClicked(){
		ButtonClick.Play();
		
		Application.OpenURL("https://twitter.com/exampledev");
	}
	public void gPlusButtonClicked(){
		ButtonClick.Play();
		
		Application.OpenURL("https://plus.google.com/+ExampleDevChannel/posts");
	}
	public void youtubeButtonClicked(){
		ButtonClick.Play();
		
		Application.OpenURL("https://www.youtube.com/user/exampledev");

		
	}
	public void moreButtonClicked(){
		ButtonClick.Play();

			// The more-games address comes from the ad SDK's singleton at click time instead of
			// being fixed in code. It is read twice, once to open and once to log.
			Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
		Debug.Log(ConsoliAds.Instance.MoreFunURL());
	}
	public void crossButtonClicked(){
	}


/// <summary>
/// These four handlers open fixed store listings and play no click sound.
/// </summary>
public void game1Clicked(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.supermarketcarparking&hl=en");
	}
	
	public void game2Clicked(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.army.cargo.truck.transport&hl=en");
	}

	public void game3Clicked(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.transportertruckcargodriver&hl=en");
	}
	
	public void game4Clicked(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cargo.truck.extreme.hill.driving&hl=en");
	}
	public void aboutUsButtonClicked(){
		
	}

}
