/*
 * Makes a character walk toward a pivot once StartWalking is called. Start finds the pivot by
 * scene object name, chosen by isDestinationStand, and Update then moves the character forward 2
 * units per second while turning it to face the pivot.
 */
using UnityEngine;

public class LookAt : MonoBehaviour
{
	public bool       isDestinationStand;
	private Transform objectToLook;
	public Animator   anim;
	private bool      loookAt;

	void Start()
	{
		if (isDestinationStand == false)
		{
			objectToLook = GameObject.Find("BusPivotLookAt").transform;
		}
		else
		{
			objectToLook = GameObject.Find("PivotForSeeing").transform;
		}

		anim = GetComponent<Animator>();
	}

	public void StartWalking()
	{
		anim.SetBool("Walk", true);
		loookAt = true;
	}

	void Update()
	{
		if (loookAt == true)
		{
			transform.Translate(Vector3.forward * Time.deltaTime * 2f);
			transform.LookAt(objectToLook);
		}
	}
}
