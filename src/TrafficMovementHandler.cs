/*
 * Halts a spline-following object while an object tagged Player is inside its trigger, and
 * restarts it when that object leaves. Entering or staying pauses the splineMove component on this
 * object and stops the Animation on each of the first ten children of its first child. Leaving
 * resumes the spline and plays those animations again. The hierarchy therefore needs a first child
 * with at least ten children, each carrying an Animation component.
 */
using UnityEngine;
using SWS;




public class TrafficMovementHandler : MonoBehaviour {

	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "Player"){
		// Children are addressed by fixed index, so the order in the hierarchy decides which
		// objects stop. With fewer than ten children, GetChild throws before the later ones are
		// reached.
		GetComponent<splineMove>().Pause();
			gameObject.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Animation>().Stop();
			gameObject.transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<Animation>().Stop();
			gameObject.transform.GetChild(0).transform.GetChild(2).gameObject.GetComponent<Animation>().Stop();
			gameObject.transform.GetChild(0).transform.GetChild(3).gameObject.GetComponent<Animation>().Stop();
			gameObject.transform.GetChild(0).transform.GetChild(4).gameObject.GetComponent<Animation>().Stop();
			gameObject.transform.GetChild(0).transform.GetChild(5).gameObject.GetComponent<Animation>().Stop();
			gameObject.transform.GetChild(0).transform.GetChild(6).gameObject.GetComponent<Animation>().Stop();
			gameObject.transform.GetChild(0).transform.GetChild(7).gameObject.GetComponent<Animation>().Stop();
			gameObject.transform.GetChild(0).transform.GetChild(8).gameObject.GetComponent<Animation>().Stop();
			gameObject.transform.GetChild(0).transform.GetChild(9).gameObject.GetComponent<Animation>().Stop();
		}

	}

	/// <summary>
	/// Repeats the pause and stop every physics step while the player remains inside, keeping the
	/// object halted for the whole stay.
	/// </summary>
	void OnTriggerStay(Collider col){
		if(col.gameObject.tag == "Player"){
		GetComponent<splineMove>().Pause();
			gameObject.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Animation>().Stop();
			gameObject.transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<Animation>().Stop();
			gameObject.transform.GetChild(0).transform.GetChild(2).gameObject.GetComponent<Animation>().Stop();
			gameObject.transform.GetChild(0).transform.GetChild(3).gameObject.GetComponent<Animation>().Stop();
			gameObject.transform.GetChild(0).transform.GetChild(4).gameObject.GetComponent<Animation>().Stop();
			gameObject.transform.GetChild(0).transform.GetChild(5).gameObject.GetComponent<Animation>().Stop();
			gameObject.transform.GetChild(0).transform.GetChild(6).gameObject.GetComponent<Animation>().Stop();
			gameObject.transform.GetChild(0).transform.GetChild(7).gameObject.GetComponent<Animation>().Stop();
			gameObject.transform.GetChild(0).transform.GetChild(8).gameObject.GetComponent<Animation>().Stop();
			gameObject.transform.GetChild(0).transform.GetChild(9).gameObject.GetComponent<Animation>().Stop();
		}

	}

	void OnTriggerExit(Collider col){
		if(col.gameObject.tag == "Player"){
		// Play without a clip name starts each component's default clip, so the animations restart
		// from that clip rather than continuing any other state.
		GetComponent<splineMove>().Resume();
			gameObject.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Animation>().Play();
			gameObject.transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<Animation>().Play();
			gameObject.transform.GetChild(0).transform.GetChild(2).gameObject.GetComponent<Animation>().Play();
			gameObject.transform.GetChild(0).transform.GetChild(3).gameObject.GetComponent<Animation>().Play();
			gameObject.transform.GetChild(0).transform.GetChild(4).gameObject.GetComponent<Animation>().Play();
			gameObject.transform.GetChild(0).transform.GetChild(5).gameObject.GetComponent<Animation>().Play();
			gameObject.transform.GetChild(0).transform.GetChild(6).gameObject.GetComponent<Animation>().Play();
			gameObject.transform.GetChild(0).transform.GetChild(7).gameObject.GetComponent<Animation>().Play();
			gameObject.transform.GetChild(0).transform.GetChild(8).gameObject.GetComponent<Animation>().Play();
			gameObject.transform.GetChild(0).transform.GetChild(9).gameObject.GetComponent<Animation>().Play();
		}
	}
}
