/*
 * Holds a SnowFalling reference and checks for objects tagged Player entering this trigger.
 */
using UnityEngine;

public class Snowfalltriger : MonoBehaviour {

	public SnowFalling SnowFallinghandler;

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag=="Player"){

	
		}
	}	
}
