/*
 * Colours the truck at start from TruckSelected: 1 and 2 pick colors[1] and colors[2], and any
 * other value picks colors[0].
 */
using UnityEngine;

public class truckcolor : MonoBehaviour {

	public Material[] colors;
	private Material[] mats;
	// Use this for initialization
	void Start () {
		Debug.Log ("The Player Pref val is : " + PlayerPrefs.GetInt ("TruckSelected", 0));
			Renderer rend = GetComponent<Renderer> ();
			if (rend != null) {
				if (PlayerPrefs.GetInt ("TruckSelected", 0) == 2) {
					// The materials array is read, edited and assigned back, because editing the
					// returned array alone does not update the renderer.
					mats = rend.materials;
					mats [0] = colors [2];
					rend.materials = mats;
				} else if (PlayerPrefs.GetInt ("TruckSelected", 0) == 1) {
					mats = rend.materials;
					mats [0] = colors [1];
					rend.materials = mats;
				} else {
					mats = rend.materials;
					mats [0] = colors [0];
					rend.materials = mats;
				}
			}
	}

}
