/*
 * At start, puts one of three materials into the fifth material slot of this object's renderer,
 * chosen by the saved TruckSelected value.
 */
using UnityEngine;

public class SideBarColorChange : MonoBehaviour {

	public Material[] colors;

	private Material[] mats;
	// Use this for initialization
	void Start () {
		Renderer rend = GetComponent<Renderer>();
		if(rend != null){
				if(PlayerPrefs.GetInt("TruckSelected",  0) == 2){
					// The materials array is edited and assigned back as a whole. The value 2
					// picks colors[2], 1 picks colors[1], and anything else, including an unset
					// key that defaults to 0, picks colors[0].
					mats = rend.materials;
					mats[4] = colors[2];
				Debug.Log("truck 1");
					rend.materials = mats;
			}else if(PlayerPrefs.GetInt("TruckSelected" , 0) == 1){
					mats = rend.materials;
					mats[4] = colors[1];
				Debug.Log("truck 2");
					rend.materials = mats;
			}else{
				mats = rend.materials;
				mats[4] = colors[0];
				rend.materials = mats;
			}
		}
	}
}
