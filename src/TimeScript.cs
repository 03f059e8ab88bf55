/*
 * Counts TimerVal down by one each second after the component is enabled and shows it in
 * TimerText, either as a plain number or as mm:ss. When it reaches zero, the level-fail dialogue
 * on the same object is called. Stop freezes both the count and the text.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TimeScript : MonoBehaviour
{
	float minutes,seconds,temp;
	public Text TimerText;
	public float TimerVal;

	public bool mm_ss;
	public bool Stop;

	public static TimeScript instance;

	void Start(){
		TimerText.text = TimerVal.ToString();
	
	}


	void OnEnable(){
		startTimer();
	}

	public void startTimer(){
		StartCoroutine(TimeCounter());
	}

	IEnumerator TimerStart(){
		yield return new WaitForSeconds(3f);
		StartCoroutine(TimeCounter());
	}

	/// <summary>
	/// Each run waits a second, updates, then starts itself again, so the countdown keeps going.
	/// </summary>
	IEnumerator TimeCounter(){
		yield return new WaitForSeconds(1f);

		if(!Stop){
			TimerVal = TimerVal - 1;
		}

		if(mm_ss){
			// For example, 125 gives minutes 2 and seconds 5, shown as 02:05.
			minutes = Mathf.Floor(TimerVal/60);
			seconds = TimerVal%60 ;
			if(!Stop){
			TimerText.text = string.Format("{0:00}:{1:00}",minutes,seconds);
			}
		}else{
			if(!Stop){
			TimerText.text = TimerVal.ToString();
			}
		}
		
		StartCoroutine(TimeCounter());

	}

	
	
	void Update () {
	if (TimerVal == 0)
		{				
				GetComponent<Gameplay_Script_Handler> ().level_fail_dailoug ();

		}

	}
		
 
}
