/*
 * Deactivates any object tagged "criminal" that enters this trigger.
 */
using UnityEngine;

public class PassengerDestroy : MonoBehaviour
{
	public GameObject DestinationStand;
	public GameObject Bus;

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "criminal")
		{
			other.gameObject.SetActive(false);
		}
	}
}
