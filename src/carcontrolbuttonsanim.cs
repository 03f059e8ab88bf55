/*
 * Tilts control-button objects with iTween over one second when pressed and tweens them back to 0
 * on release. The accelerator and brake tilt about x, steering tilts about y in opposite
 * directions for left and right, and the handbrake tilts about z with a sound.
 */
using UnityEngine;

public class carcontrolbuttonsanim : MonoBehaviour {
	public AudioSource HandBrakeSound;
	
	public void racedown(GameObject racebutton){
		// RotateTo tweens to an absolute angle, so repeated presses keep it at 45 degrees instead
		// of adding up, and release returns to 0.
		iTween.RotateTo(racebutton, iTween.Hash("x",45f,"time",1f));
	}
	public void raceup(GameObject raceup){
		iTween.RotateTo(raceup, iTween.Hash("x",0f,"time",1f));
	}
	public void breakdown(GameObject racebutton){
		iTween.RotateTo(racebutton, iTween.Hash("x",30f,"time",1f));
	}
	public void breakup(GameObject raceup){
		iTween.RotateTo(raceup, iTween.Hash("x",0f,"time",1f));
	}

	public void leftbuttondown(GameObject leftbutton){
		iTween.RotateTo(leftbutton, iTween.Hash("y",45f,"time",1f));
	}
	public void leftbuttonup(GameObject leftbutton){
		iTween.RotateTo(leftbutton, iTween.Hash("y",0f,"time",1f));
	}
	public void rightbuttondown(GameObject rightbutton){
		// Right uses -45 degrees, the mirror of left's 45, so the two buttons lean apart.
		iTween.RotateTo(rightbutton, iTween.Hash("y",-45f,"time",1f));
	}
	public void rightbuttonup(GameObject rightbutton){
		iTween.RotateTo(rightbutton, iTween.Hash("y",0f,"time",1f));
	}
	public void handbrakedown(GameObject rightbutton){
		HandBrakeSound.Play ();
		iTween.RotateTo(rightbutton, iTween.Hash("z",-15f,"time",1f));
	}
	public void handbrakeup(GameObject rightbutton){
		iTween.RotateTo(rightbutton, iTween.Hash("z",0f,"time",1f));
	}
	public void allbutton(GameObject rightbutton){
		// RotateFrom sets z to 90 at once and animates back to the object's current rotation,
		// giving a swing-in effect.
		iTween.RotateFrom(rightbutton, iTween.Hash("z",90f,"time",1f));
	
	}

}
