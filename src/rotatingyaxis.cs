using UnityEngine;

public class rotatingyaxis : MonoBehaviour {
	float x;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Yaw advances one degree per frame, so the spin speed follows frame rate.
		this.transform.eulerAngles = new Vector3(270,x,0);
		x++;
	
	}
}
