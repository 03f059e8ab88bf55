/*
 * On the first Player contact, enables the ramp and slider plane and then destroys this trigger
 * object.
 */
using UnityEngine;

public class truckAnimScript : MonoBehaviour {
	public GameObject Ramp,SliderPlane;
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player") {
			Ramp.SetActive (true);
			SliderPlane.SetActive (true);
			Destroy (gameObject);
		}
	}
}
