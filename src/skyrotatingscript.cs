using UnityEngine;

public class skyrotatingscript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns half a degree per second about the local z axis.
		gameObject.transform.Rotate (0,0, Time.deltaTime/2);
	}
}
