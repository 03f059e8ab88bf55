/*
 * At start, puts colors[2] into the second material slot of this object's renderer when
 * TruckSelected is 2, colors[1] when it is 1, and colors[0] otherwise.
 */
using UnityEngine;

public class front_BodyColorChange : MonoBehaviour {

	public Material[] colors;

	private Material[] mats;
	// Use this for initialization
	void Start () {
		Renderer rend = GetComponent<Renderer>();
		if(rend != null){
			if(PlayerPrefs.GetInt("TruckSelected",  0) == 2){
				// The copied materials array is changed and assigned back so the renderer uses it.
				mats = rend.materials;
				mats[1] = colors[2];
				rend.materials = mats;
			}else if(PlayerPrefs.GetInt("TruckSelected" , 0) == 1){
				mats = rend.materials;
				mats[1] = colors[1];
				rend.materials = mats;
			}else{
				mats = rend.materials;
				mats[1] = colors[0];
				rend.materials = mats;
			}
		}
	}
}
