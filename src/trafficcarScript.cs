/*
 * Stops a traffic car on its spline while a Player-tagged collider is inside its trigger, and
 * resumes it when the player leaves. Stop and Play act on the Animation of each of the first four
 * children under the car's first child, so that hierarchy needs at least four such children. The
 * stay handler repeats the enter work on every physics step, re-pausing the car for as long as the
 * player remains.
 */
using UnityEngine;
using SWS;

public class trafficcarScript : MonoBehaviour {

		void OnTriggerEnter(Collider col)
		{
		if (col.gameObject.tag == "Player") {

			gameObject.GetComponent<splineMove> ().Pause ();
		
			gameObject.transform.GetChild (0).transform.GetChild (0).gameObject.GetComponent<Animation>().Stop ();
			gameObject.transform.GetChild (0).transform.GetChild (1).gameObject.GetComponent<Animation>().Stop ();
			gameObject.transform.GetChild (0).transform.GetChild (2).gameObject.GetComponent<Animation>().Stop ();
			gameObject.transform.GetChild (0).transform.GetChild (3).gameObject.GetComponent<Animation>().Stop ();

		}


	}
	void OnTriggerStay(Collider col){
		
		if (col.gameObject.tag == "Player") {

			gameObject.GetComponent<splineMove> ().Pause ();
			
			gameObject.transform.GetChild (0).transform.GetChild (0).gameObject.GetComponent<Animation>().Stop ();
			gameObject.transform.GetChild (0).transform.GetChild (1).gameObject.GetComponent<Animation>().Stop ();
			gameObject.transform.GetChild (0).transform.GetChild (2).gameObject.GetComponent<Animation>().Stop ();
			gameObject.transform.GetChild (0).transform.GetChild (3).gameObject.GetComponent<Animation>().Stop ();
		}
	}
	void OnTriggerExit(Collider col)
	{
		
		if (col.gameObject.tag == "Player") {
			
			// Resumes spline movement and restarts the four child animations, undoing the enter
			// and stay handlers.
			gameObject.GetComponent<splineMove> ().Resume ();

			gameObject.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Animation>().Play ();
			gameObject.transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<Animation>().Play ();
			gameObject.transform.GetChild(0).transform.GetChild(2).gameObject.GetComponent<Animation>().Play ();
			gameObject.transform.GetChild (0).transform.GetChild (3).gameObject.GetComponent<Animation>().Play ();
		}

	}


}
