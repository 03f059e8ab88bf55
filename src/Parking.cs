/*
 * One parking spot as a trigger. While a "Player"-tagged collider stays inside, ParkingBar's image
 * fills, and leaving resets it. When full, it starts any criminals walking, reports to
 * Parking_Done with last, resets the bar and disables itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Parking : MonoBehaviour
{
	public bool       last;
	public GameObject ParkingBar;

	public bool         criminal;
	public GameObject[] criminals;

	public float speed = 0.01f;

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			ParkingBar.SetActive(true);
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			ParkingBar.SetActive(false);
			ParkingBar.GetComponent<Image>().fillAmount = 0;
		}
	}

	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			if (ParkingBar.GetComponent<Image>().fillAmount == 1)
			{
				if (criminal == true)
				{
					for (int a = 0; a < criminals.Length; a++)
					{
						criminals[a].gameObject.GetComponent<Animator>().enabled = true;
						criminals[a].gameObject.GetComponent<LookAt>().StartWalking();
					}
				}

				LevelsArchitecture.larch.Parking_Done(last);
				ParkingBar.GetComponent<Image>().fillAmount = 0;
				ParkingBar.SetActive(false);
				gameObject.SetActive(false);
			}
			else
			{
				// Grows by speed each physics step. At 0.01 it takes 100 steps, about 2 seconds at
				// a 0.02-second fixed step, and fillAmount clamps at 1 so the full check is
				// reached.
				ParkingBar.GetComponent<Image>().fillAmount += speed;
			}
		}
	}
}
