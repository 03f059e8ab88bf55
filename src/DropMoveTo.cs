using UnityEngine;

public class DropMoveTo : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Moves one unit per second along the object's own forward axis, scaled by frame time.
		this.transform.Translate(Vector3.forward * Time.deltaTime);
	}
}
